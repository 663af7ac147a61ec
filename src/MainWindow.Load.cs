/*
 * Builds the tree root from the machine name, collects checked nodes, stores a single dropped path
 * as the last used directory and loads it as the source folder, and runs setup steps on load. Full
 * node paths begin with the machine name, and the collector strips that prefix.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TelraNix
{
    public partial class MainWindow : Form
    {
        private void BuildMachineRootNode()
        {
            // The root's text is the machine name, so every FullPath begins with it and a
            // separator.
            machineRootNode = new TreeNode(Environment.MachineName, 0, 0);
            TreeNode theFirstTreeNode = new TreeNode(textBoxSourceDir.Text, 2, 2)
            { Tag = textBoxSourceDir.Text };
            theFirstTreeNode.Text = textBoxSourceDir.Text;

            // An empty child makes the tree show an expand marker before any real children exist.
            theFirstTreeNode.Nodes.Add("");
            machineRootNode.Nodes.Add(theFirstTreeNode);

            this.Invoke(new System.Windows.Forms.MethodInvoker(delegate ()
            {
            }));
        }

        /// <summary>
        /// Returns checked node paths at any depth and appends each node's Tag text to
        /// nodeTags, so the two lists stay in step; a null collection yields an empty list.
        /// </summary>
        List<string> getAllCheckedLeaf(TreeNodeCollection _nodesCollection, List<string> nodeTags)
        {
            List<string> _listOfChecked = new List<string>();
            if (_nodesCollection != null)
            {
                foreach (TreeNode currentNode in _nodesCollection)
                {
                    if (currentNode.Checked)
                    {
                        try
                        {
                            // attr stays zero unless the path is an existing directory, so only
                            // checked nodes naming a real folder are left out.
                            FileAttributes attr = 0;
                            string myComputerName = Environment.MachineName + ApplicationStrings.BackSlash;
                            // On machine PC1, the path PC1\Inbox\Item becomes Inbox\Item.
                            string _subNodeName = currentNode.FullPath.Replace(myComputerName, "");
                            if (Directory.Exists(_subNodeName)) attr = File.GetAttributes(_subNodeName);

                            if ((attr & FileAttributes.Directory) != FileAttributes.Directory)
                            {
                                nodeTags.Add(currentNode.Tag.ToString());
                                _listOfChecked.Add(_subNodeName);
                            }
                        }
                        catch
                        {
                        }
                    }
                    // The recursion also covers unchecked nodes, so checked descendants of
                    // unchecked parents are found in depth-first order.
                    _listOfChecked.AddRange(getAllCheckedLeaf(currentNode.Nodes, nodeTags));
                }
            }

            return _listOfChecked;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void Log(object sender, EventArgs e)
        {
        }

        private void MainWindow_DragEnter(object sender,
                        System.Windows.Forms.DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void MainWindow_DragDrop(object sender,
                                 System.Windows.Forms.DragEventArgs e)
        {
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop, false);

            // Any count other than one shows an error and keeps the stored setting; one folder
            // is stored and read by the folder selection as if the user had chosen it there.
            if (files.Length != 1)
            {
                MessageBox.Show(this, ApplicationStrings.error_only_one_folder);
            }
            else
            {
                Properties.Settings.Default.last_used_directory = files[0].Trim();
                folderSelect.SelectedPath = Properties.Settings.Default.last_used_directory;
                btnSelectFolder_Click(sender, e);
            }
        }

        public static void AcceptOnlyValidCertificates()
        {
            // A certificate is accepted only with no SSL policy errors, and each call adds another
            // handler.
            ServicePointManager.ServerCertificateValidationCallback += (sender, cert, chain, ssl) => ssl == SslPolicyErrors.None;
        }

        private void MainWindow_Load(object sender, EventArgs e)
        {
            var unblocked = UnblockLibraries();
            LoadVersionInfo();
            toolStripButtonFileOptionsMenu.ShowDropDown();
            AcceptOnlyValidCertificates();
        }
    }
}
