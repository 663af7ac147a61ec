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
                if (this.c976e6d2051d2b1677879936071fd7ddd == false)
                {
                    bool __IsEmpty__ = true;
                    try
                    {
                        if (this.c9f549f5e8d218cf6af2f58c69a6a7728 != null && this.c9f549f5e8d218cf6af2f58c69a6a7728.Nodes.Count > 0)
                            __IsEmpty__ = false;
                    }
                    catch
                    {
                    }
                    TreeNode __TmpKey__ = null;
                    if (__IsEmpty__ == true)
                    {
                        this.c9f549f5e8d218cf6af2f58c69a6a7728.Invoke(new Add(this.Add1), null, Environment.MachineName, 0, 0);
                        __TmpKey__ = this.c284f77a25064b475f81ce565146d22aa;
                    }
                    else
                    {
                        __TmpKey__ = this.c9f549f5e8d218cf6af2f58c69a6a7728.Nodes[0];
                    }
                    this.c9f549f5e8d218cf6af2f58c69a6a7728.Invoke(new Add(this.Add1), __TmpKey__, strSourceDirectory, 29, 28);
                    __TmpKey__ = this.c284f77a25064b475f81ce565146d22aa;
                    __TmpKey__.Tag = strSourceDirectory;
                    MapDir(strSourceDirectory, __TmpKey__);
                    FillTree2();
                }
                else
                {
                    string __SourceDirectory__ = string.Empty;
                    string[] __SelectedFiles__ = this.c348ee113ef55ae988be9e416ee6b7a37.FileNames;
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
                                if (this.c9f549f5e8d218cf6af2f58c69a6a7728 != null && this.c9f549f5e8d218cf6af2f58c69a6a7728.Nodes.Count > 0)
                                    __IsEmpty__ = false;
                            }
                            catch
                            {
                            }
                            TreeNode __TmpKey__ = null;
                            if (__IsEmpty__ == true)
                            {
                                this.c9f549f5e8d218cf6af2f58c69a6a7728.Invoke(new Add(this.Add1), null, Environment.MachineName, 0, 0);
                                __TmpKey__ = this.c284f77a25064b475f81ce565146d22aa;
                            }
                            else
                            {
                                __TmpKey__ = this.c9f549f5e8d218cf6af2f58c69a6a7728.Nodes[0];
                            }
                            this.c9f549f5e8d218cf6af2f58c69a6a7728.Invoke(new Add(this.Add1), __TmpKey__, strSourceDirectory, 29, 28);
                            __TmpKey__ = this.c284f77a25064b475f81ce565146d22aa;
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
                                this.c9f549f5e8d218cf6af2f58c69a6a7728.Invoke(new Add(this.Add1), __TmpKey__, __Name__, 30, 30);
                                TreeNode __ArchiveNode__ = this.c284f77a25064b475f81ce565146d22aa;
                                __ArchiveNode__.Tag = strSourceDirectory;
                                PersonalStorage __Pst__ = null;
                                try
                                {
                                    __Pst__ = PersonalStorage.FromFile(__SourceDirectory__);
                                    this.c9f549f5e8d218cf6af2f58c69a6a7728.Invoke(new EventHandler(this.added), __ArchiveNode__, EventArgs.Empty);
                                    if (__Pst__.RootFolder.DisplayName.Length == 0)
                                        cbef8a5b1ce9d06a3ee78443c67b88160 = "ROOT";
                                    else
                                        cbef8a5b1ce9d06a3ee78443c67b88160 = __Pst__.RootFolder.DisplayName;
                                    MakeTreeViewMenu(__Pst__.RootFolder, __Pst__, __ArchiveNode__, 6);
                                    __Pst__.Dispose();
                                }
                                catch (Exception __ex__)
                                {
                                    __Pst__?.Dispose();
                                    string __message__ = __ex__.Message + " : ";
                                    DialogResult __result__ = MessageBox.Show(__message__, ce47e7baa2be70da5f2542222153791f1, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                }
                            }
                        }
                        c348ee113ef55ae988be9e416ee6b7a37.FileName = __SelectedFiles__[0];
                        ccb0569d75e48c52af1d2131913be369b = c348ee113ef55ae988be9e416ee6b7a37.FileName;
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
                if (this.c2195f7211fe6d5b4f89e65c63e2de70d == true)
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
                node = this.c284f77a25064b475f81ce565146d22aa;
                if (!folderInfo.HasSubFolders)
                {
                    cbef8a5b1ce9d06a3ee78443c67b88160 = string.Empty;
                }
                else
                {
                    cbef8a5b1ce9d06a3ee78443c67b88160 = folderInfo.DisplayName;
                    if (cbef8a5b1ce9d06a3ee78443c67b88160 == c7c4763fa8a2642a74a8508b80d628f88)
                        cbef8a5b1ce9d06a3ee78443c67b88160 = string.Empty;
                    foreach (FolderInfo p_iterator in folderInfo.GetSubFolders())
                    {
                        try
                        {
                            if (this.c2195f7211fe6d5b4f89e65c63e2de70d == true)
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
                if (c9f549f5e8d218cf6af2f58c69a6a7728.InvokeRequired == false)
                {
                    caa4b63cc419bcb01878ad3cbd6c80cb2.Visible = false;
                    c2195f7211fe6d5b4f89e65c63e2de70d = false;
                    c6851bde25ca8eae5ad2c1a2d329da34f.Visible = false;
                    this.c9f549f5e8d218cf6af2f58c69a6a7728.BringToFront();
                    this.c9f549f5e8d218cf6af2f58c69a6a7728.Sort();
                    if (c9f549f5e8d218cf6af2f58c69a6a7728.Nodes.Count > 0)
                    {
                        ccb0569d75e48c52af1d2131913be369b = c9f549f5e8d218cf6af2f58c69a6a7728.Nodes[0].FullPath;
                        c9f549f5e8d218cf6af2f58c69a6a7728.ExpandAll();
                        c9f549f5e8d218cf6af2f58c69a6a7728.SelectedNode = c9f549f5e8d218cf6af2f58c69a6a7728.Nodes[0];
                        this.c9f549f5e8d218cf6af2f58c69a6a7728.Focus();
                    }
                    else
                    {
                        ccb0569d75e48c52af1d2131913be369b = strSourceDirectory;
                        c9f549f5e8d218cf6af2f58c69a6a7728.ExpandAll();
                        this.c9f549f5e8d218cf6af2f58c69a6a7728.Focus();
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
                cd29bb80ab842d0020377d61c04931914.Tag = e.RowIndex;
                cd29bb80ab842d0020377d61c04931914.Show(Cursor.Position);
            }
        }
        private void btnProc_Click(object sender, EventArgs e)
        {
            bool __NotSelected__ = true;
            c472e618f79b2e4f0c8547405b5fc4dff.Clear();
            foreach (DataGridViewRow row in ca6126f130134b4eb59ce7d617c14cd5e.Rows)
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
                    c472e618f79b2e4f0c8547405b5fc4dff.Add(__FolderName__);
                    if (__FolderName__ != _text_root_folder_name)
                    {
                        __NotSelected__ = false;
                    }
                }
                catch { }
            }
            if (__NotSelected__ == true)
            {
                string text = _text_info_select_srorage_file;
                var button = MessageBoxButtons.OK;
                var result = MessageBox.Show(text, ce47e7baa2be70da5f2542222153791f1, button, MessageBoxIcon.Exclamation);
            }
            else
            {
                cc7eba1b2f9d8af7b076a88271a202e85.Enabled = false;
                c023c5a74cd2086410c711e7c8fe6c66c.SelectedIndex = 0;
                if (c7b37f88abe17e624b86675cca90b53aa == 22)
                {
                    pst2PDF();
                }
                else if (c7b37f88abe17e624b86675cca90b53aa == 23 ||
                         c7b37f88abe17e624b86675cca90b53aa == 24)
                {
                    pst2Text();
                }
            }
        }
        private void buttonClose_Click(object sender, EventArgs e)
        {
            c023c5a74cd2086410c711e7c8fe6c66c.SelectedIndex = 0;
            c69a34650502641ee9721881b12cfe7f9.Visible = false;
            cabe337d0c4e4cc3df4fbdd965820011e.Visible = false;
            cabe337d0c4e4cc3df4fbdd965820011e.Text = "";
            c7c4763fa8a2642a74a8508b80d628f88 = "(ROOT)";
            c65ea228f3a3a497961eac41cbc1aa8a1.Enabled = false;
            c65ea228f3a3a497961eac41cbc1aa8a1.Visible = false;
            c27e2db9a7dc977470087efb95409626e.Visible = false;
            c184ce6dfb3abcd2ff468a2390ada4c0e.Visible = false;
            caef3fc98599cdb3c0803b2792a0c612d.Visible = false;
            c38f46211e9a35fecf87d9524ef472884.Visible = false;
            ce0a539d8a2bf190bd85ec3de9eedc9ff.Visible = true;
            c373168faa2ab2c7c8dff6801d96adef7.Visible = true;
            c1bd2daa3e0e54c6f901d4961a8b6c8ef.Visible = true;
            cce7d4c3bd4964ed2d94eaf47a4104ae6.Visible = true;
            c373168faa2ab2c7c8dff6801d96adef7.Enabled = true;
            cce7d4c3bd4964ed2d94eaf47a4104ae6.Enabled = true;
            ce954de314005e9962ade950e5f44bbef.Enabled = true;
            cdc0459dd7a697ad0cd168852bfedea85.Enabled = true;
            ce42f72b6d8786c025fcfbe290fb88339.Text = _text_close;
            ResetCompare();
        }
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            string __tabPageName__ = c023c5a74cd2086410c711e7c8fe6c66c.SelectedTab.Text.Trim();
            if (__tabPageName__ == _tabPage)
            {
                ce42f72b6d8786c025fcfbe290fb88339.Text = _text_cancel;
                if (c7b37f88abe17e624b86675cca90b53aa == 22 ||
                    c7b37f88abe17e624b86675cca90b53aa == 23 ||
                    c7b37f88abe17e624b86675cca90b53aa == 24)
                {
                    if (c9c81753cd1f328a6ca23cf3536476643.Checked == true)
                    {
                        ce42f72b6d8786c025fcfbe290fb88339.Text = _text_close;
                    }
                }
            }
        }
        private void checkBoxExportFullName_CheckedChanged(object sender, EventArgs e)
        {
            if (c9c81753cd1f328a6ca23cf3536476643.Checked)
                ce42f72b6d8786c025fcfbe290fb88339.Text = _text_close;
            else
                ce42f72b6d8786c025fcfbe290fb88339.Text = _text_cancel;
        }
        private void checkBoxArchive_CheckedChanged(object sender, EventArgs e)
        {
            if (cbb83bd37124b45ce1a89c5a245a68a67.Checked)
                c53dcf2eaabb5ab02df6eaafcee86cdea.Enabled = true;
            else
                c53dcf2eaabb5ab02df6eaafcee86cdea.Enabled = false;
        }
        private void comboBoxSelectType_SelectedIndexChanged(object sender, EventArgs e)
        {
            c0ac729e4243c5f9577646f14d4d873e9 = c53dcf2eaabb5ab02df6eaafcee86cdea.SelectedIndex;
        }
        private void SelectArchive(object sender, EventArgs e)
        {
            try
            {
                DialogResult result = c348ee113ef55ae988be9e416ee6b7a37.ShowDialog();
                if (!(result == DialogResult.Cancel))
                {
                    if (this.c83ca0d479d9273fd4acb8cceaafb521a == true)
                    {
                        if (cb422e0ce435d1ab633a26243941ccc1e != null)
                            cb422e0ce435d1ab633a26243941ccc1e.Nodes.Clear();
                        buttonClearFile_Click(sender, e);
                    }
                    this.c83ca0d479d9273fd4acb8cceaafb521a = false;
                    this.c976e6d2051d2b1677879936071fd7ddd = true;
                    string[] __FileNames__ = c348ee113ef55ae988be9e416ee6b7a37.FileNames;
                    int __Count__ = __FileNames__.Length;
                    if (__FileNames__.Length > 0)
                    {
                        int __LastIndex__ = __FileNames__[0].ToString().LastIndexOfAny(new[] { '\\', '/' });
                        if (__LastIndex__ != -1)
                        {
                            string __Path__ = __FileNames__[0].Substring(0, __LastIndex__);
                            ceab176dee031a1f026ae0ec4dbb965ac.Text = __Path__;
                        }
                    }
                    cdbecdccd833e3e15a2e3ff895ffd0aa6 = 3;
                    c023c5a74cd2086410c711e7c8fe6c66c.SelectedIndex = 0;
                    DisableButtons(cdbecdccd833e3e15a2e3ff895ffd0aa6);
                    if (cdbecdccd833e3e15a2e3ff895ffd0aa6 == 3)
                    {
                        this.c2195f7211fe6d5b4f89e65c63e2de70d = false;
                        if (c9f549f5e8d218cf6af2f58c69a6a7728 != null && c9f549f5e8d218cf6af2f58c69a6a7728.Nodes.Count == 0)
                        {
                            if (cb422e0ce435d1ab633a26243941ccc1e != null)
                                cb422e0ce435d1ab633a26243941ccc1e.Nodes.Clear();
                            if (c9f549f5e8d218cf6af2f58c69a6a7728 != null)
                                c9f549f5e8d218cf6af2f58c69a6a7728.Nodes.Clear();
                        }
                        cd27b843925c3bf4fb23d5a08341cfe7b.Clear();
                        c6851bde25ca8eae5ad2c1a2d329da34f.Visible = true;
                        caa4b63cc419bcb01878ad3cbd6c80cb2.Visible = true;
                        cd6cded40fa2a3227bb6af63e9dbecd32.RunWorkerAsync();
                    }
                }
            }
            catch
            {
                c6851bde25ca8eae5ad2c1a2d329da34f.Visible = false;
            }
        }
        private void btnSelectFolder_Click(object sender, EventArgs e)
        {
            try
            {
                if (cdbecdccd833e3e15a2e3ff895ffd0aa6 == 4 && !(c9f549f5e8d218cf6af2f58c69a6a7728 == null || c9f549f5e8d218cf6af2f58c69a6a7728.Nodes.Count <= 0))
                {
                    cdbecdccd833e3e15a2e3ff895ffd0aa6 = 3;
                    c023c5a74cd2086410c711e7c8fe6c66c.SelectedIndex = 0;
                    DisableButtons(cdbecdccd833e3e15a2e3ff895ffd0aa6);
                }
                else
                {
                    // A folder dropped on the window (3.cs) stands for the dialog's choice.
                    FolderBrowserDialog fsd = folderSelect;
                    if (e is DragEventArgs || fsd.ShowDialog(this) == DialogResult.OK)
                    {
                        if (c976e6d2051d2b1677879936071fd7ddd == true)
                        {
                            if (cb422e0ce435d1ab633a26243941ccc1e != null)
                                cb422e0ce435d1ab633a26243941ccc1e.Nodes.Clear();
                            buttonClearFile_Click(sender, e);
                        }
                        ceab176dee031a1f026ae0ec4dbb965ac.Text = fsd.SelectedPath;
                        c976e6d2051d2b1677879936071fd7ddd = false;
                        c83ca0d479d9273fd4acb8cceaafb521a = true;
                        strSourceDirectory = fsd.SelectedPath;
                        cdbecdccd833e3e15a2e3ff895ffd0aa6 = 3;
                        c023c5a74cd2086410c711e7c8fe6c66c.SelectedIndex = 0;
                        DisableButtons(cdbecdccd833e3e15a2e3ff895ffd0aa6);
                        if (cdbecdccd833e3e15a2e3ff895ffd0aa6 == 3)
                        {
                            this.c2195f7211fe6d5b4f89e65c63e2de70d = false;
                            if (c9f549f5e8d218cf6af2f58c69a6a7728 != null && c9f549f5e8d218cf6af2f58c69a6a7728.Nodes.Count == 0)
                            {
                                if (cb422e0ce435d1ab633a26243941ccc1e != null)
                                    cb422e0ce435d1ab633a26243941ccc1e.Nodes.Clear();
                                if (c9f549f5e8d218cf6af2f58c69a6a7728 != null)
                                    c9f549f5e8d218cf6af2f58c69a6a7728.Nodes.Clear();
                            }
                            cd27b843925c3bf4fb23d5a08341cfe7b.Clear();
                            c6851bde25ca8eae5ad2c1a2d329da34f.Visible = true;
                            caa4b63cc419bcb01878ad3cbd6c80cb2.Visible = true;
                            cd6cded40fa2a3227bb6af63e9dbecd32.RunWorkerAsync();
                        }
                    }
                }
            }
            catch
            {
                c6851bde25ca8eae5ad2c1a2d329da34f.Visible = false;
            }
        }
    }
}
