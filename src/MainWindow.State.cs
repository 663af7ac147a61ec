/*
 * Run state of the window. Each piece of state is held once; the other names under which the
 * parts of the window read or write the same thing forward to that holder.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Aspose.Email.Clients.Exchange;
using Aspose.Email.Storage.Pst;

namespace TelraNix
{
    public partial class MainWindow
    {
        // Conversion type 0-28 chosen in the type selector.
        private int conversionType;
        private ref int c7b37f88abe17e624b86675cca90b53aa => ref this.conversionType;
        private ref int iConvertType => ref this.conversionType;
        private ref int iDataTypeTask => ref this.conversionType;
        private ref int iRunTab => ref this.conversionType;

        // Wizard step: 3 = source tree, 4 = convert.
        private int wizardStep;
        private ref int cdbecdccd833e3e15a2e3ff895ffd0aa6 => ref this.wizardStep;
        private ref int iComboConvertFile => ref this.wizardStep;

        // Stop after the current source file.
        private bool pauseRequested;
        private ref bool cfc5d0d269fe89d1e4ee3b0b4ca213321 => ref this.pauseRequested;
        private ref bool bLogInFile => ref this.pauseRequested;
        private ref bool bComplete => ref this.pauseRequested;

        // Whole run to be repeated (set by the engine).
        private bool AbortMessage;
        private ref bool ca7a4ae8b7c827e628abe0e66351cfed3 => ref this.AbortMessage;
        private ref bool bFail => ref this.AbortMessage;

        // Set while a run is repeated.
        private bool RetryMessage;
        private ref bool c4f6b24ec3824c0e5e96f2a49ac14604e => ref this.RetryMessage;
        private ref bool taskComplete => ref this.RetryMessage;

        // Items failed: a second notice is shown at the end.
        private bool CompleteMessage;
        private ref bool cbe69d7d0b961c04648363dcf653a110c => ref this.CompleteMessage;
        private ref bool bCombineFiles => ref this.CompleteMessage;

        // Folder of the run logs: the working folder, ending with a separator.
        private string LogPath => (this.strCurrentWorkingDir.Length > 0 ? this.strCurrentWorkingDir : Application.StartupPath).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
        private string c6492e39bf7aaa64307ad46e30ffbfda6 => this.LogPath;
        private string appFolder => this.LogPath;
        private string sWorkingDir => this.LogPath;
        private string tempFolder => this.UserTempDirectory;

        // Caption of every message box: the window title.
        private string messageCaption => this.SoftwareVersion;
        private string ce47e7baa2be70da5f2542222153791f1 => this.messageCaption;
        private string strMessageCaption => this.messageCaption;
        private string strMessageBoxCaption => this.messageCaption;
        private string CAPTION => this.messageCaption;
        private string MainWindow_Title => this.messageCaption;
        private string Mtitle => this.messageCaption;
        private string strFileNamePrefix => this.messageCaption;

        // Worker thread of the running conversion.
        private Thread workerThread;
        private ref Thread c6e03b2062496acbbba2af2c6fb106ef0 => ref this.workerThread;
        private ref Thread threadMain => ref this.workerThread;
        private ref Thread backgrndThread => ref this.workerThread;

        // Kind of target: a folder or a data file.
        private string targetKind;
        private ref string strExtFileType => ref this.targetKind;

        private ref bool c976e6d2051d2b1677879936071fd7ddd => ref this.boolSourceFileOrDir;
        private ref bool fileAdded => ref this.boolSourceFileOrDir;

        // Last node added to the source tree by Add1.
        private TreeNode newPstNode;
        private ref TreeNode c284f77a25064b475f81ce565146d22aa => ref this.newPstNode;

        private string rootDisplayName;
        private ref string cbef8a5b1ce9d06a3ee78443c67b88160 => ref this.rootDisplayName;

        // Mailbox language 0-6 of the default folder names.
        private int languageIndex => this.c15c70c37291a758ebc56c56d50633c6e.SelectedIndex;
        private int cdc1bde1c8cad0b27ef0ccef0f5ba0ad6 => this.languageIndex;

        // Folder of the HTML templates, ending with a separator.
        private string systemPath = Path.Combine(Application.StartupPath, "Templates") + Path.DirectorySeparatorChar;
        private string c98efb3a8ef037a74444d89743b902993 => this.systemPath;

        private System.Random c26785304fb4f3c8370eaf944528f17e5 => this.myrandom;

        // IMAP account of the online types.
        private string strHost;
        private int iLidCode;
        private string strUserName;
        private string strPassword;
        private int bFormatOption;
        private bool bTempFolderCall;
        private ref string c272488aba12f9d5bd01b5f5e03548a9c => ref this.strHost;
        private ref int c5a3720a239092e4fa8d26ea484e92362 => ref this.iLidCode;
        private ref string c84d8f5197155bbf1e1817d9bdcb30854 => ref this.strUserName;
        private ref string c5b3c36f87d39afbc354092068c3fee9c => ref this.strPassword;
        private ref int c15f82f526e75a63d1db52ca641be5832 => ref this.bFormatOption;
        private ref bool c4b6b876b8072d4edfe4cfa5d5c8ef831 => ref this.bTempFolderCall;
        private ref Chilkat.Imap c4f1ac026010fd6a6a4427e723ed8483d => ref this.ImapClient;
        private ref Aspose.Email.Clients.Imap.ImapClient c1106f56f63398996c37be7bbd332aeeb => ref this.ImapClientIEmailConverter;
        private ref MailBee.ImapMail.Imap cfe358bb92d95ae60c8d893905adb9e5d => ref this.ImapClientMBEEMailConverter;

        private ref Domino.NotesSession c03f1b69573969c92fd8271f69164aa5a => ref this.session;
        private ref Domino.NotesDatabase c7d6846a51509e4a317dd58793d61cd16 => ref this.db;

        private ref ExchangeMailboxInfo c83928f2293f0f67d0b19b8e79ef0622d => ref this.selectedTargetMailbox;
        private ref ExchangeFolderInfo cc6eb3bd4e74436bec56f97dcf69f7359 => ref this.selectedTargetFolder;
        private ref Aspose.Email.PersonalInfo.Contact[] searchContacts => ref this.allContacts;

        // User names paired by index with the chosen mailboxes (c472e618...).
        private List<string> nUserName = new List<string>();
        private ref List<string> cd27b843925c3bf4fb23d5a08341cfe7b => ref this.nUserName;

        private ref PersonalStorage c0777ef5a4c9f06f0b03e4499f3e2a258 => ref this.pst;
        private ref SautinSoft.PdfVision ca16b0754c35f08cf3d674eba095482d5 => ref this.pdfConvertor;
        private ref SautinSoft.UseOffice ca4a67a86cca3965f6f8ce017937fad14 => ref this.objOffice;
        private ref bool c2367eb7acd963d228930fb8935cc8cd9 => ref this.boolCheckLogFile;
        private ref bool ce8051f0e8fc18e14012ed8e9266cfa70 => ref this.boolVersionAllowed;

        private bool bFoldersLoaded;
        private ref bool c5f183928e9a97427bda0a26d2e750253 => ref this.bFoldersLoaded;
    }
}
