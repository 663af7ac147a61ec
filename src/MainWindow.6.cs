/*
 * Checks the account fields, connects and signs in to the chosen source, then either fills the
 * public-folder view or locks the form and runs the copy on a new thread. Office365Option and
 * ExchangeServerOption build an EWS client into Client, read mailbox info and pass on to
 * StartOffice365Migration or StartExchangeMigration. IMAPOption tests host, port and login with a
 * Chilkat IMAP object before calling IMAPGmailServerSettings. The Start methods move to the UI
 * thread when needed, enable the stop control, disable the inputs and start
 * c6e03b2062496acbbba2af2c6fb106ef0. Each failure shows a message box captioned
 * ce47e7baa2be70da5f2542222153791f1.
 */
using Aspose.Email.Clients;
using Aspose.Email.Clients.Exchange;
using Aspose.Email.Clients.Exchange.WebService;
using Aspose.Email.Clients.Imap;
using Aspose.Email.Mapi;
using Aspose.Email.PersonalInfo;
using TelraNix.Properties;
using MailBee;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Imaging;
using System.Net;
using System.Resources;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Windows.Forms;

namespace TelraNix
{
    public partial class MainWindow : Form
    {
        /// <summary>
        /// Signs in to the fixed Office 365 EWS endpoint with the name in
        /// c373168faa2ab2c7c8dff6801d96adef7 and the password in cce7d4c3bd4964ed2d94eaf47a4104ae6.
        /// It then either loads the mailbox list for the public-folder view and stops there, or
        /// starts the copy. Every way out of the method shows a message and calls FormUpdate,
        /// except the public-folder return and the hand-off to StartOffice365Migration.
        /// </summary>
        public void Office365Option()
        {
            string text;
            try
            {
                // Both fields are tested after Trim, so a value of only spaces counts as empty and
                // leads to msg_EnterAccountInfo.
                if (c373168faa2ab2c7c8dff6801d96adef7.Text.Trim() != string.Empty && cce7d4c3bd4964ed2d94eaf47a4104ae6.Text.Trim() != string.Empty)
                {
                    NetworkCredential networkCredential;
                    try
                    {
                        // The view is prepared before any network call: UpdatePublicFolderView
                        // gets 0 here and 1 once the mailbox list has loaded, while the mailbox
                        // view gets -1.
                        if (c9c81753cd1f328a6ca23cf3536476643.Checked)
                        {
                            this.UpdatePublicFolderView(0);
                        }
                        else
                        {
                            this.UpdateMailboxView(-1);
                        }
                        // The domain is empty, so the account name is passed to EWS exactly as
                        // typed, spaces included.
                        networkCredential = new NetworkCredential(c373168faa2ab2c7c8dff6801d96adef7.Text, cce7d4c3bd4964ed2d94eaf47a4104ae6.Text, string.Empty);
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
                        // c83928f2293f0f67d0b19b8e79ef0622d and copied to
                        // cb61ca3718b9f0f0c7f672209f22dfecc just below, so both fields refer to
                        // the same mailbox info.
                        c83928f2293f0f67d0b19b8e79ef0622d = Client.GetMailboxInfo(c373168faa2ab2c7c8dff6801d96adef7.Text);
                        if (Client == null)
                        {
                            text = Resources.StrResourceNotAccessible;
                            MessageBoxButtons buttons = MessageBoxButtons.OK;
                            _ = MessageBox.Show(text, ce47e7baa2be70da5f2542222153791f1, buttons, MessageBoxIcon.Exclamation);
                            this.FormUpdate();
                            return;
                        }
                        cb61ca3718b9f0f0c7f672209f22dfecc = c83928f2293f0f67d0b19b8e79ef0622d;
                        // With the public-folder box ticked, a mailbox list that loads without
                        // error sets c5f183928e9a97427bda0a26d2e750253 to true, refreshes the view
                        // and returns without starting a copy. If GetMailboxes throws, the outer
                        // catch reports it and no copy starts.
                        if (c9c81753cd1f328a6ca23cf3536476643.Checked)
                        {
                            c69daf462124f163a1e44cb0e5905a1a8 = Client.GetMailboxes();
                            c5f183928e9a97427bda0a26d2e750253 = true;
                            this.UpdatePublicFolderView(1);
                            return;
                        }
                        else
                        {
                            // Cleared so that later code sees that no mailbox list was loaded for
                            // this sign-in.
                            c5f183928e9a97427bda0a26d2e750253 = false;
                        }
                    }
                    catch
                    {
                        // No endpoint could be reached, or the mailbox or its list could not be
                        // read: the method stops, so no copy runs with a mailbox of an earlier
                        // sign-in.
                        text = Resources.StrResourceNotAccessible;
                        MessageBoxButtons buttons = MessageBoxButtons.OK;
                        _ = MessageBox.Show(text, ce47e7baa2be70da5f2542222153791f1, buttons, MessageBoxIcon.Exclamation);
                        this.FormUpdate();
                        return;
                    }
                    // Reached after a successful sign-in with the box unticked.
                    this.StartOffice365Migration();
                }
                else
                {
                    text = Resources.msg_EnterAccountInfo;
                    MessageBoxButtons buttons = MessageBoxButtons.OK;
                    _ = MessageBox.Show(text, ce47e7baa2be70da5f2542222153791f1, buttons, MessageBoxIcon.Exclamation);
                    this.FormUpdate();
                }
            }
            catch (Exception)
            {
                // Any exception not caught further in, such as from reading the fields, ends in
                // the generic StrException message.
                text = Resources.StrException;
                MessageBoxButtons buttons = MessageBoxButtons.OK;
                _ = MessageBox.Show(text, ce47e7baa2be70da5f2542222153791f1, buttons, MessageBoxIcon.Exclamation);
                this.FormUpdate();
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
                if (!c1221bdf75ab6ff13ac3f53ba1df39a99.InvokeRequired)
                {
                    // The stop control is enabled and given the stop caption that a click on it
                    // checks (buttonConvert_Click) before the thread starts, so it can stop the copy.
                    ce42f72b6d8786c025fcfbe290fb88339.Enabled = true;
                    c6e03b2062496acbbba2af2c6fb106ef0 = new Thread(new ThreadStart(MigrateOffice365));
                    if (c6e03b2062496acbbba2af2c6fb106ef0 != null)
                    {
                        ce42f72b6d8786c025fcfbe290fb88339.Text = StringTable.Instance.Get(4596);
                        // The account and password fields are disabled so the values the thread
                        // works with cannot be changed mid-copy.
                        c38f46211e9a35fecf87d9524ef472884.Enabled = false;
                        c373168faa2ab2c7c8dff6801d96adef7.Enabled = false;
                        cce7d4c3bd4964ed2d94eaf47a4104ae6.Enabled = false;
                    }
                    // MigrateOffice365 runs on this new thread, which is kept in
                    // c6e03b2062496acbbba2af2c6fb106ef0. Controls stay disabled until other code
                    // re-enables them.
                    c6e03b2062496acbbba2af2c6fb106ef0.Start();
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
                // FormUpdate, with no message shown.
                this.FormUpdate();
            }
        }

        /// <summary>
        /// Works like Office365Option, but it needs a server name in
        /// ce954de314005e9962ade950e5f44bbef. It builds the EWS address from that name and signs in
        /// with a separate user and domain. It reports msg_EnterAccountInfo if any of the three
        /// fields is blank.
        /// </summary>
        public void ExchangeServerOption()
        {
            string text;
            try
            {
                if (c373168faa2ab2c7c8dff6801d96adef7.Text.Trim() != string.Empty && cce7d4c3bd4964ed2d94eaf47a4104ae6.Text.Trim() != string.Empty)
                {
                    bool flag = ce954de314005e9962ade950e5f44bbef.Text.Trim() != string.Empty;
                    if (flag)
                    {
                        try
                        {
                            if (c9c81753cd1f328a6ca23cf3536476643.Checked)
                            {
                                this.UpdatePublicFolderView(0);
                            }
                            else
                            {
                                this.UpdateMailboxView(-1);
                            }
                            string serverURL = "https://" + ce954de314005e9962ade950e5f44bbef.Text + "/ews/exchange.asmx";
                            // The account name is split at the first '@', or failing that at the
                            // first '/'. "user1@corp.example" gives username "user1" and domain
                            // "corp.example"; "CORP/user1" gives domain "CORP" and username
                            // "user1". With neither separator, the whole text is the username and
                            // the domain stays empty.
                            int num = c373168faa2ab2c7c8dff6801d96adef7.Text.IndexOf("@");
                            if (num == -1)
                            {
                                num = c373168faa2ab2c7c8dff6801d96adef7.Text.IndexOf("/");
                            }
                            string username = string.Empty;
                            string domain = string.Empty;
                            if (num != -1)
                            {
                                domain = c373168faa2ab2c7c8dff6801d96adef7.Text.Substring(0, num);
                                username = c373168faa2ab2c7c8dff6801d96adef7.Text.Substring(num + 1);
                                if (c373168faa2ab2c7c8dff6801d96adef7.Text[num] == '@')
                                {
                                    username = domain;
                                    domain = c373168faa2ab2c7c8dff6801d96adef7.Text.Substring(num + 1);
                                }
                            }
                            else
                            {
                                username = c373168faa2ab2c7c8dff6801d96adef7.Text;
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
                            Client = Aspose.Email.Clients.Exchange.WebService.EWSClient.GetEWSClient(serverURL, username, cce7d4c3bd4964ed2d94eaf47a4104ae6.Text, domain);
                            Client.UseSlashAsFolderSeparator = true;
                            // Called without an argument, unlike the Office 365 path, so the info
                            // is for the signed-in account.
                            c83928f2293f0f67d0b19b8e79ef0622d = Client.GetMailboxInfo();
                            if (Client == null)
                            {
                                text = Resources.StrResourceNotAccessible;
                                MessageBoxButtons buttons = MessageBoxButtons.OK;
                                _ = MessageBox.Show(text, ce47e7baa2be70da5f2542222153791f1, buttons, MessageBoxIcon.Exclamation);
                                this.FormUpdate();
                                return;
                            }
                            cb61ca3718b9f0f0c7f672209f22dfecc = c83928f2293f0f67d0b19b8e79ef0622d;
                            // Same public-folder rule as the Office 365 path: a mailbox list that
                            // loads returns early, and a failure to load it is reported by the
                            // catch below.
                            if (c9c81753cd1f328a6ca23cf3536476643.Checked)
                            {
                                c69daf462124f163a1e44cb0e5905a1a8 = Client.GetMailboxes();
                                c5f183928e9a97427bda0a26d2e750253 = true;
                                this.UpdatePublicFolderView(1);
                                return;
                            }
                            else
                            {
                                c5f183928e9a97427bda0a26d2e750253 = false;
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any failure of the sign-in, the mailbox or its list stops the method.
                            text = Resources.StrResourceNotAccessible;
                            MessageBoxButtons buttons = MessageBoxButtons.OK;
                            _ = MessageBox.Show(text, ce47e7baa2be70da5f2542222153791f1, buttons, MessageBoxIcon.Exclamation);
                            this.FormUpdate();
                            return;
                        }
                        this.StartExchangeMigration();
                    }
                    else
                    {
                        text = Resources.msg_EnterAccountInfo;
                        MessageBoxButtons buttons = MessageBoxButtons.OK;
                        _ = MessageBox.Show(text, ce47e7baa2be70da5f2542222153791f1, buttons, MessageBoxIcon.Exclamation);
                        this.FormUpdate();
                    }
                }
                else
                {
                    text = Resources.msg_EnterAccountInfo;
                    MessageBoxButtons buttons = MessageBoxButtons.OK;
                    _ = MessageBox.Show(text, ce47e7baa2be70da5f2542222153791f1, buttons, MessageBoxIcon.Exclamation);
                    this.FormUpdate();
                }
            }
            catch (Exception)
            {
                text = Resources.StrException;
                MessageBoxButtons buttons = MessageBoxButtons.OK;
                _ = MessageBox.Show(text, ce47e7baa2be70da5f2542222153791f1, buttons, MessageBoxIcon.Exclamation);
                this.FormUpdate();
                return;
            }

        }

        /// <summary>
        /// Same thread hand-off as StartOffice365Migration, but it runs MigrateExchangeServer and
        /// also disables the server field, which the Exchange copy depends on.
        /// </summary>
        private void StartExchangeMigration()
        {
            try
            {
                if (!c1221bdf75ab6ff13ac3f53ba1df39a99.InvokeRequired)
                {
                    ce42f72b6d8786c025fcfbe290fb88339.Enabled = true;
                    c6e03b2062496acbbba2af2c6fb106ef0 = new Thread(new ThreadStart(MigrateExchangeServer));
                    if (c6e03b2062496acbbba2af2c6fb106ef0 != null)
                    {
                        ce42f72b6d8786c025fcfbe290fb88339.Text = StringTable.Instance.Get(4596);
                        c38f46211e9a35fecf87d9524ef472884.Enabled = false;
                        c373168faa2ab2c7c8dff6801d96adef7.Enabled = false;
                        cce7d4c3bd4964ed2d94eaf47a4104ae6.Enabled = false;
                        ce954de314005e9962ade950e5f44bbef.Enabled = false;
                    }
                    c6e03b2062496acbbba2af2c6fb106ef0.Start();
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
                this.FormUpdate();
            }
        }

        /// <summary>
        /// Checks an IMAP source before setting up the copy. The value in
        /// c7b37f88abe17e624b86675cca90b53aa picks the prompt, the host and port fields, and the
        /// message shown on failure. Only when connect and login both succeed does it go on to
        /// IMAPGmailServerSettings.
        /// </summary>
        public void IMAPOption()
        {
            string text;
            try
            {
                bool flag = c373168faa2ab2c7c8dff6801d96adef7.Text.Trim() == string.Empty || cce7d4c3bd4964ed2d94eaf47a4104ae6.Text.Trim() == string.Empty;
                if (flag)
                {
                    text = string.Empty;
                    // The message for a blank account or password depends on
                    // c7b37f88abe17e624b86675cca90b53aa. For any value other than 19, 21, 25, 26,
                    // 27 or 28, text stays empty and the box shows no message.
                    if (c7b37f88abe17e624b86675cca90b53aa == 19)
                    {
                        text = Resources.GmailEnableDisableSettingMessage;
                    }
                    else if (c7b37f88abe17e624b86675cca90b53aa == 21)
                    {
                        text = Resources.IcloudEnableDisableIMAPSettingMessage;
                    }
                    else if (c7b37f88abe17e624b86675cca90b53aa == 25)
                    {
                        text = Resources.YahoomEnableDisableIMAPSettingMessage;
                    }
                    else if (c7b37f88abe17e624b86675cca90b53aa == 26)
                    {
                        text = Resources.LotusNotesMessage;
                    }
                    else if (c7b37f88abe17e624b86675cca90b53aa == 27)
                    {
                        text = Resources.RESTAPIGroupWiseMessage;
                    }
                    else if (c7b37f88abe17e624b86675cca90b53aa == 28)
                    {
                        text = Resources.GroupWiseMessage;
                    }
                    MessageBoxButtons buttons = MessageBoxButtons.OK;
                    _ = MessageBox.Show(text, ce47e7baa2be70da5f2542222153791f1, buttons, MessageBoxIcon.Exclamation);
                    this.FormUpdate();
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
                        _ = MessageBox.Show(Resources.PortComponent, ce47e7baa2be70da5f2542222153791f1, buttons, MessageBoxIcon.Hand);
                        this.FormUpdate();
                        return;
                    }
                }
                catch
                {
                    MessageBoxButtons buttons = MessageBoxButtons.OK;
                    _ = MessageBox.Show(Resources.PortComponent, ce47e7baa2be70da5f2542222153791f1, buttons, MessageBoxIcon.Hand);
                    this.FormUpdate();
                    return;
                }
                string str = caef3fc98599cdb3c0803b2792a0c612d.Text;
                try
                {
                    this.UpdateMailboxView(-1);
                    string text2 = string.Empty;
                    // Values 19 and 25 share the same resources and port 993. For a value outside
                    // the listed ones no branch runs, so c272488aba12f9d5bd01b5f5e03548a9c and
                    // c5a3720a239092e4fa8d26ea484e92362 keep whatever they held before.
                    if (c7b37f88abe17e624b86675cca90b53aa == 19 || c7b37f88abe17e624b86675cca90b53aa == 25)
                    {
                        text2 = Resources.ImapGmailServer;
                        c272488aba12f9d5bd01b5f5e03548a9c = Resources.GmailSMTPServer;
                        c5a3720a239092e4fa8d26ea484e92362 = 993;
                    }
                    else if (c7b37f88abe17e624b86675cca90b53aa == 21)
                    {
                        text2 = Resources.ImapIcloudServer;
                        c272488aba12f9d5bd01b5f5e03548a9c = Resources.IcloudSMTPServer;
                        c5a3720a239092e4fa8d26ea484e92362 = 993;
                    }
                    else if (c7b37f88abe17e624b86675cca90b53aa == 26)
                    {
                        text2 = "";
                        c272488aba12f9d5bd01b5f5e03548a9c = Resources.LotusSMTPServer;
                        c5a3720a239092e4fa8d26ea484e92362 = 993;
                    }
                    else if (c7b37f88abe17e624b86675cca90b53aa == 27)
                    {
                        text2 = "";
                        c272488aba12f9d5bd01b5f5e03548a9c = Resources.ImapGroupWiseSMTP;
                        c5a3720a239092e4fa8d26ea484e92362 = 993;
                    }
                    else if (c7b37f88abe17e624b86675cca90b53aa == 28)
                    {
                        // Value 28 takes host and port from the form, so both fields must be
                        // filled in. If the host is blank the message is OtherServerSettings, even
                        // when the port is blank too. Only a blank port with a host given shows
                        // OtherServerPortSettings.
                        bool flag4 = ce954de314005e9962ade950e5f44bbef.Text.Trim() != string.Empty && cdc0459dd7a697ad0cd168852bfedea85.Text.Trim() != string.Empty;
                        if (!flag4)
                        {
                            text = string.Empty;
                            if (ce954de314005e9962ade950e5f44bbef.Text.Trim() == string.Empty)
                            {
                                text = Resources.OtherServerSettings;
                            }
                            else
                            {
                                text = Resources.OtherServerPortSettings;
                            }
                            MessageBoxButtons buttons = MessageBoxButtons.OK;
                            _ = MessageBox.Show(text, ce47e7baa2be70da5f2542222153791f1, buttons, MessageBoxIcon.Exclamation);
                            this.FormUpdate();
                            return;
                        }
                        text2 = "";
                        c272488aba12f9d5bd01b5f5e03548a9c = ce954de314005e9962ade950e5f44bbef.Text;
                        // TryParse writes 0 to the port when the text is not a whole number, for
                        // example "abc" gives 0. That 0 is then passed to imap.Port.
                        int.TryParse(cdc0459dd7a697ad0cd168852bfedea85.Text, out c5a3720a239092e4fa8d26ea484e92362);
                    }
                    // These fields hold the login and password that the connection test uses.
                    // After a successful test they still hold the values that signed in.
                    c84d8f5197155bbf1e1817d9bdcb30854 = c373168faa2ab2c7c8dff6801d96adef7.Text;
                    c5b3c36f87d39afbc354092068c3fee9c = cce7d4c3bd4964ed2d94eaf47a4104ae6.Text;
                    string loginName = c84d8f5197155bbf1e1817d9bdcb30854;
                    // The test always uses SSL, on the port chosen above.
                    imap.Ssl = true;
                    imap.Port = c5a3720a239092e4fa8d26ea484e92362;
                    bool flag3 = imap.Connect(c272488aba12f9d5bd01b5f5e03548a9c);
                    // flag5 starts as true so that, when Connect fails, the combined result
                    // depends on flag3 alone.
                    bool flag5 = true;
                    if (flag3)
                    {
                        flag5 = imap.Login(loginName, c5b3c36f87d39afbc354092068c3fee9c);
                        // The test session is closed after the login, whether or not it succeeded,
                        // as the fallback attempts below do after any successful connect.
                        imap.Disconnect();
                    }
                    bool flag7 = flag3 && flag5;
                    if (!flag7)
                    {
                        // Only value 27 gets fallbacks. It retries with
                        // Resources.RespGroupWiseSMTPServer and then with
                        // Resources.GroupWiseImapSMTP, each on port 993 with the same credentials.
                        // The shared fields are overwritten each time, so after a success they
                        // describe the host that worked.
                        bool flag8 = c7b37f88abe17e624b86675cca90b53aa == 27;
                        if (flag8)
                        {
                            text2 = "";
                            c272488aba12f9d5bd01b5f5e03548a9c = Resources.RespGroupWiseSMTPServer;
                            c5a3720a239092e4fa8d26ea484e92362 = 993;
                            c84d8f5197155bbf1e1817d9bdcb30854 = c373168faa2ab2c7c8dff6801d96adef7.Text;
                            c5b3c36f87d39afbc354092068c3fee9c = cce7d4c3bd4964ed2d94eaf47a4104ae6.Text;
                            loginName = c84d8f5197155bbf1e1817d9bdcb30854;
                            imap.Ssl = true;
                            imap.Port = c5a3720a239092e4fa8d26ea484e92362;
                            flag3 = imap.Connect(c272488aba12f9d5bd01b5f5e03548a9c);
                            flag5 = true;
                            if (flag3)
                            {
                                flag5 = imap.Login(loginName, c5b3c36f87d39afbc354092068c3fee9c);
                                _ = imap.Disconnect();
                            }
                            bool flag6 = flag3 && flag5;
                            if (!flag6)
                            {
                                text2 = "";
                                c272488aba12f9d5bd01b5f5e03548a9c = Resources.GroupWiseImapSMTP;
                                c5a3720a239092e4fa8d26ea484e92362 = 993;
                                c84d8f5197155bbf1e1817d9bdcb30854 = c373168faa2ab2c7c8dff6801d96adef7.Text;
                                c5b3c36f87d39afbc354092068c3fee9c = cce7d4c3bd4964ed2d94eaf47a4104ae6.Text;
                                loginName = c84d8f5197155bbf1e1817d9bdcb30854;
                                imap.Ssl = true;
                                imap.Port = c5a3720a239092e4fa8d26ea484e92362;
                                flag3 = imap.Connect(c272488aba12f9d5bd01b5f5e03548a9c);
                                flag5 = true;
                                if (flag3)
                                {
                                    flag5 = imap.Login(loginName, c5b3c36f87d39afbc354092068c3fee9c);
                                    _ = imap.Disconnect();
                                }
                                // All three hosts failed. The message is chosen the same way as in
                                // the non-fallback branch, then the form is reset.
                                bool flag9 = flag3 && flag5;
                                if (!flag9)
                                {
                                    MessageBoxButtons buttons = MessageBoxButtons.OK;
                                    if (c7b37f88abe17e624b86675cca90b53aa == 19 || c7b37f88abe17e624b86675cca90b53aa == 25)
                                    {
                                        _ = MessageBox.Show(Resources.WrongSettingsMessage1, ce47e7baa2be70da5f2542222153791f1, buttons, MessageBoxIcon.Exclamation);
                                    }
                                    else if (c7b37f88abe17e624b86675cca90b53aa == 21)
                                    {
                                        _ = MessageBox.Show(Resources.WrongSettingsMessageICloud, ce47e7baa2be70da5f2542222153791f1, buttons, MessageBoxIcon.Exclamation);
                                    }
                                    else if (c7b37f88abe17e624b86675cca90b53aa == 26 || c7b37f88abe17e624b86675cca90b53aa == 27 || c7b37f88abe17e624b86675cca90b53aa == 28)
                                    {
                                        _ = MessageBox.Show(Resources.WrongSettingsMessage2, ce47e7baa2be70da5f2542222153791f1, buttons, MessageBoxIcon.Exclamation);
                                    }
                                    this.FormUpdate();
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
                            if (c7b37f88abe17e624b86675cca90b53aa == 19 || c7b37f88abe17e624b86675cca90b53aa == 25)
                            {
                                _ = MessageBox.Show(Resources.WrongSettingsMessage1, ce47e7baa2be70da5f2542222153791f1, buttons2, MessageBoxIcon.Exclamation);
                            }
                            else if (c7b37f88abe17e624b86675cca90b53aa == 21)
                            {
                                _ = MessageBox.Show(Resources.WrongSettingsMessageICloud, ce47e7baa2be70da5f2542222153791f1, buttons2, MessageBoxIcon.Exclamation);
                            }
                            else if (c7b37f88abe17e624b86675cca90b53aa == 26 || c7b37f88abe17e624b86675cca90b53aa == 27 || c7b37f88abe17e624b86675cca90b53aa == 28)
                            {
                                _ = MessageBox.Show(Resources.WrongSettingsMessage2, ce47e7baa2be70da5f2542222153791f1, buttons2, MessageBoxIcon.Exclamation);
                            }
                            this.FormUpdate();
                            return;
                        }
                    }
                    else
                    {
                        c84d8f5197155bbf1e1817d9bdcb30854 = loginName;
                    }
                }
                catch (Exception)
                {
                    // Any exception during the connection test, such as a failed Connect that
                    // throws, is reported as wrong settings, with the same message choice as a
                    // failed login.
                    MessageBoxButtons buttons = MessageBoxButtons.OK;
                    if (c7b37f88abe17e624b86675cca90b53aa == 19 || c7b37f88abe17e624b86675cca90b53aa == 25)
                    {
                        _ = MessageBox.Show(Resources.WrongSettingsMessage1, ce47e7baa2be70da5f2542222153791f1, buttons, MessageBoxIcon.Exclamation);
                    }
                    else if (c7b37f88abe17e624b86675cca90b53aa == 21)
                    {
                        _ = MessageBox.Show(Resources.WrongSettingsMessageICloud, ce47e7baa2be70da5f2542222153791f1, buttons, MessageBoxIcon.Exclamation);
                    }
                    else if (c7b37f88abe17e624b86675cca90b53aa == 26 || c7b37f88abe17e624b86675cca90b53aa == 27 || c7b37f88abe17e624b86675cca90b53aa == 28)
                    {
                        _ = MessageBox.Show(Resources.WrongSettingsMessage2, ce47e7baa2be70da5f2542222153791f1, buttons, MessageBoxIcon.Exclamation);
                    }
                    this.FormUpdate();
                    return;
                }
                // Reached only when connect and login succeeded on the first host or on one of the
                // fallbacks. The verified host, port, login and password are left in the shared
                // fields.
                this.IMAPGmailServerSettings();
            }
            catch (Exception)
            {
                text = Resources.StrException;
                MessageBoxButtons buttons = MessageBoxButtons.OK;
                _ = MessageBox.Show(text, ce47e7baa2be70da5f2542222153791f1, buttons, MessageBoxIcon.Exclamation);
                this.FormUpdate();
                return;
            }
        }
       
    }
}
