/*
 * Mirrors the folder tree of each source PST or OST file into Exchange through the EWS Client, one
 * file at a time. For every file it derives a base directory and builds a target folder name from
 * the text of textBoxPSTTarget plus the file name without its extension. It then
 * resolves the parent folder into selectedTargetFolder, either in the mailbox already
 * held or, when checkBoxMapUsers is checked, in a mailbox chosen by matching the
 * file's first subfolder against nUserName. The opened store and that
 * folder go to ReadFolderStructure, which walks the tree. If rerunRequested is
 * set after a file, the loop stops and the whole method runs again; otherwise the result is
 * reported and the log opened.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using Aspose.Email.Storage.Pst;



namespace TelraNix
{
    //This class is fundamental for the tool because all the information needed for the conversion is collected here
    public partial class MainWindow : System.Windows.Forms.Form
    {

        //The folder structure of every source file is mirrored into the Exchange (pst files)
        private void EWSPST2ExchRecursiveCopyDirStructure()
        {
            // Catches anything outside the per-file blocks, such as a failure in the final report,
            // then shows it and re-enables the buttons.
            try
            {
                // This is local, so every run, including the repeated one, starts with no mailbox
                // logged and logs the first mailbox it selects.
                string currentMailbox = string.Empty;


                for (int i = 0; i < sourceFiles.Count; i++)
                {
                    // Failures while deriving the base directory are swallowed. strSourceDirectory
                    // is not local, so it then keeps the value from the previous file or run.
                    try
                    {

                        WriteLog(@"      serverDest: " + sourceFiles[i]);

                        strSourceDirectory = sourceDirPaths[i].ToString();
                        if (strSourceDirectory.Length == 0) //substring(start, end-start)
                        {
                            int iSlashPos = sourceFiles[i].ToString().IndexOf(@"\", 3);
                            if (iSlashPos != -1)
                            {
                                strSourceDirectory = sourceFiles[i].ToString().Substring(0, iSlashPos);

                            }
                            else
                            {
                                strSourceDirectory = sourceFiles[i].ToString().Substring(0, 3);

                            }

                        }
                    }
                    catch { }

                    PersonalStorage srcStore = null;
                    try
                    {

                        // When stopRequested is set, the loop ends before
                        // another file is opened; the same flag later selects the "successful" and
                        // single-file messages.
                        if (stopRequested)
                            break;

                        string strRootFolderName = string.Empty;
                        string destFolder = string.Empty;

                        // The file name is the text after the last backslash. A path without one
                        // leaves strRootFolderName empty, so destFolder then ends in a backslash.
                        int iLastSlash = sourceFiles[i].ToString().LastIndexOf('\\');

                        if (iLastSlash != -1)
                        {
                            strRootFolderName = sourceFiles[i].ToString().Substring(iLastSlash + 1);
                            // currentSourceFileName keeps the file name with its
                            // extension, taken before the extension is cut off.
                            currentSourceFileName = strRootFolderName;
                            // Drops the last four characters, a four-character extension such as
                            // ".pst", so "a.pst" becomes "a". A name shorter than four characters
                            // throws, and the catch at the end of this loop body shows the message
                            // and ends the run.
                            strRootFolderName = strRootFolderName.Substring(0, (strRootFolderName.Length - 4));//to lower te exchange target path lenght ()
                        }
                        // Example: the text "Imported" and the file "a.pst" give "Imported\a", the
                        // folder placed under the mailbox root.
                        destFolder = textBoxPSTTarget.Text.ToString() + @"\" + strRootFolderName;
                        exchangeDestFolder = destFolder;

                        // When checkBoxMapUsers is not checked, every file goes
                        // to the mailbox already held in selectedTargetMailbox. With
                        // checkBoxTopLevel checked, the mailbox root itself is
                        // the parent; otherwise destFolder is found or created under the root.
                        if (!checkBoxMapUsers.Checked)
                        {
                            if (checkBoxTopLevel.Checked)
                                selectedTargetFolder = Client.GetFolderInfo(selectedTargetMailbox.RootUri);
                            else if (!Client.FolderExists(selectedTargetMailbox.RootUri, destFolder, out selectedTargetFolder))
                                selectedTargetFolder = Client.CreateFolder(selectedTargetMailbox.RootUri, destFolder);
                        }
                        else
                        {
                            try
                            {

                                string strMailboxAddress = string.Empty;
                                string strUserFolder = sourceFiles[i].ToString();

                                strUserFolder = strUserFolder.Substring(strSourceDirectory.Length + 1);

                                int iPos = strUserFolder.IndexOfAny(new[] { '\\', '/' });
                                if (iPos != -1)
                                {
                                    strUserFolder = strUserFolder.Substring(0, iPos);
                                }

                                // nUserName and
                                // chosenMailboxes are read by the same index,
                                // and the first matching entry wins; with no match,
                                // strMailboxAddress stays empty.
                                for (int i2 = 0; i2 < nUserName.Count; i2++)
                                {
                                    try
                                    {
                                        // Matches the whole user folder name, ignoring case, so
                                        // "user1" matches "User1" but not "user10".
                                        if (string.Equals(strUserFolder, nUserName[i2], StringComparison.OrdinalIgnoreCase))
                                        {

                                            strMailboxAddress = chosenMailboxes[i2];
                                            break;
                                        }
                                    }
                                    catch
                                    {

                                    }
                                }

                                // An entry mapped to "n/a" skips this source file: continue moves
                                // on to the next file without opening it.
                                if (strMailboxAddress == @"n/a")
                                    continue;

                                try
                                {
                                    try
                                    {

                                        // A failed impersonation is ignored; only a failure of
                                        // GetMailboxInfo skips the file.
                                        Client.ImpersonateUser(Aspose.Email.Clients.Exchange.WebService.ItemChoice.SmtpAddress, strMailboxAddress);
                                    }
                                    catch (Exception) { }


                                    // selectedTargetMailbox is a field, so the mailbox
                                    // chosen here stays in effect for later files and for the
                                    // repeated run.
                                    selectedTargetMailbox = Client.GetMailboxInfo(strMailboxAddress);

                                    // The source folder and target mailbox are logged only when
                                    // the mailbox differs from the previous file's, so consecutive
                                    // files for one mailbox are logged once. An empty address logs
                                    // nothing but still becomes the current one.
                                    if (strMailboxAddress != currentMailbox)
                                    {
                                        if (strMailboxAddress.Length > 0)
                                        {
                                            try
                                            {
                                                string tmpMessage = string.Empty;
                                                tmpMessage = @"[WARN] Source folder" + @": " + strUserFolder;
                                                WriteLog(tmpMessage);

                                                tmpMessage = @"[WARN] Target mailbox" + @": " + strMailboxAddress;
                                                WriteLog(tmpMessage);
                                            }

                                            catch { }

                                        }
                                        currentMailbox = strMailboxAddress;
                                    }
                                }
                                catch (Exception)
                                {
                                    // Any failure while selecting the mailbox moves on to the next
                                    // file without reading this one.
                                    continue;
                                }

                                // With checkBoxTopLevel checked, the mailbox root
                                // is the parent. Otherwise destFolder is looked up under the root
                                // and created only when FolderExists returns no folder.
                                if (checkBoxTopLevel.Checked)
                                {
                                    selectedTargetFolder = Client.GetFolderInfo(selectedTargetMailbox.RootUri);
                                }
                                else
                                {
                                    Client.FolderExists(selectedTargetMailbox.RootUri, destFolder, out selectedTargetFolder);
                                    if (selectedTargetFolder == null)
                                        selectedTargetFolder = Client.CreateFolder(selectedTargetMailbox.RootUri, destFolder);

                                }
                            }
                            catch { continue; }

                        }

                        // Records the path of the file being read in
                        // currentSourcePath before the file is opened.
                        currentSourcePath = sourceFiles[i].ToString();
                        srcStore = PersonalStorage.FromFile(sourceFiles[i].ToString());
                        // Walks the source store from its root, passing 11 and the resolved parent
                        // folder. The store is disposed right after, or by the catch below when
                        // the walk throws.
                        ReadFolderStructure(11, srcStore.RootFolder, srcStore, null, "", sourceFiles[i].ToString(), "", selectedTargetFolder, null, null, null);

                        srcStore.Dispose();


                        //All folders are created recursivly
                        if (rerunRequested)
                            break;

                    }
                    catch (Exception ex)
                    {
                        if (srcStore != null) srcStore.Dispose();
                        // A failure on one file stops the whole run: the remaining files are
                        // skipped, and no final report or log is shown.
                        MessageBox.Show(ex.Message);
                        EnableControls();
                        return;
                    }


                }
                // pst is disposed after the loop, before either the
                // report or the repeated run.
                if (pst != null)
                    pst.Dispose();

                // If rerunRequested is still set, a file broke the loop early
                // and the run is repeated; otherwise the final report follows.
                if (!rerunRequested)
                {
                    string strMessage = string.Empty;

                    if (stopRequested)
                        strMessage = "The conversion was successful!";
                    else
                        strMessage = "The conversion has finished!";

                    // The reported target is the trimmed text of
                    // textBoxPSTTarget, or empty when the mailbox root was used.
                    string strTarget = textBoxPSTTarget.Text.Trim();
                    if (checkBoxTopLevel.Checked)
                        strTarget = string.Empty;

                    strMessage += "\n\nTarget folder: " + strTarget;

                    try
                    {
                        WriteLog("Target folder: " + strTarget);

                        if (stopRequested)
                            WriteLog("Single file conversion finished.");
                        else
                            WriteLog("Conversion of all files finished.");
                    }
                    catch { }

                    // The buttons are re-enabled before the blocking message boxes are shown.
                    EnableControls();
                    TopMostMessageBox.Show(strMessage, messageCaption);

                    // When itemsFailed is set, a second box points the user
                    // to the log.
                    if (itemsFailed)
                    {
                        strMessage = "Please check the log file for details.";
                        TopMostMessageBox.Show(strMessage, messageCaption);
                    }

                    // The log is log.txt in the folder held in LogPath,
                    // and Notepad opens it only if it exists.
                    string strLogFile = LogPath + @"\log.txt";
                    if (File.Exists(strLogFile))
                        Process.Start("notepad.exe", strLogFile);
                }
                else
                {
                    //All folders are created, now the whole run is repeated
                    try
                    {
                        // The flag is cleared so the repeated run starts with it unset, and
                        // rerunning is set for that run. The recursive
                        // call walks all files again from the first. It repeats, one call deeper
                        // each time, for as long as a pass ends with the flag set.
                        rerunRequested = false;
                        rerunning = true;
                        EWSPST2ExchRecursiveCopyDirStructure();
                    }
                    catch
                    {
                        // If the repeated run throws, the buttons are still re-enabled.
                        EnableControls();
                    }
                }
            }
            catch (Exception x)
            {
                //Inform user in case of an error
                MessageBox.Show(x.Message);
                EnableControls();
            }

        }//End of method

        //The folder structure of every source file is mirrored into the Exchange (ost files)
        private void EWSOST2ExchRecursiveCopyDirStructure()
        {
            // Follows the same steps as the PST method above, for OST files; only the first
            // argument to ReadFolderStructure differs.
            try
            {
                string currentMailbox = string.Empty;


                for (int i = 0; i < sourceFiles.Count; i++)
                {
                    try
                    {

                        WriteLog(@"      serverDest: " + sourceFiles[i]);

                        strSourceDirectory = sourceDirPaths[i].ToString();
                        if (strSourceDirectory.Length == 0) //substring(start, end-start)
                        {
                            int iSlashPos = sourceFiles[i].ToString().IndexOf(@"\", 3);
                            if (iSlashPos != -1)
                            {
                                strSourceDirectory = sourceFiles[i].ToString().Substring(0, iSlashPos);

                            }
                            else
                            {
                                strSourceDirectory = sourceFiles[i].ToString().Substring(0, 3);

                            }

                        }
                    }
                    catch { }

                    PersonalStorage srcStore = null;
                    try
                    {

                        // stopRequested ends the loop before another file is
                        // opened.
                        if (stopRequested)
                            break;

                        string strRootFolderName = string.Empty;
                        string destFolder = string.Empty;

                        int iLastSlash = sourceFiles[i].ToString().LastIndexOf('\\');

                        if (iLastSlash != -1)
                        {
                            strRootFolderName = sourceFiles[i].ToString().Substring(iLastSlash + 1);
                            currentSourceFileName = strRootFolderName;
                            // "b.ost" becomes "b", while currentSourceFileName keeps
                            // "b.ost".
                            strRootFolderName = strRootFolderName.Substring(0, (strRootFolderName.Length - 4));
                        }
                        destFolder = textBoxPSTTarget.Text.ToString() + @"\" + strRootFolderName;
                        exchangeDestFolder = destFolder;

                        //Check if a direct Injection into Exchange is possible
                        if (!checkBoxMapUsers.Checked)
                        {
                            if (checkBoxTopLevel.Checked)
                                selectedTargetFolder = Client.GetFolderInfo(selectedTargetMailbox.RootUri);
                            else if (!Client.FolderExists(selectedTargetMailbox.RootUri, destFolder, out selectedTargetFolder))
                                selectedTargetFolder = Client.CreateFolder(selectedTargetMailbox.RootUri, destFolder);
                        }
                        else
                        {
                            try
                            {

                                string strMailboxAddress = string.Empty;
                                string strUserFolder = sourceFiles[i].ToString();

                                // The first folder below the base picks the mailbox: "user2\b.ost"
                                // becomes "user2".
                                strUserFolder = strUserFolder.Substring(strSourceDirectory.Length + 1);

                                int iPos = strUserFolder.IndexOfAny(new[] { '\\', '/' });
                                if (iPos != -1)
                                {
                                    strUserFolder = strUserFolder.Substring(0, iPos);
                                }

                                for (int i2 = 0; i2 < nUserName.Count; i2++)
                                {
                                    try
                                    {
                                        // The whole user folder name must match, ignoring case.
                                        if (string.Equals(strUserFolder, nUserName[i2], StringComparison.OrdinalIgnoreCase))
                                        {

                                            strMailboxAddress = chosenMailboxes[i2];
                                            break;
                                        }
                                    }
                                    catch
                                    {

                                    }
                                }

                                // An entry mapped to "n/a" skips the file without opening it.
                                if (strMailboxAddress == @"n/a")
                                    continue;

                                try
                                {
                                    try
                                    {
                                        Client.ImpersonateUser(Aspose.Email.Clients.Exchange.WebService.ItemChoice.SmtpAddress, strMailboxAddress);
                                    }
                                    catch (Exception) { }


                                    // The mailbox stays in the field for later files and for the
                                    // rerun; a failure here skips the file.
                                    selectedTargetMailbox = Client.GetMailboxInfo(strMailboxAddress);

                                    // The mailbox is logged only when it changes from the previous
                                    // file's.
                                    if (strMailboxAddress != currentMailbox)
                                    {
                                        if (strMailboxAddress.Length > 0)
                                        {
                                            try
                                            {
                                                string tmpMessage = string.Empty;
                                                tmpMessage = @"[WARN] Source folder" + @": " + strUserFolder;
                                                WriteLog(tmpMessage);

                                                tmpMessage = @"[WARN] Target mailbox" + @": " + strMailboxAddress;
                                                WriteLog(tmpMessage);
                                            }

                                            catch
                                            {

                                            }

                                        }
                                        currentMailbox = strMailboxAddress;
                                    }
                                }
                                catch (Exception)
                                {
                                    continue;
                                }

                                //Determine the folder which is supposed to have its structure created
                                if (checkBoxTopLevel.Checked)
                                {
                                    selectedTargetFolder = Client.GetFolderInfo(selectedTargetMailbox.RootUri);
                                }
                                else
                                {
                                    // Looks up destFolder under the mailbox root and creates it
                                    // only when no folder comes back.
                                    Client.FolderExists(selectedTargetMailbox.RootUri, destFolder, out selectedTargetFolder);
                                    if (selectedTargetFolder == null)
                                        selectedTargetFolder = Client.CreateFolder(selectedTargetMailbox.RootUri, destFolder);

                                }
                            }
                            catch { continue; }

                        }

                        // Runs the same walk as the PST method, but with 24 as the first argument.
                        currentSourcePath = sourceFiles[i].ToString();
                        srcStore = PersonalStorage.FromFile(sourceFiles[i].ToString());
                        ReadFolderStructure(24, srcStore.RootFolder, srcStore, null, "", sourceFiles[i].ToString(), "", selectedTargetFolder, null, null, null);
                        srcStore.Dispose();


                        //All the folders gets now created recursivly
                        if (rerunRequested)
                            break;

                    }
                    catch (Exception ex)
                    {
                        if (srcStore != null) srcStore.Dispose();
                        MessageBox.Show(ex.Message);
                        EnableControls();
                        return;
                    }


                }
                // pst is disposed before the report or the rerun.
                if (pst != null)
                    pst.Dispose();

                // A flag still set after the loop triggers the rerun instead of the report.
                if (!rerunRequested)
                {
                    string strMessage = string.Empty;

                    if (stopRequested)
                        strMessage = "The conversion was successful!";
                    else
                        strMessage = "The conversion has finished!";

                    string strTarget = textBoxPSTTarget.Text.Trim();
                    if (checkBoxTopLevel.Checked)
                        strTarget = string.Empty;

                    strMessage += "\n\nTarget folder: " + strTarget;

                    try
                    {
                        WriteLog("Target folder: " + strTarget);

                        if (stopRequested)
                            WriteLog("Single file conversion finished.");
                        else
                            WriteLog("Conversion of all files finished.");
                    }
                    catch { }

                    EnableControls();
                    TopMostMessageBox.Show(strMessage, messageCaption);

                    if (itemsFailed)
                    {
                        strMessage = "Please check the log file for details.";
                        TopMostMessageBox.Show(strMessage, messageCaption);
                    }

                    string strLogFile = LogPath + @"\log.txt";
                    if (File.Exists(strLogFile))
                        Process.Start("notepad.exe", strLogFile);
                }
                else
                {
                    //All folders are created, now the whole run is repeated
                    try
                    {
                        // The flag is cleared before the recursive rerun, which starts again from
                        // the first file with rerunning set.
                        rerunRequested = false;
                        rerunning = true;
                        EWSOST2ExchRecursiveCopyDirStructure();
                    }
                    catch
                    {
                        EnableControls();
                    }
                }
            }
            catch (Exception x)
            {
                //Inform user in case of an error
                MessageBox.Show(x.Message);
                // An error outside the per-file handling is shown, and the buttons are re-enabled.
                EnableControls();
            }

        }//End of method
    }
}
