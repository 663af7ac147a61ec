/*
 * Checks the entered credentials, picks an IMAP host and port for the account type in iOption,
 * logs in, makes sure the folder named in textBoxPSTTarget exists on the server, and then starts a worker
 * thread running ImapTransfer. GmailOption first calls Check_Connect_To_Server, which does
 * all of this with MailBee's Imap class, and only when that returns false repeats the same steps
 * with Aspose's ImapClient. Both paths write shared form state: strHost, iPort, strUserName,
 * strPassword and bTempFolderCall, with iImapLibrary recording which library path succeeded. Each
 * path retries on alternate hosts for POP3 and LOTUS before it shows a warning and calls EnableControls.
 * StartThreadMain must run on the UI thread, so it re-invokes itself through the form when it is
 * called from another thread.
 */
using System;
using System.Windows.Forms;
using System.Threading;

//MailBee.Net dll 
using MailBee.ImapMail;
using Aspose.Email.Clients.Imap;

namespace TelraNix {
    public partial class MainWindow : Form {
        /// <summary>
        /// Serves every account type, not only the one in its name, because iOption picks the host,
        /// port and login suffix. It starts the thread only after one connection attempt has
        /// finished its folder check, and returns early on blank credentials, blank Exchange
        /// settings, or when every fallback host fails.
        /// </summary>
        public void GmailOption() {
            // Set again below only when this run's folder needed the prefix.
            this.bTempFolderCall = false;
            // A true result means MailBee already connected, logged in and prepared the folder, so
            // the Aspose path is skipped entirely and iImapLibrary is set to 1 to record that.
            if (Check_Connect_To_Server()) {
                iImapLibrary = 1;
                StartThreadMain();
                return;
            }
            Aspose.Email.Clients.Imap.ImapClient _objImapClient = null;
            // Zero marks that the Aspose path is the one in use from here on.
            iImapLibrary = 0;
            try {
                // Trim is used only for this emptiness test. The untrimmed text is what is stored
                // into strUserName and strPassword below, so " user " passes the test and is sent
                // with its spaces.
                if ((this.textBoxLogin.Text.Trim() == string.Empty) || (this.textBoxPassword.Text.Trim() == string.Empty)) {
                    string _szMsg = string.Empty;
                    if (iOption == (int)OPTION.GMAIL) _szMsg = CaptionWindow.HOST_GMAIL_BLANK;
                    else if (iOption == (int)OPTION.LOTUS) _szMsg = CaptionWindow.HOST_LOTUS_BLANK;
                    else if (iOption == (int)OPTION.POP3) _szMsg = CaptionWindow.HOST_POP_BLANK;
                    else if (iOption == (int)OPTION.IMAP) _szMsg = CaptionWindow.HOST_IMAP_BLANK;
                    else if (iOption == (int)OPTION.MSEXCHANGE) _szMsg = CaptionWindow.HOST_EXCHANGE_BLANK;
                    else if (iOption == (int)OPTION.COM_EXCHANGE) _szMsg = CaptionWindow.HOST_COM_EXCHANGE_BLANK;
                    MessageBoxButtons _btnMsgBox = MessageBoxButtons.OK;
                    DialogResult _result = MessageBox.Show(_szMsg, messageCaption, _btnMsgBox, MessageBoxIcon.Warning);
                    EnableControls();
                    return;
                }
                // Holds the target folder name. It may be replaced by a prefixed name if the
                // server refuses to create it, and it is re-read from textBoxPSTTarget before every
                // retry.
                string szFolder = textBoxPSTTarget.Text;
                try {
                    UpdateStatus(-1);
                    string loginSuffix = string.Empty;
                    // Each fixed host uses port 993 in iPort. GMAIL and IMAP share one host and
                    // one login suffix, and MSEXCHANGE uses its own suffix. POP3 and LOTUS use no
                    // suffix, so their login names are sent as typed.
                    if ((iOption == (int)OPTION.GMAIL) || (iOption == (int)OPTION.IMAP)) {
                        loginSuffix = CaptionWindow.FOLDER_GMAIL;
                        strHost = CaptionWindow.BASIC_HOST_GMAIL;
                        this.iPort = 993;
                    } else if (iOption == (int)OPTION.MSEXCHANGE) {
                        loginSuffix = CaptionWindow.FOLDER_IMAP;
                        strHost = CaptionWindow.BASIC_HOST_EXCHANGE;
                        this.iPort = 993;
                    } else if (iOption == (int)OPTION.POP3) {
                        loginSuffix = string.Empty;
                        strHost = CaptionWindow.BASIC_HOST_POP;
                        this.iPort = 993;
                    } else if (iOption == (int)OPTION.LOTUS) {
                        loginSuffix = string.Empty;
                        strHost = CaptionWindow.BASIC_HOST_LOTUS;
                        this.iPort = 993;
                    } else if (iOption == (int)OPTION.COM_EXCHANGE) {
                        // COM_EXCHANGE takes both host and port from the form, so it warns and
                        // stops when either field is blank. The server field is checked first, so
                        // its message wins when both are blank.
                        if ((textBoxServer.Text.Trim() == string.Empty) || (textBoxPort.Text.Trim() == string.Empty)) {
                            string _szMessage = string.Empty;
                            if (textBoxServer.Text.Trim() == string.Empty) _szMessage = CaptionWindow.EXCHANGE_SOAP_BLANK;
                            else _szMessage = CaptionWindow.EXCHANGE_PORT_BLANK;
                            MessageBoxButtons _btnMsgBox = MessageBoxButtons.OK;
                            DialogResult _result = MessageBox.Show(_szMessage, messageCaption, _btnMsgBox, MessageBoxIcon.Warning);
                            EnableControls();
                            return;
                        }
                        loginSuffix = string.Empty;
                        strHost = textBoxServer.Text;
                        // int.TryParse sets iPort to 0 when the text is not a whole number; for
                        // example "99a" gives port 0 and the connection attempt then goes on with
                        // that value.
                        int.TryParse(textBoxPort.Text, out this.iPort);
                    }
                    strUserName = textBoxLogin.Text;
                    strPassword = textBoxPassword.Text;
                    string loginName = strUserName;
                    // The suffix is appended only when the lower-cased, trimmed login does not
                    // already contain it. For the types whose loginSuffix is empty, Contains
                    // returns true, so the login is used unchanged. loginName keeps the name
                    // actually used so it can be saved afterwards.
                    if (strUserName.ToLower().Trim().Contains(loginSuffix)) {
                        _objImapClient = new ImapClient(strHost, iPort, loginName, strPassword);
                    } else {
                        _objImapClient = new ImapClient(strHost, iPort, loginName + loginSuffix, strPassword);
                        loginName = loginName + loginSuffix;
                    }
                    // Both limits are 40000 ms, that is 40 seconds, for the first host; the
                    // fallback attempts below allow only 15 seconds.
                    _objImapClient.Timeout = 40000;
                    _objImapClient.ConnectionTimeout = 40000;
                    // This is the first server request. Any failure here, in the constructor, or
                    // in the folder steps below jumps to the fallback handler.
                    ImapFolderInfo fi = _objImapClient.GetFolderInfo("Inbox");
                    // A missing folder is created. If creating it throws, the name is retried with
                    // CaptionWindow.PREFIX_FOLDER in front, and bTempFolderCall is set only when
                    // that prefixed name was created. If the second create throws too, control
                    // goes to the fallback handler.
                    if (_objImapClient.ExistFolder(szFolder) == false) {
                        try {
                            _objImapClient.CreateFolder(szFolder);
                        } catch {
                            szFolder = CaptionWindow.PREFIX_FOLDER + szFolder;//Check that the folder has the export name
                            _objImapClient.CreateFolder(szFolder);
                            //Puts the joined folder name in the target field
                            setDestinationFolderPath(szFolder);
                            this.bTempFolderCall = true;
                        }
                    }

                    // The client is disposed once the folder check is done, so this attempt leaves
                    // no session open.
                    _objImapClient.Dispose();
                    // Saved only after success, so strUserName holds the login with any appended
                    // suffix; when this block fails, strUserName keeps the text as typed.
                    strUserName = loginName;
                } catch (Exception) {

                    // The first fallback changes the host only for POP3 and LOTUS. Every other
                    // type retries the same host and port, this time logging in with strUserName
                    // as typed, without the suffix.
                    if (iOption == (int)OPTION.POP3) {
                        strHost = CaptionWindow.BASIC_HOST_IMAP;
                        this.iPort = 993;
                    } else if (iOption == (int)OPTION.LOTUS) {
                        strHost = CaptionWindow.ALT_HOST_LOTUS;
                        this.iPort = 993;
                    }
                    try {
                        // Reset because the failed attempt may already have replaced szFolder with
                        // its prefixed form.
                        szFolder = textBoxPSTTarget.Text;
                        _objImapClient?.Dispose();
                        _objImapClient = new ImapClient(strHost, iPort, strUserName, strPassword);
                        // The fallback attempts allow 15 seconds each, against 40 for the first
                        // host.
                        _objImapClient.Timeout = 15000;
                        _objImapClient.ConnectionTimeout = 15000;
                        ImapFolderInfo fi = _objImapClient.GetFolderInfo("Inbox");
                        if (_objImapClient.ExistFolder(szFolder) == false) {
                            try {
                                _objImapClient.CreateFolder(szFolder);
                            } catch {
                                szFolder = CaptionWindow.PREFIX_FOLDER + szFolder;

                                _objImapClient.CreateFolder(szFolder);
                                setDestinationFolderPath(szFolder);
                                this.bTempFolderCall = true;
                            }
                        }
                        _objImapClient.Dispose();
                    } catch {
                        _objImapClient?.Dispose();
                        // Every type except LOTUS gives up at this point with a warning chosen by
                        // type, calls EnableControls and returns without starting the thread. LOTUS gets
                        // one more host.
                        if (iOption != (int)OPTION.LOTUS) {
                            MessageBoxButtons _btnMsgBox = MessageBoxButtons.OK;
                            if ((iOption == (int)OPTION.GMAIL) || (iOption == (int)OPTION.IMAP)) {
                                DialogResult _result = MessageBox.Show(CaptionWindow.NORMAL_LIB_01, messageCaption, _btnMsgBox, MessageBoxIcon.Warning);
                            } else if (iOption == (int)OPTION.MSEXCHANGE) {
                                DialogResult _result = MessageBox.Show(CaptionWindow.NORMAL_LIB_02, messageCaption, _btnMsgBox, MessageBoxIcon.Warning);
                            } else if ((iOption == (int)OPTION.POP3) || (iOption == (int)OPTION.LOTUS) || (iOption == (int)OPTION.COM_EXCHANGE)) {
                                DialogResult _result = MessageBox.Show(CaptionWindow.NORMAL_LIB_03, messageCaption, _btnMsgBox, MessageBoxIcon.Warning);
                            }
                            EnableControls();
                            return;
                        } else {
                            // The third and last host is used for LOTUS only, again on port 993.
                            strHost = CaptionWindow.ALT_HOST_LOTUS_2;
                            this.iPort = 993;
                            try {
                                szFolder = textBoxPSTTarget.Text;
                                _objImapClient?.Dispose();
                                _objImapClient = new ImapClient(strHost, iPort, strUserName, strPassword);
                                _objImapClient.Timeout = 15000;
                                _objImapClient.ConnectionTimeout = 15000;
                                ImapFolderInfo fi = _objImapClient.GetFolderInfo("Inbox");
                                if (_objImapClient.ExistFolder(szFolder) == false) {
                                    try {
                                        _objImapClient.CreateFolder(szFolder);
                                    } catch {
                                        szFolder = CaptionWindow.PREFIX_FOLDER + szFolder;

                                        _objImapClient.CreateFolder(szFolder);
                                        setDestinationFolderPath(szFolder);
                                        this.bTempFolderCall = true;
                                    }
                                }
                                _objImapClient.Dispose();
                            } catch {
                                _objImapClient?.Dispose();
                                // When this last LOTUS host also fails, the LOTUS branch of the
                                // chain below shows NORMAL_LIB_03.
                                MessageBoxButtons _btnMsgBox = MessageBoxButtons.OK;
                                if ((iOption == (int)OPTION.GMAIL) || (iOption == (int)OPTION.IMAP)) {
                                    DialogResult _result = MessageBox.Show(CaptionWindow.NORMAL_LIB_01, messageCaption, _btnMsgBox, MessageBoxIcon.Warning);
                                } else if (iOption == (int)OPTION.MSEXCHANGE) {
                                    DialogResult _result = MessageBox.Show(CaptionWindow.NORMAL_LIB_02, messageCaption, _btnMsgBox, MessageBoxIcon.Warning);
                                } else if ((iOption == (int)OPTION.POP3) || (iOption == (int)OPTION.LOTUS) || (iOption == (int)OPTION.COM_EXCHANGE)) {
                                    DialogResult _result = MessageBox.Show(CaptionWindow.NORMAL_LIB_03, messageCaption, _btnMsgBox, MessageBoxIcon.Warning);
                                }
                                EnableControls();
                                return;
                            }
                        }
                    }
                }
                // Reached only when one of the attempts finished its folder check without
                // throwing.
                StartThreadMain();
            } catch (Exception) {
                // Any other exception on this path shows the generic warning and calls EnableControls, so
                // the thread is not started.
                MessageBoxButtons _btnMsgBox = MessageBoxButtons.OK;
                MessageBox.Show(CaptionWindow.HOST_COMMON_LIB, messageCaption, _btnMsgBox, MessageBoxIcon.Warning);
                EnableControls();
            }
        }

        /// <summary>
        /// Returns true when MailBee connected, logged in and found or created the folder on one of
        /// up to three hosts. Inside, attemptFailed set to true means the current attempt failed and
        /// the next host should be tried.
        /// </summary>
        private bool Check_Connect_To_Server() {
            MailBee.ImapMail.Imap imap = null;
            bool attemptFailed = false;
            // Blank credentials return false at once; GmailOption then checks the same fields and
            // shows the warning.
            if ((this.textBoxLogin.Text.Trim() == string.Empty) || (this.textBoxPassword.Text.Trim() == string.Empty)) {
                return false;
            }
            string szFolder = textBoxPSTTarget.Text;
            try {
                UpdateStatus(-1);
                string loginSuffix = string.Empty;
                // Uses the same host, port and suffix table as the Aspose path in GmailOption, so
                // a change to one table must be repeated in the other.
                if ((iOption == (int)OPTION.GMAIL) || (iOption == (int)OPTION.IMAP)) {
                    loginSuffix = CaptionWindow.FOLDER_GMAIL;
                    strHost = CaptionWindow.BASIC_HOST_GMAIL;
                    this.iPort = 993;
                } else if (iOption == (int)OPTION.MSEXCHANGE) {
                    loginSuffix = CaptionWindow.FOLDER_IMAP;
                    strHost = CaptionWindow.BASIC_HOST_EXCHANGE;
                    this.iPort = 993;
                } else if (iOption == (int)OPTION.POP3) {
                    loginSuffix = string.Empty;
                    strHost = CaptionWindow.BASIC_HOST_POP;
                    this.iPort = 993;
                } else if (iOption == (int)OPTION.LOTUS) {
                    loginSuffix = string.Empty;
                    strHost = CaptionWindow.BASIC_HOST_LOTUS;
                    this.iPort = 993;
                } else if (iOption == (int)OPTION.COM_EXCHANGE) {
                    // Blank settings: GmailOption checks them again and shows the warning.
                    if ((textBoxServer.Text.Trim() == string.Empty) || (textBoxPort.Text.Trim() == string.Empty)) {
                        return false;
                    }
                    loginSuffix = string.Empty;
                    strHost = textBoxServer.Text;
                    // As on the Aspose path, text that does not parse gives port 0.
                    int.TryParse(textBoxPort.Text, out this.iPort);
                }
                strUserName = textBoxLogin.Text;
                strPassword = textBoxPassword.Text;
                string loginName = strUserName;

                imap = new MailBee.ImapMail.Imap();
                // Connect reports failure through its return value, while thrown errors are caught
                // by the handler around this attempt.
                if (imap.Connect(strHost, iPort)) {
                    bool loggedIn = false;
                    // Tests the textbox text, which equals loginName at this point, so the
                    // suffix rule matches the Aspose path.
                    if (textBoxLogin.Text.ToLower().Trim().Contains(loginSuffix)) {
                        loggedIn = imap.Login(loginName, strPassword);
                    } else {
                        loggedIn = imap.Login(loginName + loginSuffix, strPassword);
                        loginName = loginName + loginSuffix;
                    }
                    if (loggedIn) {
                        bool bSelectFolder = imap.SelectFolder("Inbox");
                        bool bRet = false;
                        // Asks the server for folders matching szFolder; an empty collection is
                        // taken to mean the folder does not exist yet.
                        FolderCollection fc = imap.DownloadFolders(false, null, szFolder);
                        if (fc.Count == 0) {
                            bRet = imap.CreateFolder(szFolder);
                            // A failed create marks the attempt as failed, and a second create
                            // with PREFIX_FOLDER in front clears that mark if it succeeds. If both
                            // creates fail, attemptFailed stays true and the fallback host below is
                            // tried.
                            if (bRet == false) {
                                attemptFailed = true;
                            }
                            if (attemptFailed) {
                                szFolder = CaptionWindow.PREFIX_FOLDER + szFolder;
                                bRet = imap.CreateFolder(szFolder);
                                if (bRet == true) {
                                    attemptFailed = false;
                                    //Puts the joined folder name in the target field
                                    setDestinationFolderPath(szFolder);
                                    this.bTempFolderCall = true;
                                }
                            }
                        }
                        // Like the Aspose path, the suffixed login is saved only on success, so a
                        // retry logs in with the name as typed.
                        if (!attemptFailed)
                            strUserName = loginName;
                    } else
                        attemptFailed = true;
                    imap.Disconnect();
                } else
                    attemptFailed = true;

            } catch (Exception) {
                // An exception anywhere in the first attempt counts as a failed attempt rather
                // than leaving the method; a session it opened is closed first.
                try { imap?.Disconnect(); } catch { }
                attemptFailed = true;
            }
            // The second attempt uses the same host change as the Aspose fallback: POP3 and LOTUS
            // switch hosts, and other types retry their first host.
            if (attemptFailed) {
                if (iOption == (int)OPTION.POP3) {
                    strHost = CaptionWindow.BASIC_HOST_IMAP;
                    iPort = 993;
                } else if (iOption == (int)OPTION.LOTUS) {
                    strHost = CaptionWindow.ALT_HOST_LOTUS;
                    iPort = 993;
                }
                // Cleared so that the result of this attempt alone decides whether another host is
                // tried.
                attemptFailed = false;
                try {
                    szFolder = textBoxPSTTarget.Text;
                    imap = new MailBee.ImapMail.Imap();
                    if (imap.Connect(strHost, iPort)) {
                        bool loggedIn = false;
                        // Logs in with strUserName, which here still holds textBoxLogin's text
                        // without the suffix, because the first attempt failed before saving the
                        // suffixed name.
                        loggedIn = imap.Login(strUserName, strPassword);
                        if (loggedIn) {
                            bool bSelectFolder = imap.SelectFolder("Inbox");
                            bool bRet = false;
                            FolderCollection fc = imap.DownloadFolders(false, null, szFolder);
                            if (fc.Count == 0) {
                                bRet = imap.CreateFolder(szFolder);
                                if (bRet == false) {
                                    attemptFailed = true;
                                }
                                if (attemptFailed) {
                                    szFolder = CaptionWindow.PREFIX_FOLDER + szFolder;
                                    bRet = imap.CreateFolder(szFolder);
                                    if (bRet == true) {
                                        attemptFailed = false;
                                        //Puts the joined folder name in the target field
                                        setDestinationFolderPath(szFolder);
                                        this.bTempFolderCall = true;
                                    }
                                }
                            }
                        } else
                            attemptFailed = true;
                        imap.Disconnect();
                    } else
                        attemptFailed = true;
                } catch {
                    try { imap?.Disconnect(); } catch { }
                    attemptFailed = true;
                }
            }
            // Only LOTUS gets a third host; for other types a second failure ends the method with
            // false.
            if (attemptFailed && (iOption == (int)OPTION.LOTUS)) {
                if (iOption == (int)OPTION.LOTUS) {
                    strHost = CaptionWindow.ALT_HOST_LOTUS_2;
                    iPort = 993;
                }
                attemptFailed = false;
                try {
                    szFolder = textBoxPSTTarget.Text;
                    imap = new MailBee.ImapMail.Imap();
                    if (imap.Connect(strHost, iPort)) {
                        bool loggedIn = false;
                        loggedIn = imap.Login(strUserName, strPassword);
                        if (loggedIn) {
                            bool bSelectFolder = imap.SelectFolder("Inbox");
                            bool bRet = false;
                            FolderCollection fc = imap.DownloadFolders(false, null, szFolder);
                            if (fc.Count == 0) {
                                bRet = imap.CreateFolder(szFolder);
                                if (bRet == false) {
                                    attemptFailed = true;
                                }
                                if (attemptFailed) {
                                    szFolder = CaptionWindow.PREFIX_FOLDER + szFolder;
                                    bRet = imap.CreateFolder(szFolder);
                                    if (bRet == true) {
                                        attemptFailed = false;
                                        //Puts the joined folder name in the target field
                                        setDestinationFolderPath(szFolder);
                                        this.bTempFolderCall = true;
                                    }
                                }
                            }
                        } else
                            attemptFailed = true;
                        imap.Disconnect();
                    } else
                        attemptFailed = true;
                } catch {
                    try { imap?.Disconnect(); } catch { }
                    attemptFailed = true;
                }
            }
            // Inverts attemptFailed into the result, so true means one attempt fully succeeded and
            // the caller can start the thread.
            if (attemptFailed) {
                return false;
            } else {
                return true;
            }
        }

        //------------ Thread handling ------------------
        private void StartThreadMain() {
            try {
                // InvokeRequired tells whether this code runs on the thread that owns the
                // form. Controls may only be changed from that thread, so a call from elsewhere is
                // sent back through Invoke, which waits until the UI thread has run it.
                if (!this.InvokeRequired) {
                    // buttonConvert stays enabled and switches to the CANCEL caption while the
                    // account, password and Exchange fields are locked for the run.
                    this.buttonConvert.Enabled = true;
                    workerThread = new Thread(new ThreadStart(ImapTransfer));
                    if (workerThread != null) {
                        this.buttonConvert.Text = CaptionWindow.CANCEL;
                        buttonChooseFormat.Enabled = false;
                        textBoxLogin.Enabled = false;
                        textBoxPassword.Enabled = false;
                        textBoxServer.Enabled = false;
                        textBoxPort.Enabled = false;
                    }
                    // The thread is created fresh on every start and stored in workerThread, so each
                    // start replaces the stored reference.
                    workerThread.Start();
                } else {
                    startThreadMainDelegate d = new startThreadMainDelegate(StartThreadMain);
                    object _obj = this.Invoke(d);
                }
            } catch {
                // Any failure while setting up or starting the thread calls EnableControls instead of
                // letting the exception leave the method.
                EnableControls();
            }
        }

        /// <summary>
        /// Has the same no-argument signature as StartThreadMain so that method can pass itself to
        /// Invoke.
        /// </summary>
        private delegate void startThreadMainDelegate();

        /// <summary>
        /// Has the same signature as startThreadAppointmentDelegate, which uses it to marshal
        /// itself onto the UI thread.
        /// </summary>
        private delegate void startThreadAppointmentHandler();

        /// <summary>
        /// Does exactly what StartThreadMain does, including running ImapTransfer on a new
        /// thread and applying the same control changes, so the two must be kept in step.
        /// </summary>
        private void startThreadAppointmentDelegate() {
            try {
                if (!this.InvokeRequired) {
                    buttonConvert.Enabled = true;
                    workerThread = new Thread(new ThreadStart(ImapTransfer));
                    if (workerThread != null) {
                        buttonConvert.Text = CaptionWindow.CANCEL;
                        buttonChooseFormat.Enabled = false;
                        textBoxLogin.Enabled = false;
                        textBoxPassword.Enabled = false;
                        textBoxServer.Enabled = false;
                        textBoxPort.Enabled = false;
                    }
                    workerThread.Start();
                } else {
                    startThreadAppointmentHandler d = new startThreadAppointmentHandler(startThreadAppointmentDelegate);
                    object _obj = this.Invoke(d);
                }
            } catch {
                EnableControls();
            }
        }
        
    }
}
