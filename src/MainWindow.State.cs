/*
 * Run state of the window, shared by all its parts.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace TelraNix
{
    public partial class MainWindow
    {
        // Conversion type 0-28 chosen in the type selector.
        private int conversionType;

        // Wizard step: 3 = source tree, 4 = convert.
        private int wizardStep;

        // Stop after the current source file.
        private bool stopRequested;

        // Whole run to be repeated.
        private bool rerunRequested;

        // Set while a run is repeated.
        private bool rerunning;

        // Items failed: a second notice is shown at the end.
        private bool itemsFailed;

        // Folder of the run logs: the working folder, ending with a separator.
        private string LogPath => (this.strCurrentWorkingDir.Length > 0 ? this.strCurrentWorkingDir : Application.StartupPath).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;

        // Caption of every message box: the window title.
        private string messageCaption => this.SoftwareVersion;

        // Worker thread of the running conversion.
        private Thread workerThread;

        // Kind of target: a folder or a data file.
        private string targetKind;

        // Last node added to the source tree by AddTreeNode.
        private TreeNode lastAddedNode;

        private string rootDisplayName;

        // Mailbox language 0-6 of the default folder names.
        private int languageIndex => this.comboBoxFolderLanguage.SelectedIndex;

        // Folder of the HTML templates, ending with a separator.
        private string systemPath = Path.Combine(Application.StartupPath, "Templates") + Path.DirectorySeparatorChar;

        // IMAP account of the online types.
        private string strHost;
        private int iPort;
        private string strUserName;
        private string strPassword;
        private int iImapLibrary;
        private bool bTempFolderCall;

        // User names paired by index with the chosen mailboxes (chosenMailboxes).
        private List<string> nUserName = new List<string>();

        private ref bool c2367eb7acd963d228930fb8935cc8cd9 => ref this.boolCheckLogFile;
        private ref bool ce8051f0e8fc18e14012ed8e9266cfa70 => ref this.boolVersionAllowed;

        private bool bFoldersLoaded;
    }
}
