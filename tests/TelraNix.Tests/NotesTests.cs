/*
 * Runs type 10 and reads the Notes database it writes back as a directory tree. The database is a
 * folder named after the store with an .nsf suffix, holding acl.txt, one folder per mail folder
 * and one text document per item. NotesData gives each test a fresh data folder through
 * TELRANIX_NOTES_DATA and decides whether the mail template file exists, which is how the second
 * test reaches the failure path.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace TelraNix.Tests
{
    /// <summary>Type 10 moves stores into Notes databases (the Domino stand-in: folders of documents).</summary>
    public class NotesTests
    {
        /// <summary>
        /// A multipart message with two To addresses, one Cc and a text attachment whose content is
        /// 42. With it, every document field and the saved attachment can be checked.
        /// </summary>
        private const string Attached = "From: alice@example.com\r\nTo: Bob Baker <bob@example.com>, carol@example.com\r\nCc: Dan Dale <dan@example.com>\r\n" +
            "Subject: Report\r\nDate: Tue, 01 Dec 2026 10:15:00 +0000\r\nMIME-Version: 1.0\r\nContent-Type: multipart/mixed; boundary=b\r\n\r\n" +
            "--b\r\nContent-Type: text/plain\r\n\r\nSee the file\r\n--b\r\nContent-Type: text/plain\r\n" +
            "Content-Disposition: attachment; filename=figures.txt\r\n\r\n42\r\n--b--\r\n";

        /// <summary>A Notes data folder for the session, with the mail template the code asks for or without it.</summary>
        private static void NotesData(bool template)
        {
            string data = Stores.NewFolder();
            if (template)
            {
                Directory.CreateDirectory(Path.Combine(data, "iNotes", "Mail"));
                File.WriteAllText(Path.Combine(data, "iNotes", "Mail", "mail90.ntf"), "");
            }
            // Set before the window opens its session, so each test works against its own data
            // folder.
            Environment.SetEnvironmentVariable("TELRANIX_NOTES_DATA", data);
        }

        [Fact]
        public void Type10WritesTheFoldersAsNotesFoldersAndTheItemsAsDocuments()
        {
            NotesData(true);
            string folder = Stores.NewFolder();
            Stores.Make(folder, "in.pst", "Inbox/a.eml", Attached, "Inbox/b.eml", Stores.Message("Two"),
                "Inbox/Old/c.eml", Stores.Message("Three"), "Sent/d.eml", Stores.Message("Four"));
            string target = Path.Combine(folder, "out");
            using (var window = new Window())
            {
                window.Load(10, folder);
                // SetupMode with 3 must create the session the run uses.
                window.Call("SetupMode", 3);
                Assert.NotNull(window.Get<Domino.NotesSession>("session"));
                window.Process();
                window.Get<TextBox>("textBoxPSTTarget").Text = target;
                // The click starts workerThread, and the loop pumps messages until that thread
                // ends.
                window.Call("buttonConvert_Click", window.Form, EventArgs.Empty);
                Thread worker = window.Get<Thread>("workerThread");
                while (worker.IsAlive)
                {
                    Application.DoEvents();
                }
                Assert.Equal(1, window.BoxesAnswered);
                Assert.Equal("4458", window.Get<Button>("buttonConvert").Text);
            }

            string database = Path.Combine(target, "in.nsf");
            // The default ACL entry must give no access.
            Assert.Contains("-Default-=ACLLEVEL_NOACCESS", File.ReadAllText(Path.Combine(database, "acl.txt"))); // personal mail, not for every user
            Assert.Equal(2, Directory.GetFiles(Path.Combine(database, "Inbox"), "*.txt").Length);
            Assert.Single(Directory.GetFiles(Path.Combine(database, "Inbox", "Old"), "*.txt"));
            Assert.Contains("Subject: Four", File.ReadAllText(Directory.GetFiles(Path.Combine(database, "Sent"), "*.txt").Single()));
            string report = Directory.GetFiles(Path.Combine(database, "Inbox"), "*.txt").Select(File.ReadAllText).Single(d => d.Contains("Subject: Report"));
            // Each field must stand on its own line. PostedDate is matched only up to the T, so
            // the time of day and the zone do not matter.
            foreach (string line in new[] { "Form: Memo", "From: alice@example.com", "SendTo: bob@example.com", "SendTo: carol@example.com", "CopyTo: dan@example.com", "PostedDate: 2026-12-01T", "Body: See the file", "$FILE: figures.txt" })
            {
                Assert.Contains(line + (line.EndsWith("T") ? "" : "\r\n"), report);
            }
            // The attachment is saved as a file somewhere under Inbox, holding its content.
            Assert.Equal("42", File.ReadAllText(Directory.GetFiles(Path.Combine(database, "Inbox"), "figures.txt", SearchOption.AllDirectories).Single()).Trim());
        }

        /// <summary>
        /// Without mail90.ntf, DominoTransfer must raise one prompt, change the button text and
        /// create no in.nsf folder.
        /// </summary>
        [Fact]
        public void WithoutTheMailTemplateTheRunStopsWithItsErrorAndNoSuccessReport()
        {
            NotesData(false);
            string folder = Stores.NewFolder();
            using (var window = new Window())
            {
                window.Set("conversionType", 10);
                window.Get<TextBox>("textBoxPSTTarget").Text = folder;
                window.Get<ArrayList>("sourceFiles").Add(Stores.Make(folder, "in.pst", "Inbox/a.eml", Stores.Message("One")));
                // The button is given a different text first, so the test can see that the run
                // changes it.
                window.Get<Button>("buttonConvert").Text = "4596";
                window.Call("DominoTransfer");

                Assert.Equal(1, window.BoxesAnswered);
                Assert.Equal("4458", window.Get<Button>("buttonConvert").Text);
            }
            Assert.False(Directory.Exists(Path.Combine(folder, "in.nsf")));
        }
    }
}
