namespace TelraNix
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>Defines the <see cref="TelraNix.MainWindow" /></summary>
    public partial class MainWindow : Form
    {
        /// <summary>
        /// The InitializeComponent
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            var resources = new ComponentResourceManager(typeof(MainWindow));
            this.tabControl = new TabControl();
            this.tabPageAdvance = new TabPage();
            this.buttonUpdate = new Button();
            this.imageListTabs = new ImageList(this.components);
            this.buttonUploadFile = new Button();
            this.panelAdvanceSearch = new Panel();
            this.panel_AdvSearch_Common = new Panel();
            this.checkBoxCreateImageFiles = new CheckBox();
            this.checkBoxCopyAttachmentsToFolder = new CheckBox();
            this.label_BT14_start = new Label();
            this.checkBoxMailFolder = new CheckBox();
            this.comboBoxMailFolder = new ComboBox();
            this.checkBoxUseWordTemplate = new CheckBox();
            this.label_AdvSearchTitle = new Label();
            this.checkBoxEnableDate = new CheckBox();
            this.label4 = new Label();
            this.checkBoxFolder = new CheckBox();
            this.comboBoxORF = new ComboBox();
            this.checkBoxPDF = new CheckBox();
            this.checkBoxCreateOrphans = new CheckBox();
            this.textBox4 = new TextBox();
            this.label18 = new Label();
            this.textBox17 = new TextBox();
            this.label17 = new Label();
            this.checkBoxMessageIDOnly = new CheckBox();
            this.comboBoxSKMOI = new ComboBox();
            this.label_msgids = new Label();
            this.label_SearchOptions = new Label();
            this.textBox_TA1_start = new TextBox();
            this.label_TA1_start = new Label();
            this.textBox_BT14_start = new TextBox();
            this.button_MonthBack = new Button();
            this.label_WatchDog = new Label();
            this.label_SearchCriteria = new Label();
            this.comboBox_AdvSearch_FromYear = new ComboBox();
            this.textBoxLastName = new TextBox();
            this.label21 = new Label();
            this.progressBar_Busy = new ProgressBar();
            this.groupBox_LogMessages = new GroupBox();
            this.buttonAdobeExecute = new Button();
            this.label_InputFileType = new Label();
            this.progressBar_Busy2 = new ProgressBar();
            this.label_UploadFile = new Label();
            this.buttonOpenFileUp = new Button();
            this.buttonGetLicense = new Button();
            this.textBox_Output = new TextBox();
            this.label_ActiveBrowserText = new Label();
            this.treeViewOST = new TreeView();
            this.imageListTVOST = new ImageList(this.components);
            this.richTextBox_DebugMessage = new RichTextBox();
            this.buttonReloadStatus = new Button();
            this.label_InfoToolTip = new Panel();
            this.label_InfoBlue = new Label();
            this.panel_CubePST = new Panel();
            this.panelInfoCube2 = new Panel();
            this.labelCubePST = new Label();
            this.panelPST = new Panel();
            this.labelInfoOSTL = new Label();
            this.panelOSTL = new Panel();
            this.label_InfoFolder = new Label();
            this.label_InfoRedWhite = new Label();
            this.statusBarPanel = new Panel();
            this.buttonOpenFolder = new Button();
            this.buttonOpenPDF = new Button();
            this.tabPageTelvaren = new TabPage();
            this.panelCubeMain = new Panel();
            this.statusPanel = new Panel();
            this.buttonClearFile = new Button();
            this.buttonUploadFile2 = new Button();
            this.panelFileDetails = new GroupBox();
            this.dataGridViewCubeFileDetails = new DataGridView();
            this.tabPageAdobe = new TabPage();
            this.label_Website = new Label();
            this.linkLabel_Website = new LinkLabel();
            this.label_Support = new Label();
            this.linkLabel_Support = new LinkLabel();
            this.label_Sales = new Label();
            this.linkLabel_Sales = new LinkLabel();
            this.label_AboutInfo = new Label();
            this.label_Version = new Label();
            this.label_AboutTitle = new Label();
            this.imageListTVLogReport = new ImageList(this.components);
            this.panel_LogMessageFrame = new Panel();
            this.label_LogInfo = new Label();
            this.label_WatermarkLogs = new Label();
            this.PST_FolderSelectToolStripMenuItem_SetPSTToolStripMenu = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.OSTL_FolderSelectToolStripMenuItem_SetOSTLToolStripMenu = new ToolStripMenuItem();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.ConsoleDebugLoggingToolStripMenuItem = new ToolStripMenuItem();
            this.VerboseMayhemToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.ConsoleDebugFlushingToolStripMenuItem = new ToolStripMenuItem();
            this.ShowDebugWindowToolStripMenuItem = new ToolStripMenuItem();
            this.contextMenuStripTemplate = new ContextMenuStrip(this.components);
            this.folderSelect = new FolderBrowserDialog();
            this.saveFilePDFDialog = new SaveFileDialog();
            this.openFileIDXDialog = new OpenFileDialog();
            this.backgroundWorkerUpload = new BackgroundWorker();
            this.backgroundWorkerFileSelect = new BackgroundWorker();
            this.openFileAdobeDialog = new OpenFileDialog();
            this.Filename = new DataGridViewTextBoxColumn();
            this.FullPath = new DataGridViewTextBoxColumn();
            this.RemoveColumn = new DataGridViewButtonColumn();
            this.contextMenuStripTrippleDots = new ContextMenuStrip(this.components);
            this.contextMenuStripSubject = new ContextMenuStrip(this.components);
            this.toolStripFileMenus = new ToolStrip();
            this.toolStripButtonFileOptionsMenu = new ToolStripSplitButton();
            this.OST_FolderSelectToolStripMenuItem = new ToolStripMenuItem();
            this.ProcessMBD_FolderSelectToolStripMenuItem = new ToolStripMenuItem();
            this.OE_FolderSelectToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripButtonOSTOptionsMenu = new ToolStripSplitButton();
            this.toolStripMenuItem9 = new ToolStripMenuItem();
            this.Add_Preview_Sync_Options = new ToolStripMenuItem();
            this.Add_Into_MasterDailyCabinetToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItemCabinet = new ToolStripMenuItem();
            this.toolStripMenuItem10 = new ToolStripMenuItem();
            this.toolStripMenuItemPreviewXLSX = new ToolStripMenuItem();
            this.toolStripMenuItem11 = new ToolStripMenuItem();
            this.syncXMLToolStripMenuItem12 = new ToolStripMenuItem();
            this.syncTreeXMLToolStripMenu = new ToolStripMenuItem();
            this.toolStripMenuItem13 = new ToolStripMenuItem();
            this.toolStripOpenSelectedFolder = new ToolStripMenuItem();
            this.toolStripMenuItem14 = new ToolStripMenuItem();
            this.toolStripMenuItem15 = new ToolStripMenuItem();
            this.toolStripMenuItem16 = new ToolStripMenuItem();
            this.puSTToolStripMenuItem = new ToolStripMenuItem();
            this.ConvertPDFConentToPST = new ToolStripMenuItem();
            this.toolStripMenu_ProcessContentXML = new ToolStripMenuItem();
            this.processMBDGBDToolStripMenuItem = new ToolStripMenuItem();
            this.toStripMenuItemLLBatch2EBinder = new ToolStripMenuItem();
            this.previewEBinderHTMLEMailToolStripMenuItem = new ToolStripMenuItem();
            this.toolStriptMenuItemListDirectory = new ToolStripMenuItem();
            this.toolStripMenuItemOracle = new ToolStripMenuItem();
            this.toolStripMenuItemXML = new ToolStripMenuItem();
            this.removeShortenedLogsToolStripMenuItem = new ToolStripMenuItem();
            this.addBlankPgsToolStripMenuItem = new ToolStripMenuItem();
            this.combinationsToolStripMenuItem = new ToolStripMenuItem();
            this.getMessageTypesToolStripMenuItem = new ToolStripMenuItem();
            this.clearLogContentToolStripMenuItem = new ToolStripMenuItem();
            this.verifyNumberOfNotesToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripButtonProcessOST = new ToolStripSplitButton();
            this.startProcessOSToolStripMenuItem = new ToolStripMenuItem();
            this.getOSinstallInfoToolStripMenuItem = new ToolStripMenuItem();
            this.testControlsToolStripMenuItem = new ToolStripMenuItem();
            this.testProtoToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripButtonAdvanceMenu = new ToolStripSplitButton();
            this.importSelectedFilesToolStripMenuItem = new ToolStripMenuItem();
            this.tabControl.SuspendLayout();
            this.tabPageAdvance.SuspendLayout();
            this.panelAdvanceSearch.SuspendLayout();
            this.panel_AdvSearch_Common.SuspendLayout();
            this.groupBox_LogMessages.SuspendLayout();
            this.label_InfoToolTip.SuspendLayout();
            this.statusBarPanel.SuspendLayout();
            this.tabPageTelvaren.SuspendLayout();
            this.panelCubeMain.SuspendLayout();
            this.statusPanel.SuspendLayout();
            this.panelFileDetails.SuspendLayout();
            ((ISupportInitialize)(this.dataGridViewCubeFileDetails)).BeginInit();
            this.tabPageAdobe.SuspendLayout();
            this.panel_LogMessageFrame.SuspendLayout();
            this.toolStripFileMenus.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tabControl.Controls.Add(this.tabPageAdvance);
            this.tabControl.Controls.Add(this.tabPageTelvaren);
            this.tabControl.Controls.Add(this.tabPageAdobe);
            this.tabControl.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tabControl.ImageList = this.imageListTabs;
            this.tabControl.ItemSize = new Size(94, 21);
            this.tabControl.Location = new Point(9, 104);
            this.tabControl.Margin = new Padding(4);
            this.tabControl.Multiline = true;
            this.tabControl.Name = "tabControl";
            this.tabControl.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tabControl.SelectedIndex = 0;
            this.tabControl.ShowToolTips = true;
            this.tabControl.Size = new Size(910, 548);
            this.tabControl.TabIndex = 18;
            this.tabControl.SelectedIndexChanged += new EventHandler(this.tabControl_SelectedIndexChanged);
            this.tabControl.Click += new EventHandler(this.tabControlMain_Click);
            // 
            // tabPageAdvance
            // 
            this.tabPageAdvance.Controls.Add(this.buttonUpdate);
            this.tabPageAdvance.Controls.Add(this.buttonUploadFile);
            this.tabPageAdvance.Controls.Add(this.panelAdvanceSearch);
            this.tabPageAdvance.Controls.Add(this.richTextBox_DebugMessage);
            this.tabPageAdvance.Controls.Add(this.buttonReloadStatus);
            this.tabPageAdvance.Controls.Add(this.label_InfoToolTip);
            this.tabPageAdvance.Controls.Add(this.label_InfoRedWhite);
            this.tabPageAdvance.Controls.Add(this.statusBarPanel);
            this.tabPageAdvance.ImageKey = "envelope.ico";
            this.tabPageAdvance.Location = new Point(4, 25);
            this.tabPageAdvance.Margin = new Padding(4);
            this.tabPageAdvance.Name = "tabPageAdvance";
            this.tabPageAdvance.Padding = new Padding(4);
            this.tabPageAdvance.Size = new Size(902, 519);
            this.tabPageAdvance.TabIndex = 0;
            this.tabPageAdvance.Text = "Advanced";
            this.tabPageAdvance.ToolTipText = "Advanced Control & Processing";
            this.tabPageAdvance.UseVisualStyleBackColor = true;
            this.tabPageAdvance.Click += new EventHandler(this.tabPageAdvance_Click);
            // 
            // buttonUpdate
            // 
            this.buttonUpdate.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonUpdate.BackColor = Color.Transparent;
            this.buttonUpdate.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold);
            this.buttonUpdate.ImageKey = "internet.ico";
            this.buttonUpdate.ImageList = this.imageListTabs;
            this.buttonUpdate.Location = new Point(754, 458);
            this.buttonUpdate.Margin = new Padding(4);
            this.buttonUpdate.Name = "buttonUpdate";
            this.buttonUpdate.Size = new Size(131, 39);
            this.buttonUpdate.TabIndex = 7;
            this.buttonUpdate.Text = "Update";
            this.buttonUpdate.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.buttonUpdate.UseVisualStyleBackColor = false;
            this.buttonUpdate.Click += new EventHandler(this.buttonUpdate_Click);
            // 
            // imageListTabs
            // 
            this.imageListTabs.ColorDepth = ColorDepth.Depth8Bit;
            this.imageListTabs.ImageSize = new Size(16, 16);
            this.imageListTabs.TransparentColor = Color.White;
            // 
            // buttonUploadFile
            // 
            this.buttonUploadFile.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonUploadFile.BackColor = Color.Transparent;
            this.buttonUploadFile.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.buttonUploadFile.ForeColor = Color.Black;
            this.buttonUploadFile.ImageKey = "internet.ico";
            this.buttonUploadFile.ImageList = this.imageListTabs;
            this.buttonUploadFile.Location = new Point(611, 458);
            this.buttonUploadFile.Margin = new Padding(4);
            this.buttonUploadFile.Name = "buttonUploadFile";
            this.buttonUploadFile.Size = new Size(131, 39);
            this.buttonUploadFile.TabIndex = 23;
            this.buttonUploadFile.Text = "Upload File";
            this.buttonUploadFile.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.buttonUploadFile.UseVisualStyleBackColor = false;
            this.buttonUploadFile.Visible = false;
            this.buttonUploadFile.Click += new EventHandler(this.buttonUploadFilePDF_Click);
            // 
            // panelAdvanceSearch
            // 
            this.panelAdvanceSearch.BackColor = Color.White;
            this.panelAdvanceSearch.Controls.Add(this.panel_AdvSearch_Common);
            this.panelAdvanceSearch.Controls.Add(this.groupBox_LogMessages);
            this.panelAdvanceSearch.Controls.Add(this.label_UploadFile);
            this.panelAdvanceSearch.Controls.Add(this.buttonOpenFileUp);
            this.panelAdvanceSearch.Controls.Add(this.buttonGetLicense);
            this.panelAdvanceSearch.Controls.Add(this.textBox_Output);
            this.panelAdvanceSearch.Controls.Add(this.label_ActiveBrowserText);
            this.panelAdvanceSearch.Controls.Add(this.treeViewOST);
            this.panelAdvanceSearch.Dock = DockStyle.Fill;
            this.panelAdvanceSearch.Location = new Point(4, 4);
            this.panelAdvanceSearch.Margin = new Padding(4);
            this.panelAdvanceSearch.Name = "panelAdvanceSearch";
            this.panelAdvanceSearch.Size = new Size(894, 435);
            this.panelAdvanceSearch.TabIndex = 22;
            this.panelAdvanceSearch.Paint += new PaintEventHandler(this.panelAdvanceMain_Paint);
            // 
            // panel_AdvSearch_Common
            // 
            this.panel_AdvSearch_Common.BackColor = Color.White;
            this.panel_AdvSearch_Common.Controls.Add(this.checkBoxCreateImageFiles);
            this.panel_AdvSearch_Common.Controls.Add(this.checkBoxCopyAttachmentsToFolder);
            this.panel_AdvSearch_Common.Controls.Add(this.label_BT14_start);
            this.panel_AdvSearch_Common.Controls.Add(this.checkBoxMailFolder);
            this.panel_AdvSearch_Common.Controls.Add(this.comboBoxMailFolder);
            this.panel_AdvSearch_Common.Controls.Add(this.checkBoxUseWordTemplate);
            this.panel_AdvSearch_Common.Controls.Add(this.label_AdvSearchTitle);
            this.panel_AdvSearch_Common.Controls.Add(this.checkBoxEnableDate);
            this.panel_AdvSearch_Common.Controls.Add(this.label4);
            this.panel_AdvSearch_Common.Controls.Add(this.checkBoxFolder);
            this.panel_AdvSearch_Common.Controls.Add(this.comboBoxORF);
            this.panel_AdvSearch_Common.Controls.Add(this.checkBoxPDF);
            this.panel_AdvSearch_Common.Controls.Add(this.checkBoxCreateOrphans);
            this.panel_AdvSearch_Common.Controls.Add(this.textBox4);
            this.panel_AdvSearch_Common.Controls.Add(this.label18);
            this.panel_AdvSearch_Common.Controls.Add(this.textBox17);
            this.panel_AdvSearch_Common.Controls.Add(this.label17);
            this.panel_AdvSearch_Common.Controls.Add(this.checkBoxMessageIDOnly);
            this.panel_AdvSearch_Common.Controls.Add(this.comboBoxSKMOI);
            this.panel_AdvSearch_Common.Controls.Add(this.label_msgids);
            this.panel_AdvSearch_Common.Controls.Add(this.label_SearchOptions);
            this.panel_AdvSearch_Common.Controls.Add(this.textBox_TA1_start);
            this.panel_AdvSearch_Common.Controls.Add(this.label_TA1_start);
            this.panel_AdvSearch_Common.Controls.Add(this.textBox_BT14_start);
            this.panel_AdvSearch_Common.Controls.Add(this.button_MonthBack);
            this.panel_AdvSearch_Common.Controls.Add(this.label_WatchDog);
            this.panel_AdvSearch_Common.Controls.Add(this.label_SearchCriteria);
            this.panel_AdvSearch_Common.Controls.Add(this.comboBox_AdvSearch_FromYear);
            this.panel_AdvSearch_Common.Controls.Add(this.textBoxLastName);
            this.panel_AdvSearch_Common.Controls.Add(this.label21);
            this.panel_AdvSearch_Common.Controls.Add(this.progressBar_Busy);
            this.panel_AdvSearch_Common.Dock = DockStyle.Fill;
            this.panel_AdvSearch_Common.Location = new Point(0, 0);
            this.panel_AdvSearch_Common.Margin = new Padding(4);
            this.panel_AdvSearch_Common.Name = "panel_AdvSearch_Common";
            this.panel_AdvSearch_Common.Size = new Size(894, 435);
            this.panel_AdvSearch_Common.TabIndex = 91;
            // 
            // checkBoxCreateImageFiles
            // 
            this.checkBoxCreateImageFiles.AutoSize = true;
            this.checkBoxCreateImageFiles.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxCreateImageFiles.Location = new Point(250, 336);
            this.checkBoxCreateImageFiles.Margin = new Padding(3, 2, 3, 2);
            this.checkBoxCreateImageFiles.Name = "checkBoxCreateImageFiles";
            this.checkBoxCreateImageFiles.Size = new Size(323, 22);
            this.checkBoxCreateImageFiles.TabIndex = 209;
            this.checkBoxCreateImageFiles.Text = "Export Attachment Images (Test Mode)";
            this.checkBoxCreateImageFiles.UseVisualStyleBackColor = true;
            // 
            // checkBoxCopyAttachmentsToFolder
            // 
            this.checkBoxCopyAttachmentsToFolder.AutoSize = true;
            this.checkBoxCopyAttachmentsToFolder.Enabled = false;
            this.checkBoxCopyAttachmentsToFolder.Location = new Point(252, 66);
            this.checkBoxCopyAttachmentsToFolder.Margin = new Padding(3, 2, 3, 2);
            this.checkBoxCopyAttachmentsToFolder.Name = "checkBoxCopyAttachmentsToFolder";
            this.checkBoxCopyAttachmentsToFolder.Size = new Size(315, 24);
            this.checkBoxCopyAttachmentsToFolder.TabIndex = 208;
            this.checkBoxCopyAttachmentsToFolder.Text = "Copy attachments to WORKING_FOLDER";
            this.checkBoxCopyAttachmentsToFolder.UseVisualStyleBackColor = true;
            // 
            // label_BT14_start
            // 
            this.label_BT14_start.AutoSize = true;
            this.label_BT14_start.BackColor = Color.Transparent;
            this.label_BT14_start.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label_BT14_start.ForeColor = Color.Black;
            this.label_BT14_start.Location = new Point(44, 413);
            this.label_BT14_start.Margin = new Padding(4, 0, 4, 0);
            this.label_BT14_start.Name = "label_BT14_start";
            this.label_BT14_start.Size = new Size(262, 18);
            this.label_BT14_start.TabIndex = 207;
            this.label_BT14_start.Text = "BT14_start";
            this.label_BT14_start.Visible = false;
            // 
            // checkBoxMailFolder
            // 
            this.checkBoxMailFolder.AutoSize = true;
            this.checkBoxMailFolder.Location = new Point(558, 38);
            this.checkBoxMailFolder.Margin = new Padding(3, 2, 3, 2);
            this.checkBoxMailFolder.Name = "checkBoxMailFolder";
            this.checkBoxMailFolder.Size = new Size(109, 24);
            this.checkBoxMailFolder.TabIndex = 206;
            this.checkBoxMailFolder.Text = "Mail Folder";
            this.checkBoxMailFolder.UseVisualStyleBackColor = true;
            // 
            // comboBoxMailFolder
            // 
            this.comboBoxMailFolder.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxMailFolder.Enabled = false;
            this.comboBoxMailFolder.FormattingEnabled = true;
            this.comboBoxMailFolder.Items.AddRange(new object[] {
            "sk_sk_sentitems",
            "sk_sk_inbox",
            "sk_sk_outbox"});
            this.comboBoxMailFolder.Location = new Point(676, 35);
            this.comboBoxMailFolder.Margin = new Padding(3, 2, 3, 2);
            this.comboBoxMailFolder.Name = "comboBoxMailFolder";
            this.comboBoxMailFolder.Size = new Size(80, 26);
            this.comboBoxMailFolder.TabIndex = 205;
            // 
            // checkBoxUseWordTemplate
            // 
            this.checkBoxUseWordTemplate.AutoSize = true;
            this.checkBoxUseWordTemplate.Location = new Point(252, 38);
            this.checkBoxUseWordTemplate.Margin = new Padding(3, 2, 3, 2);
            this.checkBoxUseWordTemplate.Name = "checkBoxUseWordTemplate";
            this.checkBoxUseWordTemplate.Size = new Size(224, 24);
            this.checkBoxUseWordTemplate.TabIndex = 204;
            this.checkBoxUseWordTemplate.Text = "Use Word Template";
            this.checkBoxUseWordTemplate.UseVisualStyleBackColor = true;
            // 
            // label_AdvSearchTitle
            // 
            this.label_AdvSearchTitle.Font = new Font("Microsoft Sans Serif", 10.8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label_AdvSearchTitle.ForeColor = Color.Black;
            this.label_AdvSearchTitle.Location = new Point(246, 12);
            this.label_AdvSearchTitle.Margin = new Padding(4, 0, 4, 0);
            this.label_AdvSearchTitle.Name = "label_AdvSearchTitle";
            this.label_AdvSearchTitle.Size = new Size(561, 22);
            this.label_AdvSearchTitle.TabIndex = 203;
            this.label_AdvSearchTitle.Text = "Advanced Search and PDF-PST File Creation Menu and Controls";
            // 
            // checkBoxEnableDate
            // 
            this.checkBoxEnableDate.AutoSize = true;
            this.checkBoxEnableDate.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxEnableDate.ForeColor = Color.DarkGreen;
            this.checkBoxEnableDate.Location = new Point(251, 247);
            this.checkBoxEnableDate.Name = "checkBoxEnableDate";
            this.checkBoxEnableDate.Size = new Size(200, 22);
            this.checkBoxEnableDate.TabIndex = 202;
            this.checkBoxEnableDate.Text = "Enable Date Search Criteria";
            this.checkBoxEnableDate.UseVisualStyleBackColor = true;
            this.checkBoxEnableDate.Visible = false;
            // 
            // label4
            // 
            this.label4.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = Color.Black;
            this.label4.Location = new Point(247, 141);
            this.label4.Margin = new Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new Size(561, 22);
            this.label4.TabIndex = 201;
            this.label4.Text = "Username ONLY. exchange/example-testusermail-02";
            this.label4.Visible = false;
            // 
            // checkBoxFolder
            // 
            this.checkBoxFolder.AutoSize = true;
            this.checkBoxFolder.Enabled = false;
            this.checkBoxFolder.Font = new Font("Microsoft Sans Serif", 10.2F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxFolder.ForeColor = Color.Blue;
            this.checkBoxFolder.Location = new Point(252, 119);
            this.checkBoxFolder.Margin = new Padding(3, 2, 3, 2);
            this.checkBoxFolder.Name = "checkBoxFolder";
            this.checkBoxFolder.Size = new Size(142, 24);
            this.checkBoxFolder.TabIndex = 200;
            this.checkBoxFolder.Text = "Folders ONLY";
            this.checkBoxFolder.UseVisualStyleBackColor = true;
            this.checkBoxFolder.Visible = false;
            this.checkBoxFolder.CheckedChanged += new EventHandler(this.checkBoxFolder_CheckedChanged);
            // 
            // comboBoxORF
            // 
            this.comboBoxORF.DisplayMember = "0";
            this.comboBoxORF.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxORF.Enabled = false;
            this.comboBoxORF.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxORF.FormattingEnabled = true;
            this.comboBoxORF.Items.AddRange(new object[] {
            "item",
            "Document",
            "PDF",
            "Email",
            "Appointment",
            "Task",
            "PostIt"});
            this.comboBoxORF.Location = new Point(541, 92);
            this.comboBoxORF.Name = "comboBoxORF";
            this.comboBoxORF.Size = new Size(215, 26);
            this.comboBoxORF.TabIndex = 199;
            this.comboBoxORF.Visible = false;
            this.comboBoxORF.SelectedIndexChanged += new EventHandler(this.comboBoxORF_SelectedIndexChanged);
            // 
            // checkBoxPDF
            // 
            this.checkBoxPDF.AutoSize = true;
            this.checkBoxPDF.Font = new Font("Microsoft Sans Serif", 9.75F);
            this.checkBoxPDF.Location = new Point(252, 93);
            this.checkBoxPDF.Name = "checkBoxPDF";
            this.checkBoxPDF.Size = new Size(185, 24);
            this.checkBoxPDF.TabIndex = 198;
            this.checkBoxPDF.Text = "PDF File Creation Only";
            this.checkBoxPDF.UseVisualStyleBackColor = true;
            this.checkBoxPDF.Visible = false;
            this.checkBoxPDF.CheckedChanged += new EventHandler(this.checkBoxPDF_CheckedChanged);
            // 
            // checkBoxCreateOrphans
            // 
            this.checkBoxCreateOrphans.AutoSize = true;
            this.checkBoxCreateOrphans.Location = new Point(251, 311);
            this.checkBoxCreateOrphans.Name = "checkBoxCreateOrphans";
            this.checkBoxCreateOrphans.Size = new Size(192, 24);
            this.checkBoxCreateOrphans.TabIndex = 188;
            this.checkBoxCreateOrphans.Text = "Create Orphan Folder";
            this.checkBoxCreateOrphans.UseVisualStyleBackColor = true;
            this.checkBoxCreateOrphans.Visible = false;
            // 
            // textBox4
            // 
            this.textBox4.BackColor = Color.White;
            this.textBox4.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.textBox4.Location = new Point(734, 277);
            this.textBox4.Margin = new Padding(4);
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new Size(124, 27);
            this.textBox4.TabIndex = 144;
            this.textBox4.Text = "2016-04-05";
            this.textBox4.Visible = false;
            // 
            // label18
            // 
            this.label18.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.label18.AutoSize = true;
            this.label18.BackColor = Color.Transparent;
            this.label18.Font = new Font("Microsoft Sans Serif", 11.25F);
            this.label18.ForeColor = Color.Black;
            this.label18.Location = new Point(571, 281);
            this.label18.Margin = new Padding(4, 0, 4, 0);
            this.label18.Name = "label18";
            this.label18.Size = new Size(152, 23);
            this.label18.TabIndex = 146;
            this.label18.Text = "Range Date To";
            this.label18.Visible = false;
            // 
            // textBox17
            // 
            this.textBox17.BackColor = Color.White;
            this.textBox17.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.textBox17.Location = new Point(251, 277);
            this.textBox17.Margin = new Padding(4);
            this.textBox17.Name = "textBox17";
            this.textBox17.Size = new Size(302, 27);
            this.textBox17.TabIndex = 143;
            this.textBox17.Visible = false;
            // 
            // label17
            // 
            this.label17.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.label17.AutoSize = true;
            this.label17.BackColor = Color.Transparent;
            this.label17.Font = new Font("Microsoft Sans Serif", 11.25F);
            this.label17.ForeColor = Color.Black;
            this.label17.Location = new Point(79, 281);
            this.label17.Margin = new Padding(4, 0, 4, 0);
            this.label17.Name = "label17";
            this.label17.Size = new Size(124, 23);
            this.label17.TabIndex = 145;
            this.label17.Text = "Range Date From";
            this.label17.Visible = false;
            // 
            // checkBoxMessageIDOnly
            // 
            this.checkBoxMessageIDOnly.AutoSize = true;
            this.checkBoxMessageIDOnly.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxMessageIDOnly.ForeColor = Color.DarkGreen;
            this.checkBoxMessageIDOnly.Location = new Point(251, 205);
            this.checkBoxMessageIDOnly.Margin = new Padding(3, 2, 3, 2);
            this.checkBoxMessageIDOnly.Name = "checkBoxMessageIDOnly";
            this.checkBoxMessageIDOnly.Size = new Size(401, 22);
            this.checkBoxMessageIDOnly.TabIndex = 123;
            this.checkBoxMessageIDOnly.Text = "Copy attachments to folder locally by message id to copy folder.";
            this.checkBoxMessageIDOnly.UseVisualStyleBackColor = true;
            this.checkBoxMessageIDOnly.CheckedChanged += new EventHandler(this.checkBoxMessageIDOnly_CheckedChanged);
            // 
            // comboBoxSKMOI
            // 
            this.comboBoxSKMOI.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxSKMOI.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxSKMOI.FormattingEnabled = true;
            this.comboBoxSKMOI.Items.AddRange(new object[] {
            "tenant-01.sampledb01.docid_nl",
            "tenant-02.sampledb01.docid_nl",
            "tenant-03.sampledb01.docid_nl",
            "tenant-04.sampledb01.docid_nl",
            "tenant-05.sampledb02.docid",
            "tenant-06.sampledb02.docid",
            "tenant-07.sampledb03.docid_nl",
            "tenant-08.sampledb03.docid_nl",
            "tenant-09.sampledb04.docid_nl",
            "tenant-10.sampledb04.docid_nl"});
            this.comboBoxSKMOI.Location = new Point(251, 279);
            this.comboBoxSKMOI.Margin = new Padding(4);
            this.comboBoxSKMOI.Name = "comboBoxSKMOI";
            this.comboBoxSKMOI.Size = new Size(607, 26);
            this.comboBoxSKMOI.TabIndex = 122;
            this.comboBoxSKMOI.SelectedIndexChanged += new EventHandler(this.comboBoxSKMOI_SelectedIndexChanged);
            // 
            // label_msgids
            // 
            this.label_msgids.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.label_msgids.AutoSize = true;
            this.label_msgids.BackColor = Color.Transparent;
            this.label_msgids.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label_msgids.ForeColor = Color.Black;
            this.label_msgids.Location = new Point(24, 282);
            this.label_msgids.Margin = new Padding(4, 0, 4, 0);
            this.label_msgids.Name = "label_msgids";
            this.label_msgids.Size = new Size(211, 23);
            this.label_msgids.TabIndex = 121;
            this.label_msgids.Text = "Specific Message-IDs";
            // 
            // label_SearchOptions
            // 
            this.label_SearchOptions.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.label_SearchOptions.AutoSize = true;
            this.label_SearchOptions.BackColor = Color.Transparent;
            this.label_SearchOptions.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label_SearchOptions.ForeColor = Color.Black;
            this.label_SearchOptions.Location = new Point(21, 170);
            this.label_SearchOptions.Margin = new Padding(4, 0, 4, 0);
            this.label_SearchOptions.Name = "label_SearchOptions";
            this.label_SearchOptions.Size = new Size(208, 23);
            this.label_SearchOptions.TabIndex = 120;
            this.label_SearchOptions.Text = "Specific Search Options";
            this.label_SearchOptions.Visible = false;
            // 
            // textBox_TA1_start
            // 
            this.textBox_TA1_start.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.textBox_TA1_start.BackColor = Color.White;
            this.textBox_TA1_start.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.textBox_TA1_start.Location = new Point(251, 172);
            this.textBox_TA1_start.Margin = new Padding(4);
            this.textBox_TA1_start.Name = "textBox_TA1_start";
            this.textBox_TA1_start.Size = new Size(587, 27);
            this.textBox_TA1_start.TabIndex = 117;
            this.textBox_TA1_start.Visible = false;
            // 
            // label_TA1_start
            // 
            this.label_TA1_start.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.label_TA1_start.AutoSize = true;
            this.label_TA1_start.BackColor = Color.Transparent;
            this.label_TA1_start.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label_TA1_start.ForeColor = Color.Black;
            this.label_TA1_start.Location = new Point(113, 213);
            this.label_TA1_start.Margin = new Padding(4, 0, 4, 0);
            this.label_TA1_start.Name = "label_TA1_start";
            this.label_TA1_start.Size = new Size(116, 23);
            this.label_TA1_start.TabIndex = 118;
            this.label_TA1_start.Text = "MessageIDs";
            this.label_TA1_start.Visible = false;
            // 
            // textBox_BT14_start
            // 
            this.textBox_BT14_start.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.textBox_BT14_start.BackColor = Color.White;
            this.textBox_BT14_start.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.textBox_BT14_start.Location = new Point(251, 212);
            this.textBox_BT14_start.Margin = new Padding(4);
            this.textBox_BT14_start.Name = "textBox_BT14_start";
            this.textBox_BT14_start.Size = new Size(587, 27);
            this.textBox_BT14_start.TabIndex = 119;
            this.textBox_BT14_start.UseSystemPasswordChar = true;
            this.textBox_BT14_start.Visible = false;
            // 
            // button_MonthBack
            // 
            this.button_MonthBack.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.button_MonthBack.BackColor = Color.Transparent;
            this.button_MonthBack.FlatAppearance.BorderColor = Color.Black;
            this.button_MonthBack.FlatAppearance.BorderSize = 0;
            this.button_MonthBack.FlatStyle = FlatStyle.Flat;
            this.button_MonthBack.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.button_MonthBack.ForeColor = Color.White;
            this.button_MonthBack.Image = ((Image)(resources.GetObject("buttonAdvMonthBack.Image")));
            this.button_MonthBack.Location = new Point(850, 167);
            this.button_MonthBack.Margin = new Padding(4);
            this.button_MonthBack.Name = "button_MonthBack";
            this.button_MonthBack.Size = new Size(37, 36);
            this.button_MonthBack.TabIndex = 116;
            this.button_MonthBack.UseVisualStyleBackColor = false;
            this.button_MonthBack.Click += new EventHandler(this.buttonAdvMonthBack_Click);
            // 
            // label_WatchDog
            // 
            this.label_WatchDog.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.label_WatchDog.AutoSize = true;
            this.label_WatchDog.BackColor = Color.Transparent;
            this.label_WatchDog.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label_WatchDog.ForeColor = Color.Black;
            this.label_WatchDog.Location = new Point(48, 174);
            this.label_WatchDog.Margin = new Padding(4, 0, 4, 0);
            this.label_WatchDog.Name = "label_WatchDog";
            this.label_WatchDog.Size = new Size(183, 23);
            this.label_WatchDog.TabIndex = 115;
            this.label_WatchDog.Text = "JVN_USERNAMES";
            // 
            // label_SearchCriteria
            // 
            this.label_SearchCriteria.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.label_SearchCriteria.AutoSize = true;
            this.label_SearchCriteria.BackColor = Color.Transparent;
            this.label_SearchCriteria.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label_SearchCriteria.ForeColor = Color.Black;
            this.label_SearchCriteria.Location = new Point(73, 11);
            this.label_SearchCriteria.Margin = new Padding(4, 0, 4, 0);
            this.label_SearchCriteria.Name = "label_SearchCriteria";
            this.label_SearchCriteria.Size = new Size(169, 23);
            this.label_SearchCriteria.TabIndex = 114;
            this.label_SearchCriteria.Text = "Specific Search Cr";
            // 
            // comboBox_AdvSearch_FromYear
            // 
            this.comboBox_AdvSearch_FromYear.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_AdvSearch_FromYear.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.comboBox_AdvSearch_FromYear.FormattingEnabled = true;
            this.comboBox_AdvSearch_FromYear.Items.AddRange(new object[] {
            "1999",
            "2000",
            "2001",
            "2002",
            "2003",
            "2004",
            "2005",
            "2006",
            "2007",
            "2008",
            "2009",
            "2010",
            "2011",
            "2012",
            "2013",
            "2014",
            "2015",
            "2016",
            "2017",
            "2018",
            "2019",
            "2020",
            "2021",
            "2022",
            "2023",
            "2024",
            "2025",
            "2026",
            "2027",
            "2028"});
            this.comboBox_AdvSearch_FromYear.Location = new Point(8, 67);
            this.comboBox_AdvSearch_FromYear.Margin = new Padding(4);
            this.comboBox_AdvSearch_FromYear.Name = "comboBox_AdvSearch_FromYear";
            this.comboBox_AdvSearch_FromYear.Size = new Size(55, 26);
            this.comboBox_AdvSearch_FromYear.TabIndex = 113;
            this.comboBox_AdvSearch_FromYear.Visible = false;
            // 
            // textBoxLastName
            // 
            this.textBoxLastName.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.textBoxLastName.BackColor = Color.White;
            this.textBoxLastName.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.textBoxLastName.Location = new Point(251, 172);
            this.textBoxLastName.Margin = new Padding(4);
            this.textBoxLastName.Name = "textBoxLastName";
            this.textBoxLastName.ReadOnly = true;
            this.textBoxLastName.Size = new Size(587, 27);
            this.textBoxLastName.TabIndex = 110;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.BackColor = Color.Transparent;
            this.label21.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label21.ForeColor = Color.Black;
            this.label21.Location = new Point(44, 377);
            this.label21.Margin = new Padding(4, 0, 4, 0);
            this.label21.Name = "label21";
            this.label21.Size = new Size(262, 18);
            this.label21.TabIndex = 112;
            this.label21.Text = "BT14_start";
            this.label21.Visible = false;
            // 
            // progressBar_Busy
            // 
            this.progressBar_Busy.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.progressBar_Busy.BackColor = Color.Red;
            this.progressBar_Busy.ForeColor = Color.Red;
            this.progressBar_Busy.Location = new Point(45, 398);
            this.progressBar_Busy.Margin = new Padding(4);
            this.progressBar_Busy.Name = "progressBar_Busy";
            this.progressBar_Busy.Size = new Size(798, 10);
            this.progressBar_Busy.Step = 1;
            this.progressBar_Busy.Style = ProgressBarStyle.Marquee;
            this.progressBar_Busy.TabIndex = 111;
            this.progressBar_Busy.Visible = false;
            // 
            // groupBox_LogMessages
            // 
            this.groupBox_LogMessages.BackColor = Color.OldLace;
            this.groupBox_LogMessages.Controls.Add(this.buttonAdobeExecute);
            this.groupBox_LogMessages.Controls.Add(this.label_InputFileType);
            this.groupBox_LogMessages.Controls.Add(this.progressBar_Busy2);
            this.groupBox_LogMessages.FlatStyle = FlatStyle.Popup;
            this.groupBox_LogMessages.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.groupBox_LogMessages.Location = new Point(103, 171);
            this.groupBox_LogMessages.Margin = new Padding(4);
            this.groupBox_LogMessages.Name = "groupBox_LogMessages";
            this.groupBox_LogMessages.Padding = new Padding(4);
            this.groupBox_LogMessages.Size = new Size(605, 139);
            this.groupBox_LogMessages.TabIndex = 93;
            this.groupBox_LogMessages.TabStop = false;
            this.groupBox_LogMessages.Text = "Debug Msgs";
            this.groupBox_LogMessages.Visible = false;
            // 
            // buttonAdobeExecute
            // 
            this.buttonAdobeExecute.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.buttonAdobeExecute.BackColor = Color.FromArgb(56, 79, 117);
            this.buttonAdobeExecute.FlatAppearance.BorderSize = 0;
            this.buttonAdobeExecute.FlatStyle = FlatStyle.Flat;
            this.buttonAdobeExecute.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.buttonAdobeExecute.ForeColor = Color.White;
            this.buttonAdobeExecute.ImageAlign = ContentAlignment.MiddleLeft;
            this.buttonAdobeExecute.Location = new Point(240, 94);
            this.buttonAdobeExecute.Margin = new Padding(5);
            this.buttonAdobeExecute.Name = "buttonAdobeExecute";
            this.buttonAdobeExecute.Size = new Size(125, 37);
            this.buttonAdobeExecute.TabIndex = 84;
            this.buttonAdobeExecute.Text = "Execute";
            this.buttonAdobeExecute.UseVisualStyleBackColor = false;
            this.buttonAdobeExecute.Visible = false;
            this.buttonAdobeExecute.Click += new EventHandler(this.text_hirVisSubject1_Click);
            // 
            // label_InputFileType
            // 
            this.label_InputFileType.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.label_InputFileType.AutoSize = true;
            this.label_InputFileType.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label_InputFileType.Location = new Point(44, 31);
            this.label_InputFileType.Margin = new Padding(4, 0, 4, 0);
            this.label_InputFileType.Name = "label_InputFileType";
            this.label_InputFileType.Size = new Size(73, 17);
            this.label_InputFileType.TabIndex = 83;
            this.label_InputFileType.Text = "File Select";
            // 
            // progressBar_Busy2
            // 
            this.progressBar_Busy2.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.progressBar_Busy2.BackColor = Color.Red;
            this.progressBar_Busy2.ForeColor = Color.Red;
            this.progressBar_Busy2.Location = new Point(45, 58);
            this.progressBar_Busy2.Margin = new Padding(4);
            this.progressBar_Busy2.Name = "progressBar_Busy2";
            this.progressBar_Busy2.Size = new Size(504, 12);
            this.progressBar_Busy2.Step = 1;
            this.progressBar_Busy2.Style = ProgressBarStyle.Marquee;
            this.progressBar_Busy2.TabIndex = 60;
            // 
            // label_UploadFile
            // 
            this.label_UploadFile.AutoSize = true;
            this.label_UploadFile.Location = new Point(212, 153);
            this.label_UploadFile.Name = "label_UploadFile";
            this.label_UploadFile.Size = new Size(26, 20);
            this.label_UploadFile.TabIndex = 96;
            this.label_UploadFile.Text = "PST";
            // 
            // buttonOpenFileUp
            // 
            this.buttonOpenFileUp.FlatStyle = FlatStyle.Flat;
            this.buttonOpenFileUp.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.buttonOpenFileUp.Image = ((Image)(resources.GetObject("buttonOpenFileUp.Image")));
            this.buttonOpenFileUp.Location = new Point(11, 148);
            this.buttonOpenFileUp.Margin = new Padding(3, 2, 3, 2);
            this.buttonOpenFileUp.Name = "buttonOpenFileUp";
            this.buttonOpenFileUp.Size = new Size(176, 34);
            this.buttonOpenFileUp.TabIndex = 95;
            this.buttonOpenFileUp.Text = "Select data folder";
            this.buttonOpenFileUp.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.buttonOpenFileUp.UseVisualStyleBackColor = true;
            this.buttonOpenFileUp.Click += new EventHandler(this.buttonOpenFileUp_Click);
            // 
            // buttonGetLicense
            // 
            this.buttonGetLicense.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.buttonGetLicense.Image = ((Image)(resources.GetObject("buttonGetLicense.Image")));
            this.buttonGetLicense.Location = new Point(266, 148);
            this.buttonGetLicense.Margin = new Padding(3, 2, 3, 2);
            this.buttonGetLicense.Name = "buttonGetLicense";
            this.buttonGetLicense.Size = new Size(205, 34);
            this.buttonGetLicense.TabIndex = 27;
            this.buttonGetLicense.Text = "Validate License";
            this.buttonGetLicense.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.buttonGetLicense.UseVisualStyleBackColor = true;
            this.buttonGetLicense.Click += new EventHandler(this.buttonGetLicense_Click);
            // 
            // TextBox_Output
            // 
            this.textBox_Output.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.textBox_Output.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.textBox_Output.Location = new Point(11, 188);
            this.textBox_Output.Margin = new Padding(4);
            this.textBox_Output.Multiline = true;
            this.textBox_Output.Name = "TextBox_Output";
            this.textBox_Output.ReadOnly = true;
            this.textBox_Output.Size = new Size(880, 32);
            this.textBox_Output.TabIndex = 25;
            // 
            // label_ActiveBrowserText
            // 
            this.label_ActiveBrowserText.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.label_ActiveBrowserText.AutoSize = true;
            this.label_ActiveBrowserText.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label_ActiveBrowserText.Location = new Point(11, 112);
            this.label_ActiveBrowserText.Margin = new Padding(4, 0, 4, 0);
            this.label_ActiveBrowserText.Name = "label_ActiveBrowserText";
            this.label_ActiveBrowserText.Size = new Size(340, 20);
            this.label_ActiveBrowserText.TabIndex = 20;
            this.label_ActiveBrowserText.Text = "ACTIVE BROWSER AND USERNAME";
            this.label_ActiveBrowserText.Click += new EventHandler(this.label_ActiveBrowserText_Click);
            // 
            // treeViewOST
            // 
            this.treeViewOST.BorderStyle = BorderStyle.None;
            this.treeViewOST.CheckBoxes = true;
            this.treeViewOST.Dock = DockStyle.Fill;
            this.treeViewOST.DrawMode = TreeViewDrawMode.OwnerDrawText;
            this.treeViewOST.Font = new Font("Microsoft Sans Serif", 10.2F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.treeViewOST.FullRowSelect = true;
            this.treeViewOST.ImageIndex = 0;
            this.treeViewOST.ImageList = this.imageListTVOST;
            this.treeViewOST.ImeMode = System.Windows.Forms.ImeMode.On;
            this.treeViewOST.Indent = 15;
            this.treeViewOST.Location = new Point(0, 0);
            this.treeViewOST.Margin = new Padding(4);
            this.treeViewOST.Name = "treeViewOST";
            this.treeViewOST.SelectedImageIndex = 0;
            this.treeViewOST.Size = new Size(894, 435);
            this.treeViewOST.TabIndex = 24;
            this.treeViewOST.AfterCheck += new TreeViewEventHandler(this.treeViewOST_AfterCheck);
            this.treeViewOST.DrawNode += new DrawTreeNodeEventHandler(this.treeViewAdvSearch_DrawNode);
            this.treeViewOST.AfterSelect += new TreeViewEventHandler(this.treeViewOST_AfterSelect);
            // 
            // imageListTVOST
            // 
            this.imageListTVOST.ImageStream = (ImageListStreamer)(resources.GetObject("imageListTVOST.ImageStream"));
            this.imageListTVOST.TransparentColor = Color.Transparent;
            this.imageListTVOST.Images.SetKeyName(0, "box_(heart)_icon_32.gif");
            this.imageListTVOST.Images.SetKeyName(1, "global_settings.png");
            this.imageListTVOST.Images.SetKeyName(2, "box_(heart)_icon_16.gif");
            this.imageListTVOST.Images.SetKeyName(3, "picture.ico");
            this.imageListTVOST.Images.SetKeyName(4, "envelope.ico");
            this.imageListTVOST.Images.SetKeyName(5, "files_new.ico");
            this.imageListTVOST.Images.SetKeyName(6, "files_out.ico");
            this.imageListTVOST.Images.SetKeyName(7, "filesFailed.ico");
            this.imageListTVOST.Images.SetKeyName(8, "flashlight.ico");
            this.imageListTVOST.Images.SetKeyName(9, "plan.ico");
            this.imageListTVOST.Images.SetKeyName(10, "paper_plane.ico");
            this.imageListTVOST.Images.SetKeyName(11, "page_txt3.ico");
            this.imageListTVOST.Images.SetKeyName(12, "pdf.ico");
            this.imageListTVOST.Images.SetKeyName(13, "pdf_b.ico");
            this.imageListTVOST.Images.SetKeyName(14, "windows_w.ico");
            this.imageListTVOST.Images.SetKeyName(15, "UI_Assist.ico");
            this.imageListTVOST.Images.SetKeyName(16, "user.ico");
            this.imageListTVOST.Images.SetKeyName(17, "link.ico");
            this.imageListTVOST.Images.SetKeyName(18, "doc_b.ico");
            this.imageListTVOST.Images.SetKeyName(19, "daybyday_new2.ico");
            this.imageListTVOST.Images.SetKeyName(20, "dirOut.ico");
            this.imageListTVOST.Images.SetKeyName(21, "explode.ico");
            this.imageListTVOST.Images.SetKeyName(22, "documents.ico");
            this.imageListTVOST.Images.SetKeyName(23, "wPaper.ico");
            this.imageListTVOST.Images.SetKeyName(24, "paper_plane.ico");
            this.imageListTVOST.Images.SetKeyName(25, "export_new.ico");
            this.imageListTVOST.Images.SetKeyName(26, "cloud.ico");
            this.imageListTVOST.Images.SetKeyName(27, "files_imp.ico");
            this.imageListTVOST.Images.SetKeyName(28, "multipleFiles.ico");
            this.imageListTVOST.Images.SetKeyName(29, "move.ico");
            this.imageListTVOST.Images.SetKeyName(30, "dcs.ico");
            // 
            // richTextBoxDebugMessage
            // 
            this.richTextBox_DebugMessage.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.richTextBox_DebugMessage.BackColor = SystemColors.Info;
            this.richTextBox_DebugMessage.BorderStyle = BorderStyle.None;
            this.richTextBox_DebugMessage.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.richTextBox_DebugMessage.Location = new Point(21, 16);
            this.richTextBox_DebugMessage.Margin = new Padding(4);
            this.richTextBox_DebugMessage.Name = "richTextBox_DebugMessage";
            this.richTextBox_DebugMessage.ReadOnly = true;
            this.richTextBox_DebugMessage.Size = new Size(862, 319);
            this.richTextBox_DebugMessage.TabIndex = 21;
            this.richTextBox_DebugMessage.Text = "";
            this.richTextBox_DebugMessage.TextChanged += new EventHandler(this.richTextBoxDebugMessage_TextChanged);
            // 
            // buttonReloadStatus
            // 
            this.buttonReloadStatus.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.buttonReloadStatus.BackColor = Color.Transparent;
            this.buttonReloadStatus.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.buttonReloadStatus.ImageKey = "envelope.ico";
            this.buttonReloadStatus.ImageList = this.imageListTabs;
            this.buttonReloadStatus.Location = new Point(19, 458);
            this.buttonReloadStatus.Margin = new Padding(4);
            this.buttonReloadStatus.Name = "buttonReloadStatus";
            this.buttonReloadStatus.Size = new Size(56, 39);
            this.buttonReloadStatus.TabIndex = 4;
            this.buttonReloadStatus.Text = "Reload";
            this.buttonReloadStatus.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.buttonReloadStatus.UseVisualStyleBackColor = false;
            this.buttonReloadStatus.Visible = false;
            this.buttonReloadStatus.Click += new EventHandler(this.buttonReloadStatus_Click);
            // 
            // label_InfoToolTip
            // 
            this.label_InfoToolTip.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Right)));
            this.label_InfoToolTip.BackColor = SystemColors.Info;
            this.label_InfoToolTip.BorderStyle = BorderStyle.FixedSingle;
            this.label_InfoToolTip.Controls.Add(this.label_InfoBlue);
            this.label_InfoToolTip.Controls.Add(this.panel_CubePST);
            this.label_InfoToolTip.Controls.Add(this.panelInfoCube2);
            this.label_InfoToolTip.Controls.Add(this.labelCubePST);
            this.label_InfoToolTip.Controls.Add(this.panelPST);
            this.label_InfoToolTip.Controls.Add(this.labelInfoOSTL);
            this.label_InfoToolTip.Controls.Add(this.panelOSTL);
            this.label_InfoToolTip.Controls.Add(this.label_InfoFolder);
            this.label_InfoToolTip.Location = new Point(875, 71);
            this.label_InfoToolTip.Margin = new Padding(4);
            this.label_InfoToolTip.Name = "label_InfoToolTip";
            this.label_InfoToolTip.Size = new Size(13, 347);
            this.label_InfoToolTip.TabIndex = 16;
            this.label_InfoToolTip.Visible = false;
            this.label_InfoToolTip.Paint += new PaintEventHandler(this.label_InfoToolTip_Paint);
            // 
            // label_InfoBlue
            // 
            this.label_InfoBlue.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.label_InfoBlue.AutoSize = true;
            this.label_InfoBlue.Location = new Point(33, 318);
            this.label_InfoBlue.Margin = new Padding(4, 0, 4, 0);
            this.label_InfoBlue.Name = "label_InfoBlue";
            this.label_InfoBlue.Size = new Size(90, 20);
            this.label_InfoBlue.TabIndex = 22;
            this.label_InfoBlue.Text = "= PST Files";
            this.label_InfoBlue.Click += new EventHandler(this.label_InfoBlue_Click);
            // 
            // panel_CubePST
            // 
            this.panel_CubePST.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.panel_CubePST.BackColor = Color.Blue;
            this.panel_CubePST.Location = new Point(11, 317);
            this.panel_CubePST.Margin = new Padding(4);
            this.panel_CubePST.Name = "panel_CubePST";
            this.panel_CubePST.Size = new Size(20, 18);
            this.panel_CubePST.TabIndex = 21;
            this.panel_CubePST.Paint += new PaintEventHandler(this.panel_CubePST_Paint);
            // 
            // panelInfoCube2
            // 
            this.panelInfoCube2.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.panelInfoCube2.BackColor = SystemColors.Control;
            this.panelInfoCube2.Location = new Point(11, 248);
            this.panelInfoCube2.Margin = new Padding(4);
            this.panelInfoCube2.Name = "panelInfoCube2";
            this.panelInfoCube2.Size = new Size(5, 2);
            this.panelInfoCube2.TabIndex = 18;
            this.panelInfoCube2.Paint += new PaintEventHandler(this.panelInfoCube2_Paint);
            // 
            // labelCubePST
            // 
            this.labelCubePST.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.labelCubePST.AutoSize = true;
            this.labelCubePST.Location = new Point(33, 290);
            this.labelCubePST.Margin = new Padding(4, 0, 4, 0);
            this.labelCubePST.Name = "labelCubePST";
            this.labelCubePST.Size = new Size(138, 20);
            this.labelCubePST.TabIndex = 20;
            this.labelCubePST.Text = "= MASTER PST File";
            this.labelCubePST.Click += new EventHandler(this.labelCubePST_Click);
            // 
            // panelPST
            // 
            this.panelPST.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.panelPST.BackColor = Color.Red;
            this.panelPST.Location = new Point(11, 289);
            this.panelPST.Margin = new Padding(4);
            this.panelPST.Name = "panelPST";
            this.panelPST.Size = new Size(20, 18);
            this.panelPST.TabIndex = 19;
            this.panelPST.Paint += new PaintEventHandler(this.panelPST_Paint);
            // 
            // labelInfoOSTL
            // 
            this.labelInfoOSTL.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.labelInfoOSTL.AutoSize = true;
            this.labelInfoOSTL.Location = new Point(32, 260);
            this.labelInfoOSTL.Margin = new Padding(4, 0, 4, 0);
            this.labelInfoOSTL.Name = "labelInfoOSTL";
            this.labelInfoOSTL.Size = new Size(177, 20);
            this.labelInfoOSTL.TabIndex = 18;
            this.labelInfoOSTL.Text = "= Source dir or source file";
            this.labelInfoOSTL.Click += new EventHandler(this.labelInfoOSTL_Click);
            // 
            // panelOSTL
            // 
            this.panelOSTL.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.panelOSTL.BackColor = Color.Gray;
            this.panelOSTL.Location = new Point(11, 260);
            this.panelOSTL.Margin = new Padding(4);
            this.panelOSTL.Name = "panelOSTL";
            this.panelOSTL.Size = new Size(20, 18);
            this.panelOSTL.TabIndex = 17;
            this.panelOSTL.Paint += new PaintEventHandler(this.panel_OSTL_Paint);
            // 
            // label_InfoFolder
            // 
            this.label_InfoFolder.AutoSize = true;
            this.label_InfoFolder.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label_InfoFolder.Location = new Point(5, 7);
            this.label_InfoFolder.Margin = new Padding(4, 0, 4, 0);
            this.label_InfoFolder.Name = "label_InfoFolder";
            this.label_InfoFolder.Size = new Size(123, 17);
            this.label_InfoFolder.TabIndex = 0;
            this.label_InfoFolder.Text = "Folder Type Key";
            this.label_InfoFolder.Click += new EventHandler(this.label_InfoFolder_Click);
            // 
            // label_InfoRedWhite
            // 
            this.label_InfoRedWhite.AutoSize = true;
            this.label_InfoRedWhite.Location = new Point(13, 16);
            this.label_InfoRedWhite.Margin = new Padding(4, 0, 4, 0);
            this.label_InfoRedWhite.Name = "label_InfoRedWhite";
            this.label_InfoRedWhite.Size = new Size(0, 20);
            this.label_InfoRedWhite.TabIndex = 3;
            this.label_InfoRedWhite.Click += new EventHandler(this.label_InfoRedWhite_Click);
            // 
            // statusBarPanel
            // 
            this.statusBarPanel.BackColor = Color.OldLace;
            this.statusBarPanel.Controls.Add(this.buttonOpenFolder);
            this.statusBarPanel.Controls.Add(this.buttonOpenPDF);
            this.statusBarPanel.Dock = DockStyle.Bottom;
            this.statusBarPanel.Location = new Point(4, 439);
            this.statusBarPanel.Margin = new Padding(4);
            this.statusBarPanel.Name = "statusBarPanel";
            this.statusBarPanel.Size = new Size(894, 76);
            this.statusBarPanel.TabIndex = 27;
            // 
            // buttonOpenFolder
            // 
            this.buttonOpenFolder.Image = ((Image)(resources.GetObject("buttonOpenFolder.Image")));
            this.buttonOpenFolder.Location = new Point(195, 20);
            this.buttonOpenFolder.Margin = new Padding(3, 2, 3, 2);
            this.buttonOpenFolder.Name = "buttonOpenFolder";
            this.buttonOpenFolder.Size = new Size(196, 38);
            this.buttonOpenFolder.TabIndex = 29;
            this.buttonOpenFolder.Text = "Open Folder";
            this.buttonOpenFolder.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.buttonOpenFolder.UseVisualStyleBackColor = true;
            this.buttonOpenFolder.Visible = false;
            this.buttonOpenFolder.Click += new EventHandler(this.buttonOpenFolder_Click);
            // 
            // buttonOpenPDF
            // 
            this.buttonOpenPDF.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.buttonOpenPDF.BackColor = Color.Transparent;
            this.buttonOpenPDF.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.buttonOpenPDF.ImageKey = "envelope.ico";
            this.buttonOpenPDF.Location = new Point(79, 20);
            this.buttonOpenPDF.Margin = new Padding(4);
            this.buttonOpenPDF.Name = "buttonOpenPDF";
            this.buttonOpenPDF.Size = new Size(104, 39);
            this.buttonOpenPDF.TabIndex = 28;
            this.buttonOpenPDF.Text = "Open PDF";
            this.buttonOpenPDF.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.buttonOpenPDF.UseVisualStyleBackColor = false;
            this.buttonOpenPDF.Visible = false;
            this.buttonOpenPDF.Click += new EventHandler(this.buttonOpenPDFMain_Click);
            // 
            // tabPageTelvaren
            // 
            this.tabPageTelvaren.Controls.Add(this.panelCubeMain);
            this.tabPageTelvaren.Location = new Point(4, 25);
            this.tabPageTelvaren.Name = "tabPageTelvaren";
            this.tabPageTelvaren.Padding = new Padding(3);
            this.tabPageTelvaren.Size = new Size(902, 519);
            this.tabPageTelvaren.TabIndex = 3;
            this.tabPageTelvaren.Text = "Content Uploads and Downloading";
            this.tabPageTelvaren.UseVisualStyleBackColor = true;
            // 
            // panelCubeMain
            // 
            this.panelCubeMain.Controls.Add(this.statusPanel);
            this.panelCubeMain.Controls.Add(this.panelFileDetails);
            this.panelCubeMain.Dock = DockStyle.Fill;
            this.panelCubeMain.Location = new Point(3, 3);
            this.panelCubeMain.Margin = new Padding(4);
            this.panelCubeMain.Name = "panelCubeMain";
            this.panelCubeMain.Size = new Size(896, 513);
            this.panelCubeMain.TabIndex = 31;
            // 
            // statusPanel
            // 
            this.statusPanel.BackColor = Color.OldLace;
            this.statusPanel.Controls.Add(this.buttonClearFile);
            this.statusPanel.Controls.Add(this.buttonUploadFile2);
            this.statusPanel.Dock = DockStyle.Bottom;
            this.statusPanel.Location = new Point(0, 437);
            this.statusPanel.Margin = new Padding(4);
            this.statusPanel.Name = "statusPanel";
            this.statusPanel.Size = new Size(896, 76);
            this.statusPanel.TabIndex = 31;
            // 
            // buttonClearFile
            // 
            this.buttonClearFile.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.buttonClearFile.BackColor = Color.Transparent;
            this.buttonClearFile.Enabled = false;
            this.buttonClearFile.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold);
            this.buttonClearFile.ImageKey = "internet.ico";
            this.buttonClearFile.ImageList = this.imageListTabs;
            this.buttonClearFile.Location = new Point(750, 17);
            this.buttonClearFile.Margin = new Padding(4);
            this.buttonClearFile.Name = "buttonClearFile";
            this.buttonClearFile.Size = new Size(131, 39);
            this.buttonClearFile.TabIndex = 31;
            this.buttonClearFile.Text = "Clear";
            this.buttonClearFile.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.buttonClearFile.UseVisualStyleBackColor = false;
            this.buttonClearFile.Click += new EventHandler(this.buttonClearFile_Click);
            // 
            // buttonUploadFile2
            // 
            this.buttonUploadFile2.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.buttonUploadFile2.BackColor = Color.Transparent;
            this.buttonUploadFile2.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.buttonUploadFile2.ForeColor = Color.Black;
            this.buttonUploadFile2.ImageKey = "internet.ico";
            this.buttonUploadFile2.ImageList = this.imageListTabs;
            this.buttonUploadFile2.Location = new Point(607, 17);
            this.buttonUploadFile2.Margin = new Padding(4);
            this.buttonUploadFile2.Name = "buttonUploadFile2";
            this.buttonUploadFile2.Size = new Size(131, 39);
            this.buttonUploadFile2.TabIndex = 32;
            this.buttonUploadFile2.Text = "Upload File";
            this.buttonUploadFile2.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.buttonUploadFile2.UseVisualStyleBackColor = false;
            this.buttonUploadFile2.Click += new EventHandler(this.buttonUploadFile2_Click);
            // 
            // panelFileDetails
            // 
            this.panelFileDetails.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
            this.panelFileDetails.Controls.Add(this.dataGridViewCubeFileDetails);
            this.panelFileDetails.Location = new Point(6, 36);
            this.panelFileDetails.Margin = new Padding(4, 3, 4, 3);
            this.panelFileDetails.Name = "panelFileDetails";
            this.panelFileDetails.Padding = new Padding(4, 3, 4, 3);
            this.panelFileDetails.Size = new Size(885, 297);
            this.panelFileDetails.TabIndex = 7;
            this.panelFileDetails.TabStop = false;
            this.panelFileDetails.Text = "List of Selected Items";
            // 
            // dataGridViewCubeFileDetails
            // 
            this.dataGridViewCubeFileDetails.AllowUserToAddRows = false;
            this.dataGridViewCubeFileDetails.AllowUserToDeleteRows = false;
            this.dataGridViewCubeFileDetails.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.dataGridViewCubeFileDetails.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewCubeFileDetails.BackgroundColor = SystemColors.Control;
            this.dataGridViewCubeFileDetails.BorderStyle = BorderStyle.None;
            this.dataGridViewCubeFileDetails.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewCubeFileDetails.Location = new Point(19, 27);
            this.dataGridViewCubeFileDetails.Margin = new Padding(4, 3, 4, 3);
            this.dataGridViewCubeFileDetails.MultiSelect = false;
            this.dataGridViewCubeFileDetails.Name = "dataGridViewCubeFileDetails";
            this.dataGridViewCubeFileDetails.ReadOnly = true;
            this.dataGridViewCubeFileDetails.RowHeadersVisible = false;
            this.dataGridViewCubeFileDetails.RowTemplate.Height = 23;
            this.dataGridViewCubeFileDetails.RowTemplate.Resizable = DataGridViewTriState.False;
            this.dataGridViewCubeFileDetails.Size = new Size(846, 255);
            this.dataGridViewCubeFileDetails.TabIndex = 1;
            this.dataGridViewCubeFileDetails.CellContentClick += new DataGridViewCellEventHandler(this.dataGridViewCubeFileDetails_CellContentClick);
            // 
            // tabPageAdobe
            // 
            this.tabPageAdobe.Controls.Add(this.label_Website);
            this.tabPageAdobe.Controls.Add(this.linkLabel_Website);
            this.tabPageAdobe.Controls.Add(this.label_Support);
            this.tabPageAdobe.Controls.Add(this.linkLabel_Support);
            this.tabPageAdobe.Controls.Add(this.label_Sales);
            this.tabPageAdobe.Controls.Add(this.linkLabel_Sales);
            this.tabPageAdobe.Controls.Add(this.label_AboutInfo);
            this.tabPageAdobe.Controls.Add(this.label_Version);
            this.tabPageAdobe.Controls.Add(this.label_AboutTitle);
            this.tabPageAdobe.ImageKey = "info.ico";
            this.tabPageAdobe.Location = new Point(4, 25);
            this.tabPageAdobe.Margin = new Padding(4);
            this.tabPageAdobe.Name = "tabPageAdobe";
            this.tabPageAdobe.Size = new Size(902, 519);
            this.tabPageAdobe.TabIndex = 2;
            this.tabPageAdobe.Text = "Content Upload, Search and Result Converter";
            this.tabPageAdobe.ToolTipText = "About";
            this.tabPageAdobe.UseVisualStyleBackColor = true;
            this.tabPageAdobe.Click += new EventHandler(this.tabPageAdobe_Click);
            // 
            // label_Website
            // 
            this.label_Website.AutoSize = true;
            this.label_Website.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label_Website.Location = new Point(39, 185);
            this.label_Website.Margin = new Padding(4, 0, 4, 0);
            this.label_Website.Name = "label_Website";
            this.label_Website.Size = new Size(68, 17);
            this.label_Website.TabIndex = 22;
            this.label_Website.Text = "Website:";
            // 
            // linkLabel_Website
            // 
            this.linkLabel_Website.AutoSize = true;
            this.linkLabel_Website.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.linkLabel_Website.Location = new Point(141, 184);
            this.linkLabel_Website.Margin = new Padding(4, 0, 4, 0);
            this.linkLabel_Website.Name = "linkLabel_Website";
            this.linkLabel_Website.Size = new Size(259, 18);
            this.linkLabel_Website.TabIndex = 21;
            this.linkLabel_Website.TabStop = true;
            this.linkLabel_Website.Text = "www.product.example";
            this.linkLabel_Website.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel_Website_LinkClicked);
            // 
            // label_Support
            // 
            this.label_Support.AutoSize = true;
            this.label_Support.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label_Support.Location = new Point(39, 227);
            this.label_Support.Margin = new Padding(4, 0, 4, 0);
            this.label_Support.Name = "label_Support";
            this.label_Support.Size = new Size(87, 17);
            this.label_Support.TabIndex = 20;
            this.label_Support.Text = "Support:";
            // 
            // linkLabel_Support
            // 
            this.linkLabel_Support.AutoSize = true;
            this.linkLabel_Support.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.linkLabel_Support.Location = new Point(141, 226);
            this.linkLabel_Support.Margin = new Padding(4, 0, 4, 0);
            this.linkLabel_Support.Name = "linkLabel_Support";
            this.linkLabel_Support.Size = new Size(191, 18);
            this.linkLabel_Support.TabIndex = 19;
            this.linkLabel_Support.TabStop = true;
            this.linkLabel_Support.Text = "support@product.example";
            this.linkLabel_Support.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel_Support_LinkClicked);
            // 
            // label_Sales
            // 
            this.label_Sales.AutoSize = true;
            this.label_Sales.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label_Sales.Location = new Point(39, 206);
            this.label_Sales.Margin = new Padding(4, 0, 4, 0);
            this.label_Sales.Name = "label_Sales";
            this.label_Sales.Size = new Size(86, 17);
            this.label_Sales.TabIndex = 18;
            this.label_Sales.Text = "Sales:";
            // 
            // linkLabel_Sales
            // 
            this.linkLabel_Sales.AutoSize = true;
            this.linkLabel_Sales.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.linkLabel_Sales.Location = new Point(141, 205);
            this.linkLabel_Sales.Margin = new Padding(4, 0, 4, 0);
            this.linkLabel_Sales.Name = "linkLabel_Sales";
            this.linkLabel_Sales.Size = new Size(221, 18);
            this.linkLabel_Sales.TabIndex = 15;
            this.linkLabel_Sales.TabStop = true;
            this.linkLabel_Sales.Text = "sales@product.example";
            this.linkLabel_Sales.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel_Sales_LinkClicked);
            // 
            // label_AboutInfo
            // 
            this.label_AboutInfo.AutoSize = true;
            this.label_AboutInfo.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label_AboutInfo.Location = new Point(39, 125);
            this.label_AboutInfo.Margin = new Padding(4, 0, 4, 0);
            this.label_AboutInfo.Name = "label_AboutInfo";
            this.label_AboutInfo.Size = new Size(561, 20);
            this.label_AboutInfo.TabIndex = 17;
            this.label_AboutInfo.Text = "Username ONLY. exchange/example-testusermail-02";
            // 
            // label_Version
            // 
            this.label_Version.AutoSize = true;
            this.label_Version.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label_Version.Location = new Point(40, 99);
            this.label_Version.Margin = new Padding(4, 0, 4, 0);
            this.label_Version.Name = "label_Version";
            this.label_Version.Size = new Size(120, 20);
            this.label_Version.TabIndex = 16;
            this.label_Version.Text = "Version 2.0";
            this.label_Version.Click += new EventHandler(this.label_Version_Click);
            // 
            // label_AboutTitle
            // 
            this.label_AboutTitle.AutoSize = true;
            this.label_AboutTitle.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label_AboutTitle.ForeColor = Color.FromArgb(56, 79, 117);
            this.label_AboutTitle.Location = new Point(37, 72);
            this.label_AboutTitle.Margin = new Padding(4, 0, 4, 0);
            this.label_AboutTitle.Name = "label_AboutTitle";
            this.label_AboutTitle.Size = new Size(258, 25);
            this.label_AboutTitle.TabIndex = 14;
            this.label_AboutTitle.Text = "Debug and Reporting";
            // 
            // imageListTVLogReport
            // 
            this.imageListTVLogReport.ImageStream = (ImageListStreamer)(resources.GetObject("imageListTVLogReport.ImageStream"));
            this.imageListTVLogReport.TransparentColor = Color.Transparent;
            this.imageListTVLogReport.Images.SetKeyName(0, "explode.ico");
            this.imageListTVLogReport.Images.SetKeyName(1, "global_settings.png");
            this.imageListTVLogReport.Images.SetKeyName(2, "documents.ico");
            this.imageListTVLogReport.Images.SetKeyName(3, "picture.ico");
            this.imageListTVLogReport.Images.SetKeyName(4, "envelope.ico");
            this.imageListTVLogReport.Images.SetKeyName(5, "files_new.ico");
            this.imageListTVLogReport.Images.SetKeyName(6, "files_out.ico");
            this.imageListTVLogReport.Images.SetKeyName(7, "filesFailed.ico");
            this.imageListTVLogReport.Images.SetKeyName(8, "flashlight.ico");
            this.imageListTVLogReport.Images.SetKeyName(9, "plan.ico");
            this.imageListTVLogReport.Images.SetKeyName(10, "paper_plane.ico");
            this.imageListTVLogReport.Images.SetKeyName(11, "page_txt3.ico");
            this.imageListTVLogReport.Images.SetKeyName(12, "pdf.ico");
            this.imageListTVLogReport.Images.SetKeyName(13, "pdf_b.ico");
            this.imageListTVLogReport.Images.SetKeyName(14, "windows_w.ico");
            this.imageListTVLogReport.Images.SetKeyName(15, "UI_Assist.ico");
            this.imageListTVLogReport.Images.SetKeyName(16, "user.ico");
            this.imageListTVLogReport.Images.SetKeyName(17, "link.ico");
            this.imageListTVLogReport.Images.SetKeyName(18, "doc_b.ico");
            this.imageListTVLogReport.Images.SetKeyName(19, "daybyday_new2.ico");
            this.imageListTVLogReport.Images.SetKeyName(20, "dirOut.ico");
            this.imageListTVLogReport.Images.SetKeyName(21, "explode.ico");
            this.imageListTVLogReport.Images.SetKeyName(22, "documents.ico");
            this.imageListTVLogReport.Images.SetKeyName(23, "doc_in.ico");
            this.imageListTVLogReport.Images.SetKeyName(24, "doc_out.ico");
            this.imageListTVLogReport.Images.SetKeyName(25, "export_new.ico");
            this.imageListTVLogReport.Images.SetKeyName(26, "cloud.ico");
            this.imageListTVLogReport.Images.SetKeyName(27, "files_imp.ico");
            this.imageListTVLogReport.Images.SetKeyName(28, "multipleFiles.ico");
            this.imageListTVLogReport.Images.SetKeyName(29, "move.ico");
            this.imageListTVLogReport.Images.SetKeyName(30, "dcs.ico");
            // 
            // panel_LogMessageFrame
            // 
            this.panel_LogMessageFrame.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.panel_LogMessageFrame.AutoSize = true;
            this.panel_LogMessageFrame.BackColor = Color.FromArgb(56, 79, 117);
            this.panel_LogMessageFrame.Controls.Add(this.label_LogInfo);
            this.panel_LogMessageFrame.Controls.Add(this.label_WatermarkLogs);
            this.panel_LogMessageFrame.Location = new Point(1, 2);
            this.panel_LogMessageFrame.Margin = new Padding(4);
            this.panel_LogMessageFrame.Name = "panel_LogMessageFrame";
            this.panel_LogMessageFrame.Size = new Size(932, 45);
            this.panel_LogMessageFrame.TabIndex = 19;
            this.panel_LogMessageFrame.Paint += new PaintEventHandler(this.panelTelvaRen_Paint);
            // 
            // label_LogInfo
            // 
            this.label_LogInfo.AutoSize = true;
            this.label_LogInfo.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label_LogInfo.ForeColor = Color.White;
            this.label_LogInfo.Location = new Point(23, 25);
            this.label_LogInfo.Margin = new Padding(4, 0, 4, 0);
            this.label_LogInfo.Name = "label_LogInfo";
            this.label_LogInfo.Size = new Size(561, 20);
            this.label_LogInfo.TabIndex = 1;
            this.label_LogInfo.Text = "Username ONLY. exchange/example-testusermail-02";
            // 
            // label_WatermarkLogs
            // 
            this.label_WatermarkLogs.AutoSize = true;
            this.label_WatermarkLogs.Font = new Font("Microsoft Sans Serif", 20.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label_WatermarkLogs.ForeColor = Color.White;
            this.label_WatermarkLogs.Location = new Point(20, -16);
            this.label_WatermarkLogs.Margin = new Padding(4, 0, 4, 0);
            this.label_WatermarkLogs.Name = "label_WatermarkLogs";
            this.label_WatermarkLogs.Size = new Size(401, 41);
            this.label_WatermarkLogs.TabIndex = 0;
            this.label_WatermarkLogs.Text = "Debug and Reporting";
            // 
            // PST_FolderSelectToolStripMenuItem_SetPSTToolStripMenu
            // 
            this.PST_FolderSelectToolStripMenuItem_SetPSTToolStripMenu.Name = "PST_FolderSelectToolStripMenuItem_SetPSTToolStripMenu";
            this.PST_FolderSelectToolStripMenuItem_SetPSTToolStripMenu.Size = new Size(32, 19);
            this.PST_FolderSelectToolStripMenuItem_SetPSTToolStripMenu.Click += new EventHandler(this.PST_FolderSelectToolStripMenuItem_SetPSTToolStripMenu_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(210, 6);
            this.toolStripSeparator1.Click += new EventHandler(this.toolStripSeparator1_Click);
            // 
            // OSTL_FolderSelectToolStripMenuItem_SetOSTLToolStripMenu
            // 
            this.OSTL_FolderSelectToolStripMenuItem_SetOSTLToolStripMenu.Name = "OSTL_FolderSelectToolStripMenuItem_SetOSTLToolStripMenu";
            this.OSTL_FolderSelectToolStripMenuItem_SetOSTLToolStripMenu.Size = new Size(32, 19);
            this.OSTL_FolderSelectToolStripMenuItem_SetOSTLToolStripMenu.Click += new EventHandler(this.OSTL_FolderSelectToolStripMenuItem_SetOSTLToolStripMenu_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(210, 6);
            this.toolStripSeparator2.Click += new EventHandler(this.toolStripSeparator2_Click);
            // 
            // ConsoleDebugLoggingToolStripMenuItem
            // 
            this.ConsoleDebugLoggingToolStripMenuItem.Name = "ConsoleDebugLoggingToolStripMenuItem";
            this.ConsoleDebugLoggingToolStripMenuItem.Size = new Size(32, 19);
            this.ConsoleDebugLoggingToolStripMenuItem.Click += new EventHandler(this.ConsoleDebugLoggingToolStripMenuItem_Click);
            // 
            // VerboseMayhemToolStripMenuItem
            // 
            this.VerboseMayhemToolStripMenuItem.Name = "VerboseMayhemToolStripMenuItem";
            this.VerboseMayhemToolStripMenuItem.Size = new Size(32, 19);
            this.VerboseMayhemToolStripMenuItem.Click += new EventHandler(this.VerboseMayhemToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size(210, 6);
            this.toolStripSeparator3.Click += new EventHandler(this.toolStripSeparator3_Click);
            // 
            // ConsoleDebugFlushingToolStripMenuItem
            // 
            this.ConsoleDebugFlushingToolStripMenuItem.Name = "ConsoleDebugFlushingToolStripMenuItem";
            this.ConsoleDebugFlushingToolStripMenuItem.Size = new Size(32, 19);
            this.ConsoleDebugFlushingToolStripMenuItem.Click += new EventHandler(this.ConsoleDebugFlushingToolStripMenuItem_Click);
            // 
            // ShowDebugWindowToolStripMenuItem
            // 
            this.ShowDebugWindowToolStripMenuItem.Name = "ShowDebugWindowToolStripMenuItem";
            this.ShowDebugWindowToolStripMenuItem.Size = new Size(32, 19);
            this.ShowDebugWindowToolStripMenuItem.Click += new EventHandler(this.ShowDebugWindowToolStripMenuItem_Click);
            // 
            // contextMenuStripTemplate
            // 
            this.contextMenuStripTemplate.Name = "contextMenuStripTemplate";
            this.contextMenuStripTemplate.RenderMode = ToolStripRenderMode.System;
            this.contextMenuStripTemplate.ShowImageMargin = false;
            this.contextMenuStripTemplate.Size = new Size(36, 4);
            this.contextMenuStripTemplate.Opening += new CancelEventHandler(this.contextMenuStripTemplate_Opening);
            // 
            // saveFilePDFDialog
            // 
            this.saveFilePDFDialog.Filter = "PDF Files (*.pdf)|*.pdf";
            // 
            // openFileIDXDialog
            // 
            this.openFileIDXDialog.FileName = "openFileDialog1";
            // 
            // backgroundWorkerUpload
            // 
            this.backgroundWorkerUpload.DoWork += new DoWorkEventHandler(this.ConnectWorker_DoWork);
            // 
            // backgroundWorkerFileSelect
            // 
            this.backgroundWorkerFileSelect.DoWork += new DoWorkEventHandler(this.backgroundWorkerFileSelect_DoWork);
            // 
            // openFileAdobeDialog
            // 
            this.openFileAdobeDialog.Filter = "PDF Files (*.pdf)|*.pdf|All Files (*.*)|*.*";
            this.openFileAdobeDialog.Multiselect = true;
            // 
            // Filename
            // 
            this.Filename.HeaderText = "File Name";
            this.Filename.Name = "Filename";
            this.Filename.ReadOnly = true;
            this.Filename.SortMode = DataGridViewColumnSortMode.Programmatic;
            this.Filename.Width = 180;
            // 
            // FullPath
            // 
            this.FullPath.HeaderText = "Full Path";
            this.FullPath.Name = "FullPath";
            this.FullPath.ReadOnly = true;
            this.FullPath.Resizable = DataGridViewTriState.True;
            this.FullPath.SortMode = DataGridViewColumnSortMode.Programmatic;
            this.FullPath.Width = 450;
            // 
            // RemoveColumn
            // 
            this.RemoveColumn.HeaderText = "Remove";
            this.RemoveColumn.Name = "RemoveColumn";
            this.RemoveColumn.ReadOnly = true;
            this.RemoveColumn.Resizable = DataGridViewTriState.True;
            this.RemoveColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
            // 
            // contextMenuStripTrippleDots
            // 
            this.contextMenuStripTrippleDots.Name = "contextMenuStripTrippleDots";
            this.contextMenuStripTrippleDots.Size = new Size(61, 4);
            // 
            // contextMenuStripSubject
            // 
            this.contextMenuStripSubject.Name = "contextMenuStripSubject";
            this.contextMenuStripSubject.Size = new Size(61, 4);
            // 
            // toolStripFileMenus
            // 
            this.toolStripFileMenus.Dock = DockStyle.Fill;
            this.toolStripFileMenus.ImageScalingSize = new Size(100, 400);
            this.toolStripFileMenus.Items.AddRange(new ToolStripItem[] {
            this.toolStripButtonFileOptionsMenu,
            this.toolStripButtonOSTOptionsMenu,
            this.toolStripButtonProcessOST,
            this.toolStripButtonAdvanceMenu});
            this.toolStripFileMenus.Location = new Point(0, 0);
            this.toolStripFileMenus.MaximumSize = new Size(0, 100);
            this.toolStripFileMenus.Name = "toolStripFileMenus";
            this.toolStripFileMenus.Size = new Size(928, 100);
            this.toolStripFileMenus.TabIndex = 21;
            this.toolStripFileMenus.Text = "toolStripFileMenus";
            // 
            // toolStripButtonFileOptionsMenu
            // 
            this.toolStripButtonFileOptionsMenu.DropDownItems.AddRange(new ToolStripItem[] {
            this.OST_FolderSelectToolStripMenuItem,
            this.ProcessMBD_FolderSelectToolStripMenuItem,
            this.OE_FolderSelectToolStripMenuItem});
            this.toolStripButtonFileOptionsMenu.Font = new Font("Segoe UI", 10.8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.toolStripButtonFileOptionsMenu.Image = ((Image)(resources.GetObject("toolStripButtonFileOptionsMenu.Image")));
            this.toolStripButtonFileOptionsMenu.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonFileOptionsMenu.Name = "toolStripButtonFileOptionsMenu";
            this.toolStripButtonFileOptionsMenu.Size = new Size(188, 97);
            this.toolStripButtonFileOptionsMenu.Text = "File Options";
            this.toolStripButtonFileOptionsMenu.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolStripButtonFileOptionsMenu.ButtonClick += new EventHandler(this.toolStripButtonFileOptionsMenu_ButtonClick);
            // 
            // OST_FolderSelectToolStripMenuItem
            // 
            this.OST_FolderSelectToolStripMenuItem.Name = "OST_FolderSelectToolStripMenuItem";
            this.OST_FolderSelectToolStripMenuItem.Size = new Size(293, 30);
            this.OST_FolderSelectToolStripMenuItem.Text = "OST Outlook Folder Select to Merge";
            this.OST_FolderSelectToolStripMenuItem.Click += new EventHandler(this.OST_FolderSelectToolStripMenuItem_SelectOSTFilesToolStripMenu_Click);
            // 
            // ProcessMBD_FolderSelectToolStripMenuItem
            // 
            this.ProcessMBD_FolderSelectToolStripMenuItem.Name = "ProcessMBD_FolderSelectToolStripMenuItem";
            this.ProcessMBD_FolderSelectToolStripMenuItem.Size = new Size(293, 30);
            this.ProcessMBD_FolderSelectToolStripMenuItem.Text = "Output to MBD Maximation Format Folder Select";
            this.ProcessMBD_FolderSelectToolStripMenuItem.Click += new EventHandler(this.ProcessMBD_FolderSelectToolStripMenuItem_SelectProcessMBDDestinationToolStripMenu_Click);
            // 
            // OE_FolderSelectToolStripMenuItem
            // 
            this.OE_FolderSelectToolStripMenuItem.Name = "OE_FolderSelectToolStripMenuItem";
            this.OE_FolderSelectToolStripMenuItem.Size = new Size(293, 30);
            this.OE_FolderSelectToolStripMenuItem.Text = "Outlook_Express OEX Files Folder Select";
            this.OE_FolderSelectToolStripMenuItem.Click += new EventHandler(this.OE_FolderSelectToolStripMenuItem_SelectOEXDirectoryToolStripMenu_Click);
            // 
            // toolStripButtonOSTOptionsMenu
            // 
            this.toolStripButtonOSTOptionsMenu.DropDownItems.AddRange(new ToolStripItem[] {
            this.toolStripMenuItem9,
            this.Add_Preview_Sync_Options,
            this.Add_Into_MasterDailyCabinetToolStripMenuItem,
            this.toolStripMenuItemCabinet,
            this.toolStripMenuItem10,
            this.toolStripMenuItemPreviewXLSX,
            this.toolStripMenuItem11,
            this.syncXMLToolStripMenuItem12,
            this.syncTreeXMLToolStripMenu,
            this.toolStripMenuItem13,
            this.toolStripOpenSelectedFolder,
            this.toolStripMenuItem14,
            this.toolStripMenuItem15,
            this.toolStripMenuItem16,
            this.puSTToolStripMenuItem,
            this.ConvertPDFConentToPST,
            this.toolStripMenu_ProcessContentXML,
            this.processMBDGBDToolStripMenuItem,
            this.toStripMenuItemLLBatch2EBinder,
            this.previewEBinderHTMLEMailToolStripMenuItem,
            this.toolStriptMenuItemListDirectory,
            this.toolStripMenuItemOracle,
            this.toolStripMenuItemXML,
            this.removeShortenedLogsToolStripMenuItem,
            this.addBlankPgsToolStripMenuItem,
            this.combinationsToolStripMenuItem,
            this.getMessageTypesToolStripMenuItem,
            this.clearLogContentToolStripMenuItem,
            this.verifyNumberOfNotesToolStripMenuItem});
            this.toolStripButtonOSTOptionsMenu.Font = new Font("Segoe UI", 10.8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.toolStripButtonOSTOptionsMenu.Image = ((Image)(resources.GetObject("toolStripButtonOSTOptionsMenu.Image")));
            this.toolStripButtonOSTOptionsMenu.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonOSTOptionsMenu.Name = "toolStripButtonOSTOptionsMenu";
            this.toolStripButtonOSTOptionsMenu.Size = new Size(163, 97);
            this.toolStripButtonOSTOptionsMenu.Text = "OST Options";
            this.toolStripButtonOSTOptionsMenu.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolStripButtonOSTOptionsMenu.ButtonClick += new EventHandler(this.toolStripButtonOSTOptionsMenu_ButtonClick);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Size = new Size(391, 30);
            this.toolStripMenuItem9.Text = "Preview File PDF";
            this.toolStripMenuItem9.Click += new EventHandler(this.toolStripMenuItem9_Click);
            // 
            // Add_Preview_Sync_Options
            // 
            this.Add_Preview_Sync_Options.Name = "Add_Preview_Sync_Options";
            this.Add_Preview_Sync_Options.Size = new Size(391, 30);
            this.Add_Preview_Sync_Options.Text = "Add Single Item Without XLSX";
            this.Add_Preview_Sync_Options.Click += new EventHandler(this.addWithOutSyncMailToolStripMenuItem_Click);
            // 
            // Add_Into_MasterDailyCabinetToolStripMenuItem
            // 
            this.Add_Into_MasterDailyCabinetToolStripMenuItem.Name = "Add_Into_MasterDailyCabinetToolStripMenuItem";
            this.Add_Into_MasterDailyCabinetToolStripMenuItem.Size = new Size(391, 30);
            this.Add_Into_MasterDailyCabinetToolStripMenuItem.Text = "Add Into Master Daily Cabinet";
            this.Add_Into_MasterDailyCabinetToolStripMenuItem.Click += new EventHandler(this.contentMergeMBDToolStripMenuItem_Click);
            // 
            // toolStripMenuItemCabinet
            // 
            this.toolStripMenuItemCabinet.Name = "toolStripMenuItemCabinet";
            this.toolStripMenuItemCabinet.Size = new Size(391, 30);
            this.toolStripMenuItemCabinet.Text = "Empty_Cabinet_For_Content_Processing";
            this.toolStripMenuItemCabinet.Click += new EventHandler(this.testEmpyCabinetForContentProcessingToolStripMenuItem_Click);
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            this.toolStripMenuItem10.Size = new Size(391, 30);
            this.toolStripMenuItem10.Text = "Extract Obj into Migratation Folder";
            this.toolStripMenuItem10.Click += new EventHandler(this.extractPDFToProcessFolderToolStripMenuItem_Click);
            // 
            // toolStripMenuItemPreviewXLSX
            // 
            this.toolStripMenuItemPreviewXLSX.Name = "toolStripMenuItemPreviewXLSX";
            this.toolStripMenuItemPreviewXLSX.Size = new Size(391, 30);
            this.toolStripMenuItemPreviewXLSX.Text = "Preview Modified Ready to Sync Changes";
            this.toolStripMenuItemPreviewXLSX.Click += new EventHandler(this.toolStripMenuItemPreviewXLSX_Click);
            // 
            // toolStripMenuItem11
            // 
            this.toolStripMenuItem11.Name = "toolStripMenuItem11";
            this.toolStripMenuItem11.Size = new Size(391, 30);
            this.toolStripMenuItem11.Text = "Reload Migration Content";
            this.toolStripMenuItem11.Click += new EventHandler(this.toolStripMenuItem11_Click);
            // 
            // syncXMLToolStripMenuItem12
            // 
            this.syncXMLToolStripMenuItem12.Name = "syncXMLToolStripMenuItem12";
            this.syncXMLToolStripMenuItem12.Size = new Size(391, 30);
            this.syncXMLToolStripMenuItem12.Text = "Update Files with Modifications";
            this.syncXMLToolStripMenuItem12.Click += new EventHandler(this.syncXMLToolStripMenuItem12_Click);
            // 
            // SyncTreeXMLToolStripMenu
            // 
            this.syncTreeXMLToolStripMenu.Name = "SyncTreeXMLToolStripMenu";
            this.syncTreeXMLToolStripMenu.Size = new Size(391, 30);
            this.syncTreeXMLToolStripMenu.Text = "Sync Tree w/ XML Folder Content";
            this.syncTreeXMLToolStripMenu.Click += new EventHandler(this.syncTreeXMLToolStripMenu_Click);
            // 
            // toolStripMenuItem13
            // 
            this.toolStripMenuItem13.Name = "toolStripMenuItem13";
            this.toolStripMenuItem13.Size = new Size(391, 30);
            this.toolStripMenuItem13.Text = "XLSX Syncronization";
            this.toolStripMenuItem13.Click += new EventHandler(this.toolStripMenuItem13_Click);
            // 
            // toolStripOpenSelectedFolder
            // 
            this.toolStripOpenSelectedFolder.Name = "toolStripOpenSelectedFolder";
            this.toolStripOpenSelectedFolder.Size = new Size(391, 30);
            this.toolStripOpenSelectedFolder.Text = "Open Selected Folder to Edit Content";
            this.toolStripOpenSelectedFolder.Click += new EventHandler(this.toolStripOpenSelectedFolderContent_Click);
            // 
            // toolStripMenuItem14
            // 
            this.toolStripMenuItem14.Name = "toolStripMenuItem14";
            this.toolStripMenuItem14.Size = new Size(391, 30);
            this.toolStripMenuItem14.Text = "Preview Sync Changes Multiple Item Folder";
            this.toolStripMenuItem14.Click += new EventHandler(this.toolStripMenuItem14_Click);
            // 
            // toolStripMenuItem15
            // 
            this.toolStripMenuItem15.Name = "toolStripMenuItem15";
            this.toolStripMenuItem15.Size = new Size(391, 30);
            this.toolStripMenuItem15.Text = "Details for Client Process the Email";
            this.toolStripMenuItem15.Click += new EventHandler(this.toolStripMenuItem15_Click);
            // 
            // toolStripMenuItem16
            // 
            this.toolStripMenuItem16.Name = "toolStripMenuItem16";
            this.toolStripMenuItem16.Size = new Size(391, 30);
            this.toolStripMenuItem16.Text = "Recover Removed Individual Messages";
            this.toolStripMenuItem16.Click += new EventHandler(this.toolStripMenuItem16_Click);
            // 
            // puSTToolStripMenuItem
            // 
            this.puSTToolStripMenuItem.Name = "puSTToolStripMenuItem";
            this.puSTToolStripMenuItem.Size = new Size(391, 30);
            this.puSTToolStripMenuItem.Text = "Filtering Objects Upload PST";
            this.puSTToolStripMenuItem.Click += new EventHandler(this.puSTToolStripMenuItem_Click);
            // 
            // ConvertPDFConentToPST
            // 
            this.ConvertPDFConentToPST.Name = "ConvertPDFConentToPST";
            this.ConvertPDFConentToPST.Size = new Size(391, 30);
            this.ConvertPDFConentToPST.Text = "PDF Split by Date Folders to Combined";
            this.ConvertPDFConentToPST.Click += new EventHandler(this.ConvertPDFConentToPST_Click);
            // 
            // toolStripMenu_ProcessContentXML
            // 
            this.toolStripMenu_ProcessContentXML.Name = "toolStripMenu_ProcessContentXML";
            this.toolStripMenu_ProcessContentXML.Size = new Size(391, 30);
            this.toolStripMenu_ProcessContentXML.Text = "Process PST Content XML v2.1.9+";
            this.toolStripMenu_ProcessContentXML.Click += new EventHandler(this.toolStripMenu_ProcessContentXML_Click);
            // 
            // processMBDGBDToolStripMenuItem
            // 
            this.processMBDGBDToolStripMenuItem.Name = "processMBDGBDToolStripMenuItem";
            this.processMBDGBDToolStripMenuItem.Size = new Size(391, 30);
            this.processMBDGBDToolStripMenuItem.Text = "Process MBD_Better Maximation-GBD";
            this.processMBDGBDToolStripMenuItem.Click += new EventHandler(this.processMBDGBDToolStripMenuItem_Click);
            // 
            // toStripMenuItemLLBatch2EBinder
            // 
            this.toStripMenuItemLLBatch2EBinder.Name = "toStripMenuItemLLBatch2EBinder";
            this.toStripMenuItemLLBatch2EBinder.Size = new Size(391, 30);
            this.toStripMenuItemLLBatch2EBinder.Text = "Move Batch LLB Content to EBinder";
            this.toStripMenuItemLLBatch2EBinder.Click += new EventHandler(this.togglePST2EBinderToolStripMenuItem_Click);
            // 
            // previewEBinderHTMLEMailToolStripMenuItem
            // 
            this.previewEBinderHTMLEMailToolStripMenuItem.Name = "previewEBinderHTMLEMailToolStripMenuItem";
            this.previewEBinderHTMLEMailToolStripMenuItem.Size = new Size(391, 30);
            this.previewEBinderHTMLEMailToolStripMenuItem.Text = "Preview EBinder HTML E-Mail";
            this.previewEBinderHTMLEMailToolStripMenuItem.Click += new EventHandler(this.previewEBinderHTMLEMailToolStripMenuItem_Click);
            // 
            // toolStriptMenuItemListDirectory
            // 
            this.toolStriptMenuItemListDirectory.Name = "toolStriptMenuItemListDirectory";
            this.toolStriptMenuItemListDirectory.Size = new Size(391, 30);
            this.toolStriptMenuItemListDirectory.Text = "List Directory Date Modified and Date Created XLS";
            this.toolStriptMenuItemListDirectory.Click += new EventHandler(this.toolStriptMenuItemListDirectory_Click);
            // 
            // toolStripMenuItemOracle
            // 
            this.toolStripMenuItemOracle.Name = "toolStripMenuItemOracle";
            this.toolStripMenuItemOracle.Size = new Size(391, 30);
            this.toolStripMenuItemOracle.Text = "Move to Oracle";
            this.toolStripMenuItemOracle.Click += new EventHandler(this.toolStripMenuItemOracle_Click);
            // 
            // XML_CLEANING_TOOL
            // 
            this.toolStripMenuItemXML.Name = "XML_CLEANING_TOOL";
            this.toolStripMenuItemXML.Size = new Size(391, 30);
            this.toolStripMenuItemXML.Text = "Create XML TOC File for Navigation";
            this.toolStripMenuItemXML.Click += new EventHandler(this.toolStripMenuItemXML_Click);
            // 
            // removeShortenedLogsToolStripMenuItem
            // 
            this.removeShortenedLogsToolStripMenuItem.Name = "removeShortenedLogsToolStripMenuItem";
            this.removeShortenedLogsToolStripMenuItem.Size = new Size(391, 30);
            this.removeShortenedLogsToolStripMenuItem.Text = "Remove Shortened Log Formats";
            this.removeShortenedLogsToolStripMenuItem.Click += new EventHandler(this.removeShortenedLogsToolStripMenuItem_Click);
            // 
            // addBlankPgsToolStripMenuItem
            // 
            this.addBlankPgsToolStripMenuItem.Name = "addBlankPgsToolStripMenuItem";
            this.addBlankPgsToolStripMenuItem.Size = new Size(391, 30);
            this.addBlankPgsToolStripMenuItem.Text = "Add Blank pgs to PDF";
            this.addBlankPgsToolStripMenuItem.Click += new EventHandler(this.addBlankPgsToolStripMenuItem_Click);
            // 
            // combinationsToolStripMenuItem
            // 
            this.combinationsToolStripMenuItem.Name = "combinationsToolStripMenuItem";
            this.combinationsToolStripMenuItem.Size = new Size(391, 30);
            this.combinationsToolStripMenuItem.Text = "Conditions to Combine PDF";
            this.combinationsToolStripMenuItem.Click += new EventHandler(this.combinationsToolStripMenuItem_Click);
            // 
            // getMessageTypesToolStripMenuItem
            // 
            this.getMessageTypesToolStripMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            this.getMessageTypesToolStripMenuItem.Name = "getMessageTypesToolStripMenuItem";
            this.getMessageTypesToolStripMenuItem.Size = new Size(391, 30);
            this.getMessageTypesToolStripMenuItem.Text = "Count Unique Message Types";
            this.getMessageTypesToolStripMenuItem.Click += new EventHandler(this.getMessageTypesToolStripMenuItem_Click);
            // 
            // clearDebugLogMessageContentToolStripMenuItem
            // 
            this.clearLogContentToolStripMenuItem.Name = "clearDebugLogMessageContentToolStripMenuItem";
            this.clearLogContentToolStripMenuItem.Size = new Size(391, 30);
            this.clearLogContentToolStripMenuItem.Text = "Clear Message Notes";
            this.clearLogContentToolStripMenuItem.Click += new EventHandler(this.clearDebugLogMessageContentToolStripMenuItem_Click);
            // 
            // verifyNumberOfNotesToolStripMenuItem
            // 
            this.verifyNumberOfNotesToolStripMenuItem.Name = "verifyNumberOfNotesToolStripMenuItem";
            this.verifyNumberOfNotesToolStripMenuItem.Size = new Size(391, 30);
            this.verifyNumberOfNotesToolStripMenuItem.Text = "Diff NSF VIEWS-NSF Notes";
            this.verifyNumberOfNotesToolStripMenuItem.Click += new EventHandler(this.verifyNumberOfNotesToolStripMenuItem_Click);
            // 
            // toolStripButtonProcessOST
            // 
            this.toolStripButtonProcessOST.DropDownItems.AddRange(new ToolStripItem[] {
            this.startProcessOSToolStripMenuItem,
            this.getOSinstallInfoToolStripMenuItem,
            this.testControlsToolStripMenuItem,
            this.testProtoToolStripMenuItem});
            this.toolStripButtonProcessOST.Font = new Font("Segoe UI", 10.8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.toolStripButtonProcessOST.Image = ((Image)(resources.GetObject("toolStripButtonProcessOST.Image")));
            this.toolStripButtonProcessOST.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonProcessOST.Name = "toolStripButtonProcessOST";
            this.toolStripButtonProcessOST.Size = new Size(116, 97);
            this.toolStripButtonProcessOST.Text = "Process";
            this.toolStripButtonProcessOST.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolStripButtonProcessOST.ButtonClick += new EventHandler(this.toolStripButtonProcessOST_ButtonClick);
            // 
            // startProcessOSToolStripMenuItem
            // 
            this.startProcessOSToolStripMenuItem.Name = "startProcessOSToolStripMenuItem";
            this.startProcessOSToolStripMenuItem.Size = new Size(224, 30);
            this.startProcessOSToolStripMenuItem.Text = "Start Process";
            this.startProcessOSToolStripMenuItem.Click += new EventHandler(this.startProcessOSToolStripMenuItem_Click);
            // 
            // getInstallInfoToolStripMenuItem
            // 
            this.getOSinstallInfoToolStripMenuItem.Name = "getInstallInfoToolStripMenuItem";
            this.getOSinstallInfoToolStripMenuItem.Size = new Size(224, 30);
            this.getOSinstallInfoToolStripMenuItem.Text = "Get Install Info";
            this.getOSinstallInfoToolStripMenuItem.Click += new EventHandler(this.getOSinstallInfoToolStripMenuItem_Click);
            // 
            // testControlsToolStripMenuItem
            // 
            this.testControlsToolStripMenuItem.Name = "testControlsToolStripMenuItem";
            this.testControlsToolStripMenuItem.Size = new Size(224, 30);
            this.testControlsToolStripMenuItem.Text = "Test Controls";
            this.testControlsToolStripMenuItem.Click += new EventHandler(this.proccessOSTFileToolStripMenuItem_Click);
            // 
            // testProtoToolStripMenuItem
            // 
            this.testProtoToolStripMenuItem.Name = "testProtoToolStripMenuItem";
            this.testProtoToolStripMenuItem.Size = new Size(224, 30);
            this.testProtoToolStripMenuItem.Text = "Test Protocols";
            this.testProtoToolStripMenuItem.Click += new EventHandler(this.proccessOST2PSTToolStripMenuItem_Click);
            // 
            // toolStripButtonAdvanceMenu
            // 
            this.toolStripButtonAdvanceMenu.DropDownItems.AddRange(new ToolStripItem[] {
            this.importSelectedFilesToolStripMenuItem});
            this.toolStripButtonAdvanceMenu.Font = new Font("Segoe UI", 10.8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.toolStripButtonAdvanceMenu.Image = ((Image)(resources.GetObject("toolStripButtonAdvanceMenu.Image")));
            this.toolStripButtonAdvanceMenu.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonAdvanceMenu.Name = "toolStripButtonAdvanceMenu";
            this.toolStripButtonAdvanceMenu.Size = new Size(127, 97);
            this.toolStripButtonAdvanceMenu.Text = "Advanced";
            this.toolStripButtonAdvanceMenu.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolStripButtonAdvanceMenu.ButtonClick += new EventHandler(this.toolStripButtonAdvanceMenu_ButtonClick);
            // 
            // importFileToPSTToolStripMenuItem
            // 
            this.importSelectedFilesToolStripMenuItem.Name = "importFileToPSTToolStripMenuItem";
            this.importSelectedFilesToolStripMenuItem.Size = new Size(199, 30);
            this.importSelectedFilesToolStripMenuItem.Text = "Import Selected Files to the OST-PST PDF";
            this.importSelectedFilesToolStripMenuItem.Click += new EventHandler(this.importFileToPSTToolStripMenuItem_Click);
            // 
            // MainWindow
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(928, 665);
            this.Controls.Add(this.toolStripFileMenus);
            this.Controls.Add(this.panel_LogMessageFrame);
            this.Controls.Add(this.tabControl);
            Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new Padding(4);
            this.MinimumSize = new Size(946, 712);
            this.Name = "TelraNix";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Content Upload, Search and Result Converter";
            this.WindowState = FormWindowState.Maximized;
            this.Activated += new EventHandler(this.MainWindow_Activated);
            this.FormClosing += new FormClosingEventHandler(this.MainWindow_FormClosing);
            this.Load += new EventHandler(this.MainWindow_Load);
            this.ResizeBegin += new EventHandler(this.MainWindow_ResizeBegin);
            this.ResizeEnd += new EventHandler(this.MainWindow_ResizeEnd);
            this.SizeChanged += new EventHandler(this.MainWindow_SizeChanged);
            this.tabControl.ResumeLayout(false);
            this.tabPageAdvance.ResumeLayout(false);
            this.tabPageAdvance.PerformLayout();
            this.panelAdvanceSearch.ResumeLayout(false);
            this.panelAdvanceSearch.PerformLayout();
            this.panel_AdvSearch_Common.ResumeLayout(false);
            this.panel_AdvSearch_Common.PerformLayout();
            this.groupBox_LogMessages.ResumeLayout(false);
            this.groupBox_LogMessages.PerformLayout();
            this.label_InfoToolTip.ResumeLayout(false);
            this.label_InfoToolTip.PerformLayout();
            this.statusBarPanel.ResumeLayout(false);
            this.tabPageTelvaren.ResumeLayout(false);
            this.panelCubeMain.ResumeLayout(false);
            this.statusPanel.ResumeLayout(false);
            this.panelFileDetails.ResumeLayout(false);
            ((ISupportInitialize)(this.dataGridViewCubeFileDetails)).EndInit();
            this.tabPageAdobe.ResumeLayout(false);
            this.tabPageAdobe.PerformLayout();
            this.panel_LogMessageFrame.ResumeLayout(false);
            this.panel_LogMessageFrame.PerformLayout();
            this.toolStripFileMenus.ResumeLayout(false);
            this.toolStripFileMenus.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    
        private ToolStripMenuItem Add_Into_MasterDailyCabinetToolStripMenuItem;
        private ToolStripMenuItem Add_Preview_Sync_Options;
        private ToolStripMenuItem addBlankPgsToolStripMenuItem;
        private BackgroundWorker backgroundWorkerFileSelect;
        private BackgroundWorker backgroundWorkerUpload;
        private Button button_MonthBack;
        private Button buttonAdobeExecute;
        private Button buttonClearFile;
        private Button buttonGetLicense;
        private Button buttonOpenFileUp;
        private Button buttonOpenFolder;
        private Button buttonOpenPDF;
        private Button buttonReloadStatus;
        private Button buttonUpdate;
        private Button buttonUploadFile;
        private Button buttonUploadFile2;
        private CheckBox checkBoxCopyAttachmentsToFolder;
        private CheckBox checkBoxCreateImageFiles;
        private CheckBox checkBoxCreateOrphans;
        private CheckBox checkBoxEnableDate;
        private CheckBox checkBoxFolder;
        private CheckBox checkBoxMailFolder;
        private CheckBox checkBoxMessageIDOnly;
        private CheckBox checkBoxPDF;
        private CheckBox checkBoxUseWordTemplate;
        private ToolStripMenuItem clearLogContentToolStripMenuItem;
        private ToolStripMenuItem combinationsToolStripMenuItem;
        private ComboBox comboBox_AdvSearch_FromYear;
        private ComboBox comboBoxMailFolder;
        private ComboBox comboBoxORF;
        private ComboBox comboBoxSKMOI;
        private ToolStripMenuItem ConsoleDebugFlushingToolStripMenuItem;
        private ToolStripMenuItem ConsoleDebugLoggingToolStripMenuItem;
        private ContextMenuStrip contextMenuStripSubject;
        private ContextMenuStrip contextMenuStripTemplate;
        private ContextMenuStrip contextMenuStripTrippleDots;
        private ToolStripMenuItem ConvertPDFConentToPST;
        private DataGridView dataGridViewCubeFileDetails;
        private DataGridViewTextBoxColumn Filename;
        private FolderBrowserDialog folderSelect;
        private DataGridViewTextBoxColumn FullPath;
        private ToolStripMenuItem getMessageTypesToolStripMenuItem;
        private ToolStripMenuItem getOSinstallInfoToolStripMenuItem;
        private GroupBox groupBox_LogMessages;
        private ImageList imageListTabs;
        private ImageList imageListTVLogReport;
        private ImageList imageListTVOST;
        private ToolStripMenuItem importSelectedFilesToolStripMenuItem;
        private Label label17;
        private Label label18;
        private Label label21;
        private Label label_AboutInfo;
        private Label label_AboutTitle;
        private Label label_ActiveBrowserText;
        private Label label_AdvSearchTitle;
        private Label label_BT14_start;
        private Label label_InfoBlue;
        private Label label_InfoFolder;
        private Label label_InfoRedWhite;
        private Panel label_InfoToolTip;
        private Label label_InputFileType;
        private Label label_LogInfo;
        private Label label_msgids;
        private Label label_Sales;
        private Label label_SearchCriteria;
        private Label label_SearchOptions;
        private Label label_Support;
        private Label label_TA1_start;
        private Label label_UploadFile;
        private Label label_Version;
        private Label label_WatchDog;
        private Label label_WatermarkLogs;
        private Label label_Website;
        private Label labelCubePST;
        private Label labelInfoOSTL;
        private LinkLabel linkLabel_Sales;
        private LinkLabel linkLabel_Support;
        private LinkLabel linkLabel_Website;
        private ToolStripMenuItem OE_FolderSelectToolStripMenuItem;
        private OpenFileDialog openFileAdobeDialog;
        private OpenFileDialog openFileIDXDialog;
        private ToolStripMenuItem OST_FolderSelectToolStripMenuItem;
        private ToolStripMenuItem OSTL_FolderSelectToolStripMenuItem_SetOSTLToolStripMenu;
        private Panel panel_AdvSearch_Common;
        private Panel panel_CubePST;
        private Panel panel_LogMessageFrame;
        private Panel panelAdvanceSearch;
        private Panel panelCubeMain;
        private GroupBox panelFileDetails;
        private Panel panelInfoCube2;
        private Panel panelOSTL;
        private Panel panelPST;
        private ToolStripMenuItem previewEBinderHTMLEMailToolStripMenuItem;
        private ToolStripMenuItem ProcessMBD_FolderSelectToolStripMenuItem;
        private ToolStripMenuItem processMBDGBDToolStripMenuItem;
        private ProgressBar progressBar_Busy;
        private ProgressBar progressBar_Busy2;
        private ToolStripMenuItem PST_FolderSelectToolStripMenuItem_SetPSTToolStripMenu;
        private ToolStripMenuItem puSTToolStripMenuItem;
        private DataGridViewButtonColumn RemoveColumn;
        private ToolStripMenuItem removeShortenedLogsToolStripMenuItem;
        private RichTextBox richTextBox_DebugMessage;
        private SaveFileDialog saveFilePDFDialog;
        private ToolStripMenuItem ShowDebugWindowToolStripMenuItem;
        private ToolStripMenuItem startProcessOSToolStripMenuItem;
        private Panel statusBarPanel;
        private Panel statusPanel;
        private ToolStripMenuItem syncTreeXMLToolStripMenu;
        private ToolStripMenuItem syncXMLToolStripMenuItem12;
        private TabControl tabControl;
        private TabPage tabPageAdobe;
        private TabPage tabPageAdvance;
        private TabPage tabPageTelvaren;
        private ToolStripMenuItem testControlsToolStripMenuItem;
        private ToolStripMenuItem testProtoToolStripMenuItem;
        private TextBox textBox17;
        private TextBox textBox4;
        private TextBox textBox_BT14_start;
        private TextBox textBox_Output;
        private TextBox textBox_TA1_start;
        private TextBox textBoxLastName;
        private ToolStripSplitButton toolStripButtonAdvanceMenu;
        private ToolStripSplitButton toolStripButtonFileOptionsMenu;
        private ToolStripSplitButton toolStripButtonOSTOptionsMenu;
        private ToolStripSplitButton toolStripButtonProcessOST;
        private ToolStrip toolStripFileMenus;
        private ToolStripMenuItem toolStripMenu_ProcessContentXML;
        private ToolStripMenuItem toolStripMenuItem10;
        private ToolStripMenuItem toolStripMenuItem11;
        private ToolStripMenuItem toolStripMenuItem13;
        private ToolStripMenuItem toolStripMenuItem14;
        private ToolStripMenuItem toolStripMenuItem15;
        private ToolStripMenuItem toolStripMenuItem16;
        private ToolStripMenuItem toolStripMenuItem9;
        private ToolStripMenuItem toolStripMenuItemCabinet;
        private ToolStripMenuItem toolStripMenuItemOracle;
        private ToolStripMenuItem toolStripMenuItemPreviewXLSX;
        private ToolStripMenuItem toolStripMenuItemXML;
        private ToolStripMenuItem toolStripOpenSelectedFolder;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem toolStriptMenuItemListDirectory;
        private ToolStripMenuItem toStripMenuItemLLBatch2EBinder;
        private TreeView treeViewOST;
        private ToolStripMenuItem VerboseMayhemToolStripMenuItem;
        private ToolStripMenuItem verifyNumberOfNotesToolStripMenuItem;
    }
}
