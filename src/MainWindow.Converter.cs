/*
 * Runs the batch conversions started from the main window. Each entry point walks sourceFiles,
 * opens every entry with Aspose.Email's PersonalStorage and hands its root folder to
 * ReadFolderStructure along with a numeric mode and an output folder. Start_EML_to_PST also first
 * lays down a packaged skeleton (Archive, Meta\Info, Meta\PkgInfo, InfoStore) and afterwards zips
 * the destination with Chilkat. All of them share form state: textBoxPSTTarget and combineFilesCheckBox
 * decide where output goes, stopRequested and rerunRequested steer the loop, and rerunning,
 * itemsFailed and LogPath drive the finish. A normal finish logs success, calls EnableControls, shows
 * a top-most message and opens the detail log and the output path (xdg-open), while an abort
 * clears rerunRequested, sets rerunning, tries to remove the destination and calls the same
 * method again, once.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using Chilkat;

using Aspose.Email.Storage.Pst;

namespace TelraNix
{
    public partial class MainWindow : System.Windows.Forms.Form
    {
        /// <summary>
        /// Converts every file in sourceFiles with ReadFolderStructure mode 2 into textBoxPSTTarget,
        /// then runs either the finish or the restart steps; any exception that escapes to the
        /// outer catch is shown in a plain message box.
        /// </summary>
        private void Start_Mbox_to_PST()
        {
            try
            {
                // Files are handled in list order. The loop stops early when stopRequested is set,
                // before the current file is converted, so with it set no file is converted at
                // all. It also stops when rerunRequested is raised after a file.
                for (int i = 0; i < sourceFiles.Count; i++)
                {
                    WriteLog("开始进行MBOX到PST的转换: " + sourceFiles[i]);
                    if (!stopRequested)
                    {
                        string Fname = "";
                        // Takes the source file name after the last backslash; for example
                        // "D:\Mail\box.pst" gives "box.pst". With no backslash Fname stays empty,
                        // so the per-file folder below becomes the destination path plus a
                        // trailing backslash.
                        int idx = sourceFiles[i].ToString().LastIndexOfAny(new[] { '\\', '/' });
                        if (idx != -1)
                        {
                            Fname = sourceFiles[i].ToString().Substring(idx + 1);
                        }

                        string p_PathStore = "";
                        // When combineFilesCheckBox is checked every source writes straight into the
                        // destination. Otherwise each source gets its own subfolder named after
                        // its file, and CreateDirectory leaves an already existing folder as it
                        // is.
                        if (combineFilesCheckBox.Checked)
                            p_PathStore = textBoxPSTTarget.Text;
                        else
                        {
                            p_PathStore = textBoxPSTTarget.Text + "\\" + Fname;
                            Directory.CreateDirectory(p_PathStore);
                        }

                        // The store stays open only for one file. ReadFolderStructure receives its
                        // root folder, the store itself, the target folder and the source path,
                        // and Dispose releases the file before the next one is opened.
                        PersonalStorage sourcePst = PersonalStorage.FromFile(sourceFiles[i].ToString());
                        try
                        {
                            ReadFolderStructure(2, sourcePst.RootFolder, sourcePst, null, p_PathStore, sourceFiles[i].ToString(), "", null, null, null, null);
                        }
                        finally
                        {
                            sourcePst.Dispose();
                        }
                        // rerunRequested is checked only between files, so an abort raised during
                        // ReadFolderStructure still lets the current store be disposed first.
                        if (rerunRequested)
                            break;
                    }
                    else
                    {
                        break;
                    }
                }
                if (!rerunRequested)
                {
                    string szMessageBox;
                    // The completion text starts with one of two phrasings picked by stopRequested
                    // and always ends with the trimmed destination path.
                    if (stopRequested)
                        szMessageBox = "Message(s) Parsed Into";
                    else
                        szMessageBox = "邮件已经转换为PST格式";
                    szMessageBox += ".  " + textBoxPSTTarget.Text.Trim();
                    // Logging failures here are swallowed so they cannot stop the dialogs and
                    // launches that follow.
                    try
                    {
                        string ExitStatisticsLog = "Successfully Completed " + textBoxPSTTarget.Text.Trim();
                        WriteLog(ExitStatisticsLog);
                        if (stopRequested)
                        {
                            WriteLog("+SUCCESS : ");
                        }
                        else
                        {
                            WriteLog("+SUCCESS : ");
                        }
                    }
                    catch
                    {
                    }

                    // The destination path is read before EnableControls is called, and this local copy
                    // is what the final directory check uses.
                    string DSTPathTemp = textBoxPSTTarget.Text;
                    EnableControls();
                    TopMostMessageBox.Show(szMessageBox, messageCaption);
                    // The second dialog appears only when itemsFailed is set; its result is
                    // not read.
                    if (itemsFailed)
                    {
                        szMessageBox = "日志结果是否有错误?";
                        TopMostMessageBox.Show(szMessageBox, messageCaption);
                    }

                    // The detail log lives under LogPath in an Excel subfolder, and each xdg-open
                    // launch happens only if its target exists.
                    string LogPathE = LogPath + "\\Excel\\Log_Detail.xls";
                    if (File.Exists(LogPathE) == true)
                    {
                        System.Diagnostics.Process.Start(Properties.Resources._explorer_, "\"" + LogPathE + "\"");
                    }
                    if (Directory.Exists(DSTPathTemp) == true)
                    {
                        System.Diagnostics.Process.Start(Properties.Resources._explorer_, "\"" + DSTPathTemp + "\"");
                    }
                }
                else
                {
                    try
                    {
                        // Clearing rerunRequested lets the restarted run pass its per-file checks,
                        // and rerunning is set to true before the batch begins again.
                        rerunRequested = false;
                        // The run is repeated once; a repeat that fails again gives the window back.
                        if (rerunning)
                        {
                            EnableControls();
                            return;
                        }
                        rerunning = true;
                        try
                        {
                            // Directory.Delete without the recursive flag removes the destination
                            // only when it is empty; any failure, such as a non-empty folder, is
                            // ignored and the restart goes ahead.
                            Directory.Delete(textBoxPSTTarget.Text);
                        }
                        catch
                        {
                        }
                        // The restart begins again from the first file in sourceFiles. If it
                        // throws, EnableControls runs instead of the outer message box.
                        Start_Mbox_to_PST();
                        rerunning = false;
                    }
                    catch
                    {
                        EnableControls();
                    }
                }
            }
            catch (Exception Ex)
            {
                EnableControls();
                MessageBox.Show(Ex.Message);
            }
        }

        /// <summary>
        /// Builds a packaged layout under textBoxPSTTarget, converts each source into its InfoStore
        /// folder with ReadFolderStructure mode 22, then zips the whole destination and reports
        /// where the result ended up.
        /// </summary>
        private void Start_EML_to_PST()
        {
            try
            {
                string szDSTPath = textBoxPSTTarget.Text;
                Directory.CreateDirectory(szDSTPath);

                // Every skeleton item is created only when it is missing, so a restarted run
                // reuses whatever the first attempt left behind. Each newly created item is passed
                // to PackageTags.Write with the PackageItemKind that matches it.
                if (!File.Exists(szDSTPath + "\\Archive"))
                {
                    // The Archive resource is written as text through a StreamWriter, whereas Info
                    // and PkgInfo below are written as raw bytes through FileStream.
                    StreamWriter swArchive = new StreamWriter(szDSTPath + "\\Archive");
                    swArchive.Write(Properties.Resources.Archive);
                    swArchive.Flush();
                    swArchive.Close();
                    PackageTags.Write(szDSTPath + "\\Archive", PackageItemKind.Text);
                }

                // From here on szDSTPath points at the Meta folder, so Info and PkgInfo land in
                // Meta. InfoStore is built from textBoxPSTTarget directly and sits beside Archive.
                szDSTPath += "\\Meta";
                if (!Directory.Exists(szDSTPath))
                {
                    Directory.CreateDirectory(szDSTPath);
                    PackageTags.Write(szDSTPath, PackageItemKind.Directory);
                }

                string szInfoPath = szDSTPath + "\\" + "Info";
                if (!File.Exists(szInfoPath))
                {
                    FileStream fsInfo = new FileStream(szDSTPath + "\\Info", FileMode.Create, FileAccess.Write);
                    fsInfo.Write(Properties.Resources.Info, 0, Properties.Resources.Info.Length);
                    fsInfo.Close();
                    PackageTags.Write(szDSTPath + "\\Info", PackageItemKind.Info);
                }

                szInfoPath = szDSTPath + "\\" + "PkgInfo";
                if (!File.Exists(szInfoPath))
                {
                    FileStream fsPkgInfo = new FileStream(szDSTPath + "\\PkgInfo", FileMode.Create, FileAccess.Write);
                    fsPkgInfo.Write(Properties.Resources.PkgInfo, 0, Properties.Resources.PkgInfo.Length);
                    fsPkgInfo.Close();
                    PackageTags.Write(szDSTPath + "\\PkgInfo", PackageItemKind.PkgInfo);
                }

                // InfoStore is the folder handed to the conversion loop as its output root.
                string infoStorePath = textBoxPSTTarget.Text + "\\InfoStore";
                if (!Directory.Exists(infoStorePath))
                {
                    Directory.CreateDirectory(infoStorePath);
                    PackageTags.Write(infoStorePath, PackageItemKind.Directory);
                }

                for (int i = 0; i < sourceFiles.Count; i++)
                {
                    // Each file runs in its own try block, so an exception on one source is
                    // logged and the loop moves on to the next file.
                    try
                    {
                        WriteLog("开始进行MBOX到PST的转换: " + sourceFiles[i]);
                        if (!stopRequested)
                        {
                            string Fname = "";
                            int idx = sourceFiles[i].ToString().LastIndexOfAny(new[] { '\\', '/' });
                            if (idx != -1)
                            {
                                Fname = sourceFiles[i].ToString().Substring(idx + 1);
                            }

                            string p_PathStore = "";
                            // Uses the same placement rule as the plain conversion, but rooted at
                            // InfoStore. A per-file folder is created and registered with
                            // PackageTags.Write only when it does not exist yet.
                            if (combineFilesCheckBox.Checked)
                                p_PathStore = infoStorePath;
                            else
                            {
                                p_PathStore = infoStorePath + "\\" + Fname;
                                if (!Directory.Exists(p_PathStore))
                                {
                                    Directory.CreateDirectory(p_PathStore);
                                    PackageTags.Write(p_PathStore, PackageItemKind.Directory);
                                }
                            }

                            PersonalStorage sourcePst = PersonalStorage.FromFile(sourceFiles[i].ToString());
                            try
                            {
                                ReadFolderStructure(22, sourcePst.RootFolder, sourcePst, null, p_PathStore, sourceFiles[i].ToString(), "", null, null, null, null);
                            }
                            finally
                            {
                                sourcePst.Dispose();
                            }
                            if (rerunRequested)
                                break;
                        }
                        else
                        {
                            break;
                        }
                    }
                    catch (Exception Ex)
                    {
                        // The source is left out: its failure is logged and raises the second notice.
                        itemsFailed = true;
                        WriteLog(sourceFiles[i] + ": " + Ex.Message);
                    }
                }

                if (!rerunRequested)
                {
                    // LSuccess becomes true only when the zip was created, every file under the
                    // destination was appended and the zip was written. It decides the path named
                    // in the message, the folder opened at the end and whether the destination is
                    // deleted.
                    bool LSuccess = false;
                    // The zip goes beside the destination, which is deleted once it is zipped.
                    string PSTZipPath = textBoxPSTTarget.Text.Remove(textBoxPSTTarget.Text.LastIndexOfAny(new[] { '\\', '/' }) + 1) + "Converted to PST.zip";
                    try
                    {
                        // UpdateStatus is called with -1 before zipping starts and with -2
                        // only after a successful append.
                        UpdateStatus(-1);

                        Chilkat.Zip zip = new Chilkat.Zip();
                        // UnlockComponent must succeed before any zip call runs; when it fails
                        // nothing is written and LSuccess stays false.
                        bool success = zip.UnlockComponent("Anything for 30-day trial");
                        if (success == true)
                        {
                            success = zip.NewZip(PSTZipPath);
                            if (success == true)
                            {
                                Boolean RecurseSubDirs = true;
                                // The wildcard under the destination, together with
                                // RecurseSubDirs, adds every file and subfolder of the destination
                                // to the archive.
                                string RootDir = textBoxPSTTarget.Text + "\\*";

                                success = zip.AppendFiles(RootDir, RecurseSubDirs);

                                if (success == true)
                                {
                                    LSuccess = true;
                                }
                            }

                            // WriteZipAndClose runs whenever unlocking succeeded, even if NewZip
                            // or AppendFiles failed; a zip it could not write clears LSuccess.
                            success = zip.WriteZipAndClose();
                            if (success == false)
                                LSuccess = false;

                            if (LSuccess == true)
                            {
                                UpdateStatus(-2);
                                try
                                {
                                    // After a successful append the destination tree is removed
                                    // recursively; a failure to delete it is ignored.
                                    Directory.Delete(textBoxPSTTarget.Text, true);
                                }
                                catch
                                {

                                }
                            }
                        }
                    }
                    catch
                    {
                        // Any exception from the zip steps shows this message. Execution then
                        // continues to the completion steps with LSuccess as it stood when the
                        // exception occurred.
                        MessageBox.Show("Could not Delete chosen PST please check if your PST is opened at this moment, and then try again.");
                    }

                    string szMessageBox;
                    if (stopRequested)
                        szMessageBox = "Message(s) Parsed Into";
                    else
                        szMessageBox = "邮件已经转换为PST格式";

                    // With a successful archive the message names the zip path, otherwise the
                    // destination folder.
                    if (LSuccess == true)
                        szMessageBox += ".  " + PSTZipPath;
                    else
                        szMessageBox += ".  " + textBoxPSTTarget.Text.Trim();

                    string DSTPathTemp = string.Empty;
                    if (LSuccess == true)
                    {
                        // On success DSTPathTemp becomes the parent of the destination and keeps
                        // its trailing backslash; for "C:\Out\Job" the last backslash is at index
                        // 6, and Remove(7) leaves "C:\Out\". If the path has no separator,
                        // DSTPathTemp stays empty and the final directory launch is skipped.
                        int idxF = textBoxPSTTarget.Text.LastIndexOfAny(new[] { '\\', '/' });
                        if (idxF != -1)
                        {
                            DSTPathTemp = textBoxPSTTarget.Text.Substring(0);
                            DSTPathTemp = DSTPathTemp.Remove(idxF + 1);
                        }
                    }
                    else
                    {
                        DSTPathTemp = textBoxPSTTarget.Text;
                    }

                    try
                    {
                        string szLog = "Successfully Completed " + DSTPathTemp;
                        WriteLog(szLog);

                        if (stopRequested)
                        {
                            WriteLog("+SUCCESS : ");
                        }
                        else
                        {
                            WriteLog("+SUCCESS : ");
                        }
                    }
                    catch
                    {
                    }

                    // EnableControls runs before the dialogs, and the paths they need are already held in
                    // local variables.
                    EnableControls();

                    TopMostMessageBox.Show(szMessageBox, messageCaption);
                    if (itemsFailed)
                    {
                        szMessageBox = "日志结果是否有错误?";
                        TopMostMessageBox.Show(szMessageBox, messageCaption);
                    }

                    // Same finish as the other conversions, except that the folder check uses the
                    // DSTPathTemp computed above.
                    string LogPathE = LogPath + "\\Excel\\Log_Detail.xls";
                    if (File.Exists(LogPathE) == true)
                    {
                        System.Diagnostics.Process.Start(Properties.Resources._explorer_, "\"" + LogPathE + "\"");
                    }
                    if (Directory.Exists(DSTPathTemp) == true)
                    {
                        System.Diagnostics.Process.Start(Properties.Resources._explorer_, "\"" + DSTPathTemp + "\"");
                    }
                }
                else
                {
                    try
                    {
                        // On abort the skeleton and the conversion start over through a recursive
                        // call. Because the skeleton steps check for existing items, any that
                        // survive the non-recursive delete are kept and not rewritten.
                        rerunRequested = false;
                        // The run is repeated once; a repeat that fails again gives the window back.
                        if (rerunning)
                        {
                            EnableControls();
                            return;
                        }
                        rerunning = true;
                        try
                        {
                            Directory.Delete(textBoxPSTTarget.Text);
                        }
                        catch
                        {
                        }
                        Start_EML_to_PST();
                        rerunning = false;
                    }
                    catch
                    {
                        EnableControls();
                    }
                }
            }
            catch (Exception Ex)
            {
                EnableControls();
                MessageBox.Show(Ex.Message);
            }
        }

        /// <summary>
        /// Same flow as Start_Mbox_to_PST, with ReadFolderStructure called in mode 16; the
        /// completion text and the log entries are identical.
        /// </summary>
        private void Start_Mbox_to_Type16()
        {
            try
            {
                for (int i = 0; i < sourceFiles.Count; i++)
                {
                    WriteLog("开始进行MBOX到PST的转换: " + sourceFiles[i]);
                    if (!stopRequested)
                    {
                        string Fname = "";
                        int idx = sourceFiles[i].ToString().LastIndexOfAny(new[] { '\\', '/' });
                        if (idx != -1)
                        {
                            Fname = sourceFiles[i].ToString().Substring(idx + 1);
                        }

                        string p_PathStore = "";
                        if (combineFilesCheckBox.Checked)
                            p_PathStore = textBoxPSTTarget.Text;
                        else
                        {
                            p_PathStore = textBoxPSTTarget.Text + "\\" + Fname;
                            Directory.CreateDirectory(p_PathStore);
                        }

                        PersonalStorage sourcePst = PersonalStorage.FromFile(sourceFiles[i].ToString());
                        // Only this mode argument differs from the other direct conversion; output
                        // placement follows combineFilesCheckBox exactly as it does there.
                        try
                        {
                            ReadFolderStructure(16, sourcePst.RootFolder, sourcePst, null, p_PathStore, sourceFiles[i].ToString(), "", null, null, null, null);
                        }
                        finally
                        {
                            sourcePst.Dispose();
                        }
                        if (rerunRequested)
                            break;
                    }
                    else
                    {
                        break;
                    }
                }
                if (!rerunRequested)
                {
                    string szMessageBox;
                    if (stopRequested)
                        szMessageBox = "Message(s) Parsed Into";
                    else
                        szMessageBox = "邮件已经转换为PST格式";
                    szMessageBox += ".  " + textBoxPSTTarget.Text.Trim();
                    try
                    {
                        string ExitStatisticsLog = "Successfully Completed " + textBoxPSTTarget.Text.Trim();
                        WriteLog(ExitStatisticsLog);
                        if (stopRequested)
                        {
                            WriteLog("+SUCCESS : ");
                        }
                        else
                        {
                            WriteLog("+SUCCESS : ");
                        }
                    }
                    catch
                    {
                    }

                    // The destination path is captured before EnableControls and used for the final
                    // directory check.
                    string DSTPathTemp = textBoxPSTTarget.Text;
                    EnableControls();
                    TopMostMessageBox.Show(szMessageBox, messageCaption);
                    if (itemsFailed)
                    {
                        szMessageBox = "日志结果是否有错误?";
                        TopMostMessageBox.Show(szMessageBox, messageCaption);
                    }

                    string LogPathE = LogPath + "\\Excel\\Log_Detail.xls";
                    if (File.Exists(LogPathE) == true)
                    {
                        System.Diagnostics.Process.Start(Properties.Resources._explorer_, "\"" + LogPathE + "\"");
                    }
                    if (Directory.Exists(DSTPathTemp) == true)
                    {
                        System.Diagnostics.Process.Start(Properties.Resources._explorer_, "\"" + DSTPathTemp + "\"");
                    }
                }
                else
                {
                    // Abort handling matches the other methods and restarts this same method from
                    // the first file, with any delete failure ignored.
                    try
                    {
                        rerunRequested = false;
                        // The run is repeated once; a repeat that fails again gives the window back.
                        if (rerunning)
                        {
                            EnableControls();
                            return;
                        }
                        rerunning = true;
                        try
                        {
                            Directory.Delete(textBoxPSTTarget.Text);
                        }
                        catch
                        {
                        }
                        Start_Mbox_to_Type16();
                        rerunning = false;
                    }
                    catch
                    {
                        EnableControls();
                    }
                }
            }
            catch (Exception Ex)
            {
                EnableControls();
                MessageBox.Show(Ex.Message);
            }
        }

        /// <summary>
        /// Same flow as Start_Mbox_to_PST, with mode 17 passed to ReadFolderStructure.
        /// </summary>
        private void Start_Mbox_to_Type17()
        {
            try
            {
                for (int i = 0; i < sourceFiles.Count; i++)
                {
                    WriteLog("开始进行MBOX到PST的转换: " + sourceFiles[i]);
                    if (!stopRequested)
                    {
                        string Fname = "";
                        int idx = sourceFiles[i].ToString().LastIndexOfAny(new[] { '\\', '/' });
                        if (idx != -1)
                        {
                            Fname = sourceFiles[i].ToString().Substring(idx + 1);
                        }

                        string p_PathStore = "";
                        if (combineFilesCheckBox.Checked)
                            p_PathStore = textBoxPSTTarget.Text;
                        else
                        {
                            p_PathStore = textBoxPSTTarget.Text + "\\" + Fname;
                            Directory.CreateDirectory(p_PathStore);
                        }

                        PersonalStorage sourcePst = PersonalStorage.FromFile(sourceFiles[i].ToString());
                        // Mode 17 is the only input that differs from the other direct
                        // conversions; the store is disposed before the abort check as elsewhere.
                        try
                        {
                            ReadFolderStructure(17, sourcePst.RootFolder, sourcePst, null, p_PathStore, sourceFiles[i].ToString(), "", null, null, null, null);
                        }
                        finally
                        {
                            sourcePst.Dispose();
                        }
                        if (rerunRequested)
                            break;
                    }
                    else
                    {
                        break;
                    }
                }
                if (!rerunRequested)
                {
                    string szMessageBox;
                    if (stopRequested)
                        szMessageBox = "Message(s) Parsed Into";
                    else
                        szMessageBox = "邮件已经转换为PST格式";
                    szMessageBox += ".  " + textBoxPSTTarget.Text.Trim();
                    try
                    {
                        string ExitStatisticsLog = "Successfully Completed " + textBoxPSTTarget.Text.Trim();
                        WriteLog(ExitStatisticsLog);
                        if (stopRequested)
                        {
                            WriteLog("+SUCCESS : ");
                        }
                        else
                        {
                            WriteLog("+SUCCESS : ");
                        }
                    }
                    catch
                    {
                    }

                    // Captured before EnableControls runs and used for the output folder check after the
                    // dialogs.
                    string DSTPathTemp = textBoxPSTTarget.Text;
                    EnableControls();
                    TopMostMessageBox.Show(szMessageBox, messageCaption);
                    if (itemsFailed)
                    {
                        szMessageBox = "日志结果是否有错误?";
                        TopMostMessageBox.Show(szMessageBox, messageCaption);
                    }

                    string LogPathE = LogPath + "\\Excel\\Log_Detail.xls";
                    if (File.Exists(LogPathE) == true)
                        System.Diagnostics.Process.Start(Properties.Resources._explorer_, "\"" + LogPathE + "\"");
                    if (Directory.Exists(DSTPathTemp) == true)
                        System.Diagnostics.Process.Start(Properties.Resources._explorer_, "\"" + DSTPathTemp + "\"");
                }
                else
                {
                    // Abort handling restarts this method from the first file after resetting the
                    // flags and attempting to remove the destination.
                    try
                    {
                        rerunRequested = false;
                        // The run is repeated once; a repeat that fails again gives the window back.
                        if (rerunning)
                        {
                            EnableControls();
                            return;
                        }
                        rerunning = true;
                        try
                        {
                            Directory.Delete(textBoxPSTTarget.Text);
                        }
                        catch
                        {
                        }
                        Start_Mbox_to_Type17();
                        rerunning = false;
                    }
                    catch
                    {
                        EnableControls();
                    }
                }
            }
            catch (Exception Ex)
            {
                // Exceptions that escape both the loop and the finish steps end up here and are
                // shown as a plain message.
                EnableControls();
                MessageBox.Show(Ex.Message);
            }
        }
    }

}
