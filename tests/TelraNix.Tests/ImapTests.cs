/*
 * Runs the upload through the window against a live IMAP server and checks the outcome with
 * MailKit. Server opens a signed-in client from the environment settings. Run drives the form like
 * a user and waits until both the sign-in worker and the upload thread are finished. Each test
 * then reads folders and messages back from the server, or counts prompts. Stores and subjects get
 * a fresh random part, so runs on the same server do not see each other's folders.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using MailKit;
using MailKit.Net.Imap;
using MailKit.Security;
using Xunit;

namespace TelraNix.Tests
{
    /// <summary>
    /// Upload type 21 through the window against the local dovecot that ./imap-server.sh starts
    /// (TELRANIX_IMAP_HOST / TELRANIX_IMAP_PORT, set by test.sh). Without that server they fail.
    /// </summary>
    public class ImapTests
    {
        private const string Account = "tester@gmail.com";
        private const string Password = "secret";

        /// <summary>
        /// Connects over TLS from the first byte (SslOnConnect), to port 993 when no port is set,
        /// accepting any server certificate, then signs in as the test account. A missing host
        /// fails the test before any connection is tried.
        /// </summary>
        private static ImapClient Server()
        {
            string host = Environment.GetEnvironmentVariable("TELRANIX_IMAP_HOST");
            Assert.False(string.IsNullOrEmpty(host), "TELRANIX_IMAP_HOST is not set: start ./imap-server.sh and run ./test.sh");
            var client = new ImapClient { ServerCertificateValidationCallback = (sender, certificate, chain, errors) => true };
            client.Connect(host, int.Parse(Environment.GetEnvironmentVariable("TELRANIX_IMAP_PORT") ?? "993"), SecureSocketOptions.SslOnConnect);
            client.Authenticate(Account, Password);
            return client;
        }

        /// <summary>Runs type 21 on the stores in folder as a user does, until sign-in and upload are over.</summary>
        private static void Run(Window window, string folder, bool chilkat, string password)
        {
            // Opening and closing a client first makes the test fail early if the server is down
            // or refuses the account.
            Server().Dispose();
            window.Get<CheckBox>("checkBoxChilkatImap").Checked = chilkat;
            window.Load(21, folder);
            window.Process();
            window.Get<TextBox>("textBoxLogin").Text = Account;
            window.Get<TextBox>("textBoxPassword").Text = password;
            // The click starts sign-in on backgroundWorkerUpload, which may go on to start
            // workerThread for the upload. The loop keeps pumping messages so events posted to the
            // form can run until both are done.
            window.Call("buttonConvert_Click", window.Form, EventArgs.Empty);
            var signIn = window.Get<BackgroundWorker>("backgroundWorkerUpload");
            // The ?.IsAlive == true test treats a thread that was never created as finished.
            while (signIn.IsBusy || window.Get<Thread>("workerThread")?.IsAlive == true)
            {
                Application.DoEvents();
            }
            // Every run, failed or not, must end with the button showing this text and the login
            // box enabled again.
            Assert.Equal("4458", window.Get<Button>("buttonConvert").Text);
            Assert.True(window.Get<TextBox>("textBoxLogin").Enabled);
        }

        /// <summary>
        /// Uploads a store with Inbox, Inbox/Projects and Sent. The server must then hold a folder
        /// named after the store, with the same tree and each message's subject in the right
        /// folder.
        /// </summary>
        [Theory]
        [InlineData(false)] // MailBee refuses without a licence key; the Aspose client uploads
        [InlineData(true)] // the Chilkat client
        public void UploadMakesTheStoresFoldersOnTheServerAndAppendsEveryItem(bool chilkat)
        {
            string folder = Stores.NewFolder();
            string store = "up" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Stores.Make(folder, store + ".pst",
                "Inbox/a.eml", Stores.Message("One"), "Inbox/b.eml", Stores.Message("Two"),
                "Inbox/Projects/c.eml", Stores.Message("Three"), "Sent/d.eml", Stores.Message("Four"));
            using (var window = new Window())
            {
                Run(window, folder, chilkat, Password);
            }

            using (ImapClient server = Server())
            {
                // Folders are matched on "/" plus the store name, so the separator is taken to be
                // a slash. The store's own folder is the one whose Name equals store.
                List<IMailFolder> folders = server.GetFolders(server.PersonalNamespaces[0]).Where(f => f.FullName.Contains("/" + store)).ToList();
                string top = folders.Single(f => f.Name == store).FullName;
                var found = new SortedDictionary<string, string>();
                foreach (IMailFolder f in folders)
                {
                    f.Open(FolderAccess.ReadOnly);
                    // Keys are paths relative to the store's folder, and values are the sorted
                    // subjects joined by commas. The store folder itself maps to the empty key,
                    // with no messages.
                    found[f.FullName.Substring(top.Length)] = string.Join(",", f.Fetch(0, -1, MessageSummaryItems.Envelope).Select(m => m.Envelope.Subject).OrderBy(s => s));
                }
                Assert.Equal(new SortedDictionary<string, string> { [""] = "", ["/Inbox"] = "One,Two", ["/Inbox/Projects"] = "Three", ["/Sent"] = "Four" }, found);
            }
        }

        /// <summary>
        /// With checkBoxTopLevel checked, the store's Inbox items go into the account's own Inbox.
        /// The folder named 4734, which the run targets, must still hold the message placed there
        /// beforehand.
        /// </summary>
        [Fact]
        public void IntoTheMailboxRootTheItemsGoToTheRootAndTheTargetFolderKeepsItsMail()
        {
            string folder = Stores.NewFolder();
            string subject = "root" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Stores.Make(folder, subject + ".pst", "Inbox/a.eml", Stores.Message(subject));
            var kept = new MimeKit.MimeMessage();
            kept.Subject = "kept" + subject;
            kept.Body = new MimeKit.TextPart("plain") { Text = "kept" };
            using (ImapClient server = Server()) // the run's target folder (the time stamp, 4734 here) holds mail of its own
            {
                // Reuses a selectable folder of that name, or creates one that can hold messages
                // (the true argument), then appends the kept message to it.
                IMailFolder target = server.GetFolders(server.PersonalNamespaces[0]).FirstOrDefault(f => f.FullName == "4734" && !f.Attributes.HasFlag(FolderAttributes.NoSelect)) ?? server.GetFolder(server.PersonalNamespaces[0]).Create("4734", true);
                target.Append(kept);
            }
            using (var window = new Window())
            {
                window.Get<CheckBox>("checkBoxTopLevel").Checked = true;
                Run(window, folder, false, Password);
            }

            using (ImapClient server = Server())
            {
                server.Inbox.Open(FolderAccess.ReadOnly);
                Assert.Single(server.Inbox.Search(MailKit.Search.SearchQuery.SubjectContains(subject)));
                IMailFolder target = server.GetFolder("4734");
                target.Open(FolderAccess.ReadOnly);
                Assert.Single(target.Search(MailKit.Search.SearchQuery.SubjectContains(kept.Subject)));
            }
        }

        /// <summary>
        /// For either client, a wrong password must raise exactly one prompt and never create
        /// workerThread.
        /// </summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void AWrongPasswordIsRefusedWithOneMessageAndNoUpload(bool chilkat)
        {
            string folder = Stores.NewFolder();
            Stores.Make(folder, "in.pst", "Inbox/a.eml", Stores.Message("One"));
            using (var window = new Window())
            {
                Run(window, folder, chilkat, "wrong");
                Assert.Equal(1, window.BoxesAnswered);
                Assert.Null(window.Get<Thread>("workerThread"));
            }
        }

        /// <summary>
        /// A password of a single space is treated as blank: one warning, and no upload thread.
        /// </summary>
        [Fact]
        public void ABlankPasswordIsWarnedOnce()
        {
            string folder = Stores.NewFolder();
            Stores.Make(folder, "in.pst", "Inbox/a.eml", Stores.Message("One"));
            using (var window = new Window())
            {
                Run(window, folder, false, " ");
                Assert.Equal(1, window.BoxesAnswered);
                Assert.Null(window.Get<Thread>("workerThread"));
            }
        }
    }
}
