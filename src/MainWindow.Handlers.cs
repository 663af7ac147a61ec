/*
 * Handlers that InitializeComponent wires. Each one starts the job its control's text names;
 * pure layout events, and controls whose text names no job of this program, do nothing.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace TelraNix
{
    public partial class MainWindow
    {
        private void buttonGetLicense_Click(object sender, EventArgs e) => this.ProgramConfigSetting();

        // Source files and folders.
        private void buttonUploadFilePDF_Click(object sender, EventArgs e) => this.SelectArchive(sender, e);
        private void buttonUploadFile2_Click(object sender, EventArgs e) => this.SelectArchive(sender, e);
        private void OST_FolderSelectToolStripMenuItem_SelectOSTFilesToolStripMenu_Click(object sender, EventArgs e) => this.SelectArchive(sender, e);
        private void buttonOpenFileUp_Click(object sender, EventArgs e) => this.btnSelectFolder_Click(sender, e);
        private void OE_FolderSelectToolStripMenuItem_SelectOEXDirectoryToolStripMenu_Click(object sender, EventArgs e) => this.btnSelectFolder_Click(sender, e);
        private void OSTL_FolderSelectToolStripMenuItem_SetOSTLToolStripMenu_Click(object sender, EventArgs e) => this.btnSelectFolder_Click(sender, e);

        /// <summary>Empties the source list, the grid and the tree.</summary>
        private void buttonClearFile_Click(object sender, EventArgs e)
        {
            // sourceFiles and sourceDirPaths are kept index-aligned: a grid row's remove button
            // drops the same index from both lists. Clearing both lists here keeps them aligned.
            this.sourceFiles.Clear();
            this.sourceDirPaths.Clear();
            this.dataGridViewCubeFileDetails.Rows.Clear();
            this.treeViewOST.Nodes.Clear();
        }

        /// <summary>The remove button of a grid row drops that source, its folder and its store's tree.</summary>
        private void dataGridViewCubeFileDetails_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is negative for a header cell. Clicks in any column other than RemoveColumn
            // also return, so only the remove button of a data row gets past this check.
            if (e.RowIndex < 0 || this.dataGridViewCubeFileDetails.Columns[e.ColumnIndex] != this.RemoveColumn)
            {
                return;
            }
            // The row's FullPath cell is the key into sourceFiles.
            object path = this.dataGridViewCubeFileDetails.Rows[e.RowIndex].Cells[this.FullPath.Index].Value;
            // IndexOf gives -1 when the path is not in the list. Then both lists stay unchanged,
            // but the tree node and the grid row below are still removed.
            int index = this.sourceFiles.IndexOf(path);
            if (index >= 0)
            {
                // The same index is removed from sourceDirPaths next, which relies on both lists
                // holding their entries in the same order. If sourceDirPaths were shorter, the
                // second RemoveAt would throw.
                this.sourceFiles.RemoveAt(index);
                this.sourceDirPaths.RemoveAt(index);
            }
            (this.dataGridViewCubeFileDetails.Rows[e.RowIndex].Tag as TreeNode)?.Remove();
            this.dataGridViewCubeFileDetails.Rows.RemoveAt(e.RowIndex);
        }

        /// <summary>Checking a folder checks the folders below it.</summary>
        private void treeViewOST_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Setting Checked from code raises AfterCheck with TreeViewAction.Unknown, and
            // CheckBelow does exactly that for every child. Returning here keeps each of those
            // assignments from starting another walk of its own subtree. It also means a check
            // made from code is never copied down to child nodes.
            if (e.Action == TreeViewAction.Unknown)
            {
                return;
            }
            this.CheckBelow(e.Node);
        }

        /// <summary>
        /// Walks depth first, copying the node's state to every descendant, so unchecking clears
        /// the whole subtree too. Example: checking A, whose child B has child C, sets B to true,
        /// then C to true.
        /// </summary>
        private void CheckBelow(TreeNode node)
        {
            foreach (TreeNode child in node.Nodes)
            {
                child.Checked = node.Checked;
                this.CheckBelow(child);
            }
        }

        // Output folder or file.
        private void ProcessMBD_FolderSelectToolStripMenuItem_SelectProcessMBDDestinationToolStripMenu_Click(object sender, EventArgs e) => this.cmdBrowse_Click(sender, e);
        /// <summary>
        /// The source-folder menu entries above forward to the existing select handlers, and both
        /// output menu entries here forward to cmdBrowse_Click, passing their own sender and e
        /// unchanged.
        /// </summary>
        private void PST_FolderSelectToolStripMenuItem_SetPSTToolStripMenu_Click(object sender, EventArgs e) => this.cmdBrowse_Click(sender, e);

        // Start the conversion.
        private void startProcessOSToolStripMenuItem_Click(object sender, EventArgs e) => this.buttonConvert_Click(sender, e);
        /// <summary>
        /// All four start controls forward to buttonConvert_Click with their own sender and e, so a
        /// change to the conversion start belongs there and not in these wrappers.
        /// </summary>
        private void toolStripButtonProcessOST_ButtonClick(object sender, EventArgs e) => this.buttonConvert_Click(sender, e);
        private void text_hirVisSubject1_Click(object sender, EventArgs e) => this.buttonConvert_Click(sender, e);
        private void importFileToPSTToolStripMenuItem_Click(object sender, EventArgs e) => this.buttonConvert_Click(sender, e);

        // Open the output.
        private void buttonOpenFolder_Click(object sender, EventArgs e) => this.OpenOutput(Directory.Exists(this.textBoxPSTTarget.Text) ? this.textBoxPSTTarget.Text : Path.GetDirectoryName(this.textBoxPSTTarget.Text));
        /// <summary>
        /// Reuses the button's folder rule, so the menu item and the button open the same folder.
        /// </summary>
        private void toolStripOpenSelectedFolderContent_Click(object sender, EventArgs e) => this.buttonOpenFolder_Click(sender, e);
        /// <summary>
        /// Passes the whole target text, so this opens the output file itself rather than its
        /// folder. OpenOutput ignores it when no file or folder exists at that path.
        /// </summary>
        private void buttonOpenPDFMain_Click(object sender, EventArgs e) => this.OpenOutput(this.textBoxPSTTarget.Text);

        /// <summary>
        /// Does nothing for a null or empty path, or one where neither a file nor a folder exists.
        /// So a missing output folder or file does not start the program named by
        /// Properties.Resources._explorer_.
        /// </summary>
        private void OpenOutput(string path)
        {
            if (!string.IsNullOrEmpty(path) && (File.Exists(path) || Directory.Exists(path)))
            {
                // The path is wrapped in double quotes so that a path containing spaces reaches
                // the started program as one argument.
                Process.Start(Properties.Resources._explorer_, "\"" + path + "\"");
            }
        }

        // Run log.
        private void clearDebugLogMessageContentToolStripMenuItem_Click(object sender, EventArgs e) => this.richTextBox_DebugMessage.Clear();

        // Web and mail links.
        private void linkLabel_Website_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) => this.headerLabel_Click(sender, e);
        /// <summary>
        /// Both mail links pass "mailto:" followed by the label's visible text to the same program
        /// named by _explorer_. Changing the label text therefore changes the address used.
        /// </summary>
        private void linkLabel_Support_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) => Process.Start(Properties.Resources._explorer_, "mailto:" + this.linkLabel_Support.Text);
        private void linkLabel_Sales_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) => Process.Start(Properties.Resources._explorer_, "mailto:" + this.linkLabel_Sales.Text);

        // The source tree draws its nodes the default way.
        private void treeViewAdvSearch_DrawNode(object sender, DrawTreeNodeEventArgs e) => e.DrawDefault = true;

        // Layout and painting.
        private void MainWindow_Activated(object sender, EventArgs e) { }
        /// <summary>
        /// These empty handlers stay because InitializeComponent subscribes to them by name.
        /// Deleting one also means removing its subscription there, or the designer code no longer
        /// compiles.
        /// </summary>
        private void MainWindow_ResizeBegin(object sender, EventArgs e) { }
        private void MainWindow_ResizeEnd(object sender, EventArgs e) { }
        private void MainWindow_SizeChanged(object sender, EventArgs e) { }
        private void label_InfoToolTip_Paint(object sender, PaintEventArgs e) { }
        private void panelAdvanceMain_Paint(object sender, PaintEventArgs e) { }
        private void panelInfoCube2_Paint(object sender, PaintEventArgs e) { }
        private void panelPST_Paint(object sender, PaintEventArgs e) { }
        private void panelTelvaRen_Paint(object sender, PaintEventArgs e) { }
        private void panel_CubePST_Paint(object sender, PaintEventArgs e) { }
        private void panel_OSTL_Paint(object sender, PaintEventArgs e) { }
        private void labelCubePST_Click(object sender, EventArgs e) { }
        private void labelInfoOSTL_Click(object sender, EventArgs e) { }
        private void label_ActiveBrowserText_Click(object sender, EventArgs e) { }
        private void label_InfoBlue_Click(object sender, EventArgs e) { }
        private void label_InfoFolder_Click(object sender, EventArgs e) { }
        private void label_InfoRedWhite_Click(object sender, EventArgs e) { }
        private void label_Version_Click(object sender, EventArgs e) { }
        private void toolStripSeparator1_Click(object sender, EventArgs e) { }
        private void toolStripSeparator2_Click(object sender, EventArgs e) { }
        private void toolStripSeparator3_Click(object sender, EventArgs e) { }
        private void tabControlMain_Click(object sender, EventArgs e) { }
        private void tabPageAdobe_Click(object sender, EventArgs e) { }
        private void tabPageAdvance_Click(object sender, EventArgs e) { }
        private void toolStripButtonFileOptionsMenu_ButtonClick(object sender, EventArgs e) { }
        private void toolStripButtonOSTOptionsMenu_ButtonClick(object sender, EventArgs e) { }
        private void toolStripButtonAdvanceMenu_ButtonClick(object sender, EventArgs e) { }
        private void contextMenuStripTemplate_Opening(object sender, CancelEventArgs e) { }
        private void richTextBoxDebugMessage_TextChanged(object sender, EventArgs e) { }
        private void treeViewOST_AfterSelect(object sender, TreeViewEventArgs e) { }

        // Controls whose text names no job of this program.
        private void ConsoleDebugFlushingToolStripMenuItem_Click(object sender, EventArgs e) { }
        /// <summary>
        /// Like the empty layout handlers, these do nothing but must remain while
        /// InitializeComponent still subscribes to them.
        /// </summary>
        private void ConsoleDebugLoggingToolStripMenuItem_Click(object sender, EventArgs e) { }
        private void ShowDebugWindowToolStripMenuItem_Click(object sender, EventArgs e) { }
        private void VerboseMayhemToolStripMenuItem_Click(object sender, EventArgs e) { }
        private void removeShortenedLogsToolStripMenuItem_Click(object sender, EventArgs e) { }
        private void ConvertPDFConentToPST_Click(object sender, EventArgs e) { }
        private void addBlankPgsToolStripMenuItem_Click(object sender, EventArgs e) { }
        private void addWithOutSyncMailToolStripMenuItem_Click(object sender, EventArgs e) { }
        private void buttonAdvMonthBack_Click(object sender, EventArgs e) { }
        private void buttonReloadStatus_Click(object sender, EventArgs e) { }
        private void buttonUpdate_Click(object sender, EventArgs e) { }
        private void checkBoxFolder_CheckedChanged(object sender, EventArgs e) { }
        private void checkBoxMessageIDOnly_CheckedChanged(object sender, EventArgs e) { }
        private void checkBoxPDF_CheckedChanged(object sender, EventArgs e) { }
        private void combinationsToolStripMenuItem_Click(object sender, EventArgs e) { }
        private void comboBoxORF_SelectedIndexChanged(object sender, EventArgs e) { }
        private void comboBoxSKMOI_SelectedIndexChanged(object sender, EventArgs e) { }
        private void contentMergeMBDToolStripMenuItem_Click(object sender, EventArgs e) { }
        private void extractPDFToProcessFolderToolStripMenuItem_Click(object sender, EventArgs e) { }
        private void getMessageTypesToolStripMenuItem_Click(object sender, EventArgs e) { }
        private void getOSinstallInfoToolStripMenuItem_Click(object sender, EventArgs e) { }
        private void previewEBinderHTMLEMailToolStripMenuItem_Click(object sender, EventArgs e) { }
        private void proccessOST2PSTToolStripMenuItem_Click(object sender, EventArgs e) { }
        private void proccessOSTFileToolStripMenuItem_Click(object sender, EventArgs e) { }
        private void processMBDGBDToolStripMenuItem_Click(object sender, EventArgs e) { }
        private void puSTToolStripMenuItem_Click(object sender, EventArgs e) { }
        private void syncTreeXMLToolStripMenu_Click(object sender, EventArgs e) { }
        private void syncXMLToolStripMenuItem12_Click(object sender, EventArgs e) { }
        private void testEmpyCabinetForContentProcessingToolStripMenuItem_Click(object sender, EventArgs e) { }
        private void togglePST2EBinderToolStripMenuItem_Click(object sender, EventArgs e) { }
        private void toolStripMenuItem9_Click(object sender, EventArgs e) { }
        private void toolStripMenuItem11_Click(object sender, EventArgs e) { }
        private void toolStripMenuItem13_Click(object sender, EventArgs e) { }
        private void toolStripMenuItem14_Click(object sender, EventArgs e) { }
        private void toolStripMenuItem15_Click(object sender, EventArgs e) { }
        private void toolStripMenuItem16_Click(object sender, EventArgs e) { }
        private void toolStripMenuItemOracle_Click(object sender, EventArgs e) { }
        private void toolStripMenuItemPreviewXLSX_Click(object sender, EventArgs e) { }
        private void toolStripMenuItemXML_Click(object sender, EventArgs e) { }
        private void toolStripMenu_ProcessContentXML_Click(object sender, EventArgs e) { }
        private void toolStriptMenuItemListDirectory_Click(object sender, EventArgs e) { }
        private void verifyNumberOfNotesToolStripMenuItem_Click(object sender, EventArgs e) { }
    }
}
