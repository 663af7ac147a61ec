/*
 * Builds the source tree from a chosen folder or from chosen archive files, then lets the user
 * pick mailboxes and start a migration. Choosing a source sets boolSourceFileOrDir and wizard step
 * 3, shows the busy bars and starts backgroundWorkerFileSelect, whose DoWork runs FillTree off the
 * UI thread. FillTree adds each node through Invoke on treeViewOST and then reads it back from
 * lastAddedNode, so every Invoke must complete before that read. For archives, each file is opened
 * with PersonalStorage.FromFile and its folders are walked recursively by MakeTreeViewMenu.
 * FillTree2 then moves back to the UI thread to hide the busy bars and to sort, expand and select
 * the tree.
 */
using Aspose.Email.Storage.Pst;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace TelraNix
{
    public partial class MainWindow : Form
    {
        public void FillTree()
        {
            string tempFolder = System.IO.Path.GetTempPath();
            tempFolder += "Telvaren";
            // Deletes and recreates the temp subfolder so it starts empty each time; any failure
            // here is swallowed and the tree is still filled.
            try
            {
                if (System.IO.Directory.Exists(tempFolder) == false)
                {
                    System.IO.Directory.CreateDirectory(tempFolder);
                }
                else
                {
                    System.IO.Directory.Delete(tempFolder, true);
                    System.IO.Directory.CreateDirectory(tempFolder);
                }
            }
            catch
            {
            }
            try
            {
                // False means a folder was chosen (btnSelectFolder_Click); true means archive
                // files were chosen (SelectArchive).
                if (this.boolSourceFileOrDir == false)
                {
                    bool treeIsEmpty = true;
                    try
                    {
                        // Any exception while reading the control leaves treeIsEmpty true.
                        if (this.treeViewOST != null && this.treeViewOST.Nodes.Count > 0)
                            treeIsEmpty = false;
                    }
                    catch
                    {
                    }
                    TreeNode node = null;
                    if (treeIsEmpty == true)
                    {
                        // Invoke blocks until AddTreeNode has run on the UI thread, so
                        // lastAddedNode holds the new machine-name node on the next line; a
                        // non-empty tree reuses its first top-level node, so repeated loads
                        // collect under one machine node.
                        this.treeViewOST.Invoke(new Add(this.AddTreeNode), null, Environment.MachineName, 0, 0);
                        node = this.lastAddedNode;
                    }
                    else
                    {
                        node = this.treeViewOST.Nodes[0];
                    }
                    this.treeViewOST.Invoke(new Add(this.AddTreeNode), node, strSourceDirectory, 29, 28);
                    node = this.lastAddedNode;
                    // The node's Tag keeps the source folder path.
                    node.Tag = strSourceDirectory;
                    // MapDir is given the folder path and its node before the UI is finished.
                    MapDir(strSourceDirectory, node);
                    FillTree2();
                }
                else
                {
                    string sourceFile = string.Empty;
                    string[] selectedFiles = this.fileOpenDialog.FileNames;
                    if (selectedFiles.Length > 0)
                    {
                        // The folder of the first selected file becomes the source folder;
                        // "C:\mail\a.pstx" gives "C:\mail". If the path has no separator, no nodes
                        // are added, but FileName is still reset and FillTree2 still runs.
                        int lastSlash = selectedFiles[0].LastIndexOfAny(new[] { '\\', '/' });
                        if (lastSlash != -1)
                        {
                            strSourceDirectory = selectedFiles[0].Substring(0, lastSlash);
                            bool treeIsEmpty = true;
                            try
                            {
                                if (this.treeViewOST != null && this.treeViewOST.Nodes.Count > 0)
                                    treeIsEmpty = false;
                            }
                            catch
                            {
                            }
                            TreeNode node = null;
                            if (treeIsEmpty == true)
                            {
                                this.treeViewOST.Invoke(new Add(this.AddTreeNode), null, Environment.MachineName, 0, 0);
                                node = this.lastAddedNode;
                            }
                            else
                            {
                                node = this.treeViewOST.Nodes[0];
                            }
                            this.treeViewOST.Invoke(new Add(this.AddTreeNode), node, strSourceDirectory, 29, 28);
                            node = this.lastAddedNode;
                            node.Tag = strSourceDirectory;
                            foreach (var selectedFile in selectedFiles)
                            {
                                sourceFile = selectedFile;
                                string name = string.Empty;
                                // With no separator in the path, name stays empty.
                                int lastFileSlash = sourceFile.LastIndexOfAny(new[] { '\\', '/' });
                                if (lastFileSlash != -1)
                                {
                                    name = sourceFile.Substring(lastFileSlash + 1);
                                }
                                // A name longer than five characters that ends in ".pstx" loses
                                // it, so "box.pstx" shows as "box"; Replace removes every ".pstx"
                                // in the name, not only the last one.
                                if (name.Length > 5)
                                {
                                    string extension = name.Substring(name.Length - 5, 5);
                                    if (extension == ".pstx")
                                        name = name.Replace(".pstx", "");
                                }
                                this.treeViewOST.Invoke(new Add(this.AddTreeNode), node, name, 30, 30);
                                TreeNode archiveNode = this.lastAddedNode;
                                archiveNode.Tag = strSourceDirectory;
                                PersonalStorage store = null;
                                try
                                {
                                    // If opening or walking fails, the catch disposes any opened
                                    // store, shows the message and moves on to the next file.
                                    store = PersonalStorage.FromFile(sourceFile);
                                    this.treeViewOST.Invoke(new EventHandler(this.added), archiveNode, EventArgs.Empty);
                                    // An unnamed root folder is recorded as "ROOT";
                                    // MakeTreeViewMenu overwrites rootDisplayName as it recurses.
                                    if (store.RootFolder.DisplayName.Length == 0)
                                        rootDisplayName = "ROOT";
                                    else
                                        rootDisplayName = store.RootFolder.DisplayName;
                                    // The 6 is only passed on unchanged through every recursive
                                    // call.
                                    MakeTreeViewMenu(store.RootFolder, store, archiveNode, 6);
                                    // The store is disposed once its folders are in the tree.
                                    store.Dispose();
                                }
                                catch (Exception ex)
                                {
                                    store?.Dispose();
                                    MessageBox.Show(ex.Message + " : ", messageCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                }
                            }
                        }
                        fileOpenDialog.FileName = selectedFiles[0];
                        // FillTree2 overwrites loadedSourcePath with the first node's FullPath
                        // whenever the tree has any node.
                        loadedSourcePath = fileOpenDialog.FileName;
                        FillTree2();
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Adds one node for folderInfo under node, then recurses into each subfolder beneath the
        /// new node. stopTreeFill is checked on entry and before each subfolder, so a stop leaves a
        /// partly filled tree.
        /// </summary>
        public void MakeTreeViewMenu(FolderInfo folderInfo, PersonalStorage pst, TreeNode node, int nodepos)
        {
            try
            {
                if (this.stopTreeFill == true)
                    return;
                // A folder "Inbox" holding 12 items gives "Inbox     ( 12" followed by
                // _text_items_count_1; btnCompare_Click later cuts the caption at "     ( ".
                object[] caption =
                {
                    folderInfo.DisplayName,
                    "     ( ",
                    folderInfo.ContentCount,
                    _text_items_count_1
                };
                if (folderInfo.DisplayName.Length == 0)
                    caption = new object[] { _text_root_folder_name, "     ( ", folderInfo.ContentCount, _text_items_count_1 };
                // The overload adds the node and leaves it in lastAddedNode, which becomes the
                // parent for the subfolders.
                MakeTreeViewMenu(string.Concat(caption), node, folderInfo);
                node = this.lastAddedNode;
                if (!folderInfo.HasSubFolders)
                {
                    rootDisplayName = string.Empty;
                }
                else
                {
                    // While the children are added, rootDisplayName holds this folder's name; it
                    // is blank for a leaf or for a folder named rootFolderName.
                    rootDisplayName = folderInfo.DisplayName;
                    if (rootDisplayName == rootFolderName)
                        rootDisplayName = string.Empty;
                    foreach (FolderInfo subFolder in folderInfo.GetSubFolders())
                    {
                        try
                        {
                            if (this.stopTreeFill == true)
                                break;
                            try
                            {
                                // Looks the subfolder up by display name first; if that throws,
                                // the enumerated FolderInfo is used instead.
                                MakeTreeViewMenu(folderInfo.GetSubFolder(subFolder.DisplayName), pst, node, nodepos);
                            }
                            catch
                            {
                                MakeTreeViewMenu(subFolder, pst, node, nodepos);
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Called from the worker thread, it re-invokes itself on the UI thread. There it hides
        /// both busy bars and resets stopTreeFill so the next fill is not stopped at once.
        /// </summary>
        private void FillTree2()
        {
            try
            {
                if (treeViewOST.InvokeRequired == false)
                {
                    progressBar_Busy2.Visible = false;
                    stopTreeFill = false;
                    progressBar_Busy.Visible = false;
                    this.treeViewOST.BringToFront();
                    this.treeViewOST.Sort();
                    if (treeViewOST.Nodes.Count > 0)
                    {
                        loadedSourcePath = treeViewOST.Nodes[0].FullPath;
                        treeViewOST.ExpandAll();
                        treeViewOST.SelectedNode = treeViewOST.Nodes[0];
                        this.treeViewOST.Focus();
                    }
                    else
                    {
                        // With an empty tree, loadedSourcePath falls back to the chosen source
                        // folder.
                        loadedSourcePath = strSourceDirectory;
                        treeViewOST.ExpandAll();
                        this.treeViewOST.Focus();
                    }
                }
                else
                {
                    FillTreeDelegate a = new FillTreeDelegate(this.FillTree2);
                    this.Invoke(a, new Object[] { });
                }
            }
            catch { }
        }
        private void backgroundWorkerFileSelect_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Exceptions are swallowed, so the worker always completes normally.
                FillTree();
            }
            catch { }
        }
        private void lstAllUserData_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only clicks on column 2 of a data row open the menu; the header row has index -1.
            // The row index is kept in the menu's Tag.
            if (e.RowIndex >= 0 && e.ColumnIndex == 2)
            {
                contextMenuMailboxes.Tag = e.RowIndex;
                contextMenuMailboxes.Show(Cursor.Position);
            }
        }
        /// <summary>
        /// Rebuilds chosenMailboxes from column 1 of every grid row and starts the migration that
        /// matches conversionType. If no row holds a name other than the root folder name, the user
        /// is asked to select a mailbox instead.
        /// </summary>
        private void btnCompare_Click(object sender, EventArgs e)
        {
            bool noneSelected = true;
            chosenMailboxes.Clear();
            foreach (DataGridViewRow row in lstAllUserData.Rows)
            {
                try
                {
                    string mailbox = row.Cells[1].Value.ToString();

                    try
                    {
                        // Cuts the caption at "     ( " so that "Inbox     ( 12 items" leaves
                        // "Inbox"; the two Replace calls then act on that shortened text.
                        int pos = mailbox.IndexOf("     ( ", 0);
                        if (pos != -1)
                        {
                            mailbox = mailbox.Remove(pos);
                            mailbox = mailbox.Replace("  ", "");
                            mailbox = mailbox.Replace(_text_items_count_1, "");
                        }
                    }
                    catch { }
                    // A menu entry reads "display name,address" (ProgressViaDelegate): the
                    // mailbox is the address.
                    mailbox = mailbox.Substring(mailbox.LastIndexOf(',') + 1);
                    // The root folder name is added as well, but it alone does not count as a
                    // selection.
                    chosenMailboxes.Add(mailbox);
                    if (mailbox != _text_root_folder_name)
                    {
                        noneSelected = false;
                    }
                }
                catch { }
            }
            if (noneSelected == true)
            {
                MessageBox.Show(_text_info_select_storage_file, messageCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                // Type 22 calls StartOffice365Migration and types 23 and 24 call
                // StartExchangeMigration; for any other type the button is disabled and no
                // migration is started here.
                btnCompare.Enabled = false;
                tabControl.SelectedIndex = 0;
                if (conversionType == 22)
                {
                    StartOffice365Migration();
                }
                else if (conversionType == 23 ||
                         conversionType == 24)
                {
                    StartExchangeMigration();
                }
            }
        }
        private void buttonClose_Click(object sender, EventArgs e)
        {
            tabControl.SelectedIndex = 0;
            lblServer.Visible = false;
            caption.Visible = false;
            caption.Text = "";
            // rootFolderName is the name MakeTreeViewMenu compares against when it clears
            // rootDisplayName.
            rootFolderName = "(ROOT)";
            comboBoxConvSubType.Enabled = false;
            comboBoxConvSubType.Visible = false;
            labelConvSubType.Visible = false;
            buttonBrowse.Visible = false;
            textBoxPSTTarget.Visible = false;
            buttonChooseFormat.Visible = false;
            lblUserName.Visible = true;
            textBoxLogin.Visible = true;
            lblPassword.Visible = true;
            textBoxPassword.Visible = true;
            textBoxLogin.Enabled = true;
            textBoxPassword.Enabled = true;
            textBoxServer.Enabled = true;
            textBoxPort.Enabled = true;
            buttonConvert.Text = _text_close;
            ResetCompare();
        }
        /// <summary>
        /// On the tab titled _tabPage, the button reads cancel, or close for types 22 to 24 when
        /// users are mapped, which matches checkBoxMapUsers_CheckedChanged.
        /// </summary>
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            string tabPageName = tabControl.SelectedTab.Text.Trim();
            if (tabPageName == _tabPage)
            {
                buttonConvert.Text = _text_cancel;
                if (conversionType == 22 ||
                    conversionType == 23 ||
                    conversionType == 24)
                {
                    if (checkBoxMapUsers.Checked == true)
                    {
                        buttonConvert.Text = _text_close;
                    }
                }
            }
        }
        private void checkBoxMapUsers_CheckedChanged(object sender, EventArgs e)
        {
            // The text follows the checkbox alone, whatever the conversion type.
            if (checkBoxMapUsers.Checked)
                buttonConvert.Text = _text_close;
            else
                buttonConvert.Text = _text_cancel;
        }
        private void checkBoxFileNaming_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxFileNaming.Checked)
                comboBoxFileNamePattern.Enabled = true;
            else
                comboBoxFileNamePattern.Enabled = false;
        }
        private void comboBoxFileNamePattern_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected.
            fileNamePattern = comboBoxFileNamePattern.SelectedIndex;
        }
        /// <summary>
        /// Sets archive mode and starts the background fill once the file dialog is not cancelled.
        /// </summary>
        private void SelectArchive(object sender, EventArgs e)
        {
            try
            {
                DialogResult result = fileOpenDialog.ShowDialog();
                if (!(result == DialogResult.Cancel))
                {
                    // Switching from a folder source to archives clears the old tree content
                    // first.
                    if (this.sourceIsFolder == true)
                    {
                        if (machineRootNode != null)
                            machineRootNode.Nodes.Clear();
                        buttonClearFile_Click(sender, e);
                    }
                    this.sourceIsFolder = false;
                    // True makes FillTree take the archive branch.
                    this.boolSourceFileOrDir = true;
                    string[] fileNames = fileOpenDialog.FileNames;
                    if (fileNames.Length > 0)
                    {
                        int lastSlash = fileNames[0].LastIndexOfAny(new[] { '\\', '/' });
                        if (lastSlash != -1)
                        {
                            textBoxSourceDir.Text = fileNames[0].Substring(0, lastSlash);
                        }
                    }
                    wizardStep = 3;
                    tabControl.SelectedIndex = 0;
                    SetupMode(wizardStep);
                    // The fill starts only if wizardStep is still 3 once SetupMode has run.
                    if (wizardStep == 3)
                    {
                        this.stopTreeFill = false;
                        if (treeViewOST != null && treeViewOST.Nodes.Count == 0)
                        {
                            if (machineRootNode != null)
                                machineRootNode.Nodes.Clear();
                            if (treeViewOST != null)
                                treeViewOST.Nodes.Clear();
                        }
                        // nUserName pairs with chosenMailboxes by index, so it is cleared for the
                        // new source.
                        nUserName.Clear();
                        progressBar_Busy.Visible = true;
                        progressBar_Busy2.Visible = true;
                        backgroundWorkerFileSelect.RunWorkerAsync();
                    }
                }
            }
            catch
            {
                // Only progressBar_Busy is hidden when an exception occurs.
                progressBar_Busy.Visible = false;
            }
        }
        private void btnSelectFolder_Click(object sender, EventArgs e)
        {
            try
            {
                // At step 4 with a filled tree, the button only returns to step 3 and the tree
                // stays as it is.
                if (wizardStep == 4 && !(treeViewOST == null || treeViewOST.Nodes.Count <= 0))
                {
                    wizardStep = 3;
                    tabControl.SelectedIndex = 0;
                    SetupMode(wizardStep);
                }
                else
                {
                    // A folder dropped on the window (MainWindow.Load.cs) stands for the dialog's choice.
                    FolderBrowserDialog fsd = folderSelect;
                    // For a drop the dialog is skipped and folderSelect.SelectedPath is read as
                    // is, so the drop handler must set it first.
                    if (e is DragEventArgs || fsd.ShowDialog(this) == DialogResult.OK)
                    {
                        if (boolSourceFileOrDir == true)
                        {
                            if (machineRootNode != null)
                                machineRootNode.Nodes.Clear();
                            buttonClearFile_Click(sender, e);
                        }
                        textBoxSourceDir.Text = fsd.SelectedPath;
                        // False makes FillTree take the folder branch, which adds and maps
                        // strSourceDirectory.
                        boolSourceFileOrDir = false;
                        sourceIsFolder = true;
                        strSourceDirectory = fsd.SelectedPath;
                        wizardStep = 3;
                        tabControl.SelectedIndex = 0;
                        SetupMode(wizardStep);
                        if (wizardStep == 3)
                        {
                            this.stopTreeFill = false;
                            if (treeViewOST != null && treeViewOST.Nodes.Count == 0)
                            {
                                if (machineRootNode != null)
                                    machineRootNode.Nodes.Clear();
                                if (treeViewOST != null)
                                    treeViewOST.Nodes.Clear();
                            }
                            nUserName.Clear();
                            progressBar_Busy.Visible = true;
                            progressBar_Busy2.Visible = true;
                            backgroundWorkerFileSelect.RunWorkerAsync();
                        }
                    }
                }
            }
            catch
            {
                progressBar_Busy.Visible = false;
            }
        }
    }
}
