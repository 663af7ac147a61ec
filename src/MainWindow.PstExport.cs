/*
 * Converts each mailbox file in sourceFiles into the output data file named by
 * textBoxPSTTarget, and copies files with leading and trailing bytes added. When
 * checkBoxPstPerSource is unchecked, actionStart creates one combined output and
 * gives each source its own subfolder. When it is checked, each source gets a new output with a
 * free numbered name. The output storage pst and its path
 * outputPstPath are form fields shared across the loop, the cleanup and the
 * restart. The restart runs when rerunRequested is raised during a copy. FMove
 * stands apart and consumes its source file.
 */
using System;
using TelraNix.Properties;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Text;
using Aspose.Email.Storage.Pst;

namespace TelraNix
{
    public partial class MainWindow : Form
    {
        /// <summary>
        /// Runs one conversion pass. An exception from the pass ends in a message box and a
        /// temporary-folder cleanup rather than reaching the caller.
        /// </summary>
        private void actionStart()
        {
            try
            {
                // In combined mode the single output is created once, before the loop, from the
                // text box path. Its path is kept in outputPstPath so that a
                // restart can delete it.
                if (!checkBoxPstPerSource.Checked)
                {
                    outputPstPath = textBoxPSTTarget.Text;
                    currentPstPath = outputPstPath;
                    pstDisplayName = saveFilePDFDialog.FileName;
                    pst = PersonalStorage.Create(textBoxPSTTarget.Text.Trim(), FileFormatVersion.Unicode);
                    pst.Store.ChangeDisplayName(pstDisplayName);
                }

                // The per-mailbox outputs of this pass, all removed by a restart.
                List<string> splitOutputs = new List<string>();

                // Each source has its own try block. An exception skips that source: it is logged,
                // the error notice follows the final message, and the loop moves on to the next one.
                for (int i = 0; i < sourceFiles.Count; i++)
                {
                    try
                    {
                        this.WriteLog(LogTexts.ItemsOfPrefix + sourceFiles[i]);

                        if (stopRequested)
                        {
                            break;
                        }

                        PersonalStorage srcMboxPst = null;

                        string mailboxName = string.Empty;

                        //Get the mailbox name from the file name
                        int lastSlashIndex = sourceFiles[i].ToString().LastIndexOfAny(new[] { '\\', '/' });

                        // The mailbox name is the text after the last separator minus its last
                        // four characters: "C:\mail\Inbox.mbx" gives "Inbox". With no separator
                        // the name stays empty. A name shorter than four characters throws, and
                        // that source is skipped.
                        if (lastSlashIndex != -1)
                        {
                            mailboxName = sourceFiles[i].ToString().Substring(lastSlashIndex + 1);
                            mailboxName = mailboxName.Substring(0, mailboxName.Length - 4);
                        }

                        FolderInfo dstPstFolder = null;

                        if (checkBoxPstPerSource.Checked)
                        {
                            // The previous per-mailbox output is disposed before the next one is
                            // created, so only one output is open at a time.
                            if (pst != null)
                            {
                                pst.Dispose();
                            }

                            string mailboxPstPath = textBoxPSTTarget.Text.Substring(0, textBoxPSTTarget.Text.Length - 4);
                            mailboxPstPath += Resources._splitReferenceCharacter + mailboxName + Resources._pstExtension;
                            //Max number of separate pst files = 100
                            string baseName = mailboxName;
                            for (int loopcount = 0; loopcount < 100 && File.Exists(mailboxPstPath); loopcount++)
                            {
                                mailboxPstPath = textBoxPSTTarget.Text.Substring(0, textBoxPSTTarget.Text.Length - 4);
                                // The clean name is tried first, then with the separator: "Inbox_0",
                                // "Inbox_1", until no file with that path exists or 100 tries pass.
                                mailboxName = baseName + Resources._splitReferenceCharacter + loopcount.ToString();
                                mailboxPstPath = mailboxPstPath + Resources._splitReferenceCharacter + mailboxName + Resources._pstExtension;
                            }

                            // The display name joins the dialog file name with the final, suffixed
                            // mailbox name.
                            string displayName = saveFilePDFDialog.FileName + Resources._splitReferenceCharacter + mailboxName;

                            outputPstPath = mailboxPstPath;

                            currentPstPath = outputPstPath;

                            pstDisplayName = displayName;

                            pst = PersonalStorage.Create(mailboxPstPath.Trim(), FileFormatVersion.Unicode);
                            splitOutputs.Add(mailboxPstPath.Trim());

                            pst.Store.ChangeDisplayName(displayName);

                            dstPstFolder = pst.RootFolder;
                        }
                        else
                        {
                            try
                            {
                                // If adding the subfolder fails, the index is appended and the add
                                // is tried once more. A second "Inbox" at i = 3 becomes "Inbox_3".
                                // A second failure skips the source.
                                dstPstFolder = pst.RootFolder.AddSubFolder(mailboxName);
                            }
                            catch //probably dupe key.. attempt to find a unique key
                            {
                                mailboxName = mailboxName + Resources._splitReferenceCharacter + i.ToString();
                                dstPstFolder = pst.RootFolder.AddSubFolder(mailboxName);
                            }
                        }

                        currentSourcePath = sourceFiles[i].ToString();
                        srcMboxPst = PersonalStorage.FromFile(sourceFiles[i].ToString());

                        // Copies the source tree from depth 0, starting at its root, into
                        // dstPstFolder. Each entry must be a file that PersonalStorage.FromFile
                        // can open.
                        try
                        {
                            ReadFolderStructure(0, srcMboxPst.RootFolder, srcMboxPst, dstPstFolder, "", sourceFiles[i].ToString(), "", null, null, null, null);
                        }
                        finally
                        {
                            srcMboxPst.Dispose();
                        }

                        // A flag raised during the copy stops the remaining sources. The code
                        // after the loop then deletes the output and restarts the pass.
                        if (rerunRequested)
                        {
                            //error must have occurred.. break the loop
                            break;
                        }
                    }
                    catch (System.Exception err)
                    {
                        itemsFailed = true;
                        WriteLog(sourceFiles[i] + ": " + err.Message);
                    }
                }

                // Disposes the last open output so the file is closed before it is deleted on
                // restart.
                if (pst != null)
                {
                    pst.Dispose();
                }

                // Clears the error flag, sets rerunning, deletes the file
                // at outputPstPath and, in split mode, every per-mailbox file
                // of this pass, and runs a whole new pass. The pass repeats each time the flag is
                // raised again. Errors here are swallowed, so no final message appears.
                if (rerunRequested)
                {
                    try
                    {
                        rerunRequested = false;
                        rerunning = true;

                        File.Delete(outputPstPath);
                        splitOutputs.ForEach(File.Delete);

                        actionStart();
                    }
                    catch
                    {
                    }
                }
                //post processing
                else
                {
                    string endMessage;
                    if (stopRequested)
                    {
                        endMessage = Resources._outputH_TXT;
                    }
                    else
                    {
                        endMessage = Resources._folderOut_TXT;
                    }

                    //get the dst path
                    string dstLocationName = textBoxPSTTarget.Text.Trim();
                   
                    // In split mode, or when checkBoxSplitPstBySize is checked, the
                    // reported location drops the last four characters and adds
                    // Resources._slashChar. "D:\out\mail.pst" becomes "D:\out\mail" plus that
                    // resource.
                    if (checkBoxPstPerSource.Checked || checkBoxSplitPstBySize.Checked)
                    {                        
                        dstLocationName = dstLocationName.Substring(0, dstLocationName.Length - 4);
                        dstLocationName += Resources._slashChar;
                    }

                    endMessage += Resources._legededZecomteYo_TXT + dstLocationName;

                   
                    // Failures of these calls are ignored so that the final message is still
                    // shown.
                    try
                    {
                        string logLine = Resources._slash_costel + dstLocationName;
                        WriteLog(logLine);
                        if (stopRequested)
                        {
                            WriteLog(Resources.__);
                        }
                        else
                        {
                            WriteLog(Resources._zecComiterYo_);
                        }
                    }
                    catch
                    {
                        //just go along
                    }

                    string outputFolder = string.Empty;
                    int backslashPlace = textBoxPSTTarget.Text.LastIndexOf('\\');

                    // Keeps the text up to and including the last backslash: "D:\out\mail.pst"
                    // gives "D:\out\". Without a backslash the value stays empty, Directory.Exists
                    // returns false, and no window opens.
                    if (backslashPlace != -1)
                    {
                        outputFolder = textBoxPSTTarget.Text.Substring(0);
                        outputFolder = outputFolder.Remove(backslashPlace + 1);
                    }

                    // Temporary files are removed before the blocking message box appears.
                    DeleteTemporaryFolder();
                   
                    //show the final message
                    
                    TelraNix.MainWindow.TopMostMessageBox.Show(endMessage, messageCaption);
                    
                    // An extra message follows the first only when
                    // itemsFailed is set.
                    if (itemsFailed)
                    {
                        endMessage = Resources._errSuspect_TXT;
                        TelraNix.MainWindow.TopMostMessageBox.Show(endMessage, messageCaption);
                    }

                    // Explorer opens on this path only if it exists as a file. The output's parent
                    // folder is opened separately below.
                    string logFile = LogPath + Resources._theLighthousesDaughter;

                    if (File.Exists(logFile))
                    {
                        System.Diagnostics.Process.Start(Resources._explorer_, logFile);
                    }

                    if (Directory.Exists(outputFolder))
                    {
                        System.Diagnostics.Process.Start(Resources._explorer_, outputFolder);
                    }
                }
            }
            catch (System.Exception err)
            {
                // Any exception outside the per-source try ends the pass here, showing its message
                // and then cleaning up the temporary folder.
                MessageBox.Show(err.Message);
                //clean up temp files if they still exist
                DeleteTemporaryFolder();
            }
        }

        /// <summary>
        /// Writes to destination a UTF-8 prefix built from Resources._bcc,
        /// contactsWrittenCount and two Resources._onCSV_CHAR, then the whole source,
        /// then Resources._realSmall. FileMode.Create overwrites an existing destination. The
        /// source is deleted only if every step succeeds.
        /// </summary>
        public void FMove(string source,string destination)
        {
            // 2^19 = 524288 bytes, used both as the read chunk size and as the FileStream buffer
            // size.
            int BufferSize = (int)Math.Pow(2, 19);
            byte[] Buffer = new byte[BufferSize];

            // FileShare.None on both streams makes the open fail if another handle holds either
            // file. The same path for both arguments fails because the source is already locked.
            using (FileStream FS = new FileStream(source, FileMode.Open, FileAccess.Read, FileShare.None, BufferSize))
            {
                using (BinaryReader Reader = new BinaryReader(FS))
                {
                    using (FileStream FD = new FileStream(destination, FileMode.Create, FileAccess.Write, FileShare.None, BufferSize))
                    {
                        using (BinaryWriter Writer = new BinaryWriter(FD))
                        {
                            string headerText = Resources._bcc + contactsWrittenCount + Resources._onCSV_CHAR + Resources._onCSV_CHAR;
                            Writer.Write(Encoding.UTF8.GetBytes(headerText));
                            while (true)
                            {
                                // A read may return fewer bytes than requested, so only bytesRead
                                // bytes are written. A return of 0 marks the end of the source.
                                int bytesRead = Reader.Read(Buffer, 0, BufferSize);

                                if (0 == bytesRead)
                                    break;

                                Writer.Write(Buffer, 0, bytesRead);
                            }
                            Writer.Write(Encoding.UTF8.GetBytes(Resources._realSmall));
                        }
                    }
                }
            }

            // Runs after every stream is closed. An exception earlier leaves the source in place.
            File.Delete(source);
        }
    }
}
