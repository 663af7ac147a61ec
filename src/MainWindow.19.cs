using System;
using System.IO;
using System.Net.Mail;
using System.Linq;
using System.Xml.Serialization;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;
using Aspose.Email;
using Aspose.Email.Storage.Pst;
using Aspose.Email.Mapi;

namespace TelraNix
{
    /// <summary>
    /// Main window...
    /// </summary>
    public partial class MainWindow : System.Windows.Forms.Form
    {
        /// <summary>
        /// Function for converting PST into MBOX files on windows based system operating system
        /// </summary>
        private void ExportPSTtoMBOX()
        {
            try
            {
                for (int i = 0; i < srcMboxFiles.Count; i++)
                {
                    LogStatus("Loading MBOX File - " + srcMboxFiles[i]);

                    if (bComplete)
                        break;

                    string strFolder = string.Empty;

                    int sourceCh = srcMboxFiles[i].ToString().LastIndexOfAny(new[] { '\\', '/' });

                    if (sourceCh != (-1))
                    {
                        strFolder = srcMboxFiles[i].ToString().Substring(sourceCh + 1);
                    }

                    string strTargetDirectory = string.Empty;
                    if (combineFilesCheckBox.Checked)
                        strTargetDirectory = textBoxTargetDir.Text;
                    else
                    {
                        strTargetDirectory = textBoxTargetDir.Text + "\\" + strFolder;
                        DirectoryInfo targetDirInfo = Directory.CreateDirectory(strTargetDirectory);
                    }

                    Aspose.Email.Storage.Pst.PersonalStorage p = null;
                    p = Aspose.Email.Storage.Pst.PersonalStorage.FromFile(srcMboxFiles[i].ToString());

                    string logFile = strTargetDirectory + "\\" + strFolder + "log" + ".htm";

                    try
                    {
                        ReadFolderStructure(4, p.RootFolder, p, null, strTargetDirectory, srcMboxFiles[i].ToString(), "", null, null, null, null);
                    }
                    finally
                    {
                        p.Dispose();
                    }

                    if (bFail)
                        break;
                }

                if (!bFail)
                {
                    string msg = string.Empty;

                    if (bComplete == true)
                        msg = "Conversion done! Total conversion of Mbox/Pst files...";
                    else
                        msg = "Conversion done! Total conversion of Mbox/Pst files...";

                    msg = msg + "\n\nNotes:\nView the log file/s at: " + textBoxTargetDir.Text.Trim();

                    try
                    {
                        string filename = "Conversion_Log_" + textBoxTargetDir.Text.Trim();

                        LogStatus(filename);

                        if (bComplete == true)
                        {
                            LogStatus("Log File Path: \\Conversion_Log.htm");
                        }
                        else
                        {
                            LogStatus("Log File Path: \\Conversion_Log" + ".htm");
                        }
                    }
                    catch
                    {
                    }

                    string comp = textBoxTargetDir.Text;

                    reset();

                    MainWindow.TopMostMessageBox.Show(msg, CAPTION);

                    if (bCombineFiles)
                    {
                        msg = "Note: All mails are combined in one .mbox file in each folder level. You can view the log file at the target directory.";

                        DialogResult result2 = MainWindow.TopMostMessageBox.Show(msg, CAPTION);
                    }

                    string readmeFile = sWorkingDir + @"\help.chm";

                    if (File.Exists(readmeFile))
                    {
                        Process s = Process.Start(Properties.Resources._explorer_, readmeFile);
                    }

                    if (Directory.Exists(comp))
                    {
                        Process s = Process.Start(Properties.Resources._explorer_, comp);
                    }
                }
                else
                {
                    try
                    {
                        bFail = false;

                        // The run is repeated once; a repeat that fails again gives the window back.
                        if (taskComplete)
                        {
                            reset();
                            return;
                        }

                        taskComplete = true;

                        try
                        {
                            System.IO.Directory.Delete(textBoxTargetDir.Text);
                        }
                        catch
                        {
                        }

                        ExportPSTtoMBOX();

                        taskComplete = false;
                    }
                    catch
                    {
                        reset();
                    }
                }
            }
            catch (Exception ex)
            {
                reset();
                DialogResult result2 = MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Function for converting Outlook data files to Mbox files on windows based system
        /// </summary>
        private void ExportOLKtoMBOX()
        {
            try
            {
                for (int i = 0; i < srcMboxFiles.Count; i++)
                {
                    LogStatus("Loading MBOX File - " + srcMboxFiles[i]);

                    if (bComplete)
                        break;

                    string strFolder = string.Empty;

                    int sourceCh = srcMboxFiles[i].ToString().LastIndexOfAny(new[] { '\\', '/' });

                    if (sourceCh != (-1))
                    {
                        strFolder = srcMboxFiles[i].ToString().Substring(sourceCh + 1);
                        sDomino = strFolder;
                    }

                    string strTargetDirectory = string.Empty;

                    strTargetDirectory = textBoxTargetDir.Text + "\\" + strFolder;
                    DirectoryInfo targetDirInfo = Directory.CreateDirectory(strTargetDirectory);

                    Aspose.Email.Storage.Pst.PersonalStorage p = null;
                    p = Aspose.Email.Storage.Pst.PersonalStorage.FromFile(srcMboxFiles[i].ToString());

                    try
                    {
                        ReadFolderStructure(3, p.RootFolder, p, null, strTargetDirectory, srcMboxFiles[i].ToString(), "", null, null, null, null);
                    }
                    finally
                    {
                        p.Dispose();
                    }

                    if (bFail)
                        break;
                }

                if (!bFail)
                {
                    string msg = string.Empty;

                    if (bComplete == true)
                        msg = "Conversion done! Total conversion of Mbox/Pst files...";
                    else
                        msg = "Conversion done! Total conversion of Mbox/Pst files...";

                    msg = msg + "\n\nNotes:\nView the log file/s at: " + textBoxTargetDir.Text.Trim();

                    try
                    {
                        string filename = "Conversion_Log_" + textBoxTargetDir.Text.Trim();

                        LogStatus(filename);

                        if (bComplete == true)
                        {
                            LogStatus("Log File Path: \\Conversion_Log.htm");
                        }
                        else
                        {
                            LogStatus("Log File Path: \\Conversion_Log" + ".htm");
                        }
                    }
                    catch
                    {
                    }

                    string comp = textBoxTargetDir.Text;

                    reset();

                    DialogResult result = MainWindow.TopMostMessageBox.Show(msg, CAPTION);

                    if (bCombineFiles)
                    {
                        msg = "Note: All mails are combined in one .mbox file in each folder level. You can view the log file at the target directory.";

                        MainWindow.TopMostMessageBox.Show(msg, CAPTION);
                    }

                    string readmeFile = sWorkingDir + @"\help.chm";

                    if (File.Exists(readmeFile))
                    {
                        Process s = Process.Start(Properties.Resources._explorer_, readmeFile);
                    }

                    if (Directory.Exists(comp))
                        Process.Start(Properties.Resources._explorer_, comp);
                }
                else
                {
                    try
                    {
                        bFail = false;

                        // The run is repeated once; a repeat that fails again gives the window back.
                        if (taskComplete)
                        {
                            reset();
                            return;
                        }

                        taskComplete = true;

                        try
                        {
                            System.IO.Directory.Delete(textBoxTargetDir.Text);
                        }
                        catch
                        {
                        }

                        ExportOLKtoMBOX();

                        taskComplete = false;
                    }
                    catch
                    {
                        reset();
                    }
                }
            }
            catch (Exception ex)
            {
                reset();
                DialogResult result2 = MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Shoosing the convert folder path
        /// </summary>
        private string GetFolderPath(string expPstFile)
        {
            string sname;

            int pos = expPstFile.LastIndexOf("\\");

            if (pos != -1)
                sname = expPstFile.Substring(0, pos);
            else
                sname = expPstFile;

            return sname;
        }

        /// <summary>
        /// Confirms closing the window and ends the program's running processes
        /// </summary>
        private void MainWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                string strMsg;
                MessageBoxButtons strBtn;

                try
                {
                    if (backgrndThread != null)
                    {
                        if (backgrndThread.IsAlive == true)
                        {
                            if (backgrndThread != null)
                                backgrndThread.Suspend();

                            strMsg = "Conversion is under process - cannot close the window at this time";

                            strBtn = MessageBoxButtons.OK;

                            MessageBox.Show(strMsg, CAPTION, strBtn, MessageBoxIcon.Warning);

                            if (backgrndThread != null)
                                backgrndThread.Resume();

                            e.Cancel = true;

                            return;
                        }
                    }
                }
                catch
                {
                }

                strMsg = "Confirm termination of active conversion process?";

                strBtn = MessageBoxButtons.YesNo;

                DialogResult result = MessageBox.Show(strMsg, CAPTION, strBtn, MessageBoxIcon.Question);

                if (result == DialogResult.Yes)
                {
                    Process[] P = System.Diagnostics.Process.GetProcesses();

                    for (int i = 0; i < P.Length; i++)
                    {
                        Process p = P[i];

                        string name = p.ProcessName.ToLower();

                        if (name.Contains("telvaren"))
                        {
                            p.Kill();
                        }
                    }
                }
                else
                {
                    e.Cancel = true;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Lists a store that opened in the tree (sender: its node) as a source: its path, as the
        /// tree spells it, in srcMboxFiles and a row of the selected-files grid
        /// </summary>
        private void added(object sender, EventArgs e)
        {
            TreeNode store = (TreeNode)sender;

            string path = store.FullPath.Replace(Environment.MachineName + ApplicationStrings.BackSlash, "");

            if (!srcMboxFiles.Contains(path))
            {
                srcMboxFiles.Add(path);
                srcMboxSourceDirPath.Add(strSourceDirectory);

                selectedPathGridView.Rows[selectedPathGridView.Rows.Add(store.Text, path)].Tag = store;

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
        private void radioButtonSinglePST_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButtonSingleMBOX.Visible == false)
                return;

            if (this.radioButtonSingleMBOX.Checked == true)
            {
                int sch = strSourceDirectory.ToString().LastIndexOf('\\');

                if (sch != (-1))
                {
                    textBoxTargetDir.Text = strSourceDirectory.Substring(0, sch);
                }
                else
                    textBoxTargetDir.Text = strSourceDirectory;

                radioButton = "Directory";

                buttonAddFiles.Enabled = false;
            }
            else
            {
                DateTime dt = DateTime.Now;
                string fromDate = dt.ToString("yyyyMMddHHmmss");

                string strfile = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
                strfile = strfile + @"\TelraNix_Report" + fromDate;

                textBoxTargetDir.Text = strfile;

                radioButton = "Directory";

                buttonAddFiles.Enabled = true;
            }
        }

        /// <summary>
        /// Opens the help file and reloads the language settings afterwards
        /// </summary>
        private void radioButtonSinglePST_CheckedChanged1(object sender, EventArgs e)
        {
            try
            {
                if (File.Exists("help.chm"))
                {
                    Process s = Process.Start("help.chm", HtmlHelpTopic.ToString());

                    s.WaitForExit();

                    setLanguage();

                    bool bStatus = initial();
                }
            }
            catch
            {
            }
        }

        private void headerLabel_Click(object sender, EventArgs e)
        {
            Process.Start(Properties.Resources._explorer_, "https://www.product-vendor.example");
        }

        private void buttonAddNewItems_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult result = fileOpenDialog.ShowDialog();

                if (!(result == DialogResult.Cancel))
                {
                    fileAdded = true;

                    string[] files = fileOpenDialog.FileNames;

                    int iTot = files.Length;

                    if (iTot > 0)
                    {
                        int sch = files[0].ToString().LastIndexOf('\\');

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
                _infoLabel.Visible = false;
            }
        }

        private void messageBoxYesorNo(object sender, EventArgs e)
        {
            string strMsg;
            MessageBoxButtons strButtons = MessageBoxButtons.YesNo;
            DialogResult result;

            strMsg = "Selecting the attachment option activates the standalone tool. Do you want to enable the export attachment option?";

            result = MessageBox.Show(strMsg, CAPTION, strButtons, MessageBoxIcon.Question);

            if (result == DialogResult.Yes)
                ExpAttchExtFuncDomino = true;
            else
                ExpAttchExtFuncDomino = false;
        }

        public void Add1(TreeNode treeNodes, string strSource, int iImage, int yImage)
        {
            _msgLabel.Text = strSource + " - Processing";

            if (treeView1.Nodes.Count == 0)
            {
                newPstNode = treeView1.Nodes.Add(strSource, strSource, iImage, yImage);

                treeView1.SelectedNode = treeView1.Nodes[0];

                treeView1.Focus();
            }
            else
            {
                if (!(treeNodes.Nodes.ContainsKey(strSource)))
                {
                    newPstNode = treeNodes.Nodes.Add(strSource, strSource, iImage, yImage);

                    newPstNode.Checked = true;
                }
                else
                {
                    newPstNode = treeNodes.Nodes[strSource];
                }
            }

            treeView1.ExpandAll();
        }

        private void MapDir(string strDir, TreeNode rootNode)
        {
            try
            {
                string searchExt = System.IO.Path.GetTempPath();
                searchExt = searchExt + @"\dir.txt";

                string s = string.Empty;

                string[] a = Directory.GetFiles(strDir, "*.*", SearchOption.TopDirectoryOnly);

                for (int i = 0; i < a.Length; i++)
                {
                    if (c2195f7211fe6d5b4f89e65c63e2de70d)
                        break;

                    s = a[i];

                    if (s.ToLower().EndsWith(".pst") || s.ToLower().EndsWith(".ost"))
                    {
                        string folderName = string.Empty;

                        int fch = s.ToString().LastIndexOfAny(new[] { '\\', '/' });

                        if (fch != (-1))
                        {
                            folderName = s.ToString().Substring(fch + 1);
                        }

                        treeView1.Invoke(new Add(Add1), rootNode, folderName, 30, 30);

                        newPstNode.Tag = strSourceDirectory;

                        PersonalStorage srcPst1 = null;

                        try
                        {
                            srcPst1 = PersonalStorage.FromFile(s);

                            treeView1.Invoke(new EventHandler(added), newPstNode, EventArgs.Empty);

                            if (srcPst1.RootFolder.DisplayName.Length == 0)
                                rootDisplayName = "Outlook Data File";
                            else
                                rootDisplayName = srcPst1.RootFolder.DisplayName;

                            MakeTreeViewMenu(srcPst1.RootFolder, srcPst1, newPstNode, 22);

                            srcPst1.Dispose();

                        }
                        catch (Exception ex)
                        {
                            if (srcPst1 != null)
                                srcPst1.Dispose();

                            string msg = ex.Message + "\n The file might be in-use or invalid one - please try again to cleanout the folder!";

                            DialogResult result = System.Windows.Forms.MessageBox.Show(msg, CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                    }
                }

                s = string.Empty;

                string[] sArr = Directory.GetDirectories(strDir, "*.*", SearchOption.TopDirectoryOnly);

                for (int i = 0; i < sArr.Length; i++)
                {
                    s = sArr[i];

                    string folderName = string.Empty;

                    int fch = s.ToString().LastIndexOfAny(new[] { '\\', '/' });

                    if (fch != (-1))
                    {
                        folderName = s.ToString().Substring(fch + 1);
                    }

                    string[] a1 = Directory.GetFiles(s, "*.*", SearchOption.AllDirectories);

                    if (a1.Length > 0)
                    {
                        bool bSearchVal = false;

                        for (int j = 0; j < a1.Length; j++)
                        {
                            string strTmp = a1[j];

                            if (strTmp.ToLower().EndsWith(".pst") || strTmp.ToLower().EndsWith(".ost"))
                            {
                                bSearchVal = true;
                                break;
                            }
                        }

                        if (bSearchVal == true)
                        {
                            treeView1.Invoke(new Add(Add1), rootNode, folderName, 29, 28);

                            newPstNode.Tag = strSourceDirectory;

                            // A folder right below the source folder is a user's: its name is
                            // matched to a mailbox (ProgressViaDelegate, mailbox mapping).
                            if (strDir == strSourceDirectory)
                                nUserName.Add(folderName);

                            MapDir(s, newPstNode);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Adds a folder node with a matching icon to the Source/Folder window
        /// </summary>
        private void MakeTreeViewMenu(string sPstFile, TreeNode rootNode, FolderInfo rootFInfo)
        {
            try
            {
                string exceptionFolder = string.Empty;

                bool bStatus = true;

                while (bStatus)
                {
                    int sch = -1;

                    bStatus = false;

                    exceptionFolder = sPstFile;

                    string s = exceptionFolder;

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

                    if (!(rootNode.Nodes.ContainsKey(s)))
                    {
                        treeView1.Invoke(new Add(Add1), rootNode, s, foldImageno, foldImageno);

                        newChild = newPstNode;

                        newChild.Tag = strSourceDirectory;
                    }
                    else
                        newChild = newPstNode = rootNode.Nodes[s];

                    if (bStatus == true)
                    {
                        exceptionFolder = sPstFile.Remove(0, sch + 1);

                        if (exceptionFolder.Length > 0)
                        {
                            MakeTreeViewMenu(exceptionFolder, newChild, rootFInfo);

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
