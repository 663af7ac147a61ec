using Aspose.Email;
using Aspose.Email.Storage.Pst;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace TelraNix
{
    public partial class MainWindow : Form
    {
        public void FillTree()
        {
            string __ComponentManager__ = System.IO.Path.GetTempPath();
            __ComponentManager__ += "Telvaren";
            try
            {
                if (System.IO.Directory.Exists(__ComponentManager__) == false)
                {
                    DirectoryInfo __OrganizationSettings__ = System.IO.Directory.CreateDirectory(__ComponentManager__);
                }
                else
                {
                    System.IO.Directory.Delete(__ComponentManager__, true);
                    System.IO.Directory.CreateDirectory(__ComponentManager__);
                }
            }
            catch
            {
            }
            try
            {
                if (this.boolSourceFileOrDir == false)
                {
                    bool __IsEmpty__ = true;
                    try
                    {
                        if (this.treeViewOST != null && this.treeViewOST.Nodes.Count > 0)
                            __IsEmpty__ = false;
                    }
                    catch
                    {
                    }
                    TreeNode __TmpKey__ = null;
                    if (__IsEmpty__ == true)
                    {
                        this.treeViewOST.Invoke(new Add(this.Add1), null, Environment.MachineName, 0, 0);
                        __TmpKey__ = this.newPstNode;
                    }
                    else
                    {
                        __TmpKey__ = this.treeViewOST.Nodes[0];
                    }
                    this.treeViewOST.Invoke(new Add(this.Add1), __TmpKey__, strSourceDirectory, 29, 28);
                    __TmpKey__ = this.newPstNode;
                    __TmpKey__.Tag = strSourceDirectory;
                    MapDir(strSourceDirectory, __TmpKey__);
                    FillTree2();
                }
                else
                {
                    string __SourceDirectory__ = string.Empty;
                    string[] __SelectedFiles__ = this.fileOpenDialog.FileNames;
                    int __Count__ = __SelectedFiles__.Length;
                    if (__SelectedFiles__.Length > 0)
                    {
                        string __Path__ = string.Empty;
                        int __LastSlashIndex__ = __SelectedFiles__[0].ToString().LastIndexOfAny(new[] { '\\', '/' });
                        if (__LastSlashIndex__ != -1)
                        {
                            __Path__ = __SelectedFiles__[0].ToString().Substring(0, __LastSlashIndex__ + 1);
                            strSourceDirectory = __SelectedFiles__[0].ToString().Substring(0, __LastSlashIndex__);
                            bool __IsEmpty__ = true;
                            try
                            {
                                if (this.treeViewOST != null && this.treeViewOST.Nodes.Count > 0)
                                    __IsEmpty__ = false;
                            }
                            catch
                            {
                            }
                            TreeNode __TmpKey__ = null;
                            if (__IsEmpty__ == true)
                            {
                                this.treeViewOST.Invoke(new Add(this.Add1), null, Environment.MachineName, 0, 0);
                                __TmpKey__ = this.newPstNode;
                            }
                            else
                            {
                                __TmpKey__ = this.treeViewOST.Nodes[0];
                            }
                            this.treeViewOST.Invoke(new Add(this.Add1), __TmpKey__, strSourceDirectory, 29, 28);
                            __TmpKey__ = this.newPstNode;
                            __TmpKey__.Tag = strSourceDirectory;
                            foreach (var __FileName__ in __SelectedFiles__)
                            {
                                __SourceDirectory__ = __FileName__;
                                string __Name__ = string.Empty;
                                int __LastIndex__ = __SourceDirectory__.ToString().LastIndexOfAny(new[] { '\\', '/' });
                                if (__LastIndex__ != -1)
                                {
                                    __Name__ = __SourceDirectory__.ToString().Substring(__LastIndex__ + 1);
                                }
                                if (__Name__.Length > 5)
                                {
                                    string __check__ = __Name__.Substring(__Name__.Length - 5, 5);
                                    if (__check__ == ".pstx")
                                        __Name__ = __Name__.Replace(".pstx", "");
                                }
                                this.treeViewOST.Invoke(new Add(this.Add1), __TmpKey__, __Name__, 30, 30);
                                TreeNode __ArchiveNode__ = this.newPstNode;
                                __ArchiveNode__.Tag = strSourceDirectory;
                                PersonalStorage __Pst__ = null;
                                try
                                {
                                    __Pst__ = PersonalStorage.FromFile(__SourceDirectory__);
                                    this.treeViewOST.Invoke(new EventHandler(this.added), __ArchiveNode__, EventArgs.Empty);
                                    if (__Pst__.RootFolder.DisplayName.Length == 0)
                                        rootDisplayName = "ROOT";
                                    else
                                        rootDisplayName = __Pst__.RootFolder.DisplayName;
                                    MakeTreeViewMenu(__Pst__.RootFolder, __Pst__, __ArchiveNode__, 6);
                                    __Pst__.Dispose();
                                }
                                catch (Exception __ex__)
                                {
                                    __Pst__?.Dispose();
                                    string __message__ = __ex__.Message + " : ";
                                    DialogResult __result__ = MessageBox.Show(__message__, messageCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                }
                            }
                        }
                        fileOpenDialog.FileName = __SelectedFiles__[0];
                        loadedSourcePath = fileOpenDialog.FileName;
                        FillTree2();
                    }
                }
            }
            catch (Exception __processing__)
            {
            }
        }
        public void MakeTreeViewMenu(FolderInfo folderInfo, PersonalStorage pst, TreeNode node, int nodepos)
        {
            try
            {
                if (this.stopTreeFill == true)
                    return;
                object[] __FolderName__ =
                {
                    folderInfo.DisplayName,
                    "     ( ",
                    folderInfo.ContentCount,
                    _text_items_count_1
                };
                if (folderInfo.DisplayName.Length == 0)
                    __FolderName__ = new object[] { _text_root_folder_name, "     ( ", folderInfo.ContentCount, _text_items_count_1 };
                MakeTreeViewMenu(string.Concat(__FolderName__), node, folderInfo);
                node = this.newPstNode;
                if (!folderInfo.HasSubFolders)
                {
                    rootDisplayName = string.Empty;
                }
                else
                {
                    rootDisplayName = folderInfo.DisplayName;
                    if (rootDisplayName == rootFolderName)
                        rootDisplayName = string.Empty;
                    foreach (FolderInfo p_iterator in folderInfo.GetSubFolders())
                    {
                        try
                        {
                            if (this.stopTreeFill == true)
                                break;
                            try
                            {
                                FolderInfo __fi__ = folderInfo.GetSubFolder(p_iterator.DisplayName);
                                MakeTreeViewMenu(__fi__, pst, node, nodepos);
                            }
                            catch
                            {
                                MakeTreeViewMenu(p_iterator, pst, node, nodepos);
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
                FillTree();
            }
            catch { }
        }
        private void dgvProf_CellMouseDown(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex == 2)
            {
                contextMenuMailboxes.Tag = e.RowIndex;
                contextMenuMailboxes.Show(Cursor.Position);
            }
        }
        private void btnProc_Click(object sender, EventArgs e)
        {
            bool __NotSelected__ = true;
            chosenMailboxes.Clear();
            foreach (DataGridViewRow row in lstAllUserData.Rows)
            {
                try
                {
                    string __FolderName__ = row.Cells[1].Value.ToString();

                    try
                    {
                        int __Pos__ = __FolderName__.IndexOf("     ( ", 0);
                        if (__Pos__ != -1)
                        {
                            __FolderName__ = __FolderName__.Remove(__Pos__);
                            __FolderName__ = __FolderName__.Replace("  ", "");
                            __FolderName__ = __FolderName__.Replace(_text_items_count_1, "");
                        }
                    }
                    catch { }
                    // A menu entry reads "display name,address" (ProgressViaDelegate): the
                    // mailbox is the address.
                    __FolderName__ = __FolderName__.Substring(__FolderName__.LastIndexOf(',') + 1);
                    chosenMailboxes.Add(__FolderName__);
                    if (__FolderName__ != _text_root_folder_name)
                    {
                        __NotSelected__ = false;
                    }
                }
                catch { }
            }
            if (__NotSelected__ == true)
            {
                string text = _text_info_select_storage_file;
                var button = MessageBoxButtons.OK;
                var result = MessageBox.Show(text, messageCaption, button, MessageBoxIcon.Exclamation);
            }
            else
            {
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
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            string __tabPageName__ = tabControl.SelectedTab.Text.Trim();
            if (__tabPageName__ == _tabPage)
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
        private void checkBoxExportFullName_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxMapUsers.Checked)
                buttonConvert.Text = _text_close;
            else
                buttonConvert.Text = _text_cancel;
        }
        private void checkBoxArchive_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxFileNaming.Checked)
                comboBoxFileNamePattern.Enabled = true;
            else
                comboBoxFileNamePattern.Enabled = false;
        }
        private void comboBoxSelectType_SelectedIndexChanged(object sender, EventArgs e)
        {
            fileNamePattern = comboBoxFileNamePattern.SelectedIndex;
        }
        private void SelectArchive(object sender, EventArgs e)
        {
            try
            {
                DialogResult result = fileOpenDialog.ShowDialog();
                if (!(result == DialogResult.Cancel))
                {
                    if (this.sourceIsFolder == true)
                    {
                        if (machineRootNode != null)
                            machineRootNode.Nodes.Clear();
                        buttonClearFile_Click(sender, e);
                    }
                    this.sourceIsFolder = false;
                    this.boolSourceFileOrDir = true;
                    string[] __FileNames__ = fileOpenDialog.FileNames;
                    int __Count__ = __FileNames__.Length;
                    if (__FileNames__.Length > 0)
                    {
                        int __LastIndex__ = __FileNames__[0].ToString().LastIndexOfAny(new[] { '\\', '/' });
                        if (__LastIndex__ != -1)
                        {
                            string __Path__ = __FileNames__[0].Substring(0, __LastIndex__);
                            textBoxSourceDir.Text = __Path__;
                        }
                    }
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
            catch
            {
                progressBar_Busy.Visible = false;
            }
        }
        private void btnSelectFolder_Click(object sender, EventArgs e)
        {
            try
            {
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
                    if (e is DragEventArgs || fsd.ShowDialog(this) == DialogResult.OK)
                    {
                        if (boolSourceFileOrDir == true)
                        {
                            if (machineRootNode != null)
                                machineRootNode.Nodes.Clear();
                            buttonClearFile_Click(sender, e);
                        }
                        textBoxSourceDir.Text = fsd.SelectedPath;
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
