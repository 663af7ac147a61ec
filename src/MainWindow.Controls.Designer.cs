namespace TelraNix
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Controls that the conversion code uses beside the ones InitializeComponent builds: the
    /// conversion page (type, target, account, options, run button), the source page and the
    /// account compare page.
    /// </summary>
    public partial class MainWindow
    {
        private TabPage tabPageOptions;
        private GroupBox groupBoxOptions;
        private ComboBox comboBoxSelFile;
        private Label labelConvType;
        private ComboBox comboBoxConvType;
        private Label labelTarget;
        private TextBox textBoxPSTTarget;
        private Button buttonBrowse;
        private Label lblUserName;
        private TextBox textBoxLogin;
        private Label lblPassword;
        private TextBox textBoxPassword;
        private Label labelServer;
        private TextBox textBoxServer;
        private Label labelPort;
        private TextBox textBoxPort;
        private Label labelMapUsers;
        private CheckBox checkBoxMapUsers;
        private CheckBox checkBoxPdfPortrait;
        private CheckBox checkBoxPwdRequired;
        private CheckBox cbMsgContainerType;
        private CheckBox CbSingleEmails;
        private CheckBox UseOriginalFolderStructure;
        private CheckBox combineFilesCheckBox;
        private CheckBox checkBoxChilkatImap;
        private CheckBox checkBoxPstPerSource;
        private CheckBox checkBoxSplitPstBySize;
        private ComboBox comboBoxPstSplitSize;
        private ComboBox comboBoxFolderLanguage;
        private Label labelConvSubType;
        private ComboBox comboBoxConvSubType;
        private CheckBox checkBoxFileNaming;
        private ComboBox comboBoxFileNamePattern;
        private CheckBox cbUseFromList_FWdMsg;
        private CheckBox chkEncrypt;
        private LinkLabel lnkPassword;
        private CheckBox chkEncryptExport;
        private LinkLabel lnkPasswordExport;
        private Label lblPasswordExport;
        private Label lblAttachments;
        private LinkLabel lnkSettingsAttachments;
        private Label lblDataTypeNotes;
        private Label lblProgBarNotes;
        private Label lblLinkLocationNotes;
        private CheckBox checkBox5;
        private ProgressBar progressBar1;
        private Label lbl1;
        private Label lbl2;
        private Button buttonConvert;
        private Button buttonBack;
        private Button buttonOptions;
        private Button buttonSettings;
        private Button buttonClose;
        private Button buttonChooseFormat;
        private TabPage tabPageExtra;
        private GroupBox groupBoxPSTFilesSource;
        private TextBox textBoxSourceDir;
        private Button buttonAddFiles;
        private RadioButton radioButtonSingleMBOX;
        private ComboBox comboBoxEMLSource;
        private GroupBox groupBoxNSFFilesSource;
        private Label lblSelectFolderNotes;
        private Label lblSelectFolder;
        private TextBox txtSelectFolder;
        private Button btnSelectFolder;
        private GroupBox groupBoxPSTFilesTarget;
        private GroupBox groupBoxEMLFilesTarget;
        private GroupBox groupBoxNSFFilesTarget;
        private TabPage tabCompare;
        private DataGridView lstAllUserData;
        private ContextMenuStrip contextMenuMailboxes;
        private Button btnCompare;
        private Button btnContinueCompare;
        private Button btnStartCompare;
        private Button btnConnect;
        private Button btnLogin;
        private Button btnLogout;
        private CheckBox chkbxArchive;
        private CheckBox chkbxSkipUpdateSearchExisting;
        private CheckBox chkbxSkipUMigrated;
        private Label lblServer;
        private TextBox caption;
        private OpenFileDialog fileOpenDialog;
        private ToolStripMenuItem cec72c38cf6920086866c6e7425532b5b;
        private ToolStripMenuItem ce06bffd2c67a06faadfffb9b121686af;
        private ToolStripMenuItem c47d15c7e609e5a42a992247602a8812d;
        private ToolStripMenuItem c287517f1416a0fc045fd7d89d0cb4497;
        private ToolStripMenuItem cba8f234a818946b474c7be4abb6323a7;
        private ToolStripMenuItem cdc84566fb0f8ddc503f25eebc1d603d0;
        private ToolStripMenuItem c94172f4ffeef86ea8b35567ea159e037;
        private ToolStripMenuItem c489d9e0795478841388f58421153fd7e;
        private ToolStripMenuItem ce89e0a74da865f96c9a7332c89c6cf6c;
        private ToolStripMenuItem c7f4fc4fdf5fda133f10b1d3a241a81d9;
        private ToolStripMenuItem c78073bd2a3871883ff7eaa95a2f62f52;
        private ToolStripMenuItem c4fb460ae4f9d56e63f34cd09fd8d0979;
        private ToolStripMenuItem c31447bfbf276a620995e3c7cfca168a7;
        private ToolStripMenuItem c28021439da02f5eade40b304ba1d81b8;
        private ToolStripMenuItem c217545f343a563143cd3d2884ecd768b;
        private ToolStripMenuItem cc48a1fa61377c0737e1be06a5b8952a6;


        /// <summary>
        /// Creates the conversion controls and places them on their pages. Runs right after
        /// InitializeComponent.
        /// </summary>
        private void InitializeConversionComponent()
        {
            this.tabPageOptions = new TabPage { Text = "Convert" };
            this.groupBoxOptions = new GroupBox { Text = "Options", Dock = DockStyle.Fill };
            this.comboBoxSelFile = Make<ComboBox>("comboBoxSelFile", "");
            this.comboBoxSelFile.DropDownStyle = ComboBoxStyle.DropDownList;
            for (int type = 0; type <= 29; type++)
            {
                this.comboBoxSelFile.Items.Add(type.ToString());
            }
            this.labelConvType = Make<Label>("labelConvType", "Kind");
            this.comboBoxConvType = Make<ComboBox>("comboBoxConvType", "");
            this.comboBoxConvType.Items.AddRange(new object[] { "0", "1" });
            this.labelTarget = Make<Label>("labelTarget", "Save to");
            this.textBoxPSTTarget = Make<TextBox>("textBoxPSTTarget", "");
            this.textBoxPSTTarget.Width = 420;
            this.buttonBrowse = Make<Button>("buttonBrowse", "Browse...");
            this.lblUserName = Make<Label>("lblUserName", "Account");
            this.textBoxLogin = Make<TextBox>("textBoxLogin", "");
            this.lblPassword = Make<Label>("lblPassword", "Password");
            this.textBoxPassword = Make<TextBox>("textBoxPassword", "");
            this.textBoxPassword.UseSystemPasswordChar = true;
            this.labelServer = Make<Label>("labelServer", "Server");
            this.textBoxServer = Make<TextBox>("textBoxServer", "");
            this.labelPort = Make<Label>("labelPort", "Port");
            this.textBoxPort = Make<TextBox>("textBoxPort", "");
            this.labelMapUsers = Make<Label>("labelMapUsers", "");
            this.checkBoxMapUsers = Make<CheckBox>("checkBoxMapUsers", "Map users to mailboxes");
            this.checkBoxPdfPortrait = Make<CheckBox>("checkBoxPdfPortrait", "Portrait");
            this.checkBoxPwdRequired = Make<CheckBox>("checkBoxPwdRequired", "Password required");
            this.cbMsgContainerType = Make<CheckBox>("cbMsgContainerType", "Container type");
            this.CbSingleEmails = Make<CheckBox>("CbSingleEmails", "Single e-mails");
            this.UseOriginalFolderStructure = Make<CheckBox>("UseOriginalFolderStructure", "Keep folder structure");
            this.combineFilesCheckBox = Make<CheckBox>("combineFilesCheckBox", "No folder per source file");
            this.checkBoxTopLevel = Make<CheckBox>("checkBoxTopLevel", "Into the mailbox root");
            this.checkBoxChilkatImap = Make<CheckBox>("checkBoxChilkatImap", "IMAP");
            this.checkBoxPstPerSource = Make<CheckBox>("checkBoxPstPerSource", "One PST per source");
            this.checkBoxSplitPstBySize = Make<CheckBox>("checkBoxSplitPstBySize", "Split by size");
            this.comboBoxPstSplitSize = Make<ComboBox>("comboBoxPstSplitSize", "");
            this.comboBoxPstSplitSize.Items.AddRange(new object[] { "2 GB", "5 GB", "10 GB" });
            this.comboBoxFolderLanguage = Make<ComboBox>("comboBoxFolderLanguage", "");
            this.comboBoxFolderLanguage.Items.AddRange(new object[] { "0", "1", "2", "3", "4", "5", "6" });
            this.comboBoxFolderLanguage.SelectedIndex = 0;
            this.labelConvSubType = Make<Label>("labelConvSubType", "");
            this.comboBoxConvSubType = Make<ComboBox>("comboBoxConvSubType", "");
            this.comboBoxConvSubType.Items.AddRange(new object[] { "0", "1" });
            this.checkBoxFileNaming = Make<CheckBox>("checkBoxFileNaming", "Naming");
            this.checkBoxFileNaming.CheckedChanged += new EventHandler(this.checkBoxFileNaming_CheckedChanged);
            this.comboBoxFileNamePattern = Make<ComboBox>("comboBoxFileNamePattern", "");
            for (int pattern = 0; pattern <= 9; pattern++)
            {
                this.comboBoxFileNamePattern.Items.Add(pattern.ToString());
            }
            this.comboBoxFileNamePattern.SelectedIndexChanged += new EventHandler(this.comboBoxFileNamePattern_SelectedIndexChanged);
            this.cbUseFromList_FWdMsg = Make<CheckBox>("cbUseFromList_FWdMsg", "Use sender list");
            this.chkEncrypt = Make<CheckBox>("chkEncrypt", "Encrypt");
            this.lnkPassword = Make<LinkLabel>("lnkPassword", "Password");
            this.chkEncryptExport = Make<CheckBox>("chkEncryptExport", "Encrypt export");
            this.lnkPasswordExport = Make<LinkLabel>("lnkPasswordExport", "Password");
            this.lblPasswordExport = Make<Label>("lblPasswordExport", "");
            this.lblAttachments = Make<Label>("lblAttachments", "Attachments");
            this.lnkSettingsAttachments = Make<LinkLabel>("lnkSettingsAttachments", "Settings");
            this.lblDataTypeNotes = Make<Label>("lblDataTypeNotes", "");
            this.lblProgBarNotes = Make<Label>("lblProgBarNotes", "");
            this.lblLinkLocationNotes = Make<Label>("lblLinkLocationNotes", "");
            this.checkBox2 = Make<CheckBox>("checkBox2", "");
            this.checkBox4 = Make<CheckBox>("checkBox4", "");
            this.checkBox5 = Make<CheckBox>("checkBox5", "");
            this.progressBar1 = Make<ProgressBar>("progressBar1", "");
            this.progressBar1.Width = 420;
            this.lbl1 = Make<Label>("lbl1", "");
            this.lbl2 = Make<Label>("lbl2", "");
            this.buttonConvert = Make<Button>("buttonConvert", "Convert");
            this.buttonConvert.Click += new EventHandler(this.buttonConvert_Click);
            this.buttonBack = Make<Button>("buttonBack", "Back");
            this.buttonOptions = Make<Button>("buttonOptions", "Options");
            this.buttonSettings = Make<Button>("buttonSettings", "Settings");
            this.buttonClose = Make<Button>("buttonClose", "Close");
            this.buttonClose.Click += new EventHandler(this.buttonClose_Click);
            this.buttonChooseFormat = Make<Button>("buttonChooseFormat", "Format");
            Flow(this.groupBoxOptions,
                this.comboBoxSelFile, this.labelConvType, this.comboBoxConvType, Break(),
                this.labelTarget, this.textBoxPSTTarget, this.buttonBrowse, this.buttonChooseFormat, Break(),
                this.lblUserName, this.textBoxLogin, this.lblPassword, this.textBoxPassword, Break(),
                this.labelServer, this.textBoxServer, this.labelPort, this.textBoxPort, Break(),
                this.labelMapUsers, this.checkBoxMapUsers, this.checkBoxPdfPortrait, this.checkBoxPwdRequired,
                this.cbMsgContainerType, this.CbSingleEmails, this.UseOriginalFolderStructure, this.combineFilesCheckBox,
                this.checkBoxTopLevel, this.checkBoxChilkatImap, this.checkBoxPstPerSource,
                this.checkBoxSplitPstBySize, this.comboBoxPstSplitSize, this.comboBoxFolderLanguage,
                this.labelConvSubType, this.comboBoxConvSubType, this.checkBoxFileNaming,
                this.comboBoxFileNamePattern, this.cbUseFromList_FWdMsg, this.chkEncrypt, this.lnkPassword,
                this.chkEncryptExport, this.lnkPasswordExport, this.lblPasswordExport, this.lblAttachments,
                this.lnkSettingsAttachments, this.checkBox2, this.checkBox4, this.checkBox5, Break(),
                this.lblDataTypeNotes, this.lblProgBarNotes, this.lblLinkLocationNotes, Break(),
                this.progressBar1, this.lbl1, this.lbl2, Break(),
                this.buttonBack, this.buttonOptions, this.buttonSettings, this.buttonConvert, this.buttonClose);
            this.tabPageOptions.Controls.Add(this.groupBoxOptions);

            this.tabPageExtra = new TabPage { Text = "Sources" };
            this.groupBoxPSTFilesSource = new GroupBox { Text = "PST / OST files", Dock = DockStyle.Top, Height = 90 };
            this.textBoxSourceDir = Make<TextBox>("textBoxSourceDir", "");
            this.textBoxSourceDir.Width = 420;
            this.buttonAddFiles = Make<Button>("buttonAddFiles", "Add files");
            this.radioButtonSingleMBOX = Make<RadioButton>("radioButtonSingleMBOX", "Single file");
            this.comboBoxEMLSource = Make<ComboBox>("comboBoxEMLSource", "");
            Flow(this.groupBoxPSTFilesSource, this.textBoxSourceDir, this.buttonAddFiles, this.radioButtonSingleMBOX, this.comboBoxEMLSource);
            this.groupBoxNSFFilesSource = new GroupBox { Text = "Folder", Dock = DockStyle.Top, Height = 90 };
            this.lblSelectFolderNotes = Make<Label>("lblSelectFolderNotes", "");
            this.lblSelectFolder = Make<Label>("lblSelectFolder", "Folder");
            this.txtSelectFolder = Make<TextBox>("txtSelectFolder", "");
            this.txtSelectFolder.Width = 420;
            this.btnSelectFolder = Make<Button>("btnSelectFolder", "Browse...");
            Flow(this.groupBoxNSFFilesSource, this.lblSelectFolderNotes, Break(), this.lblSelectFolder, this.txtSelectFolder, this.btnSelectFolder);
            this.groupBoxPSTFilesTarget = new GroupBox { Text = "PST target", Dock = DockStyle.Top, Height = 40 };
            this.groupBoxEMLFilesTarget = new GroupBox { Text = "File target", Dock = DockStyle.Top, Height = 40 };
            this.groupBoxNSFFilesTarget = new GroupBox { Text = "Notes target", Dock = DockStyle.Top, Height = 40 };
            this.tabPageExtra.Controls.AddRange(new Control[] { this.groupBoxNSFFilesTarget, this.groupBoxEMLFilesTarget, this.groupBoxPSTFilesTarget, this.groupBoxNSFFilesSource, this.groupBoxPSTFilesSource });

            this.tabCompare = new TabPage { Text = "Accounts" };
            this.lstAllUserData = new DataGridView { Name = "lstAllUserData", Dock = DockStyle.Top, Height = 300, AllowUserToAddRows = false };
            this.lstAllUserData.Columns.Add("User", "User");
            this.lstAllUserData.Columns.Add("Mailbox", "Mailbox");
            this.lstAllUserData.Columns.Add("Rating", "Rating");
            this.contextMenuMailboxes = new ContextMenuStrip(this.components);
            this.btnCompare = Make<Button>("btnCompare", "Import");
            this.btnContinueCompare = Make<Button>("btnContinueCompare", "Continue");
            this.btnStartCompare = Make<Button>("btnStartCompare", "Start");
            this.btnConnect = Make<Button>("btnConnect", "Connect");
            this.btnLogin = Make<Button>("btnLogin", "Log in");
            this.btnLogout = Make<Button>("btnLogout", "Log out");
            this.chkbxArchive = Make<CheckBox>("chkbxArchive", "Archive");
            this.chkbxSkipUpdateSearchExisting = Make<CheckBox>("chkbxSkipUpdateSearchExisting", "Skip existing");
            this.chkbxSkipUMigrated = Make<CheckBox>("chkbxSkipUMigrated", "Skip migrated");
            this.lblServer = Make<Label>("lblServer", "");
            this.caption = Make<TextBox>("caption", "");
            var compareButtons = new Panel { Dock = DockStyle.Fill };
            Flow(compareButtons, this.btnCompare, this.btnContinueCompare, this.btnStartCompare, this.btnConnect, this.btnLogin, this.btnLogout,
                this.chkbxArchive, this.chkbxSkipUpdateSearchExisting, this.chkbxSkipUMigrated, this.lblServer, this.caption);
            this.tabCompare.Controls.AddRange(new Control[] { compareButtons, this.lstAllUserData });

            this.fileOpenDialog = new OpenFileDialog { Multiselect = true };
            this.selectedMimeMessageBody = new RichTextBox { Name = "selectedMimeMessageBody", ReadOnly = true };
            this.toolBarEmailSignatureFilter = new ToolStripSplitButton { Name = "toolBarEmailSignatureFilter" };
            this.toolStripMenuItem5 = new ToolStripMenuItem { Name = "toolStripMenuItem5" };
            this.cec72c38cf6920086866c6e7425532b5b = new ToolStripMenuItem();
            this.ce06bffd2c67a06faadfffb9b121686af = new ToolStripMenuItem();
            this.c47d15c7e609e5a42a992247602a8812d = new ToolStripMenuItem();
            this.c287517f1416a0fc045fd7d89d0cb4497 = new ToolStripMenuItem();
            this.cba8f234a818946b474c7be4abb6323a7 = new ToolStripMenuItem();
            this.cdc84566fb0f8ddc503f25eebc1d603d0 = new ToolStripMenuItem();
            this.c94172f4ffeef86ea8b35567ea159e037 = new ToolStripMenuItem();
            this.c489d9e0795478841388f58421153fd7e = new ToolStripMenuItem();
            this.ce89e0a74da865f96c9a7332c89c6cf6c = new ToolStripMenuItem();
            this.c7f4fc4fdf5fda133f10b1d3a241a81d9 = new ToolStripMenuItem();
            this.c78073bd2a3871883ff7eaa95a2f62f52 = new ToolStripMenuItem();
            this.c4fb460ae4f9d56e63f34cd09fd8d0979 = new ToolStripMenuItem();
            this.c31447bfbf276a620995e3c7cfca168a7 = new ToolStripMenuItem();
            this.c28021439da02f5eade40b304ba1d81b8 = new ToolStripMenuItem();
            this.c217545f343a563143cd3d2884ecd768b = new ToolStripMenuItem();
            this.cc48a1fa61377c0737e1be06a5b8952a6 = new ToolStripMenuItem();

            this.comboBoxSelFile.SelectedIndexChanged += new EventHandler(this.comboBoxSelFile_SelectedIndexChanged);
            this.comboBoxConvType.SelectedIndexChanged += new EventHandler(this.comboBoxConvType_SelectedIndexChanged);
            this.buttonBrowse.Click += new EventHandler(this.cmdBrowse_Click);
            this.checkBoxMapUsers.CheckedChanged += new EventHandler(this.checkBoxMapUsers_CheckedChanged);
            this.radioButtonSingleMBOX.CheckedChanged += new EventHandler(this.radioButtonSingleMBOX_CheckedChanged);
            this.buttonAddFiles.Click += new EventHandler(this.SelectArchive);
            this.btnSelectFolder.Click += new EventHandler(this.btnSelectFolder_Click);
            this.btnCompare.Click += new EventHandler(this.btnCompare_Click);
            this.lstAllUserData.CellClick += new DataGridViewCellEventHandler(this.lstAllUserData_CellClick);
            this.DragEnter += new DragEventHandler(this.MainWindow_DragEnter);
            this.DragDrop += new DragEventHandler(this.MainWindow_DragDrop);
            ToolStripMenuItem exitItem = new ToolStripMenuItem { Name = "exitToolStripMenuItem", Text = "Exit" };
            exitItem.Click += new EventHandler(this.exitToolStripMenuItem_Click);
            this.toolStripButtonFileOptionsMenu.DropDownItems.Add(exitItem);
            this.tabControl.TabPages.Add(this.tabPageOptions);
            this.comboBoxSelFile.SelectedIndex = 0;
            this.tabControl.TabPages.Add(this.tabPageExtra);
        }

        private static T Make<T>(string name, string text) where T : Control, new()
        {
            return new T { Name = name, Text = text, AutoSize = !(typeof(TextBox).IsAssignableFrom(typeof(T)) || typeof(ComboBox).IsAssignableFrom(typeof(T)) || typeof(ProgressBar).IsAssignableFrom(typeof(T))) };
        }

        // An empty full-width control that starts a new row in a flow layout.
        private static Control Break()
        {
            return new Label { Width = 0, Height = 0, Margin = new Padding(0) };
        }

        private static void Flow(Control host, params Control[] controls)
        {
            var flow = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true };
            foreach (Control control in controls)
            {
                flow.Controls.Add(control);
                if (control.Width == 0)
                {
                    flow.SetFlowBreak(control, true);
                }
            }
            host.Controls.Add(flow);
        }
    }
}
