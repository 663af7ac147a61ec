/*
 * Checks the account fields, connects and signs in to the chosen source, then either fills the
 * public-folder view or locks the form and runs the copy on a new thread. Office365Option and
 * ExchangeServerOption build an EWS client into Client, read mailbox info and pass on to
 * StartOffice365Migration or StartExchangeMigration. IMAPOption tests host, port and login with a
 * Chilkat IMAP object before calling StartTransferThread. The Start methods move to the UI
 * thread when needed, enable the stop control, disable the inputs and start
 * workerThread. Each failure shows a message box captioned
 * messageCaption.
 */
using TelraNix.Properties;
using System;
using System.Net;
using System.Threading;
using System.Windows.Forms;

namespace TelraNix
{
    public partial class MainWindow : Form
    {
        /// <summary>
        /// Signs in to the fixed Office 365 EWS endpoint with the name in
        /// textBoxLogin and the password in textBoxPassword.
        /// It then either loads the mailbox list for the public-folder view and stops there, or
        /// starts the copy. Every way out of the method shows a message and calls EnableControls,
        /// except the public-folder return and the hand-off to StartOffice365Migration.
        /// </summary>
        public void Office365Option()
        {
            string text;
            try
            {
                // Both fields are tested after Trim, so a value of only spaces counts as empty and
                // leads to msg_EnterAccountInfo.
                if (textBoxLogin.Text.Trim() != string.Empty && textBoxPassword.Text.Trim() != string.Empty)
                {
                    NetworkCredential networkCredential;
                    try
                    {
                        // The view is prepared before any network call: ProgressViaDelegate
                        // gets 0 here and 1 once the mailbox list has loaded, while the mailbox
                        // view gets -1.
                        if (checkBoxMapUsers.Checked)
                        {
                            this.ProgressViaDelegate(0);
                        }
                        else
                        {
                            this.UpdateStatus(-1);
                        }
                        // The domain is empty, so the account name is passed to EWS exactly as
                        // typed, spaces included.
                        networkCredential = new NetworkCredential(textBoxLogin.Text, textBoxPassword.Text, string.Empty);
                        try
                        {
                            // Any exception from the first endpoint sends the same credential to
                            // the second host. An exception there goes to the catch below, where
                            // Client is tested.
                            Client = Aspose.Email.Clients.Exchange.WebService.EWSClient.GetEWSClient("https://outlook.office365.com/ews/exchange.asmx", networkCredential);
                        }
                        catch
                        {
                            Client = Aspose.Email.Clients.Exchange.WebService.EWSClient.GetEWSClient("https://outlook.office.com/ews/exchange.asmx",
                                networkCredential);
                        }
                        // Later folder paths for this client use '/' as the separator.
                        Client.UseSlashAsFolderSeparator = true;
                        // The account name is passed to GetMailboxInfo. The result is kept in
                        // selectedTargetMailbox and copied to
                        // signedInMailbox just below, so both fields refer to
                        // the same mailbox info.
                        selectedTargetMailbox = Client.GetMailboxInfo(textBoxLogin.Text);
                        if (Client == null)
                        {
                            text = Resources.StrResourceNotAccessible;
                            MessageBoxButtons buttons = MessageBoxButtons.OK;
                            _ = MessageBox.Show(text, messageCaption, buttons, MessageBoxIcon.Exclamation);
                            this.EnableControls();
                            return;
                        }
                        signedInMailbox = selectedTargetMailbox;
                        // With the public-folder box ticked, a mailbox list that loads without
                        // error sets bFoldersLoaded to true, refreshes the view
                        // and returns without starting a copy. If GetMailboxes throws, the outer
                        // catch reports it and no copy starts.
                        if (checkBoxMapUsers.Checked)
                        {
                            allContacts = Client.GetMailboxes();
                            bFoldersLoaded = true;
                            this.ProgressViaDelegate(1);
                            return;
                        }
                        else
                        {
                            // Cleared so that later code sees that no mailbox list was loaded for
                            // this sign-in.
                            bFoldersLoaded = false;
                        }
                    }
                    catch
                    {
                        // No endpoint could be reached, or the mailbox or its list could not be
                        // read: the method stops, so no copy runs with a mailbox of an earlier
                        // sign-in.
                        text = Resources.StrResourceNotAccessible;
                        MessageBoxButtons buttons = MessageBoxButtons.OK;
                        _ = MessageBox.Show(text, messageCaption, buttons, MessageBoxIcon.Exclamation);
                        this.EnableControls();
                        return;
                    }
                    // Reached after a successful sign-in with the box unticked.
                    this.StartOffice365Migration();
                }
                else
                {
                    text = Resources.msg_EnterAccountInfo;
                    MessageBoxButtons buttons = MessageBoxButtons.OK;
                    _ = MessageBox.Show(text, messageCaption, buttons, MessageBoxIcon.Exclamation);
                    this.EnableControls();
                }
            }
            catch (Exception)
            {
                // Any exception not caught further in, such as from reading the fields, ends in
                // the generic StrException message.
                text = Resources.StrException;
                MessageBoxButtons buttons = MessageBoxButtons.OK;
                _ = MessageBox.Show(text, messageCaption, buttons, MessageBoxIcon.Exclamation);
                this.EnableControls();
                return;
            }

        }

        /// <summary>
        /// Must touch the controls on the thread that created them. When called from another thread
        /// it re-invokes itself through StartOffice365MigrationCallback, and the synchronous Invoke
        /// blocks until the UI thread has run it.
        /// </summary>
        private void StartOffice365Migration()
        {
            try
            {
                if (!this.InvokeRequired)
                {
                    // The stop control is enabled and given the stop caption that a click on it
                    // checks (buttonConvert_Click) before the thread starts, so it can stop the copy.
                    buttonConvert.Enabled = true;
                    workerThread = new Thread(new ThreadStart(CopyStoresToMailbox));
                    if (workerThread != null)
                    {
                        buttonConvert.Text = StringTable.Instance.Get(4596);
                        // The account and password fields are disabled so the values the thread
                        // works with cannot be changed mid-copy.
                        buttonChooseFormat.Enabled = false;
                        textBoxLogin.Enabled = false;
                        textBoxPassword.Enabled = false;
                    }
                    // CopyStoresToMailbox runs on this new thread, which is kept in
                    // workerThread. Controls stay disabled until other code
                    // re-enables them.
                    workerThread.Start();
                }
                else
                {
                    StartOffice365MigrationCallback callback = new StartOffice365MigrationCallback(StartOffice365Migration);
                    this.Invoke(callback, new object[0]);
                }
            }
            catch
            {
                // A failure while setting up or starting the thread resets the form through
                // EnableControls, with no message shown.
                this.EnableControls();
            }
        }

        /// <summary>
        /// Works like Office365Option, but it needs a server name in
        /// textBoxServer. It builds the EWS address from that name and signs in
        /// with a separate user and domain. It reports msg_EnterAccountInfo if any of the three
        /// fields is blank.
        /// </summary>
        public void ExchangeServerOption()
        {
            string text;
            try
            {
                if (textBoxLogin.Text.Trim() != string.Empty && textBoxPassword.Text.Trim() != string.Empty)
                {
                    if (textBoxServer.Text.Trim() != string.Empty)
                    {
                        try
                        {
                            if (checkBoxMapUsers.Checked)
                            {
                                this.ProgressViaDelegate(0);
                            }
                            else
                            {
                                this.UpdateStatus(-1);
                            }
                            string serverURL = "https://" + textBoxServer.Text + "/ews/exchange.asmx";
                            // The account name is split at the first '@', or failing that at the
                            // first '/'. "user1@corp.example" gives username "user1" and domain
                            // "corp.example"; "CORP/user1" gives domain "CORP" and username
                            // "user1". With neither separator, the whole text is the username and
                            // the domain stays empty.
                            int separatorIndex = textBoxLogin.Text.IndexOf("@");
                            if (separatorIndex == -1)
                            {
                                separatorIndex = textBoxLogin.Text.IndexOf("/");
                            }
                            string username = string.Empty;
                            string domain = string.Empty;
                            if (separatorIndex != -1)
                            {
                                domain = textBoxLogin.Text.Substring(0, separatorIndex);
                                username = textBoxLogin.Text.Substring(separatorIndex + 1);
                                if (textBoxLogin.Text[separatorIndex] == '@')
                                {
                                    username = domain;
                                    domain = textBoxLogin.Text.Substring(separatorIndex + 1);
                                }
                            }
                            else
                            {
                                username = textBoxLogin.Text;
                            }
                            try
                            {
                                domain = domain.Trim();
                                username = username.Trim();
                            }
                            catch
                            {
                            }
                            // The password is passed untrimmed, while username and domain were
                            // trimmed above.
                            Client = Aspose.Email.Clients.Exchange.WebService.EWSClient.GetEWSClient(serverURL, username, textBoxPassword.Text, domain);
                            Client.UseSlashAsFolderSeparator = true;
                            // Called without an argument, unlike the Office 365 path, so the info
                            // is for the signed-in account.
                            selectedTargetMailbox = Client.GetMailboxInfo();
                            if (Client == null)
                            {
                                text = Resources.StrResourceNotAccessible;
                                MessageBoxButtons buttons = MessageBoxButtons.OK;
                                _ = MessageBox.Show(text, messageCaption, buttons, MessageBoxIcon.Exclamation);
                                this.EnableControls();
                                return;
                            }
                            signedInMailbox = selectedTargetMailbox;
                            // Same public-folder rule as the Office 365 path: a mailbox list that
                            // loads returns early, and a failure to load it is reported by the
                            // catch below.
                            if (checkBoxMapUsers.Checked)
                            {
                                allContacts = Client.GetMailboxes();
                                bFoldersLoaded = true;
                                this.ProgressViaDelegate(1);
                                return;
                            }
                            else
                            {
                                bFoldersLoaded = false;
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any failure of the sign-in, the mailbox or its list stops the method.
                            text = Resources.StrResourceNotAccessible;
                            MessageBoxButtons buttons = MessageBoxButtons.OK;
                            _ = MessageBox.Show(text, messageCaption, buttons, MessageBoxIcon.Exclamation);
                            this.EnableControls();
                            return;
                        }
                        this.StartExchangeMigration();
                    }
                    else
                    {
                        text = Resources.msg_EnterAccountInfo;
                        MessageBoxButtons buttons = MessageBoxButtons.OK;
                        _ = MessageBox.Show(text, messageCaption, buttons, MessageBoxIcon.Exclamation);
                        this.EnableControls();
                    }
                }
                else
                {
                    text = Resources.msg_EnterAccountInfo;
                    MessageBoxButtons buttons = MessageBoxButtons.OK;
                    _ = MessageBox.Show(text, messageCaption, buttons, MessageBoxIcon.Exclamation);
                    this.EnableControls();
                }
            }
            catch (Exception)
            {
                text = Resources.StrException;
                MessageBoxButtons buttons = MessageBoxButtons.OK;
                _ = MessageBox.Show(text, messageCaption, buttons, MessageBoxIcon.Exclamation);
                this.EnableControls();
                return;
            }

        }

        /// <summary>
        /// Same thread hand-off as StartOffice365Migration, but it runs CopyStoresToMailbox and
        /// also disables the server field, which the Exchange copy depends on.
        /// </summary>
        private void StartExchangeMigration()
        {
            try
            {
                if (!this.InvokeRequired)
                {
                    buttonConvert.Enabled = true;
                    workerThread = new Thread(new ThreadStart(CopyStoresToMailbox));
                    if (workerThread != null)
                    {
                        buttonConvert.Text = StringTable.Instance.Get(4596);
                        buttonChooseFormat.Enabled = false;
                        textBoxLogin.Enabled = false;
                        textBoxPassword.Enabled = false;
                        textBoxServer.Enabled = false;
                    }
                    workerThread.Start();
                }
                else
                {
                    // Re-enters this method on the UI thread, and Invoke waits for it to finish.
                    StartExchangeMigrationCallback callback = new StartExchangeMigrationCallback(StartExchangeMigration);
                    this.Invoke(callback, new object[0]);
                }
            }
            catch
            {
                this.EnableControls();
            }
        }

        /// <summary>
        /// Checks an IMAP source before setting up the copy. The value in
        /// conversionType picks the prompt, the host and port fields, and the
        /// message shown on failure. Only when connect and login both succeed does it go on to
        /// StartTransferThread.
        /// </summary>
        public void IMAPOption()
        {
            string text;
            try
            {
                if (textBoxLogin.Text.Trim() == string.Empty || textBoxPassword.Text.Trim() == string.Empty)
                {
                    text = string.Empty;
                    // The message for a blank account or password depends on
                    // conversionType. For any value other than 19, 21, 25, 26,
                    // 27 or 28, text stays empty and the box shows no message.
                    if (conversionType == 19)
                    {
                        text = Resources.GmailEnableDisableSettingMessage;
                    }
                    else if (conversionType == 21)
                    {
                        text = Resources.IcloudEnableDisableIMAPSettingMessage;
                    }
                    else if (conversionType == 25)
                    {
                        text = Resources.YahoomEnableDisableIMAPSettingMessage;
                    }
                    else if (conversionType == 26)
                    {
                        text = Resources.LotusNotesMessage;
                    }
                    else if (conversionType == 27)
                    {
                        text = Resources.RESTAPIGroupWiseMessage;
                    }
                    else if (conversionType == 28)
                    {
                        text = Resources.GroupWiseMessage;
                    }
                    MessageBoxButtons buttons = MessageBoxButtons.OK;
                    _ = MessageBox.Show(text, messageCaption, buttons, MessageBoxIcon.Exclamation);
                    this.EnableControls();
                    return;
                }
                Chilkat.Imap imap;
                try
                {
                    imap = new Chilkat.Imap();
                    // If the Chilkat component cannot be unlocked, or creating it throws, the
                    // method shows PortComponent with a Hand icon and returns before any
                    // connection is tried.
                    bool flag2 = imap.UnlockComponent("CHILKAT_UNLOCK_CODE");
                    if (!flag2)
                    {
                        MessageBoxButtons buttons = MessageBoxButtons.OK;
                        _ = MessageBox.Show(Resources.PortComponent, messageCaption, buttons, MessageBoxIcon.Hand);
                        this.EnableControls();
                        return;
                    }
                }
                catch
                {
                    MessageBoxButtons buttons = MessageBoxButtons.OK;
                    _ = MessageBox.Show(Resources.PortComponent, messageCaption, buttons, MessageBoxIcon.Hand);
                    this.EnableControls();
                    return;
                }
                try
                {
                    this.UpdateStatus(-1);
                    // Values 19 and 25 share the same resources and port 993. For a value outside
                    // the listed ones no branch runs, so strHost and
                    // iPort keep whatever they held before.
                    if (conversionType == 19 || conversionType == 25)
                    {
                        strHost = Resources.GmailSMTPServer;
                        iPort = 993;
                    }
                    else if (conversionType == 21)
                    {
                        strHost = Resources.IcloudSMTPServer;
                        iPort = 993;
                    }
                    else if (conversionType == 26)
                    {
                        strHost = Resources.LotusSMTPServer;
                        iPort = 993;
                    }
                    else if (conversionType == 27)
                    {
                        strHost = Resources.ImapGroupWiseSMTP;
                        iPort = 993;
                    }
                    else if (conversionType == 28)
                    {
                        // Value 28 takes host and port from the form, so both fields must be
                        // filled in. If the host is blank the message is OtherServerSettings, even
                        // when the port is blank too. Only a blank port with a host given shows
                        // OtherServerPortSettings.
                        if (textBoxServer.Text.Trim() == string.Empty || textBoxPort.Text.Trim() == string.Empty)
                        {
                            text = string.Empty;
                            if (textBoxServer.Text.Trim() == string.Empty)
                            {
                                text = Resources.OtherServerSettings;
                            }
                            else
                            {
                                text = Resources.OtherServerPortSettings;
                            }
                            MessageBoxButtons buttons = MessageBoxButtons.OK;
                            _ = MessageBox.Show(text, messageCaption, buttons, MessageBoxIcon.Exclamation);
                            this.EnableControls();
                            return;
                        }
                        strHost = textBoxServer.Text;
                        // TryParse writes 0 to the port when the text is not a whole number, for
                        // example "abc" gives 0. That 0 is then passed to imap.Port.
                        int.TryParse(textBoxPort.Text, out iPort);
                    }
                    // These fields hold the login and password that the connection test uses.
                    // After a successful test they still hold the values that signed in.
                    strUserName = textBoxLogin.Text;
                    strPassword = textBoxPassword.Text;
                    string loginName = strUserName;
                    // The test always uses SSL, on the port chosen above.
                    imap.Ssl = true;
                    imap.Port = iPort;
                    bool connected = imap.Connect(strHost);
                    // loggedIn starts as true so that, when Connect fails, the combined result
                    // depends on connected alone.
                    bool loggedIn = true;
                    if (connected)
                    {
                        loggedIn = imap.Login(loginName, strPassword);
                        // The test session is closed after the login, whether or not it succeeded,
                        // as the fallback attempts below do after any successful connect.
                        imap.Disconnect();
                    }
                    if (!(connected && loggedIn))
                    {
                        // Only value 27 gets fallbacks. It retries with
                        // Resources.RespGroupWiseSMTPServer and then with
                        // Resources.GroupWiseImapSMTP, each on port 993 with the same credentials.
                        // The shared fields are overwritten each time, so after a success they
                        // describe the host that worked.
                        if (conversionType == 27)
                        {
                            strHost = Resources.RespGroupWiseSMTPServer;
                            iPort = 993;
                            strUserName = textBoxLogin.Text;
                            strPassword = textBoxPassword.Text;
                            loginName = strUserName;
                            imap.Ssl = true;
                            imap.Port = iPort;
                            connected = imap.Connect(strHost);
                            loggedIn = true;
                            if (connected)
                            {
                                loggedIn = imap.Login(loginName, strPassword);
                                _ = imap.Disconnect();
                            }
                            if (!(connected && loggedIn))
                            {
                                strHost = Resources.GroupWiseImapSMTP;
                                iPort = 993;
                                strUserName = textBoxLogin.Text;
                                strPassword = textBoxPassword.Text;
                                loginName = strUserName;
                                imap.Ssl = true;
                                imap.Port = iPort;
                                connected = imap.Connect(strHost);
                                loggedIn = true;
                                if (connected)
                                {
                                    loggedIn = imap.Login(loginName, strPassword);
                                    _ = imap.Disconnect();
                                }
                                // All three hosts failed. The message is chosen the same way as in
                                // the non-fallback branch, then the form is reset.
                                if (!(connected && loggedIn))
                                {
                                    MessageBoxButtons buttons = MessageBoxButtons.OK;
                                    if (conversionType == 19 || conversionType == 25)
                                    {
                                        _ = MessageBox.Show(Resources.WrongSettingsMessage1, messageCaption, buttons, MessageBoxIcon.Exclamation);
                                    }
                                    else if (conversionType == 21)
                                    {
                                        _ = MessageBox.Show(Resources.WrongSettingsMessageICloud, messageCaption, buttons, MessageBoxIcon.Exclamation);
                                    }
                                    else if (conversionType == 26 || conversionType == 27 || conversionType == 28)
                                    {
                                        _ = MessageBox.Show(Resources.WrongSettingsMessage2, messageCaption, buttons, MessageBoxIcon.Exclamation);
                                    }
                                    this.EnableControls();
                                    return;
                                }
                            }
                        }
                        else
                        {
                            // Values other than 27 get no retry: a failed connect or login goes
                            // straight to the matching wrong-settings message. A value with no
                            // matching message gets no box, but the form is still reset.
                            MessageBoxButtons buttons2 = MessageBoxButtons.OK;
                            if (conversionType == 19 || conversionType == 25)
                            {
                                _ = MessageBox.Show(Resources.WrongSettingsMessage1, messageCaption, buttons2, MessageBoxIcon.Exclamation);
                            }
                            else if (conversionType == 21)
                            {
                                _ = MessageBox.Show(Resources.WrongSettingsMessageICloud, messageCaption, buttons2, MessageBoxIcon.Exclamation);
                            }
                            else if (conversionType == 26 || conversionType == 27 || conversionType == 28)
                            {
                                _ = MessageBox.Show(Resources.WrongSettingsMessage2, messageCaption, buttons2, MessageBoxIcon.Exclamation);
                            }
                            this.EnableControls();
                            return;
                        }
                    }
                    else
                    {
                        strUserName = loginName;
                    }
                }
                catch (Exception)
                {
                    // Any exception during the connection test, such as a failed Connect that
                    // throws, is reported as wrong settings, with the same message choice as a
                    // failed login.
                    MessageBoxButtons buttons = MessageBoxButtons.OK;
                    if (conversionType == 19 || conversionType == 25)
                    {
                        _ = MessageBox.Show(Resources.WrongSettingsMessage1, messageCaption, buttons, MessageBoxIcon.Exclamation);
                    }
                    else if (conversionType == 21)
                    {
                        _ = MessageBox.Show(Resources.WrongSettingsMessageICloud, messageCaption, buttons, MessageBoxIcon.Exclamation);
                    }
                    else if (conversionType == 26 || conversionType == 27 || conversionType == 28)
                    {
                        _ = MessageBox.Show(Resources.WrongSettingsMessage2, messageCaption, buttons, MessageBoxIcon.Exclamation);
                    }
                    this.EnableControls();
                    return;
                }
                // Reached only when connect and login succeeded on the first host or on one of the
                // fallbacks. The verified host, port, login and password are left in the shared
                // fields.
                this.StartTransferThread();
            }
            catch (Exception)
            {
                text = Resources.StrException;
                MessageBoxButtons buttons = MessageBoxButtons.OK;
                _ = MessageBox.Show(text, messageCaption, buttons, MessageBoxIcon.Exclamation);
                this.EnableControls();
                return;
            }
        }
       
    }
}
