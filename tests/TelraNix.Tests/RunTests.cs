/*
 * Drives whole conversion runs through a real MainWindow by way of the Window helper. Open fills
 * the tree from a temp folder of stores that Stores.Make zips together, with a chosen type. The
 * tests call Process before Run. Run sets the target, clicks the convert handler and pumps
 * messages until workerThread ends. Results are read from disk (a tar listing from the system tar,
 * a PST opened with Aspose's PersonalStorage, a zip, or .eml files in folders) and from window
 * state such as button text and the running count of answered message boxes.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Aspose.Email.Storage.Pst;
using Xunit;

namespace TelraNix.Tests
{
    /// <summary>
    /// Runs as a user makes them in one window: the folder's stores in the tree, a type chosen,
    /// Process, Save to, the run button, and the next run after it.
    /// </summary>
    public class RunTests
    {
        /// <summary>
        /// Window.Load shows the form, selects the type index in comboBoxSelFile and runs FillTree
        /// on the folder. The caller owns the returned window and disposes it with using.
        /// </summary>
        private static Window Open(string folder, int type)
        {
            var window = new Window();
            window.Load(type, folder);
            return window;
        }

        /// <summary>
        /// The target is set before the click. Finish then waits for the thread that the click
        /// started, so the checks after Run see finished output.
        /// </summary>
        private static void Run(Window window, string target)
        {
            window.Get<TextBox>("textBoxPSTTarget").Text = target;
            window.Call("buttonConvert_Click", window.Form, EventArgs.Empty);
            Finish(window);
        }

        /// <summary>
        /// workerThread is read after the click so it is the thread that click started. DoEvents
        /// inside the loop keeps the UI thread pumping, so a worker that waits on the window, and
        /// the answerer timer's message boxes, can both go on. The last DoEvents handles messages
        /// posted as the worker ended.
        /// </summary>
        private static void Finish(Window window)
        {
            Thread worker = window.Get<Thread>("workerThread");
            while (worker.IsAlive)
            {
                Application.DoEvents();
            }
            Application.DoEvents();
        }

        /// <summary>
        /// tzf lists the gzip tar without unpacking it. Output is read to the end before
        /// WaitForExit, so tar never blocks on a full pipe. The split leaves an empty last entry
        /// after the final newline, which the StartsWith, Contains and EndsWith checks ignore.
        /// </summary>
        private static string[] TarEntries(string tgz)
        {
            var tar = System.Diagnostics.Process.Start(new ProcessStartInfo("tar", "tzf \"" + tgz + "\"") { RedirectStandardOutput = true, UseShellExecute = false });
            string[] entries = tar.StandardOutput.ReadToEnd().Split('\n');
            tar.WaitForExit();
            return entries;
        }

        [Fact]
        public void AnUntickedFolderGivesNoItemsThoughItsStoreStaysTicked()
        {
            string folder = Stores.NewFolder();
            // Archive holds its own item and a nested 2022 folder, so the last assertion, which
            // looks for "Archive/" anywhere, also covers the subfolder.
            Stores.Make(folder, "b.ost", "Inbox/1.eml", Stores.Message("Kept"), "Archive/2.eml", Stores.Message("Left"), "Archive/2022/3.eml", Stores.Message("Old"));
            using (Window window = Open(folder, 9))
            {
                // Nodes[0] is the machine's node and its Nodes[0] is the chosen folder. The store
                // node is then found by its key name, and store.Nodes[0] is the store's root.
                TreeNode store = window.Get<TreeView>("treeViewOST").Nodes[0].Nodes[0].Nodes["b.ost"];
                // StartsWith is used because a folder's text carries its item count, such as
                // "Inbox     ( 2 )".
                TreeNode archive = store.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text.StartsWith("Archive"));
                archive.Checked = false;
                // The handler is called with ByMouse, as a user's click would report it.
                window.Call("treeViewOST_AfterCheck", window.Get<TreeView>("treeViewOST"), new TreeViewEventArgs(archive, TreeViewAction.ByMouse));
                // The store node keeps its tick while one of its folders loses its own.
                Assert.True(store.Checked);

                window.Process();
                Run(window, Path.Combine(folder, "out"));
            }
            // The output is read after the window is disposed. It is a b.tgz named after the
            // store, inside out.
            string[] entries = TarEntries(Path.Combine(folder, "out", "b.tgz"));
            Assert.Contains(entries, e => e.StartsWith("b.ost/Inbox/Kept"));
            Assert.DoesNotContain(entries, e => e.Contains("Archive/"));
        }

        [Fact]
        public void TheCleanRunAfterAFailedOneShowsNoErrorNotice()
        {
            string folder = Stores.NewFolder();
            Stores.Make(folder, "a.pst", "Inbox/1.eml", Stores.Message("One"));
            using (Window window = Open(folder, 12))
            {
                window.Process();
                // A templates path that does not exist makes this first run fail. It ends with "/"
                // like the real path set afterwards.
                window.Set("systemPath", Path.Combine(folder, "no templates") + "/");
                Run(window, Path.Combine(folder, "out1"));
                // BoxesAnswered counts across the whole window, so the failed run showed two
                // boxes.
                Assert.Equal(2, window.BoxesAnswered);
                // The Templates folder is looked up beside the test assembly.
                window.Set("systemPath", Path.Combine(Path.GetDirectoryName(typeof(RunTests).Assembly.Location), "Templates") + "/");
                Run(window, Path.Combine(folder, "out2"));
                // Going from 2 to 3 means the clean run showed a single box, with no error notice
                // among them.
                Assert.Equal(3, window.BoxesAnswered);
            }
        }

        [Fact]
        public void TheTypeChosenAfterProcessIsTheOneThatRuns()
        {
            string folder = Stores.NewFolder();
            Stores.Make(folder, "a.pst", "Inbox/1.eml", Stores.Message("One"));
            string target = Path.Combine(folder, "all.pst");
            using (Window window = Open(folder, 4))
            {
                window.Process();
                // The type index changes only after Process has run. The output is then opened as
                // a PST.
                window.Get<ComboBox>("comboBoxSelFile").SelectedIndex = 0;
                window.Get<SaveFileDialog>("saveFilePDFDialog").FileName = "Mail";
                Run(window, target);
            }
            using (PersonalStorage store = PersonalStorage.FromFile(target))
            {
                // The store's name becomes a folder under the root, holding the store's own
                // folders, and the one item sits in a/Inbox.
                Assert.Equal(1, store.RootFolder.GetSubFolder("a").GetSubFolder("Inbox").ContentCount);
            }
        }

        [Fact]
        public void ALanguageRunWritesEveryTickedFolderUnderItsLocalisedNameWithItsItems()
        {
            string folder = Stores.NewFolder();
            // Default-folder names (string-table entries 30886, 25961) that language 3 renames to 30454 and 30495.
            Stores.Make(folder, "a.pst", "30886/1.eml", Stores.Message("One"), "25961/2.eml", Stores.Message("Two"),
                "25961/Old/3.eml", Stores.Message("Three"), "Inbox/4.eml", Stores.Message("Four"));
            using (Window window = Open(folder, 6))
            {
                // The language index is chosen before Process, which builds the sources.
                window.Get<ComboBox>("comboBoxFolderLanguage").SelectedIndex = 3;
                window.Process();
                Run(window, Path.Combine(folder, "out"));
            }
            string store = Path.Combine(folder, "out", "a.pst");
            // Renamed folders, the Old folder nested under a renamed parent, and the unrenamed
            // Inbox must each hold exactly one .eml under out/a.pst.
            foreach (string written in new[] { "30454", "30495", Path.Combine("30495", "Old"), "Inbox" })
            {
                Assert.Single(Directory.GetFiles(Path.Combine(store, written), "*.eml"));
            }
        }

        [Fact]
        public void AStoppedRunEndsThereAndTheNextRunWritesEveryItem()
        {
            string folder = Stores.NewFolder();
            Stores.Make(folder, "a.pst", "Inbox/1.eml", Stores.Message("One"), "Inbox/2.eml", Stores.Message("Two"));
            using (Window window = Open(folder, 9))
            {
                // Yes stays the answer through both clicks. It goes back to OK before Finish, so
                // boxes shown as the run ends get OK.
                window.Answer = DialogResult.Yes;
                window.Process();
                // Run is not used here because the second click must come before anything waits
                // for the worker.
                window.Get<TextBox>("textBoxPSTTarget").Text = Path.Combine(folder, "first");
                window.Call("buttonConvert_Click", window.Form, EventArgs.Empty);
                // The worker waits for the window at its first progress report: this click asks
                // to stop before it reads an item.
                window.Call("buttonConvert_Click", window.Form, EventArgs.Empty);
                window.Answer = DialogResult.OK;
                Finish(window);
                // The stopped run still writes a.tgz, but with no items in it.
                Assert.DoesNotContain(TarEntries(Path.Combine(folder, "first", "a.tgz")), e => e.EndsWith(".eml"));

                // The same window runs again, to a new target.
                Run(window, Path.Combine(folder, "second"));

                Assert.Equal(2, TarEntries(Path.Combine(folder, "second", "a.tgz")).Count(e => e.EndsWith(".eml")));
                // The convert button shows the same text as after the uninterrupted run in the
                // type 14 test, and Close is enabled again.
                Assert.Equal("4458", window.Get<Button>("buttonConvert").Text);
                Assert.True(window.Get<Button>("buttonClose").Enabled);
                // The label counts the whole second run, so it reports both items.
                Assert.EndsWith(" of 2 items", window.Get<Label>("lbl2").Text);
            }
        }

        [Fact]
        public void Type14FromProcessPacksItsNewFolderIntoTheZipBesideIt()
        {
            string folder = Stores.NewFolder();
            Stores.Make(folder, "a.pst", "Inbox/1.eml", Stores.Message("One"));
            using (Window window = Open(folder, 14))
            {
                window.Process();
                Run(window, Path.Combine(folder, "package"));
                Assert.Equal("4458", window.Get<Button>("buttonConvert").Text);
            }
            // The zip is not written inside the package target; it sits beside it, in the test
            // folder.
            using (ZipArchive zip = ZipFile.OpenRead(Path.Combine(folder, "Converted to PST.zip")))
            {
                Assert.Contains(zip.Entries, e => e.FullName == "InfoStore/a.pst/a.pst");
            }
        }
    }
}
