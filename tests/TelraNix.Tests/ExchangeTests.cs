/*
 * Runs the mailbox copy types end to end against mailbox folders on disk. Each test builds source
 * stores, points TELRANIX_EWS_ROOT at a new folder, prepares the window with a type and account
 * fields, presses the run button, and then waits on two stages in turn: the sign-in on
 * backgroundWorkerUpload, then the copy on workerThread. Results are checked as folders: the login
 * or mapped address, then the target folder the window shows, then the store name without
 * extension, then its item folders of .eml files. The mapping tests also set the user grid and its
 * mailbox menu before btnCompare starts the copy.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using MimeKit;
using Xunit;

namespace TelraNix.Tests
{
    /// <summary>
    /// Copies into Office 365 and Exchange mailboxes (types 20-24) as the window runs them, against
    /// the EWS stand-in's mailbox folders under TELRANIX_EWS_ROOT.
    /// </summary>
    public class ExchangeTests
    {
        private static string NewMailboxRoot(string folder)
        {
            string root = Path.Combine(folder, "ews");
            // The variable is process-wide, so it is set before the window runs; every mailbox
            // this test writes then lands under its own folder.
            Environment.SetEnvironmentVariable("TELRANIX_EWS_ROOT", root);
            return root;
        }

        /// <summary>Picks the source folder, reads its tree into the run and fills the account fields.</summary>
        private static Window Prepare(int type, string sources, string login, string password, string server = "")
        {
            var window = new Window();
            window.Load(type, sources);
            window.Process();
            window.Get<TextBox>("textBoxLogin").Text = login;
            window.Get<TextBox>("textBoxPassword").Text = password;
            // The Office 365 test leaves server at its empty default, the Exchange tests pass a
            // host name, and the last test passes a single space.
            window.Get<TextBox>("textBoxServer").Text = server;
            return window;
        }

        /// <summary>Presses the run button and waits for the sign-in and for the copy it starts.</summary>
        private static void Run(Window window)
        {
            window.Call("buttonConvert_Click", window.Form, EventArgs.Empty);
            // workerThread is read only after IsBusy clears, because the copy begins once the
            // sign-in ends; reading it earlier could miss the thread.
            while (window.Get<BackgroundWorker>("backgroundWorkerUpload").IsBusy)
            {
                Application.DoEvents();
            }
            WaitForCopy(window);
        }

        private static void WaitForCopy(Window window)
        {
            Thread copy = window.Get<Thread>("workerThread");
            // A null thread counts as done, so a run refused before any copy, as with a blank
            // server, returns at once.
            while (copy != null && copy.IsAlive)
            {
                Application.DoEvents();
            }
        }

        private static string[] Subjects(string folder)
        {
            // Subjects are sorted so the asserts depend neither on file enumeration order nor on
            // the file names the copy gives each item.
            return Directory.GetFiles(folder, "*.eml").Select(f => MimeMessage.Load(f).Subject).OrderBy(s => s).ToArray();
        }

        [Fact]
        public void Office365CopiesAnOstsFoldersAndItemsIntoTargetAndStoreFoldersOfTheMailbox()
        {
            string folder = Stores.NewFolder();
            string root = NewMailboxRoot(folder);
            string sources = Directory.CreateDirectory(Path.Combine(folder, "src")).FullName;
            // Four messages spread over two top folders and one subfolder, to check that nesting
            // is kept in the mailbox.
            Stores.Make(sources, "in.ost",
                "Inbox/a.eml", Stores.Message("One"), "Inbox/b.eml", Stores.Message("Two"),
                "Inbox/Sub/c.eml", Stores.Message("Three"), "Sent/d.eml", Stores.Message("Four"));
            using (Window window = Prepare(20, sources, "alice@example.com", "secret"))
            {
                Run(window);

                // The store folder is named "in", the source file name without .ost, under the
                // target folder name read back from the window.
                string store = Path.Combine(root, "alice@example.com", window.Get<TextBox>("textBoxPSTTarget").Text, "in");
                Assert.Equal(new[] { "Inbox", "Sent" }, Directory.GetDirectories(store).Select(Path.GetFileName).OrderBy(n => n));
                Assert.Equal(new[] { "One", "Two" }, Subjects(Path.Combine(store, "Inbox")));
                Assert.Equal(new[] { "Three" }, Subjects(Path.Combine(store, "Inbox", "Sub")));
                Assert.Equal(new[] { "Four" }, Subjects(Path.Combine(store, "Sent")));
                // The login box is enabled again once the run ends, so the account fields are
                // handed back after the copy.
                Assert.True(window.Get<TextBox>("textBoxLogin").Enabled);
            }
        }

        [Fact]
        public void ExchangeCopiesAStoreIntoTheMailboxAndGivesTheServerBoxBack()
        {
            string folder = Stores.NewFolder();
            string root = NewMailboxRoot(folder);
            string sources = Directory.CreateDirectory(Path.Combine(folder, "src")).FullName;
            Stores.Make(sources, "in.pst", "Inbox/a.eml", Stores.Message("One"));
            using (Window window = Prepare(24, sources, "admin@example.com", "secret", "mail.example.com"))
            {
                Run(window);

                Assert.Equal(new[] { "One" }, Subjects(Path.Combine(root, "admin@example.com", window.Get<TextBox>("textBoxPSTTarget").Text, "in", "Inbox")));
                // For the Exchange type, the server box must be enabled again after the run, as
                // the login box is for Office 365.
                Assert.True(window.Get<TextBox>("textBoxServer").Enabled);
            }
        }

        [Theory]
        [InlineData(20, "in.ost")]
        [InlineData(24, "in.pst")]
        public void ASecondCopyOfAStoreFindsItsTargetFolderAndAddsTheItemsAgain(int type, string store)
        {
            string folder = Stores.NewFolder();
            string root = NewMailboxRoot(folder);
            string sources = Directory.CreateDirectory(Path.Combine(folder, "src")).FullName;
            Stores.Make(sources, store, "Inbox/a.eml", Stores.Message("One"));
            string target = null;
            // Each pass uses a new window against the same mailbox root; target keeps the folder
            // name shown by the last pass.
            for (int run = 0; run < 2; run++)
            {
                using (Window window = Prepare(type, sources, "admin@example.com", "secret", "mail.example.com"))
                {
                    Run(window);
                    target = window.Get<TextBox>("textBoxPSTTarget").Text;
                }
            }

            // The second run finds the existing target and store folders rather than making new
            // ones, so both copies of "One" sit in the same Inbox.
            Assert.Equal(new[] { "One", "One" }, Subjects(Path.Combine(root, "admin@example.com", target, "in", "Inbox")));
        }

        [Fact]
        public void MappingCopiesEachUsersStoreIntoTheMailboxMatchedOrChosenInTheMenu()
        {
            string folder = Stores.NewFolder();
            string root = NewMailboxRoot(folder);
            // Mailboxes exist beforehand for alice and robert, while the source user folders are
            // alice and bob, so only alice can be matched by name.
            Directory.CreateDirectory(Path.Combine(root, "alice@example.com"));
            Directory.CreateDirectory(Path.Combine(root, "robert@example.com"));
            string sources = Directory.CreateDirectory(Path.Combine(folder, "src")).FullName;
            Stores.Make(Directory.CreateDirectory(Path.Combine(sources, "alice")).FullName, "a.pst", "Inbox/a.eml", Stores.Message("For Alice"));
            Stores.Make(Directory.CreateDirectory(Path.Combine(sources, "bob")).FullName, "b.pst", "Inbox/b.eml", Stores.Message("For Bob"));
            using (Window window = Prepare(23, sources, "admin@example.com", "secret", "mail.example.com"))
            {
                // With checkBoxMapUsers on, the run fills lstAllUserData and copies nothing yet;
                // the copy starts later from btnCompare, which is why the admin mailbox ends
                // empty.
                window.Get<CheckBox>("checkBoxMapUsers").Checked = true;
                Run(window);

                // Signed in as user admin of domain example.com; the grid lists the user folders.
                Assert.True(Directory.Exists(Path.Combine(root, "admin@example.com")));
                var grid = window.Get<DataGridView>("lstAllUserData");
                // Rows are keyed by column 0, the source user folder name; column 1 holds the
                // chosen mailbox as "name,address".
                var rows = grid.Rows.Cast<DataGridViewRow>().ToDictionary(r => (string)r.Cells[0].Value);
                Assert.Equal(new[] { "alice", "bob" }, rows.Keys.OrderBy(k => k));
                Assert.Equal("alice,alice@example.com", rows["alice"].Cells[1].Value);
                // bob shares no name with robert, so the automatic match must not give bob's row
                // robert's mailbox.
                Assert.NotEqual("robert,robert@example.com", rows["bob"].Cells[1].Value);

                // A click on column 2 of bob's row opens contextMenuMailboxes, and choosing
                // robert's entry writes it into that row's column 1.
                window.Call("lstAllUserData_CellClick", grid, new DataGridViewCellEventArgs(2, rows["bob"].Index));
                var menu = window.Get<ContextMenuStrip>("contextMenuMailboxes");
                menu.Items.Cast<ToolStripItem>().First(i => i.Text == "robert,robert@example.com").PerformClick();
                menu.Close();
                Assert.Equal("robert,robert@example.com", rows["bob"].Cells[1].Value);

                // btnCompare copies each row's store into the mailbox named in column 1, under the
                // target folder and then the store name, "a" or "b".
                window.Call("btnCompare_Click", window.Get<Button>("btnCompare"), EventArgs.Empty);
                WaitForCopy(window);

                string target = window.Get<TextBox>("textBoxPSTTarget").Text;
                Assert.Equal(new[] { "For Alice" }, Subjects(Path.Combine(root, "alice@example.com", target, "a", "Inbox")));
                Assert.Equal(new[] { "For Bob" }, Subjects(Path.Combine(root, "robert@example.com", target, "b", "Inbox")));
                Assert.Empty(Directory.GetFileSystemEntries(Path.Combine(root, "admin@example.com")));
            }
        }

        [Fact]
        public void MappingTellsApartUsersWhoseNamesBeginAlike()
        {
            string folder = Stores.NewFolder();
            string root = NewMailboxRoot(folder);
            string sources = Directory.CreateDirectory(Path.Combine(folder, "src")).FullName;
            // ann is a prefix of anna, the case where matching on the start of a name could send
            // both stores to one mailbox.
            foreach (string user in new[] { "ann", "anna" })
            {
                Directory.CreateDirectory(Path.Combine(root, user + "@example.com"));
                Stores.Make(Directory.CreateDirectory(Path.Combine(sources, user)).FullName, user + ".pst", "Inbox/a.eml", Stores.Message("For " + user));
            }
            using (Window window = Prepare(23, sources, "admin@example.com", "secret", "mail.example.com"))
            {
                window.Get<CheckBox>("checkBoxMapUsers").Checked = true;
                Run(window);

                // The shorter name first, each row given its own mailbox.
                var users = window.Get<System.Collections.Generic.List<string>>("nUserName");
                // nUserName holds the source user names; sorted ordinally, ann comes before anna,
                // and each grid row is then given its own exact "name,address".
                users.Sort(StringComparer.Ordinal);
                var grid = window.Get<DataGridView>("lstAllUserData");
                for (int row = 0; row < users.Count; row++)
                {
                    grid.Rows[row].Cells[0].Value = users[row];
                    grid.Rows[row].Cells[1].Value = users[row] + "," + users[row] + "@example.com";
                }
                window.Call("btnCompare_Click", window.Get<Button>("btnCompare"), EventArgs.Empty);
                WaitForCopy(window);

                string target = window.Get<TextBox>("textBoxPSTTarget").Text;
                Assert.Equal(new[] { "For ann" }, Subjects(Path.Combine(root, "ann@example.com", target, "ann", "Inbox")));
                Assert.Equal(new[] { "For anna" }, Subjects(Path.Combine(root, "anna@example.com", target, "anna", "Inbox")));
            }
        }

        [Fact]
        public void ABlankServerStopsTheExchangeSignInWithAMessageAndTheWindowStaysUsable()
        {
            string folder = Stores.NewFolder();
            string root = NewMailboxRoot(folder);
            string sources = Directory.CreateDirectory(Path.Combine(folder, "src")).FullName;
            Stores.Make(sources, "in.pst", "Inbox/a.eml", Stores.Message("One"));
            using (Window window = Prepare(24, sources, "admin@example.com", "secret", " "))
            {
                // The caption is read before the run to show that a refused sign-in leaves the
                // button as it was.
                string caption = window.Get<Button>("buttonConvert").Text;
                Run(window);

                // The blank server gives one message box, starts no copy thread and creates no
                // mailbox root, and it leaves the caption and the login box usable.
                Assert.Equal(1, window.BoxesAnswered);
                Assert.Null(window.Get<Thread>("workerThread"));
                Assert.False(Directory.Exists(root));
                Assert.Equal(caption, window.Get<Button>("buttonConvert").Text);
                Assert.True(window.Get<TextBox>("textBoxLogin").Enabled);
            }
        }
    }
}
