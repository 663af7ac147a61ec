/*
 * Runs batch exports that open each selected mailbox storage file with Aspose.Email's
 * PersonalStorage and hand its root folder to ReadFolderStructure with an integer mode: 1, 5, 18,
 * 19 or 23. Every exporter walks sourceFiles in order, writes either into the target folder or
 * into a subfolder per file depending on combineFilesCheckBox, and disposes the
 * storage before opening the next file. Two shared flags steer control:
 * stopRequested ends the loop before a file and picks the final message, while
 * rerunRequested ends the loop after a file and sends control to a retry branch
 * instead of the completion steps. On completion each exporter hands log lines to
 * WriteLog, calls EnableControls, shows messages and
 * starts a process on the log file and on the target folder; the mode-23 exporter first moves
 * a file, archives the target folder and deletes a work folder.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace TelraNix
{
    public partial class MainWindow : System.Windows.Forms.Form
    {
        /// <summary>
        /// Exports every file in sourceFiles with mode 18. The method can re-enter itself through
        /// its retry branch: when rerunRequested is set after a file, it clears
        /// that flag and calls itself, so the whole list is processed again from index 0 rather
        /// than from the file that set the flag.
        /// </summary>
        private void ExportFilesAsType18()
        {
            try
            {
                // With an empty sourceFiles the body never runs, and control falls to the check
                // of rerunRequested below with whatever value that field
                // already holds.
                for (int fileIndex = 0; fileIndex < sourceFiles.Count; fileIndex++)
                {
                    // The line for each file is handed to WriteLog before
                    // the stop check, so the file at which the loop stops still gets its line.
                    WriteLog(string.Concat(Strings.Get(26011), sourceFiles[fileIndex]));
                    // Checked before the file is opened: once stopRequested is
                    // true no later file is touched, and the same flag later chooses between the
                    // two completion messages.
                    if (stopRequested)
                    {
                        break;
                    }

                    string sourcePath = sourceFiles[fileIndex].ToString();
                    string fileName = string.Empty;
                    // The file name is the text after the last backslash. For C:\Mail\archive.pst,
                    // LastIndexOf gives 7 and Substring(8) gives archive.pst. A path with no
                    // backslash leaves fileName empty, so the per-file folder becomes the target
                    // text plus the separator text only.
                    int slashIndex = sourcePath.LastIndexOf('\\');
                    if (slashIndex != -1)
                    {
                        fileName = sourcePath.Substring(slashIndex + 1);
                    }

                    string outputFolder = string.Empty;
                    // When the box is checked, every file writes straight into the target folder
                    // and nothing is created here, so the outputs of different source files share
                    // one folder.
                    if (combineFilesCheckBox.Checked)
                    {
                        outputFolder = textBoxPSTTarget.Text;
                    }
                    else
                    {
                        outputFolder = textBoxPSTTarget.Text + Strings.Get(6281) + fileName;
                        // CreateDirectory returns without error if the folder already exists and
                        // creates any missing parents, so a rerun over the same files reuses the
                        // folder. The subfolder keeps the full file name, extension included.
                        System.IO.Directory.CreateDirectory(outputFolder);
                    }

                    // In this exporter, a file that cannot be opened throws here, and the outer
                    // catch ends the whole batch rather than moving on to the next file.
                    Aspose.Email.Storage.Pst.PersonalStorage storage = Aspose.Email.Storage.Pst.PersonalStorage.FromFile(sourcePath);
                    try
                    {
                        ReadFolderStructure(18, storage.RootFolder, storage, null, outputFolder, sourcePath, "", null, null, null, null);
                    }
                    finally
                    {
                        // Dispose follows ReadFolderStructure, also when it throws, so the
                        // storage stays open for the whole call and is closed before the next
                        // file is opened.
                        storage.Dispose();
                    }

                    // Checked only after a file has been fully handed to ReadFolderStructure. A
                    // true value skips the remaining files and selects the retry branch instead of
                    // the completion steps.
                    if (rerunRequested)
                    {
                        break;
                    }
                }

                // The completion path, taken when the loop ran to the end or was stopped by
                // stopRequested.
                if (!rerunRequested)
                {
                    string message;
                    // One of two texts is chosen by whether stopRequested
                    // stopped the loop. Either way, the text for 26457 and the trimmed target
                    // folder are appended next.
                    if (stopRequested)
                        message = Strings.Get(26349);
                    else
                        message = Strings.Get(26388);
                    message += string.Concat(Strings.Get(26457), textBoxPSTTarget.Text.Trim());

                    // Logging sits in an empty catch, so a failure here cannot keep the completion
                    // message from being shown.
                    try
                    {
                        string logLine = Strings.Get(26524) + textBoxPSTTarget.Text.Trim();
                        WriteLog(logLine);
                        if (stopRequested)
                            WriteLog(Strings.Get(26563));
                        else
                            WriteLog(Strings.Get(26618));
                    }
                    catch
                    {
                    }

                    // The target text is read once here, untrimmed, and reused for the Exists
                    // check at the end, while the message and the log line use the trimmed text.
                    string targetFolder = textBoxPSTTarget.Text;
                    // EnableControls is also called from the retry branch's
                    // catch, so it runs whether a run completes or a retry fails.
                    EnableControls();
                    MainWindow.TopMostMessageBox.Show(message, messageCaption);
                    // A second message is shown, after the first one, only when
                    // itemsFailed is true.
                    if (itemsFailed)
                    {
                        message = Strings.Get(26703);
                        MainWindow.TopMostMessageBox.Show(message, messageCaption);
                    }

                    // The log path is LogPath followed by the text for
                    // 4705. Each Process.Start below passes the path as the argument of the
                    // program named by entry 26929, and an Exists check means a missing log or
                    // folder is simply skipped.
                    string logFile = LogPath + Strings.Get(4705);
                    if (System.IO.File.Exists(logFile))
                    {
                        System.Diagnostics.Process.Start(Strings.Get(26929), logFile);
                    }
                    if (System.IO.Directory.Exists(targetFolder))
                    {
                        System.Diagnostics.Process.Start(Strings.Get(26929), targetFolder);
                    }
                }
                else
                {
                    // Retry branch. The flag must be cleared before the method is called again;
                    // otherwise the new run would break after its first file and recurse again.
                    try
                    {
                        rerunRequested = false;
                        // rerunning is set and not cleared here, so it
                        // stays true for the rerun and afterwards.
                        rerunning = true;
                        try
                        {
                            // Directory.Delete without the recursive flag removes only an empty
                            // folder. If the folder holds anything, the exception is swallowed and
                            // the rerun starts with the folder as it is.
                            System.IO.Directory.Delete(textBoxPSTTarget.Text);
                        }
                        catch
                        {
                        }
                        // The rerun starts again at the first entry of sourceFiles. Each retry
                        // adds a stack frame, and an exception inside it is handled by that call's
                        // own outer catch.
                        ExportFilesAsType18();
                    }
                    catch
                    {
                        // Reached only when the flag reset or the recursive call itself throws;
                        // the completion steps are then skipped.
                        EnableControls();
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Any other exception, such as from FromFile, CreateDirectory or
                // ReadFolderStructure, ends the batch with only its message shown, and the
                // remaining files are not processed.
                EnableControls();
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Same flow as ExportFilesAsType18, but with mode 19 passed to ReadFolderStructure. Its
        /// retry branch calls ExportFilesAsType19, so the mode stays the same across retries.
        /// </summary>
        private void ExportFilesAsType19()
        {
            try
            {
                for (int fileIndex = 0; fileIndex < sourceFiles.Count; fileIndex++)
                {
                    WriteLog(string.Concat(Strings.Get(26011), sourceFiles[fileIndex]));
                    // As in the other exporters, a stop request is honoured only between files,
                    // never in the middle of one.
                    if (stopRequested)
                    {
                        break;
                    }

                    string sourcePath = sourceFiles[fileIndex].ToString();
                    string fileName = string.Empty;
                    int slashIndex = sourcePath.LastIndexOf('\\');
                    if (slashIndex != -1)
                    {
                        fileName = sourcePath.Substring(slashIndex + 1);
                    }

                    string outputFolder = string.Empty;
                    // With the box unchecked, the per-file folder is created on every pass,
                    // including passes that follow a retry.
                    if (combineFilesCheckBox.Checked)
                    {
                        outputFolder = textBoxPSTTarget.Text;
                    }
                    else
                    {
                        outputFolder = textBoxPSTTarget.Text + Strings.Get(6281) + fileName;
                        System.IO.Directory.CreateDirectory(outputFolder);
                    }

                    // An exception from opening or exporting leaves this method through its outer
                    // catch and skips the completion steps.
                    Aspose.Email.Storage.Pst.PersonalStorage storage = Aspose.Email.Storage.Pst.PersonalStorage.FromFile(sourcePath);
                    try
                    {
                        ReadFolderStructure(19, storage.RootFolder, storage, null, outputFolder, sourcePath, "", null, null, null, null);
                    }
                    finally
                    {
                        storage.Dispose();
                    }

                    if (rerunRequested)
                    {
                        break;
                    }
                }

                // The completion steps below are the same as in ExportFilesAsType18, so a change
                // to the messages, log lines or opened paths has to be made in every exporter.
                if (!rerunRequested)
                {
                    string message;
                    if (stopRequested)
                        message = Strings.Get(26349);
                    else
                        message = Strings.Get(26388);
                    message += string.Concat(Strings.Get(26457), textBoxPSTTarget.Text.Trim());

                    try
                    {
                        string logLine = Strings.Get(26524) + textBoxPSTTarget.Text.Trim();
                        WriteLog(logLine);
                        if (stopRequested)
                            WriteLog(Strings.Get(26563));
                        else
                            WriteLog(Strings.Get(26618));
                    }
                    catch
                    {
                    }

                    string targetFolder = textBoxPSTTarget.Text;
                    EnableControls();
                    MainWindow.TopMostMessageBox.Show(message, messageCaption);
                    if (itemsFailed)
                    {
                        message = Strings.Get(26703);
                        MainWindow.TopMostMessageBox.Show(message, messageCaption);
                    }

                    string logFile = LogPath + Strings.Get(4705);
                    if (System.IO.File.Exists(logFile))
                    {
                        System.Diagnostics.Process.Start(Strings.Get(26929), logFile);
                    }
                    if (System.IO.Directory.Exists(targetFolder))
                    {
                        System.Diagnostics.Process.Start(Strings.Get(26929), targetFolder);
                    }
                }
                else
                {
                    try
                    {
                        // The flag is cleared first; the recursive call below would otherwise stop
                        // after its first file again.
                        rerunRequested = false;
                        rerunning = true;
                        try
                        {
                            System.IO.Directory.Delete(textBoxPSTTarget.Text);
                        }
                        catch
                        {
                        }
                        // Retries with the same mode by re-entering this method.
                        ExportFilesAsType19();
                    }
                    catch
                    {
                        EnableControls();
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Shows only the exception message; no log line is handed to
                // WriteLog for this failure.
                EnableControls();
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Exports with mode 23 into subfolders named from string-table entries, then moves one
        /// file, archives the target folder and deletes a work folder before the usual completion
        /// steps. Unlike the other exporters, each file is processed inside its own try, so a
        /// failing file is skipped and the loop continues. Its retry branch re-enters this method.
        /// </summary>
        private void ExportFilesAsType23()
        {
            try
            {
                for (int fileIndex = 0; fileIndex < sourceFiles.Count; fileIndex++)
                {
                    WriteLog(string.Concat(Strings.Get(26011), sourceFiles[fileIndex]));
                    // A break inside this try still leaves the for loop. Any exception is logged
                    // and raises the error notice in the catch below, and the loop moves on to the
                    // next file.
                    try
                    {
                        if (stopRequested)
                        {
                            break;
                        }

                        string sourcePath = sourceFiles[fileIndex].ToString();
                        string fileName = string.Empty;
                        int slashIndex = sourcePath.LastIndexOf('\\');
                        if (slashIndex != -1)
                        {
                            fileName = sourcePath.Substring(slashIndex + 1);
                        }

                        string outputFolder = string.Empty;
                        // Both choices add a subfolder. With the box checked, every file shares
                        // the subfolder named by entry 46501. Otherwise the subfolder is the text
                        // for 46562 followed by the file name, for example that text plus
                        // archive.pst.
                        if (combineFilesCheckBox.Checked)
                        {
                            outputFolder = textBoxPSTTarget.Text + '\\' + Strings.Get(46501);
                            // The folder is created only when it is missing, so files from several
                            // sources can add to the shared subfolder.
                            if (!System.IO.Directory.Exists(outputFolder))
                            {
                                System.IO.Directory.CreateDirectory(outputFolder);
                            }
                        }
                        else
                        {
                            outputFolder = textBoxPSTTarget.Text + '\\' + Strings.Get(46562) + fileName;
                            if (!System.IO.Directory.Exists(outputFolder))
                            {
                                System.IO.Directory.CreateDirectory(outputFolder);
                            }
                        }

                        // Because of the surrounding try, a file that cannot be opened is logged
                        // and skipped.
                        Aspose.Email.Storage.Pst.PersonalStorage storage = Aspose.Email.Storage.Pst.PersonalStorage.FromFile(sourcePath);
                        try
                        {
                            ReadFolderStructure(23, storage.RootFolder, storage, null, outputFolder, sourcePath, "", null, null, null, null);
                        }
                        finally
                        {
                            storage.Dispose();
                        }

                        // Unlike the stop flag, this check runs inside the per-file try, but its
                        // break still ends the loop.
                        if (rerunRequested)
                        {
                            break;
                        }
                    }
                    catch (System.Exception ex)
                    {
                        itemsFailed = true;
                        WriteLog(sourceFiles[fileIndex] + ": " + ex.Message);
                    }
                }

                // The folder steps run only when no retry is pending, and each has its own empty
                // catch, so a failed move does not block the archive step and a failed archive
                // does not block the deletion.
                if (!rerunRequested)
                {
                    try
                    {
                        // UpdateStatus is called with -3 before the move and
                        // with -2 before the deletion.
                        UpdateStatus(-3);
                        // Both paths are the target text, a backslash and a string-table entry.
                        // FMove receives the path built from 46625 first and the one from 46694
                        // second.
                        string movedFrom = textBoxPSTTarget.Text + '\\' + Strings.Get(46625);
                        string movedTo = textBoxPSTTarget.Text + '\\' + Strings.Get(46694);
                        FMove(movedFrom, movedTo);
                    }
                    catch
                    {
                    }

                    try
                    {
                        // The archive name is entry 46757, then the current local time formatted
                        // with entry 4734, then entry 46806.
                        string timeStamp = System.DateTime.Now.ToString(Strings.Get(4734));
                        string archiveName = Strings.Get(46757) + timeStamp + Strings.Get(46806);
                        // The archive path lies inside the same folder that is passed as the first
                        // argument to create_zip_eml.
                        string archivePath = textBoxPSTTarget.Text + Strings.Get(6281) + archiveName;
                        create_zip_eml(textBoxPSTTarget.Text, archivePath);
                    }
                    catch
                    {
                    }

                    try
                    {
                        string workFolder = textBoxPSTTarget.Text + Strings.Get(6281) + Strings.Get(46815);
                        UpdateStatus(-2);
                        // With recursive set to true, the folder and everything in it are removed.
                        // A missing or locked folder throws, and the exception is swallowed.
                        System.IO.Directory.Delete(workFolder, true);
                    }
                    catch
                    {
                    }

                    // The steps from here on match the other exporters: choose the message, log,
                    // call EnableControls, show the message, then open the log
                    // and the target folder.
                    string message;
                    if (stopRequested)
                        message = Strings.Get(26349);
                    else
                        message = Strings.Get(26388);
                    message += string.Concat(Strings.Get(26457), textBoxPSTTarget.Text.Trim());

                    try
                    {
                        string logLine = Strings.Get(26524) + textBoxPSTTarget.Text.Trim();
                        WriteLog(logLine);
                        if (stopRequested)
                            WriteLog(Strings.Get(26563));
                        else
                            WriteLog(Strings.Get(26618));
                    }
                    catch
                    {
                    }

                    string targetFolder = textBoxPSTTarget.Text;
                    EnableControls();
                    MainWindow.TopMostMessageBox.Show(message, messageCaption);
                    if (itemsFailed)
                    {
                        message = Strings.Get(26703);
                        MainWindow.TopMostMessageBox.Show(message, messageCaption);
                    }

                    string logFile = LogPath + Strings.Get(4705);
                    if (System.IO.File.Exists(logFile))
                    {
                        System.Diagnostics.Process.Start(Strings.Get(26929), logFile);
                    }
                    if (System.IO.Directory.Exists(targetFolder))
                    {
                        System.Diagnostics.Process.Start(Strings.Get(26929), targetFolder);
                    }
                }
                else
                {
                    try
                    {
                        // The flag is cleared and rerunning is set, as in
                        // the other retry branches.
                        rerunRequested = false;
                        rerunning = true;
                        try
                        {
                            System.IO.Directory.Delete(textBoxPSTTarget.Text);
                        }
                        catch
                        {
                        }
                        // As in the other exporters, the retry re-enters this method.
                        ExportFilesAsType23();
                    }
                    catch
                    {
                        EnableControls();
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Per-file errors never reach this catch; only failures in the completion or retry
                // steps outside their own empty catches do.
                EnableControls();
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Same flow as ExportFilesAsType18, with mode 1 passed to ReadFolderStructure and a retry
        /// that re-enters this method.
        /// </summary>
        private void ExportFilesAsType1()
        {
            try
            {
                for (int fileIndex = 0; fileIndex < sourceFiles.Count; fileIndex++)
                {
                    WriteLog(string.Concat(Strings.Get(26011), sourceFiles[fileIndex]));
                    if (stopRequested)
                    {
                        break;
                    }

                    string sourcePath = sourceFiles[fileIndex].ToString();
                    string fileName = string.Empty;
                    int slashIndex = sourcePath.LastIndexOf('\\');
                    if (slashIndex != -1)
                    {
                        fileName = sourcePath.Substring(slashIndex + 1);
                    }

                    string outputFolder = string.Empty;
                    // Checked once per file, so toggling the box during a run changes where later
                    // files go.
                    if (combineFilesCheckBox.Checked)
                    {
                        outputFolder = textBoxPSTTarget.Text;
                    }
                    else
                    {
                        outputFolder = textBoxPSTTarget.Text + Strings.Get(6281) + fileName;
                        System.IO.Directory.CreateDirectory(outputFolder);
                    }

                    // The storage is opened from the full path stored in sourceFiles, not from
                    // the trimmed name.
                    Aspose.Email.Storage.Pst.PersonalStorage storage = Aspose.Email.Storage.Pst.PersonalStorage.FromFile(sourcePath);
                    try
                    {
                        ReadFolderStructure(1, storage.RootFolder, storage, null, outputFolder, sourcePath, "", null, null, null, null);
                    }
                    finally
                    {
                        storage.Dispose();
                    }

                    if (rerunRequested)
                    {
                        break;
                    }
                }

                // Reached with the flag false, either after the last file or after a break caused
                // by stopRequested.
                if (!rerunRequested)
                {
                    string message;
                    if (stopRequested)
                        message = Strings.Get(26349);
                    else
                        message = Strings.Get(26388);
                    message += string.Concat(Strings.Get(26457), textBoxPSTTarget.Text.Trim());

                    try
                    {
                        string logLine = Strings.Get(26524) + textBoxPSTTarget.Text.Trim();
                        WriteLog(logLine);
                        if (stopRequested)
                            WriteLog(Strings.Get(26563));
                        else
                            WriteLog(Strings.Get(26618));
                    }
                    catch
                    {
                    }

                    string targetFolder = textBoxPSTTarget.Text;
                    EnableControls();
                    MainWindow.TopMostMessageBox.Show(message, messageCaption);
                    if (itemsFailed)
                    {
                        message = Strings.Get(26703);
                        MainWindow.TopMostMessageBox.Show(message, messageCaption);
                    }

                    string logFile = LogPath + Strings.Get(4705);
                    if (System.IO.File.Exists(logFile))
                    {
                        System.Diagnostics.Process.Start(Strings.Get(26929), logFile);
                    }
                    if (System.IO.Directory.Exists(targetFolder))
                    {
                        System.Diagnostics.Process.Start(Strings.Get(26929), targetFolder);
                    }
                }
                else
                {
                    try
                    {
                        // Clearing the flag before the recursive call keeps the rerun from taking
                        // this branch again straight after its first file.
                        rerunRequested = false;
                        rerunning = true;
                        try
                        {
                            System.IO.Directory.Delete(textBoxPSTTarget.Text);
                        }
                        catch
                        {
                        }
                        // Each retry starts again from index 0 with the mode kept at 1.
                        ExportFilesAsType1();
                    }
                    catch
                    {
                        EnableControls();
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Shows only the exception message; files after the failing one are not processed.
                EnableControls();
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Creates a SautinSoft PdfVision instance, then runs the common per-file loop with mode 5.
        /// The instance is kept in pdfConvertor, and every call, retries
        /// included, replaces it with a new one.
        /// </summary>
        private void ExportFilesAsPdf()
        {
            try
            {
                // Setup failures are swallowed so the export still runs. If the constructor
                // throws, the field keeps whatever it held before.
                try
                {
                    pdfConvertor = new SautinSoft.PdfVision();
                    // The Serial value comes from entry 46826, and PageSize.Auto is set on the
                    // same instance before any file is opened.
                    pdfConvertor.Serial = Strings.Get(46826);
                    pdfConvertor.PageStyle.PageSize.Auto();
                }
                catch
                {
                }

                for (int fileIndex = 0; fileIndex < sourceFiles.Count; fileIndex++)
                {
                    WriteLog(string.Concat(Strings.Get(26011), sourceFiles[fileIndex]));
                    // A stop request is honoured here only between files, as in the other
                    // exporters.
                    if (stopRequested)
                    {
                        break;
                    }

                    string sourcePath = sourceFiles[fileIndex].ToString();
                    string fileName = string.Empty;
                    int slashIndex = sourcePath.LastIndexOf('\\');
                    if (slashIndex != -1)
                    {
                        fileName = sourcePath.Substring(slashIndex + 1);
                    }

                    string outputFolder = string.Empty;
                    if (combineFilesCheckBox.Checked)
                    {
                        outputFolder = textBoxPSTTarget.Text;
                    }
                    else
                    {
                        outputFolder = textBoxPSTTarget.Text + Strings.Get(6281) + fileName;
                        System.IO.Directory.CreateDirectory(outputFolder);
                    }

                    // Mode 5 is passed on to ReadFolderStructure; the PdfVision setup above is
                    // already done before any storage is opened.
                    Aspose.Email.Storage.Pst.PersonalStorage storage = Aspose.Email.Storage.Pst.PersonalStorage.FromFile(sourcePath);
                    try
                    {
                        ReadFolderStructure(5, storage.RootFolder, storage, null, outputFolder, sourcePath, "", null, null, null, null);
                    }
                    finally
                    {
                        storage.Dispose();
                    }

                    // When set, the remaining files are skipped, and the retry below builds a
                    // fresh PdfVision instance on re-entry.
                    if (rerunRequested)
                    {
                        break;
                    }
                }

                // The completion steps are the same as in the other exporters.
                if (!rerunRequested)
                {
                    string message;
                    if (stopRequested)
                        message = Strings.Get(26349);
                    else
                        message = Strings.Get(26388);
                    message += string.Concat(Strings.Get(26457), textBoxPSTTarget.Text.Trim());

                    try
                    {
                        string logLine = Strings.Get(26524) + textBoxPSTTarget.Text.Trim();
                        WriteLog(logLine);
                        if (stopRequested)
                            WriteLog(Strings.Get(26563));
                        else
                            WriteLog(Strings.Get(26618));
                    }
                    catch
                    {
                    }

                    string targetFolder = textBoxPSTTarget.Text;
                    EnableControls();
                    MainWindow.TopMostMessageBox.Show(message, messageCaption);
                    if (itemsFailed)
                    {
                        message = Strings.Get(26703);
                        MainWindow.TopMostMessageBox.Show(message, messageCaption);
                    }

                    string logFile = LogPath + Strings.Get(4705);
                    if (System.IO.File.Exists(logFile))
                    {
                        System.Diagnostics.Process.Start(Strings.Get(26929), logFile);
                    }
                    if (System.IO.Directory.Exists(targetFolder))
                    {
                        System.Diagnostics.Process.Start(Strings.Get(26929), targetFolder);
                    }
                }
                else
                {
                    // The retry branch resets the flag, marks rerunning,
                    // and tries to remove the target folder if it is empty.
                    try
                    {
                        rerunRequested = false;
                        rerunning = true;
                        try
                        {
                            System.IO.Directory.Delete(textBoxPSTTarget.Text);
                        }
                        catch
                        {
                        }
                        // Re-entering repeats the PdfVision setup and then processes the list
                        // again from the first file.
                        ExportFilesAsPdf();
                    }
                    catch
                    {
                        EnableControls();
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Exceptions from FromFile, CreateDirectory or ReadFolderStructure end the batch
                // here, with only the message shown.
                EnableControls();
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }
    }
}
