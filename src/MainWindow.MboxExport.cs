/*
 * Converts each listed Outlook store into MBOX output and runs the window's side tasks: adding
 * stores to the source tree, the source list, the target folder and closing. MapDir walks a source
 * folder on disk. It adds nodes through AddTreeNode, which leaves the newest node in
 * lastAddedNode. For each store it fires added, which records the store's path in sourceFiles and
 * the file grid. The two export methods then open every path in sourceFiles and hand its root
 * folder to ReadFolderStructure. They share the flags stopRequested, rerunRequested and rerunning
 * with the rest of the window, and they restart the whole run once when a rerun is requested.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using Aspose.Email.Storage.Pst;

namespace TelraNix
{
    /// <summary>
    /// Main window...
    /// </summary>
    public partial class MainWindow : System.Windows.Forms.Form
    {
        /// <summary>
        /// Function for converting PST into MBOX files on windows based system
        /// </summary>
        private void ExportPSTtoMBOX()
        {
            // Any exception that escapes the loop or the completion steps ends here: the window's
            // controls are given back and the message is shown.
            try
            {
                // Stores are handled in list order, one at a time; each one is opened, converted
                // and disposed before the next is read.
                for (int i = 0; i < sourceFiles.Count; i++)
                {
                    // The store is logged before the stop check, so a stop request still leaves
                    // one last "Loading" line for the store that is skipped.
                    WriteLog("Loading MBOX File - " + sourceFiles[i]);

                    if (stopRequested)
                        break;

                    string strFolder = string.Empty;

                    // The text after the last slash or backslash names the store's output folder:
                    // for "D:\Mail\a.pst" strFolder becomes "a.pst"; a path with no separator
                    // leaves strFolder empty.
                    int sourceCh = sourceFiles[i].ToString().LastIndexOfAny(new[] { '\\', '/' });

                    if (sourceCh != (-1))
                    {
                        strFolder = sourceFiles[i].ToString().Substring(sourceCh + 1);
                    }

                    string strTargetDirectory = string.Empty;
                    // With the combine option checked, every store writes straight into the target
                    // folder and no folder is made here; otherwise each store gets its own
                    // subfolder, for example "E:\Out" + "\" + "a.pst" gives "E:\Out\a.pst", which
                    // CreateDirectory makes if it is missing.
                    if (combineFilesCheckBox.Checked)
                        strTargetDirectory = textBoxPSTTarget.Text;
                    else
                    {
                        strTargetDirectory = textBoxPSTTarget.Text + "\\" + strFolder;
                        Directory.CreateDirectory(strTargetDirectory);
                    }

                    // The store stays open only while ReadFolderStructure walks it; the finally
                    // block disposes it even when that walk throws, and the exception then goes on
                    // to the outer catch.
                    PersonalStorage sourcePst = PersonalStorage.FromFile(sourceFiles[i].ToString());

                    try
                    {
                        ReadFolderStructure(4, sourcePst.RootFolder, sourcePst, null, strTargetDirectory, sourceFiles[i].ToString(), "", null, null, null, null);
                    }
                    finally
                    {
                        sourcePst.Dispose();
                    }

                    // A rerun request raised while a store was converted stops the loop at once;
                    // the stores after it are not opened in this pass.
                    if (rerunRequested)
                        break;
                }

                // Completion steps run only for a pass that finished without a rerun request,
                // including one ended early by a stop.
                if (!rerunRequested)
                {
                    string msg = string.Empty;

                    if (stopRequested == true)
                        msg = "Conversion done! Total conversion of Mbox/Pst files...";
                    else
                        msg = "Conversion done! Total conversion of Mbox/Pst files...";

                    // The notes name the target folder as the place of the log files.
                    msg = msg + "\n\nNotes:\nView the log file/s at: " + textBoxPSTTarget.Text.Trim();

                    // Failures while writing these log lines are ignored, so they can never keep
                    // the completion messages from showing.
                    try
                    {
                        string filename = "Conversion_Log_" + textBoxPSTTarget.Text.Trim();

                        WriteLog(filename);

                        if (stopRequested == true)
                        {
                            WriteLog("Log File Path: \\Conversion_Log.htm");
                        }
                        else
                        {
                            WriteLog("Log File Path: \\Conversion_Log" + ".htm");
                        }
                    }
                    catch
                    {
                    }

                    string targetPath = textBoxPSTTarget.Text;

                    // Controls are enabled before the modal message boxes, so the window is usable
                    // again when they close.
                    EnableControls();

                    MainWindow.TopMostMessageBox.Show(msg, messageCaption);

                    // The extra note is shown only when itemsFailed was set during the run.
                    if (itemsFailed)
                    {
                        msg = "Note: All mails are combined in one .mbox file in each folder level. You can view the log file at the target directory.";

                        MainWindow.TopMostMessageBox.Show(msg, messageCaption);
                    }

                    // The help file is looked up in LogPath and opened through the program named
                    // by Properties.Resources._explorer_, as is the target folder after it; both
                    // open only when they exist.
                    string readmeFile = LogPath + @"\help.chm";

                    if (File.Exists(readmeFile))
                    {
                        Process.Start(Properties.Resources._explorer_, readmeFile);
                    }

                    if (Directory.Exists(targetPath))
                    {
                        Process.Start(Properties.Resources._explorer_, targetPath);
                    }
                }
                else
                {
                    try
                    {
                        // The flag is cleared first, so the repeated pass starts without a pending
                        // rerun request.
                        rerunRequested = false;

                        // The run is repeated once; a repeat that fails again gives the window back.
                        if (rerunning)
                        {
                            // A rerun request raised during the repeated pass ends here: controls
                            // come back and no third pass starts.
                            EnableControls();
                            return;
                        }

                        rerunning = true;

                        try
                        {
                            // Directory.Delete without the recursive flag removes only an empty
                            // target folder; a folder that is missing or holds files throws, and
                            // the catch ignores that.
                            System.IO.Directory.Delete(textBoxPSTTarget.Text);
                        }
                        catch
                        {
                        }

                        // The repeated pass starts again from the first entry of sourceFiles with
                        // the same settings; rerunning stays true for its whole length.
                        ExportPSTtoMBOX();

                        rerunning = false;
                    }
                    catch
                    {
                        // An exception in the repeated pass is not shown here; only the controls
                        // are given back.
                        EnableControls();
                    }
                }
            }
            catch (Exception ex)
            {
                EnableControls();
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Function for converting Outlook data files to Mbox files on windows based system
        /// </summary>
        private void ExportOLKtoMBOX()
        {
            // Does the same work as ExportPSTtoMBOX, with three differences: the combine option is
            // not consulted, sourceFileName is set, and ReadFolderStructure receives 3 as its
            // first argument instead of 4.
            try
            {
                for (int i = 0; i < sourceFiles.Count; i++)
                {
                    WriteLog("Loading MBOX File - " + sourceFiles[i]);

                    if (stopRequested)
                        break;

                    string strFolder = string.Empty;

                    int sourceCh = sourceFiles[i].ToString().LastIndexOfAny(new[] { '\\', '/' });

                    if (sourceCh != (-1))
                    {
                        strFolder = sourceFiles[i].ToString().Substring(sourceCh + 1);
                        // sourceFileName keeps the last store's file name part; it is left
                        // unchanged for a path without a separator.
                        sourceFileName = strFolder;
                    }

                    string strTargetDirectory = string.Empty;

                    // Each store always gets its own subfolder named after its file, whatever the
                    // combine check box says.
                    strTargetDirectory = textBoxPSTTarget.Text + "\\" + strFolder;
                    Directory.CreateDirectory(strTargetDirectory);

                    PersonalStorage sourcePst = PersonalStorage.FromFile(sourceFiles[i].ToString());

                    try
                    {
                        // The store is disposed in the finally block even if the walk throws.
                        ReadFolderStructure(3, sourcePst.RootFolder, sourcePst, null, strTargetDirectory, sourceFiles[i].ToString(), "", null, null, null, null);
                    }
                    finally
                    {
                        sourcePst.Dispose();
                    }

                    // A rerun request ends the loop in the same way as in ExportPSTtoMBOX.
                    if (rerunRequested)
                        break;
                }

                if (!rerunRequested)
                {
                    string msg = string.Empty;

                    if (stopRequested == true)
                        msg = "Conversion done! Total conversion of Mbox/Pst files...";
                    else
                        msg = "Conversion done! Total conversion of Mbox/Pst files...";

                    msg = msg + "\n\nNotes:\nView the log file/s at: " + textBoxPSTTarget.Text.Trim();

                    try
                    {
                        string filename = "Conversion_Log_" + textBoxPSTTarget.Text.Trim();

                        WriteLog(filename);

                        if (stopRequested == true)
                        {
                            WriteLog("Log File Path: \\Conversion_Log.htm");
                        }
                        else
                        {
                            WriteLog("Log File Path: \\Conversion_Log" + ".htm");
                        }
                    }
                    catch
                    {
                    }

                    string targetPath = textBoxPSTTarget.Text;

                    EnableControls();

                    MainWindow.TopMostMessageBox.Show(msg, messageCaption);

                    if (itemsFailed)
                    {
                        msg = "Note: All mails are combined in one .mbox file in each folder level. You can view the log file at the target directory.";

                        MainWindow.TopMostMessageBox.Show(msg, messageCaption);
                    }

                    string readmeFile = LogPath + @"\help.chm";

                    if (File.Exists(readmeFile))
                    {
                        Process.Start(Properties.Resources._explorer_, readmeFile);
                    }

                    if (Directory.Exists(targetPath))
                        Process.Start(Properties.Resources._explorer_, targetPath);
                }
                else
                {
                    try
                    {
                        // Same single-repeat rule as ExportPSTtoMBOX: a second request during the
                        // repeated pass only gives the controls back.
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
                            // Only an empty target folder is removed; other cases throw and are
                            // ignored.
                            System.IO.Directory.Delete(textBoxPSTTarget.Text);
                        }
                        catch
                        {
                        }

                        ExportOLKtoMBOX();

                        rerunning = false;
                    }
                    catch
                    {
                        EnableControls();
                    }
                }
            }
            catch (Exception ex)
            {
                EnableControls();
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Gives the folder part of a file path, or the whole path when it has no backslash
        /// </summary>
        private string GetFolderPath(string expPstFile)
        {
            string folderPath;

            // Only a backslash is searched for: "C:\a\b.pst" gives "C:\a", while "C:/a/b.pst" and
            // "b.pst" come back whole.
            int pos = expPstFile.LastIndexOf("\\");

            if (pos != -1)
                folderPath = expPstFile.Substring(0, pos);
            else
                folderPath = expPstFile;

            return folderPath;
        }

        /// <summary>
        /// Confirms closing the window and ends the program's running processes
        /// </summary>
        private void MainWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Every exception in this handler is swallowed; if one escapes before e.Cancel is set,
            // the window closes.
            try
            {
                string strMsg;
                MessageBoxButtons buttons;

                try
                {
                    if (workerThread != null)
                    {
                        // While the worker thread is alive, closing is always refused: the thread
                        // is suspended while the warning is on screen, resumed afterwards, and
                        // then the close is cancelled.
                        if (workerThread.IsAlive == true)
                        {
                            if (workerThread != null)
                                workerThread.Suspend();

                            strMsg = "Conversion is under process - cannot close the window at this time";

                            buttons = MessageBoxButtons.OK;

                            MessageBox.Show(strMsg, messageCaption, buttons, MessageBoxIcon.Warning);

                            if (workerThread != null)
                                workerThread.Resume();

                            e.Cancel = true;

                            return;
                        }
                    }
                }
                catch
                {
                }

                // This is reached when there is no worker thread, it has ended, or the check above
                // threw.
                strMsg = "Confirm termination of active conversion process?";

                buttons = MessageBoxButtons.YesNo;

                DialogResult result = MessageBox.Show(strMsg, messageCaption, buttons, MessageBoxIcon.Question);

                if (result == DialogResult.Yes)
                {
                    // On Yes, every process whose lower-cased name contains "telvaren" is killed;
                    // if Kill throws, the catch ends the loop, so the processes after it are left
                    // running. Cancel is not set on this path, so the window goes on to close.
                    Process[] processes = System.Diagnostics.Process.GetProcesses();

                    for (int i = 0; i < processes.Length; i++)
                    {
                        Process p = processes[i];

                        string name = p.ProcessName.ToLower();

                        if (name.Contains("telvaren"))
                        {
                            p.Kill();
                        }
                    }
                }
                else
                {
                    // Answering No keeps the window open.
                    e.Cancel = true;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Lists a store that opened in the tree (sender: its node) as a source: its path, as the
        /// tree spells it, in sourceFiles and a row of the selected-files grid
        /// </summary>
        private void added(object sender, EventArgs e)
        {
            // The sender must be the store's TreeNode; MapDir raises this through Invoke with
            // lastAddedNode.
            TreeNode store = (TreeNode)sender;

            // The machine name followed by ApplicationStrings.BackSlash is removed from the node's
            // FullPath wherever it occurs, leaving the tree path that is stored.
            string path = store.FullPath.Replace(Environment.MachineName + ApplicationStrings.BackSlash, "");

            // A path already in the list is ignored, so a store is listed once. sourceFiles and
            // sourceDirPaths grow together here, so the same index refers to the same store in
            // both.
            if (!sourceFiles.Contains(path))
            {
                sourceFiles.Add(path);
                sourceDirPaths.Add(strSourceDirectory);

                // The new grid row holds the node's text and the path, and its Tag keeps the node
                // itself.
                dataGridViewCubeFileDetails.Rows[dataGridViewCubeFileDetails.Rows.Add(store.Text, path)].Tag = store;

                buttonClearFile.Enabled = true;
            }
        }

        private void removed(object sender, EventArgs e)
        {

        }

        private void changed(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Sets the target directory for the selected source mode
        /// </summary>
        private void radioButtonSingleMBOX_CheckedChanged(object sender, EventArgs e)
        {
            // Changes made while the radio button is hidden are ignored.
            if (this.radioButtonSingleMBOX.Visible == false)
                return;

            if (this.radioButtonSingleMBOX.Checked == true)
            {
                // Checked: the target becomes the parent of the source folder, so "D:\Mail\Users"
                // gives "D:\Mail"; a source without a backslash is used as it is.
                int sch = strSourceDirectory.LastIndexOf('\\');

                if (sch != (-1))
                {
                    textBoxPSTTarget.Text = strSourceDirectory.Substring(0, sch);
                }
                else
                    textBoxPSTTarget.Text = strSourceDirectory;

                sourceMode = "Directory";

                // Adding single files is turned off in this mode and turned on again in the other
                // one.
                buttonAddFiles.Enabled = false;
            }
            else
            {
                // Unchecked: the target becomes a new report folder on the desktop, named with a
                // 14-digit year-to-second stamp so that each choice gets a distinct name.
                DateTime dt = DateTime.Now;
                string fromDate = dt.ToString("yyyyMMddHHmmss");

                string strfile = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
                strfile = strfile + @"\TelraNix_Report" + fromDate;

                textBoxPSTTarget.Text = strfile;

                sourceMode = "Directory";

                buttonAddFiles.Enabled = true;
            }
        }

        /// <summary>
        /// Opens the help file and reloads the language settings afterwards
        /// </summary>
        private void ShowHelpFile(object sender, EventArgs e)
        {
            try
            {
                // The relative name "help.chm" is checked against the current working directory;
                // without the file nothing happens.
                if (File.Exists("help.chm"))
                {
                    // HtmlHelpTopic is passed as the argument. WaitForExit blocks this thread
                    // until the viewer closes, so language and settings are reloaded only after
                    // that; any exception is ignored.
                    Process s = Process.Start("help.chm", HtmlHelpTopic.ToString());

                    s.WaitForExit();

                    setLanguage();

                    ResetSettings();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Opens the vendor's web address with the program named by
        /// Properties.Resources._explorer_.
        /// </summary>
        private void headerLabel_Click(object sender, EventArgs e)
        {
            Process.Start(Properties.Resources._explorer_, "https://www.product-vendor.example");
        }

        /// <summary>
        /// Lets the user pick files; any result other than Cancel marks the source as file-based.
        /// </summary>
        private void buttonAddNewItems_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult result = fileOpenDialog.ShowDialog();

                if (!(result == DialogResult.Cancel))
                {
                    boolSourceFileOrDir = true;

                    string[] files = fileOpenDialog.FileNames;

                    int iTot = files.Length;

                    if (iTot > 0)
                    {
                        // Only the folder of the first chosen file is kept, in textBoxSourceDir;
                        // for "D:\Mail\a.pst" that is "D:\Mail". A first name without a backslash
                        // leaves the text box unchanged.
                        int sch = files[0].LastIndexOf('\\');

                        if (sch != (-1))
                        {
                            string sSource = files[0].Substring(0, sch);

                            textBoxSourceDir.Text = sSource;
                        }
                    }
                }
            }
            catch
            {
                // A failure anywhere in the dialog step only hides the busy bar.
                progressBar_Busy.Visible = false;
            }
        }

        /// <summary>
        /// Records the user's Yes or No as ExpAttchExtFuncDomino; closing the box counts as No.
        /// </summary>
        private void messageBoxYesorNo(object sender, EventArgs e)
        {
            string strMsg;
            MessageBoxButtons buttons = MessageBoxButtons.YesNo;
            DialogResult result;

            strMsg = "Selecting the attachment option activates the standalone tool. Do you want to enable the export attachment option?";

            result = MessageBox.Show(strMsg, messageCaption, buttons, MessageBoxIcon.Question);

            if (result == DialogResult.Yes)
                ExpAttchExtFuncDomino = true;
            else
                ExpAttchExtFuncDomino = false;
        }

        /// <summary>
        /// Adds or reuses a tree node keyed by strSource and leaves it in lastAddedNode, which
        /// callers read right after a synchronous Invoke returns.
        /// </summary>
        public void AddTreeNode(TreeNode parentNode, string strSource, int imageIndex, int selectedImageIndex)
        {
            lbl1.Text = strSource + " - Processing";

            // The first node becomes the tree's root whatever parentNode is, so parentNode may be
            // null only for that first call; the root is selected and focused.
            if (treeViewOST.Nodes.Count == 0)
            {
                lastAddedNode = treeViewOST.Nodes.Add(strSource, strSource, imageIndex, selectedImageIndex);

                treeViewOST.SelectedNode = treeViewOST.Nodes[0];

                treeViewOST.Focus();
            }
            else
            {
                // A child with the same key under the same parent is reused, not duplicated; only
                // newly added children are checked.
                if (!(parentNode.Nodes.ContainsKey(strSource)))
                {
                    lastAddedNode = parentNode.Nodes.Add(strSource, strSource, imageIndex, selectedImageIndex);

                    lastAddedNode.Checked = true;
                }
                else
                {
                    lastAddedNode = parentNode.Nodes[strSource];
                }
            }

            // The whole tree is expanded again after every call.
            treeViewOST.ExpandAll();
        }

        /// <summary>
        /// Fills the tree under rootNode from strDir: first the stores in this folder, then each
        /// subfolder that holds a store at any depth, by recursion.
        /// </summary>
        private void MapDir(string strDir, TreeNode rootNode)
        {
            try
            {
                string s = string.Empty;

                // Only files directly in strDir are read here; subfolders are handled in the
                // second loop.
                string[] files = Directory.GetFiles(strDir, "*.*", SearchOption.TopDirectoryOnly);

                for (int i = 0; i < files.Length; i++)
                {
                    // stopTreeFill is checked only between files; the subfolder loop that follows
                    // still runs.
                    if (stopTreeFill)
                        break;

                    s = files[i];

                    // A file counts as a store when its lower-cased name ends in ".pst" or ".ost".
                    if (s.ToLower().EndsWith(".pst") || s.ToLower().EndsWith(".ost"))
                    {
                        string fileName = string.Empty;

                        int fch = s.LastIndexOfAny(new[] { '\\', '/' });

                        if (fch != (-1))
                        {
                            fileName = s.Substring(fch + 1);
                        }

                        // Invoke waits for AddTreeNode, so lastAddedNode is the store's node when
                        // the next line tags it.
                        treeViewOST.Invoke(new Add(AddTreeNode), rootNode, fileName, 30, 30);

                        lastAddedNode.Tag = strSourceDirectory;

                        PersonalStorage pst = null;

                        try
                        {
                            // If opening the store throws, added is never raised, so the node
                            // stays in the tree but the store is not in sourceFiles.
                            pst = PersonalStorage.FromFile(s);

                            treeViewOST.Invoke(new EventHandler(added), lastAddedNode, EventArgs.Empty);

                            // A root folder with an empty display name is shown as "Outlook Data
                            // File".
                            if (pst.RootFolder.DisplayName.Length == 0)
                                rootDisplayName = "Outlook Data File";
                            else
                                rootDisplayName = pst.RootFolder.DisplayName;

                            // The store's folders are added below its node before the store is
                            // disposed.
                            MakeTreeViewMenu(pst.RootFolder, pst, lastAddedNode, 22);

                            pst.Dispose();

                        }
                        catch (Exception ex)
                        {
                            // The store is disposed on failure too; the failure is reported and
                            // the scan goes on with the next file.
                            if (pst != null)
                                pst.Dispose();

                            string msg = ex.Message + "\n The file might be in-use or invalid one - please try again to cleanout the folder!";

                            System.Windows.Forms.MessageBox.Show(msg, messageCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                    }
                }

                s = string.Empty;

                string[] folders = Directory.GetDirectories(strDir, "*.*", SearchOption.TopDirectoryOnly);

                for (int i = 0; i < folders.Length; i++)
                {
                    s = folders[i];

                    string folderName = string.Empty;

                    int fch = s.LastIndexOfAny(new[] { '\\', '/' });

                    if (fch != (-1))
                    {
                        folderName = s.Substring(fch + 1);
                    }

                    // Each subfolder is searched at every depth for a store; a folder with none
                    // gets no node and is not entered.
                    string[] allFiles = Directory.GetFiles(s, "*.*", SearchOption.AllDirectories);

                    if (allFiles.Length > 0)
                    {
                        bool hasStore = false;

                        for (int j = 0; j < allFiles.Length; j++)
                        {
                            string strTmp = allFiles[j];

                            if (strTmp.ToLower().EndsWith(".pst") || strTmp.ToLower().EndsWith(".ost"))
                            {
                                hasStore = true;
                                break;
                            }
                        }

                        if (hasStore)
                        {
                            treeViewOST.Invoke(new Add(AddTreeNode), rootNode, folderName, 29, 28);

                            lastAddedNode.Tag = strSourceDirectory;

                            // A folder right below the source folder is a user's: its name is
                            // matched to a mailbox (ProgressViaDelegate, mailbox mapping).
                            if (strDir == strSourceDirectory)
                                nUserName.Add(folderName);

                            // The recursion uses the new folder node as the parent for everything
                            // below it.
                            MapDir(s, lastAddedNode);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An error, such as a folder that cannot be read, stops the listing of this folder
                // only; a caller higher in the recursion carries on with its own remaining
                // subfolders.
                System.Windows.Forms.MessageBox.Show(ex.Message, messageCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Adds a folder node with a matching icon to the Source/Folder window
        /// </summary>
        private void MakeTreeViewMenu(string folderPath, TreeNode rootNode, FolderInfo rootFInfo)
        {
            try
            {
                // Adds one node for folderPath under rootNode, unless a child with that key is
                // already there.
                string folderName = string.Empty;

                bool bStatus = true;

                while (bStatus)
                {
                    int sch = -1;

                    bStatus = false;

                    folderName = folderPath;

                    string s = folderName;

                    // The default image index is 22. Name checks run in the order shown on the
                    // trimmed, lower-cased name and the first match wins, so "Deleted Items" gets
                    // 3 before the "items" checks are reached.
                    int foldImageno = 22;

                    if (s.ToLower().Trim().Contains("deleted items") ||
                        s.ToLower().Trim().Contains("deleted elements") ||
                        s.ToLower().Trim().Contains("deleted objects") ||
                        s.ToLower().Trim().Contains("sent elements") ||
                        rootFInfo.ContainerClass.IndexOf("IPF.Email", 0) == 0)
                        foldImageno = 3;
                    else if (s.ToLower().Trim().Contains("sent items"))
                        foldImageno = 2;
                    else if (s.ToLower().Trim().Contains("calendar"))
                        foldImageno = 4;
                    else if (s.ToLower().Trim().Contains("contacts"))
                        foldImageno = 5;
                    else if (s.ToLower().Trim().Contains("drafts"))
                        foldImageno = 8;
                    else if (s.ToLower().Trim().Contains("inbox"))
                        foldImageno = 17;
                    else if (s.ToLower().Trim().Contains("journal"))
                        foldImageno = 13;
                    else if (s.ToLower().Trim().Contains("notes"))
                        foldImageno = 18;

                    TreeNode newChild = null;

                    // A new node is added through AddTreeNode and tagged with the source folder.
                    // An existing one is reused without a tag, and lastAddedNode is set to it.
                    if (!(rootNode.Nodes.ContainsKey(s)))
                    {
                        treeViewOST.Invoke(new Add(AddTreeNode), rootNode, s, foldImageno, foldImageno);

                        newChild = lastAddedNode;

                        newChild.Tag = strSourceDirectory;
                    }
                    else
                        newChild = lastAddedNode = rootNode.Nodes[s];

                    if (bStatus == true)
                    {
                        folderName = folderPath.Remove(0, sch + 1);

                        if (folderName.Length > 0)
                        {
                            MakeTreeViewMenu(folderName, newChild, rootFInfo);

                            return;
                        }
                        bStatus = false;
                    }
                }
            }
            catch
            {
            }
        }
    }
}
