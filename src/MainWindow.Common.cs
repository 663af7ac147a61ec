/*
 * Members shared by the parts of the window: the delegates, the run-state
 * fields of single parts, the message box over all windows, and the methods that start the work
 * of each conversion type.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Aspose.Email.Clients.Exchange;
using Aspose.Email.Storage.Pst;

namespace TelraNix
{
    public partial class MainWindow
    {
        private delegate void Add(TreeNode parent, string text, int imageIndex, int selectedImageIndex);
        private delegate void FillTreeDelegate();
        private delegate void SetupModeCallback(int mode);
        private delegate void MainThreadSetLabelDelegate(int number);
        private delegate void ContextLabelDelegate(bool visible);
        private delegate void ProgressDifferedDelegate(string text);
        private delegate void ProgressCounterDelegate(int number);
        private delegate void ParsingEmailsDelegate(int number);
        private delegate void SetLabelDelegate(string text);
        private delegate void RefreshingForm();
        private delegate void StartOffice365MigrationCallback();
        private delegate void StartExchangeMigrationCallback();

        // Output store of the PST exporters (MainWindow.PstExport.cs, MainWindow.PstSplit.cs).
        private string outputPstPath;
        private string currentPstPath;
        private string pstDisplayName;
        private string currentSourcePath;
        private int pstSizeLimitIndex => this.comboBoxPstSplitSize.SelectedIndex;
        private bool pstSizeLimitReached;
        private int pstPartNumber;
        private FolderInfo rolloverTopFolder;
        private int contactsWrittenCount;
        private string perFileOutputFolder;

        // File-name pattern 0-9 of BuildMessageFileName.
        private int fileNamePattern;
        private string rootFolderName;

        // Source tree (MainWindow.SourceTree.cs, MainWindow.CheckedSources.cs, MainWindow.Load.cs).
        private TreeNode machineRootNode;
        private string loadedSourcePath;
        private bool sourceIsFolder;
        private bool stopTreeFill;
        private List<string> strSrcFiles_EMLNSF_From = new List<string>();
        private string strOlkDirPath;
        private bool blSetOlkOrNormDir;
        private bool ExpAttchExtFuncDomino;
        private string sourceMode;
        private string sourceFileName;
        private int HtmlHelpTopic;

        // Captions of the account page (MainWindow.SourceTree.cs).
        private string _tabPage = "Accounts";
        private string _text_items_count_1 = " )";
        private string _text_root_folder_name = "(ROOT)";
        private string _text_info_select_storage_file = "Please choose a mailbox for at least one user.";
        private string _text_cancel = "Cancel";
        private string _text_close = "Close";

        // Chosen mailbox per user row, paired by index with nUserName.
        private List<string> chosenMailboxes = new List<string>();
        private string exchangeDestFolder;
        private string currentSourceFileName;
        private ExchangeMailboxInfo signedInMailbox;
        private object notesDbHandle;
        private string notesDbPath;
        private bool imapLogEnabled;

        // Account compare page (MainWindow.AccountMatching.cs).
        private List<string> lstAccounts = new List<string>();
        private string emailDomain = string.Empty;
        private string strProgressName = string.Empty;
        private string strConnectionName;
        private Form cGlobalCancelForm;
        private bool bIsContinue;
        private bool bConnected;
        private bool bLoggedIn;
        private int iFolderCount;

        // Layout state (MainWindow.Run.cs, MainWindow.Layout.cs).
        private int iSelectType;
        private string strDestFileName;
        private string strSourceFileName;
        private bool bDirectoryExists;
        private string statusText;
        private string backupFolder;
        private string reportPath;

        /// <summary>
        /// The account provider of the IMAP upload, read from the conversion type as the sign-in
        /// check of the same types reads it: 19 and 25 Gmail, 21 a plain IMAP account, 26 Lotus
        /// Notes, 27 the POP3 provider's IMAP host, 28 a server of the user's own.
        /// </summary>
        private int iOption
        {
            get
            {
                switch (this.conversionType)
                {
                    case 21: return (int)OPTION.IMAP;
                    case 26: return (int)OPTION.LOTUS;
                    case 27: return (int)OPTION.POP3;
                    case 28: return (int)OPTION.COM_EXCHANGE;
                    default: return (int)OPTION.GMAIL;
                }
            }
        }

        /// <summary>
        /// Message boxes that stay above every window, also when a worker thread shows them.
        /// </summary>
        internal static class TopMostMessageBox
        {
            public static DialogResult Show(string message, string title)
            {
                return Show(message, title, MessageBoxButtons.OK);
            }

            public static DialogResult Show(string message, string title, MessageBoxButtons buttons)
            {
                using (Form owner = new Form { TopMost = true, ShowInTaskbar = false, FormBorderStyle = FormBorderStyle.None, Size = new System.Drawing.Size(1, 1) })
                {
                    owner.Show();
                    return MessageBox.Show(owner, message, title, buttons);
                }
            }
        }

        private static class LogTexts
        {
            public const string ItemsOfPrefix = "Items of ";
        }

        /// <summary>
        /// Undoes the lock that the start of a run put on the window: the run button gets its
        /// caption back and the buttons and account boxes are usable again.
        /// </summary>
        private void EnableControls()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(this.EnableControls));
                return;
            }
            this.buttonConvert.Text = StringTable.Instance.Get(4458);
            this.buttonSettings.Enabled = true;
            this.buttonBack.Visible = true;
            this.buttonOptions.Visible = true;
            this.buttonOptions.Enabled = true;
            this.buttonClose.Enabled = true;
            this.textBoxLogin.Enabled = true;
            this.textBoxPassword.Enabled = true;
            this.textBoxServer.Enabled = true;
            this.buttonChooseFormat.Enabled = true;
            this.UpdateStatus(-2);
        }

        /// <summary>
        /// As EnableControls, and removes the session's temporary folder. Never throws: it runs
        /// inside catch blocks.
        /// </summary>
        private void DeleteTemporaryFolder()
        {
            try
            {
                this.EnableControls();
                if (this.UserTempDirectory.Length > 0 && this.UserTempDirectory != this.strCurrentWorkingDir && Directory.Exists(this.UserTempDirectory))
                {
                    Directory.Delete(this.UserTempDirectory, true);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Progress of a run: -1 before a long step (the bar runs without an end), -2 after it
        /// (the bar stops and empties), any other value sets the bar.
        /// </summary>
        private void UpdateStatus(int status)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<int>(this.UpdateStatus), status);
                return;
            }
            if (status == -1)
            {
                this.progressBar1.Style = ProgressBarStyle.Marquee;
                this.progressBar1.Visible = true;
            }
            else if (status < -1)
            {
                this.progressBar1.Style = ProgressBarStyle.Blocks;
                this.progressBar1.Value = 0;
            }
            else
            {
                this.progressBar1.Style = ProgressBarStyle.Blocks;
                this.progressBar1.Value = Math.Min(status, this.progressBar1.Maximum);
            }
        }

        /// <summary>Sets the destination folder path: the server folder made for the run goes into the target box.</summary>
        private void setDestinationFolderPath(string folder)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<string>(this.setDestinationFolderPath), folder);
                return;
            }
            this.textBoxPSTTarget.Text = folder;
        }

        // Thread start and thread body of the online types.
        private void StartTransferThread()
        {
            this.workerThread = new Thread(this.ImapTransfer);
            this.workerThread.Start();
        }

        // PST sources take mode 11, OST sources mode 24.
        private void CopyStoresToMailbox()
        {
            if (this.sourceFiles.Count > 0 && Path.GetExtension(this.sourceFiles[0].ToString()).Equals(".ost", StringComparison.OrdinalIgnoreCase))
            {
                this.EWSOST2ExchRecursiveCopyDirStructure();
            }
            else
            {
                this.EWSPST2ExchRecursiveCopyDirStructure();
            }
        }

        // Thread bodies of the offline conversion types that share one dispatcher branch (buttonConvert_Click).
        private void StartType2Or3Or11()
        {
            if (this.conversionType == 3)
            {
                this.ExportOLKtoMBOX();
            }
            else if (this.conversionType == 11)
            {
                this.EWSPST2ExchRecursiveCopyDirStructure();
            }
            else
            {
                this.Start_Mbox_to_PST();
            }
        }

        private void StartProcessingMethod6Or7()
        {
            if (this.conversionType == 7)
            {
                this.StartProcessingMethod7();
            }
            else
            {
                this.StartProcessingMethod6();
            }
        }

        /// <summary>Shows the program's version in the about page.</summary>
        private void LoadVersionInfo()
        {
            this.label_Version.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version.ToString(2);
        }

        /// <summary>
        /// Removes the downloaded-file mark (the Zone.Identifier stream) from the program's
        /// libraries, so that they load without a security prompt. True when every mark is gone.
        /// </summary>
        private bool UnblockLibraries()
        {
            bool unblocked = true;
            foreach (string library in Directory.GetFiles(Application.StartupPath, "*.dll"))
            {
                try
                {
                    File.Delete(library + ":Zone.Identifier");
                }
                catch
                {
                    unblocked = false;
                }
            }
            return unblocked;
        }

        /// <summary>The IMAP-to-webmail page is not part of this window: there is nothing to load.</summary>
        private void LoadImapToh5WebMail(int attempts)
        {
        }

        /// <summary>True when a name on the internet can be resolved.</summary>
        private bool IsInternetAvailable
        {
            get
            {
                try
                {
                    return Dns.GetHostAddresses("www.microsoft.com").Length > 0;
                }
                catch
                {
                    return false;
                }
            }
        }

        /// <summary>Reads the edition again before the user is asked for a target.</summary>
        private void UpdateLicenseQuestions()
        {
            this.ProgramConfigSetting();
        }

        /// <summary>Opens the Notes session used by the Notes conversion types.</summary>
        private bool ConnectToNotesDB()
        {
            try
            {
                this.session = new Domino.NotesSessionClass();
                this.session.Initialize("");
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>Applies the captions of the chosen conversion type again.</summary>
        private void setLanguage()
        {
            this.comboBoxSelFile_SelectedIndexChanged(this, EventArgs.Empty);
        }

        /// <summary>Ends the program after the user confirmed quitting at the given wizard step.</summary>
        private void CloseApp(int step)
        {
            this.FormClosing -= this.MainWindow_FormClosing;
            Application.Exit();
        }
    }

    internal static class CRC32
    {
        private static readonly uint[] Table = BuildTable();

        private static uint[] BuildTable()
        {
            uint[] table = new uint[256];
            for (uint n = 0; n < 256; n++)
            {
                uint c = n;
                for (int k = 0; k < 8; k++)
                {
                    c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
                }
                table[n] = c;
            }
            return table;
        }

        /// <summary>The CRC-32 of the ZIP format (polynomial 0xEDB88320).</summary>
        public static uint Get_CRC32(byte[] data)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in data)
            {
                crc = Table[(crc ^ b) & 0xFF] ^ (crc >> 8);
            }
            return crc ^ 0xFFFFFFFF;
        }
    }
}
