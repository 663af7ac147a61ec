/*
 * Sets up the main window of the mail converter. The constructor builds the controls, puts a
 * placeholder into the message preview, and reads settings and the licence edition through
 * ProgramConfigSetting. It then calls LoadImapToh5WebMail and attaches the MBOX path grid columns.
 * ProgramConfigSetting builds a per-user registry subkey path by running a stored string through
 * GetBytes, reads the working and temporary folders from that key, and picks the edition from two
 * more values. It leaves the edition in blnTrialVersion, boolCheckLogFile and boolVersionAllowed,
 * and the window title in SoftwareVersion, all as form state that other members of this partial
 * class can read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Aspose.Email.Clients.Exchange;
using Aspose.Email.Clients.Exchange.WebService;
using Aspose.Email.Clients.Imap;
using Aspose.Email.Storage.Mbox;
using Aspose.Email.Storage.Pst;
using Chilkat;
using Domino;
using Microsoft.Win32;
using SautinSoft;
namespace TelraNix
{
	public partial class MainWindow : Form
	{
		private int intExchCountFailedMsg = 0;

		private TreeNode tnExchNode = null;

		private Aspose.Email.PersonalInfo.Contact[] allContacts;

		private Imap chilkatImapClient;

		private ImapClient asposeImapClient;

		private MailBee.ImapMail.Imap mailBeeImapClient;

		private int imapConvertType;

		private FolderInfo selectedIMAPFolder;

		private bool blnIsIMAPFolderExsited;

		private string imapserver;

		private string imapemail;

		private string imappassword;

		private string imapport;

		private NotesSession session = null;

		private NotesDatabase db = null;

		private NotesDatabase dbDocs = null;

		private NotesDatabase dbCategory = null;

		private string LotusCopyDirectory;

		private string NsfDirectoryPath;

		private string NsfFileName;

		private ExchangeMailboxInfo selectedSourceMailbox;

		private ExchangeMailboxInfo selectedTargetMailbox;

		private ExchangeFolderInfo selectedTargetFolder;

		public List<string> ListSelectedPath;

		private int FailedPropertyCount;

		private int MsgCountFnF;

		public string strSourceDirectory;

		private bool boolSourceFileOrDir = false;


		private string UserName;

		private Thread threExchMerge = null;

		private TreeNode tnSelectedTreeNode = null;

		/// <summary>
		/// Starts false, but ProgramConfigSetting sets it true at once and clears it only when the
		/// registry holds a non-empty licence value. While it is true, the trial title is used and
		/// the two option controls stay visible.
		/// </summary>
		private bool blnTrialVersion = false;

		/// <summary>
		/// Paired with boolVersionAllowed to pick the licensed edition: both false, only this one
		/// true, or both true each select a different title in ProgramConfigSetting.
		/// </summary>
		private bool boolCheckLogFile = false;


		private TabPage tabPage2;

		private Button btnrichTxtBrowse;

		private ImageList imageListTree;

		private RichTextBox selectedMimeMessageBody;

		private Button btnEmailTreeExpand;

		private Panel panel9;

		private Label lblLogOnGmail;

		private Panel panel10;

		private Panel panel8;

		private Label label2;

		private Panel panel7;

		private Label lblLogOnOffice365;

		private Panel panel6;

		private Label label7;

		private Button btnLogON;

		private Label label1;

		private Panel panel2;

		private ToolStripMenuItem selectAllToolStripMenuItem;

		private ToolStripSeparator toolStripSeparator4;

		private ToolStripMenuItem expandToolStripMenuItem;

		private ToolStripSeparator toolStripSeparator2;

		private ToolStripMenuItem expandAllChildrenToolStripMenuItem;

		private ToolStripMenuItem stopExpandingToolStripMenuItem;

		private ToolStripSeparator toolStripSeparator3;

		private ToolStripMenuItem toolStripMenuItem1;

		private ToolStripMenuItem toolStripMenuItem2;

		private ContextMenuStrip imageContextMenuStrip;

		private TabPage tabPage3;

		private Label label30;

		private LinkLabel linkIntro;

		private Label label29;

		private LinkLabel linkAbout;

		private Label lblEmailVersion;

		private Label label27;

		private Label label28;

		private Label label26;

		private LinkLabel linkLabel6;


		private SaveFileDialog saveDialogCsv;



		private Panel PSTToh5panel;

		private ComboBox comboBoxFormat;

		private Label lblSelectType;

		private Label lblPSTPath;


		private Label lblHtmlMessage;

		private TextBox pstSelectedEmailsHtmlMessage;

		private Button btnSelectFileOrFolder;

		private Label labelDomainName2;

		private Label lblContinueOpenPst;

		private ComboBox comboPassWorkSource;

		private TextBox pstSelectedMailbox;

		private Label lblselectedMailbox;


		private Panel panel11;

		private Panel panel5;

		private TextBox textBoxSelectedMailboxPath;


		private Label label51;

		private Label label50;

		private Label lblTrayIconDescrp;

		private CheckBox cbSelectAll;

		private Button btnSaveToDisk;

		private Button btnSearchEmail;

		private Button btnRebuildIndexing;

		private Button btnStopIndexing;

		private Label lblIndexingDetail;

		private GroupBox grpBoxConfigImport;

		private Button btnConfigImport;

		private Label lblExplaination;

		private ProgressBar mergeProgressBarMbox;

		private OpenFileDialog openDialogForImportTo;

		private System.ComponentModel.BackgroundWorker threadExpandTreePath;

		private ImageList imageListRTF;

		private TextBox txtFilterEmailBySignature;

		private Label label3;

		private TextBox textBox1;

		private Label label4;

		private CheckBox chkboxReverseSignatureFilter;

		private TabPage tabPage4;




		private ContextMenuStrip configImportLinkedPath;

		private Panel mboxSourcePanel;

		private Panel mboxSourcePanel2;

		private Button btnAddSourceMbox;

		private Button btnRemovebox;

		private GroupBox groupBox1;


		private CheckBox checkBoxTopLevel;

		private Label label6;

		private CheckBox checkBoxShare;

		private ComboBox comboBoxProxyType;

		private CheckBox checkBoxIncSub;

		private ContextMenuStrip ofsizeContextMenuStripMsg;

		private ToolStrip toolStrip1;

		private ToolStripSplitButton toolBarEmailOptions;

		private ToolStripMenuItem btnLightGreyBackground;

		private ToolStripMenuItem btnWhiteBackground;

		private ToolStripMenuItem btnAutoSize;

		private ToolStripSplitButton toolBarEmailSignatureFilter;

		private ToolStripSplitButton toolBarThemes;

		private ToolStripMenuItem btnThemeAficio;

		private ToolStripMenuItem btnThemeAplito;

		private ToolStripMenuItem btnThemeArcticOcean;

		private ToolStripMenuItem btnThemeBelved;

		private ToolStripMenuItem btnThemeBloodymary;

		private ToolStripMenuItem btnThemeBluexmas;

		private ToolStripMenuItem btnThemeCanada;

		private ToolStripMenuItem btnThemeCinDere;

		private ToolStripMenuItem btnThemeCraigwood;

		private ToolStripMenuItem btnThemeDark;

		private ToolStripMenuItem btnThemeDontpanicdairy;

		private ToolStripMenuItem btnThemeEggrhein;

		private ToolStripMenuItem btnThemeFifty;

		private ToolStripMenuItem btnThemeFreeze;

		private ToolStripMenuItem btnThemeGRETA;

		private ToolStripMenuItem btnThemeGreenDream;

		private ToolStripMenuItem btnThemeHighContrast;

		private ToolStripMenuItem btnThemeHotdog;

		private ToolStripMenuItem btnThemeIcecoffee;

		private ToolStripMenuItem btnThemeIMadeThis;

		private ToolStripMenuItem btnThemeIsland;

		private ToolStripMenuItem btnThemeJumboDumbo;

		private ToolStripMenuItem btnThemeLighter;

		private ToolStripMenuItem btnThemeMorana;

		private ToolStripMenuItem btnThemeMoss;

		private ToolStripMenuItem btnThemeMountain;

		private ToolStripMenuItem btnThemePinkLove;

		private ToolStripMenuItem btnThemePriage;

		private ToolStripMenuItem btnThemeProvisong;

		private ToolStripSplitButton toolStripSplitButton1;

		private ToolStripMenuItem toolStripMenuItem3;

		private ToolStripMenuItem toolStripMenuItem4;

		private ToolStripMenuItem toolStripMenuItem5;

		private ToolStripMenuItem toolStripMenuItem6;

		private Label label8;


		private ComboBox comboBox1;

		private CheckBox checkBox2;

		private Label label9;

		private ImageList imageList1;

		private CheckBox checkBox3;

		private CheckBox checkBox4;

		private ToolStripMenuItem toolStripMenuItem7;

		private IEWSClient ewsClient;

		private static System.Net.Security.RemoteCertificateValidationCallback certificateValidationCallback;

		private int ArchiveYesNoOption = 0;

		private bool boolEmailFile = true;

		/// <summary>
		/// Filled from the registry by ProgramConfigSetting, falling back to strCurrentWorkingDir
		/// when that value is missing or empty. Both stay empty when the key does not exist.
		/// </summary>
		private string UserTempDirectory = string.Empty;

		private Random myrandom = new Random();

		private bool boolXNSF = false;

		/// <summary>
		/// Working folder read from the registry, or empty when the value or key is absent.
		/// </summary>
		private string strCurrentWorkingDir = string.Empty;

		private bool boolCheckNotesLog = false;

		private bool boolWriteLogAlready = false;

		private string strSessionTempDir = null;

		private string selectedDirForSave = string.Empty;

		private List<FolderInfoClass> BoxFolderInfoList = new List<FolderInfoClass>();

		private bool hasMboxMultiRootNode = false;

		private bool isCheckingBox = false;

		private int noOftheCheckedBox = 0;

		private List<string> checkedTreeBox = new List<string>();

		private List<string> selectedPathList = new List<string>();

		private bool tnExpanded = false;

		private string userPassword = "";

		/// <summary>
		/// 993 is the standard port for IMAP over TLS and serves as the default here.
		/// </summary>
		private int EmailPort = 993;

		private string Email = "";

		private string Password = "";

		private string Encryption = "";

		private string incomingMailServer = "";

		private string outgoingMailServer = "";

		private PdfVision pdfConvertor = null;

		private int number_of_GMailer_Connection = 0;

		private PersonalStorage pst = null;

		private string strExchServer = string.Empty;

		public ArrayList sourceFiles = new ArrayList();

		public ArrayList sourceDirPaths = new ArrayList();

		private bool onlyIMap = false;

		private string OffsliceFilePathUsed = string.Empty;

		private string strTargetPath = string.Empty;

		public bool blNsfURL = false;

		private string destFileNameMbox = string.Empty;

		private string destFileNameMboxDir = string.Empty;

		private MboxrdStorageWriter mboxToMerge = null;

		private UseOffice objOffice = null;

		private string OffsliePDFFile = string.Empty;

		/// <summary>
		/// Only meaningful in the licensed branch, where it is true only for the edition string
		/// that also sets boolCheckLogFile.
		/// </summary>
		private bool boolVersionAllowed = false;

		private bool IsDbxMerge = false;

		/// <summary>
		/// Chosen from the edition flags and assigned to the form's Text at the end of
		/// ProgramConfigSetting.
		/// </summary>
		private string SoftwareVersion = string.Empty;

		/// <summary>
		/// Registry subkey path under HKEY_CURRENT_USER. It is empty until ProgramConfigSetting
		/// builds it from a transformed string plus a prefix.
		/// </summary>
		private string PCMSCP = string.Empty;

		/// <summary>
		/// Given the same string in both the trial and the licensed branch.
		/// </summary>
		private string strExpiredVersion = string.Empty;

		/// <summary>
		/// Passed unchanged to LoadImapToh5WebMail by the constructor, so its value at construction
		/// time is 3.
		/// </summary>
		private int verifyInternet = 3;

		private Stopwatch stopWatch = new Stopwatch();

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Plain pass-through to ewsClient with no checks, so null can be stored and returned.
		/// </summary>
		public IEWSClient Client
		{
			get
			{
				return this.ewsClient;
			}
			set
			{
				this.ewsClient = value;
			}
		}

		public MainWindow()
		{
			this.AsposeLicenses();
			this.InitializeComponent();
			this.InitializeConversionComponent();
			// Loads a fixed RTF document showing the words Body Preview in Calibri, so the preview
			// box is not blank when the window opens.
			this.selectedMimeMessageBody.Rtf = "{\\rtf1\\ansi\\ansicpg1252\\deff0\\nouicompat\\deflang1033{\\fonttbl{\\f0\\fswiss\\fcharset0 Calibri;}{\\f1\\fmodern\\fprq1\\fcharset0 Courier New;}}\r\n{\\colortbl ;\\red0\\green128\\blue64;}\r\n{\\*\\generator Riched20 10.0.10240}\\viewkind4\\uc1 \r\n\\pard\\widctlpar\\f0\\fs22\\lang9 Body Preview\\par\r\n}\r\n";
			// Must run after InitializeComponent, because it sets Visible on toolbar items and
			// writes the form's Text. The return value is always true.
			bool flag = this.ProgramConfigSetting();
			this.LoadImapToh5WebMail(this.verifyInternet);
			// Columns are appended in this order, so the selection button column ends up at index
			// 2 of dataGridViewCubeFileDetails.
			this.dataGridViewCubeFileDetails.Columns.AddRange(new DataGridViewColumn[]
			{
				this.Filename,
				this.FullPath,
				this.RemoveColumn
			});
		}

		/// <summary>
		/// Starts from trial defaults and changes them only from registry values. A missing key, a
		/// missing licence value, or an exception thrown before the licence value is read all leave
		/// the trial edition. Always returns true.
		/// </summary>
		private bool ProgramConfigSetting()
		{
			// Trial defaults: all three flags true. The licensed branch below clears them and then
			// raises some again.
			this.blnTrialVersion = true;
			this.boolCheckLogFile = true;
			this.boolVersionAllowed = true;
			// The stored string is UTF-8 encoded, XORed byte by byte with 10 in GetBytes, and
			// decoded back. For ASCII input every result byte stays below 128, so it decodes to a
			// string of the same length.
			string s = Strings.Get(3908);
			byte[] bytes = Encoding.UTF8.GetBytes(s);
			byte[] bytes2 = this.GetBytes(bytes, 10);
			this.PCMSCP = Encoding.UTF8.GetString(bytes2);
			// The XOR result is appended to a second stored prefix to form the full subkey path.
			this.PCMSCP = Strings.Get(3923) + this.PCMSCP;
			try
			{
				// OpenSubKey opens the key read-only and returns null when it does not exist. In
				// that case every read is skipped and the trial defaults stand.
				RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(this.PCMSCP);
				bool flag = registryKey == null;
				if (!flag)
				{
					object value;
					bool flag2;
					// Each of the first two reads sits in its own try, so a failure reading the
					// working folder does not stop the temporary folder read.
					try
					{
						value = registryKey.GetValue(Strings.Get(3942));
						flag2 = value != null && value.ToString() != "";
						if (flag2)
						{
							this.strCurrentWorkingDir = value.ToString();
						}
					}
					catch
					{
					}
					try
					{
						value = registryKey.GetValue(Strings.Get(3959));
						flag2 = value != null && value.ToString() != "";
						if (flag2)
						{
							this.UserTempDirectory = value.ToString();
							// The folder is created if missing. If creation throws, the error is
							// swallowed, but UserTempDirectory keeps the registry path anyway.
							bool flag3 = !Directory.Exists(this.UserTempDirectory);
							if (flag3)
							{
								DirectoryInfo directoryInfo = Directory.CreateDirectory(this.UserTempDirectory);
							}
						}
					}
					catch
					{
					}
					try
					{
						// When no usable temporary folder value was read, the working folder is
						// reused. If that is also empty, both remain empty strings.
						flag2 = this.UserTempDirectory.Length == 0;
						if (flag2)
						{
							this.UserTempDirectory = this.strCurrentWorkingDir;
						}
					}
					catch
					{
					}
					// This read is outside the inner try blocks. An exception here jumps to the
					// outer catch before any flag changes, so the trial edition is kept.
					value = registryKey.GetValue(Strings.Get(3974));
					flag2 = value != null && value.ToString() != "";
					if (flag2)
					{
						// A non-empty licence value on its own clears all three flags. With no
						// edition value, or one matching none of the three strings below, the
						// result is the licence with both remaining flags false.
						this.blnTrialVersion = false;
						this.boolCheckLogFile = false;
						this.boolVersionAllowed = false;
						value = registryKey.GetValue(Strings.Get(4001));
						flag2 = (value != null && value.ToString() != "");
						if (flag2)
						{
							string text = string.Empty;
							text = value.ToString();
							// First match: boolCheckLogFile stays false, giving the same flags as
							// an unknown edition.
							bool flag3 = text == Strings.Get(4010);
							if (flag3)
							{
								this.boolCheckLogFile = false;
							}
							else
							{
								// Second match: only boolCheckLogFile is true, which selects the
								// middle licensed title below.
								bool flag4 = text == Strings.Get(4013);
								if (flag4)
								{
									this.boolCheckLogFile = true;
								}
								else
								{
									// Third match: both flags are true, which selects the first
									// licensed title below.
									bool flag5 = text == Strings.Get(4016);
									if (flag5)
									{
										this.boolCheckLogFile = true;
										this.boolVersionAllowed = true;
									}
								}
							}
						}
					}
				}
			}
			catch (Exception)
			{
			}
			// Title selection. Trial uses one string. Licensed uses one of three, depending on
			// boolCheckLogFile and boolVersionAllowed in that precedence.
			bool flag6 = this.blnTrialVersion;
			if (flag6)
			{
				this.strExpiredVersion = Strings.Get(4019);
				this.SoftwareVersion = Strings.Get(4060);
			}
			else
			{
				this.strExpiredVersion = Strings.Get(4019);
				// Checked before boolCheckLogFile alone, because both flags true must win over
				// only boolCheckLogFile true.
				bool flag7 = this.boolCheckLogFile && this.boolVersionAllowed;
				if (flag7)
				{
					this.SoftwareVersion = Strings.Get(4127);
				}
				else
				{
					bool flag8 = this.boolCheckLogFile;
					if (flag8)
					{
						this.SoftwareVersion = Strings.Get(4220);
					}
					else
					{
						this.SoftwareVersion = Strings.Get(4311);
					}
				}
				// These two controls are hidden only in the licensed branch. Trial mode leaves
				// them as InitializeComponent set them.
				this.toolBarEmailSignatureFilter.Visible = false;
				this.toolStripMenuItem5.Visible = false;
			}
			this.Text = this.SoftwareVersion;
			return true;
		}

		/// <summary>
		/// Returns a new array of the same length in which each byte is XORed with iValue. The
		/// input array is not changed, and applying the method twice with the same value restores
		/// the original bytes.
		/// </summary>
		public byte[] GetBytes(byte[] szData, int iValue)
		{
			byte[] array = new byte[szData.Length];
			for (int i = 0; i < szData.Length; i++)
			{
				// Example: byte 0x41 with iValue 10 gives 0x41 ^ 0x0A = 0x4B. For iValue from 0 to
				// 255 the result always fits in a byte. A larger iValue can push it past 255, and
				// Convert.ToByte then throws OverflowException.
				array[i] = Convert.ToByte((int)szData[i] ^ iValue);
			}
			return array;
		}
	}
}
