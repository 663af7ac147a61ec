/*
 * Converts each selected source file by opening it as an Aspose PersonalStorage and passing its
 * root folder to ReadFolderStructure with a mode number (6, 7, 8, 20 or 12) and a destination
 * folder on disk. The storage is disposed in a finally block. Methods 7, 8 and 20 first create a
 * UseOffice object and start Word, then close Word after the loop. Form flags steer each loop:
 * stopRequested ends it before the next file, and rerunRequested breaks out so the method deletes
 * the target folder and calls itself. A normal end logs, re-enables controls, shows a summary and
 * opens the error log and output folder.
 */
using Aspose.Email.Storage.Pst;
using SautinSoft;
using System;
using System.IO;
using System.Windows.Forms;

namespace TelraNix
{
    public partial class MainWindow : System.Windows.Forms.Form
    {
        #region Method6
        /// <summary>
        /// Mode 6 conversion with no Office setup. Any exception, including a source that cannot be
        /// opened, ends the run in the outer catch without the summary.
        /// </summary>
        void StartProcessingMethod6()
        {
            try
            {
                for (int i = 0; i < sourceFiles.Count; i++)
                {
                    WriteLog("Method 4 - Source: " + sourceFiles[i]);

                    if (stopRequested)
                    {
                        break;
                    }
                    string folderName = string.Empty;
                    // The folder name keeps the extension: "C:\in\box.pst" gives "box.pst", so
                    // output goes to target\box.pst. With no backslash, folderName stays empty and
                    // the destination becomes "target\".
                    int slashIndex = sourceFiles[i].ToString().LastIndexOf('\\');
                    if (slashIndex != -1)
                    {
                        folderName = sourceFiles[i].ToString().Substring(slashIndex + 1);
                    }

                    string strDestFolder = string.Empty;
                    // With combineFilesCheckBox ticked, every source writes into the target folder
                    // itself. Otherwise each source gets its own subfolder, and CreateDirectory
                    // leaves an existing one as it is.
                    if (combineFilesCheckBox.Checked == true)
                    {
                        strDestFolder = textBoxPSTTarget.Text;
                    }
                    else
                    {
                        strDestFolder = textBoxPSTTarget.Text + @"\" + folderName; //destination folder is same as source folder name
                        Directory.CreateDirectory(strDestFolder);
                    }
                    PersonalStorage sourcePst = null;
                    // FromFile runs before the try, so a source that fails to open has nothing to
                    // dispose, and its exception ends the run in the outer catch.
                    sourcePst = PersonalStorage.FromFile(sourceFiles[i].ToString());
                    try
                    {
                        ReadFolderStructure(6, sourcePst.RootFolder, sourcePst, null, strDestFolder, sourceFiles[i].ToString(), string.Empty, null, null, null, null);
                    }
                    finally
                    {
                        // The finally block releases the source even when ReadFolderStructure
                        // throws; that exception still leaves the loop.
                        sourcePst.Dispose();
                    }
                    // A rerun request breaks out only after the current file has been released.
                    if (rerunRequested)
                    {
                        break;
                    }
                }
                if (rerunRequested == false)
                {
                    string strText;

                    // A stopped run gets a different heading, but both headings are followed by
                    // the same results line.
                    if (stopRequested == true)
                    {
                        strText = "Processing Complete - Note: selected 'set output folder' had no impact and source folder path" + Environment.NewLine + Environment.NewLine;
                    }
                    else
                    {
                        strText = "Processing Complete" + Environment.NewLine + Environment.NewLine;
                    }
                    strText = strText + "Results can be found in:  " + textBoxPSTTarget.Text.Trim();

                    try
                    {
                        string sLogText = "Output folder: " + textBoxPSTTarget.Text.Trim();
                        WriteLog(sLogText);
                        if (stopRequested == true)
                        {
                            WriteLog("Processing stopped");
                        }
                        else
                        {
                            WriteLog("Processing finished");
                        }
                    }
                    catch { }

                    // The output path is captured before EnableControls returns the form to the
                    // user, and is used after the message boxes close.
                    string sOutputFolder = textBoxPSTTarget.Text;
                    EnableControls();
                    MainWindow.TopMostMessageBox.Show(strText, messageCaption);

                    // The error note is a separate box shown only when itemsFailed is set. The
                    // error log itself is opened below if it exists.
                    if (itemsFailed == true)
                    {
                        strText = "Error Messages - Note: if you do not know what these are ignore them." + Environment.NewLine + Environment.NewLine;
                        MainWindow.TopMostMessageBox.Show(strText, messageCaption);
                    }

                    // emailProcErrors.log under LogPath and the output folder are each opened with
                    // the program named by the _explorer_ resource, and only when they exist.
                    string sFilePath = LogPath + @"\" + "emailProcErrors.log";
                    if (File.Exists(sFilePath))
                    {
                        System.Diagnostics.Process.Start(Properties.Resources._explorer_, sFilePath);
                    }
                    if (Directory.Exists(sOutputFolder))
                    {
                        System.Diagnostics.Process.Start(Properties.Resources._explorer_, sOutputFolder);
                    }
                }
                else
                {
                    try
                    {
                        // The flag is cleared before recursing; otherwise the nested run would
                        // break after its first file. Directory.Delete without the recursive flag
                        // removes only an empty target, and any exception is ignored.
                        rerunRequested = false;
                        rerunning = true;
                        try
                        {
                            Directory.Delete(textBoxPSTTarget.Text);

                        }
                        catch { }
                        // The nested call repeats the whole method and shows its own summary.
                        StartProcessingMethod6();
                    }
                    catch
                    {
                        EnableControls();
                    }
                }
            }
            catch (System.Exception ex)
            {
                EnableControls();
                MessageBox.Show(ex.Message);
            }

        }
        #endregion

        #region Method7
        /// <summary>
        /// Mode 7 conversion driven through Word. UseOffice is created and Word started before the
        /// loop, and errors while doing so are swallowed, so the loop still runs.
        /// </summary>
        void StartProcessingMethod7()
        {
            try
            {
                try
                {
                    objOffice = new UseOffice();
                    objOffice.Serial = "YOUR-USEOFFICE-SERIAL";
                }
                catch { }
                int returnCode;

                try
                {
                    // Return code 4 stops the method before any file is processed, with a Word
                    // setup message. Other codes let the loop proceed.
                    returnCode = objOffice.InitWord();
                    if (returnCode == 4)
                    {
                        String strText = "Failed setting up out 'Convert MSG to PDF' process. Please check to ensure you have a valid MS word setup and it is activated." + Environment.NewLine + Environment.NewLine;
                        MainWindow.TopMostMessageBox.Show(strText, messageCaption);
                        return;
                    }
                }
                catch { }

                for (int i = 0; i < sourceFiles.Count; i++)
                {
                    WriteLog("Method 7 - Source: " + sourceFiles[i]);

                    if (stopRequested)
                    {
                        break;
                    }
                    // Same destination rule as mode 6: the file name with its extension names the
                    // subfolder unless combineFilesCheckBox is ticked.
                    string folderName = string.Empty;
                    int slashIndex = sourceFiles[i].ToString().LastIndexOf('\\');
                    if (slashIndex != -1)
                    {
                        folderName = sourceFiles[i].ToString().Substring(slashIndex + 1);
                    }

                    string strDestFolder = string.Empty;
                    if (combineFilesCheckBox.Checked == true)
                    {
                        strDestFolder = textBoxPSTTarget.Text;
                    }
                    else
                    {
                        strDestFolder = textBoxPSTTarget.Text + @"\" + folderName; //destination folder is same as source folder name
                        Directory.CreateDirectory(strDestFolder);
                    }

                    PersonalStorage sourcePst = null;
                    sourcePst = PersonalStorage.FromFile(sourceFiles[i].ToString());
                    try
                    {
                        // Passes mode 7 with the chosen destination; the three client arguments
                        // are null here.
                        ReadFolderStructure(7, sourcePst.RootFolder, sourcePst, null, strDestFolder, sourceFiles[i].ToString(), string.Empty, null, null, null, null);
                    }
                    finally
                    {
                        sourcePst.Dispose();
                    }

                    if (rerunRequested)
                    {
                        break;
                    }
                }

                try
                {
                    // CloseWord runs before the rerun check below, so a rerun closes Word and the
                    // nested call starts it again. An exception inside the loop goes straight to
                    // the outer catch, past this call.
                    objOffice.CloseWord();
                }
                catch
                {
                }

                if (rerunRequested == false)
                {
                    string strText;

                    // The heading depends on stopRequested; the results line always names the
                    // trimmed target text.
                    if (stopRequested)
                    {
                        strText = "Processing Complete - Note: selected 'set output folder' had no impact and source folder path" + Environment.NewLine + Environment.NewLine;
                    }
                    else
                    {
                        strText = "Processing Complete" + Environment.NewLine + Environment.NewLine;
                    }
                    strText = strText + "Results can be found in:  " + textBoxPSTTarget.Text.Trim();

                    try
                    {
                        string sLogText = "Output folder: " + textBoxPSTTarget.Text.Trim();
                        WriteLog(sLogText);
                        if (stopRequested == true)
                        {
                            WriteLog("Processing stopped");
                        }
                        else
                        {
                            WriteLog("Processing finished");
                        }
                    }
                    catch { }

                    string sOutputFolder = textBoxPSTTarget.Text;
                    EnableControls();
                    MainWindow.TopMostMessageBox.Show(strText, messageCaption);

                    if (itemsFailed == true)
                    {
                        strText = "Error Messages - Note: if you do not know what these are ignore them." + Environment.NewLine + Environment.NewLine;
                        MainWindow.TopMostMessageBox.Show(strText, messageCaption);
                    }

                    string sFilePath = LogPath + @"\" + "emailProcErrors.log";
                    if (File.Exists(sFilePath))
                    {
                        System.Diagnostics.Process.Start(Properties.Resources._explorer_, sFilePath);
                    }
                    if (Directory.Exists(sOutputFolder))
                    {
                        System.Diagnostics.Process.Start(Properties.Resources._explorer_, sOutputFolder);
                    }
                }
                else
                {
                    try
                    {
                        rerunRequested = false;
                        rerunning = true;
                        try
                        {
                            // Only an empty target folder can be removed. A non-empty one throws,
                            // the error is ignored, and the nested run starts with the folder as
                            // it is.
                            Directory.Delete(textBoxPSTTarget.Text);

                        }
                        catch { }
                        // The recursion creates a fresh UseOffice object and starts Word again.
                        StartProcessingMethod7();
                    }
                    catch
                    {
                        EnableControls();
                    }
                }
            }
            catch (System.Exception ex)
            {
                EnableControls();
                MessageBox.Show(ex.Message);
            }
        }
        #endregion 

        #region Method8
        /// <summary>
        /// Mode 8 variant of the Word-driven loop, with the same shape as mode 7. UseOffice is set
        /// up and Word started first, failures there are swallowed, and return code 4 ends the
        /// method before the loop.
        /// </summary>
        void StartProcessingMethod8()
        {
            try
            {
                try
                {
                    objOffice = new UseOffice();
                    objOffice.Serial = "YOUR-USEOFFICE-SERIAL";
                }
                catch { }
                int returnCode;

                try
                {
                    returnCode = objOffice.InitWord();
                    if (returnCode == 4)
                    {
                        String strText = "Failed setting up out 'Convert MSG to PDF' process. Please check to ensure you have a valid MS word setup and it is activated." + Environment.NewLine + Environment.NewLine;
                        MainWindow.TopMostMessageBox.Show(strText, messageCaption);

                        return;
                    }
                }
                catch { }

                for (int i = 0; i < sourceFiles.Count; i++)
                {
                    WriteLog("Method 8 - Source: " + sourceFiles[i]);

                    if (stopRequested)
                    {
                        break;
                    }
                    string folderName = string.Empty;
                    int slashIndex = sourceFiles[i].ToString().LastIndexOf('\\');
                    if (slashIndex != -1)
                    {
                        folderName = sourceFiles[i].ToString().Substring(slashIndex + 1);
                    }

                    string strDestFolder = string.Empty;
                    if (combineFilesCheckBox.Checked == true)
                    {
                        strDestFolder = textBoxPSTTarget.Text;
                    }
                    else
                    {
                        strDestFolder = textBoxPSTTarget.Text + @"\" + folderName; //destination folder is same as source folder name
                        Directory.CreateDirectory(strDestFolder);
                    }

                    // The fully qualified names refer to the same PersonalStorage type that is
                    // imported at the top of the file.
                    Aspose.Email.Storage.Pst.PersonalStorage sourcePst = null;
                    sourcePst = Aspose.Email.Storage.Pst.PersonalStorage.FromFile(sourceFiles[i].ToString());
                    try
                    {
                        // Passes mode 8 with the per-file or combined destination. The storage is
                        // released in the finally block even on failure.
                        ReadFolderStructure(8, sourcePst.RootFolder, sourcePst, null, strDestFolder, sourceFiles[i].ToString(), string.Empty, null, null, null, null);
                    }
                    finally
                    {
                        sourcePst.Dispose();
                    }

                    if (rerunRequested)
                    {
                        break;
                    }
                }

                try
                {
                    // Word is closed after a normal end, a stop or a rerun break; exceptions from
                    // CloseWord are ignored.
                    objOffice.CloseWord();
                }
                catch
                {
                }

                if (rerunRequested == false)
                {
                    string strText;

                    // stopRequested only changes the heading; the results line is built the same
                    // way for both.
                    if (stopRequested == true)
                    {
                        strText = "Processing Complete - Note: selected 'set output folder' had no impact and source folder path" + Environment.NewLine + Environment.NewLine;
                    }
                    else
                    {
                        strText = "Processing Complete" + Environment.NewLine + Environment.NewLine;
                    }
                    strText = strText + "Results can be found in:  " + textBoxPSTTarget.Text.Trim();

                    try
                    {
                        string sLogText = "Output folder: " + textBoxPSTTarget.Text.Trim();
                        WriteLog(sLogText);
                        if (stopRequested == true)
                        {
                            WriteLog("Processing stopped");
                        }
                        else
                        {
                            WriteLog("Processing finished");
                        }
                    }
                    catch { }

                    // Read before EnableControls and used to open the output folder once the
                    // message boxes close.
                    string sOutputFolder = textBoxPSTTarget.Text;
                    EnableControls();
                    MainWindow.TopMostMessageBox.Show(strText, messageCaption);

                    if (itemsFailed == true)
                    {
                        strText = "Error Messages - Note: if you do not know what these are ignore them." + Environment.NewLine + Environment.NewLine;
                        MainWindow.TopMostMessageBox.Show(strText, messageCaption);
                    }

                    string sFilePath = LogPath + @"\" + "emailProcErrors.log";
                    if (File.Exists(sFilePath))
                    {
                        System.Diagnostics.Process.Start(Properties.Resources._explorer_, sFilePath);
                    }
                    if (Directory.Exists(sOutputFolder))
                    {
                        System.Diagnostics.Process.Start(Properties.Resources._explorer_, sOutputFolder);
                    }
                }
                else
                {
                    try
                    {
                        rerunRequested = false;
                        rerunning = true;
                        try
                        {
                            // The same non-recursive delete as the other drivers: a folder that
                            // still holds output stays, and the error is ignored.
                            Directory.Delete(textBoxPSTTarget.Text);

                        }
                        catch { }
                        // Restarts mode 8 from the top, including a new UseOffice object and a new
                        // InitWord call.
                        StartProcessingMethod8();
                    }
                    catch
                    {
                        EnableControls();
                    }
                }
            }
            catch (System.Exception ex)
            {
                EnableControls();
                MessageBox.Show(ex.Message);
            }
        }
        #endregion 

        #region Method20
        /// <summary>
        /// Mode 20 variant of the Word-driven loop. It differs from modes 7 and 8 only in the mode
        /// number and the log label.
        /// </summary>
        void StartProcessingMethod20()
        {
            try
            {
                try
                {
                    objOffice = new UseOffice();
                    objOffice.Serial = "YOUR-USEOFFICE-SERIAL";
                }
                catch { }
                int returnCode;

                try
                {
                    // An exception from InitWord is swallowed and the loop still runs; only the
                    // return value 4 stops the method here.
                    returnCode = objOffice.InitWord();
                    if (returnCode == 4)
                    {
                        String strText = "Failed setting up out 'Convert MSG to PDF' process. Please check to ensure you have a valid MS word setup and it is activated." + Environment.NewLine + Environment.NewLine;
                        MainWindow.TopMostMessageBox.Show(strText, messageCaption);
                        return;
                    }
                }
                catch { }

                for (int i = 0; i < sourceFiles.Count; i++)
                {
                    WriteLog("Method 20 - Source: " + sourceFiles[i]);

                    if (stopRequested)
                    {
                        break;
                    }
                    string folderName = string.Empty;
                    int slashIndex = sourceFiles[i].ToString().LastIndexOf('\\');
                    if (slashIndex != -1)
                    {
                        folderName = sourceFiles[i].ToString().Substring(slashIndex + 1);
                    }

                    string strDestFolder = string.Empty;
                    if (combineFilesCheckBox.Checked == true)
                    {
                        strDestFolder = textBoxPSTTarget.Text;
                    }
                    else
                    {
                        // When files are not combined, CreateDirectory is called for every file,
                        // and an existing folder is left as it is.
                        strDestFolder = textBoxPSTTarget.Text + @"\" + folderName; //destination folder is same as source folder name
                        Directory.CreateDirectory(strDestFolder);
                    }

                    PersonalStorage sourcePst = null;
                    sourcePst = PersonalStorage.FromFile(sourceFiles[i].ToString());
                    try
                    {
                        // Passes mode 20; the remaining arguments match the other file-output
                        // drivers.
                        ReadFolderStructure(20, sourcePst.RootFolder, sourcePst, null, strDestFolder, sourceFiles[i].ToString(), string.Empty, null, null, null, null);
                    }
                    finally
                    {
                        sourcePst.Dispose();
                    }

                    if (rerunRequested)
                    {
                        break;
                    }
                }

                try
                {
                    // CloseWord is tried even when InitWord failed, and its exceptions are
                    // ignored.
                    objOffice.CloseWord();
                }
                catch
                {
                }

                if (rerunRequested == false)
                {
                    string strText;

                    if (stopRequested == true)
                    {
                        strText = "Processing Complete - Note: selected 'set output folder' had no impact and source folder path" + Environment.NewLine + Environment.NewLine;
                    }
                    else
                    {
                        strText = "Processing Complete" + Environment.NewLine + Environment.NewLine;
                    }
                    strText = strText + "Results can be found in:  " + textBoxPSTTarget.Text.Trim();

                    try
                    {
                        string sLogText = "Output folder: " + textBoxPSTTarget.Text.Trim();
                        WriteLog(sLogText);
                        if (stopRequested == true)
                        {
                            WriteLog("Processing stopped");
                        }
                        else
                        {
                            WriteLog("Processing finished");
                        }
                    }
                    catch { }

                    // Captured before the controls are re-enabled, so a later edit of the target
                    // box does not change which folder is opened.
                    string sOutputFolder = textBoxPSTTarget.Text;
                    EnableControls();
                    MainWindow.TopMostMessageBox.Show(strText, messageCaption);

                    if (itemsFailed == true)
                    {
                        strText = "Error Messages - Note: if you do not know what these are ignore them." + Environment.NewLine + Environment.NewLine;
                       MainWindow.TopMostMessageBox.Show(strText, messageCaption);
                    }

                    string sFilePath = LogPath + @"\" + "emailProcErrors.log";
                    if (File.Exists(sFilePath))
                    {
                        System.Diagnostics.Process.Start(Properties.Resources._explorer_, sFilePath);
                    }
                    if (Directory.Exists(sOutputFolder))
                    {
                        System.Diagnostics.Process.Start(Properties.Resources._explorer_, sOutputFolder);
                    }
                }
                else
                {
                    try
                    {
                        // Clearing rerunRequested first keeps the nested run from breaking out
                        // after its first file.
                        rerunRequested = false;
                        rerunning = true;
                        try
                        {
                            Directory.Delete(textBoxPSTTarget.Text);

                        }
                        catch { }
                        StartProcessingMethod20();
                    }
                    catch
                    {
                        EnableControls();
                    }
                }
            }
            catch (System.Exception ex)
            {
                EnableControls();
                MessageBox.Show(ex.Message);
            }
        }
        #endregion 

        #region Method12
        /// <summary>
        /// Mode 12 conversion without Word. Unlike the other drivers, a failing file is logged,
        /// sets itemsFailed, and the loop moves on. The destination is a subfolder named after the
        /// file, with no combine option, and strSourceDirectory is refreshed per file from
        /// sourceDirPaths.
        /// </summary>
        void StartProcessingMethod12()
        {
            try
            {
                int nLength = strSourceDirectory.Length;
                string strSource = string.Empty;

                for (int n1 = 0; n1 < sourceFiles.Count; ++n1)
                {
                    WriteLog("Method 12 - Source: " + sourceFiles[n1]);

                    try
                    {
                        // sourceDirPaths is indexed in step with sourceFiles. If it has fewer
                        // entries, the exception is swallowed and the previous value stays.
                        strSourceDirectory = sourceDirPaths[n1].ToString();
                        nLength = strSourceDirectory.Length;

                        // With no source directory recorded, the prefix up to the first backslash
                        // at index 3 or later is used: "C:\data\in\a.pst" gives "C:\data".
                        // "C:\a.pst" has no backslash past index 2, so it falls back to its first
                        // three characters, "C:\".
                        if (strSourceDirectory.Length == 0)
                        {
                            int idx = sourceFiles[n1].ToString().IndexOf(@"\", 3);
                            if (idx != -1)
                            {
                                strSource = sourceFiles[n1].ToString().Substring(0, idx);
                                strSourceDirectory = strSource;
                                nLength = strSourceDirectory.Length;
                            }
                            else
                            {
                                strSourceDirectory = sourceFiles[n1].ToString().Substring(0, 3);
                                nLength = strSourceDirectory.Length;
                            }
                        }
                    }
                    catch
                    {
                    }
                    try
                    {
                        if (stopRequested)
                        {
                            break;
                        }

                        string strDestFolder = string.Empty;
                        string strFolderName = string.Empty;

                        // The destination keeps the file name with its extension plus a trailing
                        // backslash, so "C:\in\a.pst" gives target\a.pst\. With no backslash in
                        // the source path, strDestFolder stays empty.
                        int slashIndex = sourceFiles[n1].ToString().LastIndexOf('\\');
                        if (slashIndex != -1)
                        {
                            strFolderName = sourceFiles[n1].ToString().Substring(slashIndex + 1);
                            strDestFolder = textBoxPSTTarget.Text + @"\" + strFolderName + @"\";

                            // perFileOutputFolder, without the trailing backslash, is updated only
                            // when the folder is newly created. An existing folder leaves the
                            // previous value in place.
                            if (!Directory.Exists(strDestFolder))
                            {
                                Directory.CreateDirectory(strDestFolder);
                                perFileOutputFolder = textBoxPSTTarget.Text + @"\" + strFolderName;
                            }
                        }

                        PersonalStorage sourcePst = null;
                        sourcePst = PersonalStorage.FromFile(sourceFiles[n1].ToString());
                        try
                        {
                            // Passes mode 12 with the per-file destination; the storage is
                            // released in the finally block before any failure reaches the catch
                            // below.
                            ReadFolderStructure(12, sourcePst.RootFolder, sourcePst, null, strDestFolder, sourceFiles[n1].ToString(), string.Empty, null, null, null, null);
                        }
                        finally
                        {
                            sourcePst.Dispose();
                        }

                        if (rerunRequested)
                        {
                            break;
                        }
                    }
                    catch (System.Exception ex)
                    {
                        // The failure is recorded in itemsFailed and the log, and the loop
                        // continues with the next file, so the summary below still runs.
                        itemsFailed = true;
                        WriteLog("Method 12 - Failed: " + sourceFiles[n1] + ": " + ex.Message);
                    }
                }

                if (rerunRequested == false)
                {
                    string strText;

                    if (stopRequested == true)
                    {
                        strText = "Processing Complete - Note: selected 'set output folder' had no impact and source folder path" + Environment.NewLine + Environment.NewLine;
                    }
                    else
                    {
                        strText = "Processing Complete" + Environment.NewLine + Environment.NewLine;
                    }

                    string sResultsFolder = textBoxPSTTarget.Text.Trim();
                    // conversionType 19 changes only the wording to name PDF results; the folder
                    // is the same trimmed target text.
                    if (conversionType == 19)
                    {
                        strText = strText + "PDF results can be found in:  " + sResultsFolder;
                    }
                    else
                    {
                        strText = strText + "Results can be found in:  " + sResultsFolder;
                    }

                    try
                    {
                        string sLogText = "Output folder: " + textBoxPSTTarget.Text.Trim();
                        WriteLog(sLogText);
                        if (stopRequested == true)
                        {
                            WriteLog("Processing stopped");
                        }
                        else
                        {
                            WriteLog("Processing finished");
                        }
                    }
                    catch { }

                    string sOutputFolder = textBoxPSTTarget.Text;
                    EnableControls();
                    MainWindow.TopMostMessageBox.Show(strText, messageCaption);

                    // itemsFailed also reflects the per-file failures caught in the loop above, so
                    // this note follows any file that failed.
                    if (itemsFailed == true)
                    {
                        strText = "Error Messages - Note: if you do not know what these are ignore them." + Environment.NewLine + Environment.NewLine;
                        MainWindow.TopMostMessageBox.Show(strText, messageCaption);
                    }

                    string sFilePath = LogPath + @"\" + "emailProcErrors.log";
                    if (File.Exists(sFilePath))
                    {
                        System.Diagnostics.Process.Start(Properties.Resources._explorer_, sFilePath);
                    }
                    if (Directory.Exists(sOutputFolder))
                    {
                        System.Diagnostics.Process.Start(Properties.Resources._explorer_, sOutputFolder);
                    }
                }
                else
                {
                    try
                    {
                        rerunRequested = false;
                        rerunning = true;
                        try
                        {
                            // Clears only an empty target before the rerun; any error is ignored.
                            Directory.Delete(textBoxPSTTarget.Text);

                        }
                        catch { }
                        // The nested run re-reads sourceDirPaths and recreates the per-file
                        // folders that are missing.
                        StartProcessingMethod12();
                    }
                    catch
                    {
                        EnableControls();
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Reached by exceptions outside the two per-file try blocks, such as those in the
                // summary or rerun code.
                EnableControls();
                MessageBox.Show(ex.Message);
            }
        }
        #endregion 

    }
}
