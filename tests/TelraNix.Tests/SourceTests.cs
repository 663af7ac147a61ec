/*
 * Checks how source stores are chosen and shown. Each test opens a shown MainWindow, builds stores
 * with Stores.Make, and fills the tree by setting what the dialog handler would set and then
 * calling FillTree. Tree node texts, sourceFiles, sourceDirPaths and grid rows are then compared.
 * Expected paths join with a backslash, as sourceFiles holds them. Later tests go on through the
 * handlers used after loading: tree ticks, the grid's remove button, clear, drag-and-drop, and
 * PrepareDirecotryLocationsForReading with 4.
 */
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TelraNix.Tests
{
    /// <summary>
    /// Choosing the source stores: files, folders and drops fill the tree, sourceFiles and the grid.
    /// The dialogs cannot be clicked here, so the file and folder jobs start at FillTree with what
    /// the dialog's handler sets; a drop runs the folder handler and its worker as a user's does.
    /// </summary>
    public class SourceTests
    {
        /// <summary>
        /// Show raises the form's load, and one DoEvents lets that setup settle before a test
        /// touches controls.
        /// </summary>
        private static Window Open()
        {
            var window = new Window();
            window.Form.Show();
            Application.DoEvents();
            return window;
        }

        private static string Store(string folder, string name)
        {
            // Each store has two items in Inbox and one in Sent, which gives the counts checked in
            // the tree.
            return Stores.Make(folder, name, "Inbox/1.eml", Stores.Message("one"), "Inbox/2.eml", Stores.Message("two"), "Sent/3.eml", Stores.Message("three"));
        }

        // What btnSelectFolder_Click sets from the dialog before its worker runs FillTree.
        private static void LoadFolder(Window window, string folder)
        {
            window.Set("strSourceDirectory", folder);
            window.Get<TextBox>("textBoxSourceDir").Text = folder;
            // false marks a folder source. The single-file test sets true and puts the path in
            // fileOpenDialog instead.
            window.Set("boolSourceFileOrDir", false);
            window.Call("FillTree");
        }

        // The node of the chosen folder, below the machine's node.
        private static TreeNode FolderNode(Window window)
        {
            return window.Get<TreeView>("treeViewOST").Nodes[0].Nodes[0];
        }

        private static string[] Texts(TreeNode node)
        {
            // Order is kept, so assertions on these arrays check order as well as content.
            return node.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
        }

        [Fact]
        public void PickedFileShowsItsFoldersWithCountsOnceInTreeAndGrid()
        {
            using (Window window = Open())
            {
                string folder = Stores.NewFolder();
                window.Get<OpenFileDialog>("fileOpenDialog").FileName = Store(folder, "a.pst");
                window.Set("boolSourceFileOrDir", true);

                // FillTree runs twice on purpose. The Single and one-element checks below show
                // that the second call adds no duplicate nodes, files or rows.
                window.Call("FillTree");
                window.Call("FillTree");

                TreeNode dir = FolderNode(window);
                Assert.Equal(folder, dir.Text);
                TreeNode root = dir.Nodes["a.pst"].Nodes.Cast<TreeNode>().Single();
                // A folder's text is its name, five spaces, then the item count in spaced
                // parentheses: Inbox has 2 and Sent has 1.
                Assert.Equal(new[] { "Inbox     ( 2 )", "Sent     ( 1 )" }, Texts(root));
                Assert.Equal(new object[] { folder + "\\a.pst" }, window.Get<ArrayList>("sourceFiles").ToArray());
                DataGridView grid = window.Get<DataGridView>("dataGridViewCubeFileDetails");
                // The first grid cell holds the store's file name, without its folder.
                Assert.Equal("a.pst", grid.Rows.Cast<DataGridViewRow>().Single().Cells[0].Value);
            }
        }

        [Fact]
        public void FolderShowsTheStoresBelowItAndNothingElse()
        {
            using (Window window = Open())
            {
                string folder = Stores.NewFolder();
                Store(folder, "a.pst");
                Directory.CreateDirectory(Path.Combine(folder, "sub"));
                Store(Path.Combine(folder, "sub"), "b.ost");
                // The empty folder and the text file give the tree something it must leave out.
                Directory.CreateDirectory(Path.Combine(folder, "empty"));
                File.WriteAllText(Path.Combine(folder, "notes.txt"), "text");
                window.Set("ExpAttchExtFuncDomino", true);

                LoadFolder(window, folder);

                // Only the store and the folder holding a store appear, with a.pst listed before
                // sub.
                Assert.Equal(new[] { "a.pst", "sub" }, Texts(FolderNode(window)));
                Assert.Equal(new[] { "b.ost" }, Texts(FolderNode(window).Nodes["sub"]));
                // The store in the chosen folder comes before the one in its subfolder.
                Assert.Equal(new object[] { folder + "\\a.pst", folder + "\\sub\\b.ost" }, window.Get<ArrayList>("sourceFiles").ToArray());
                Assert.Equal(2, window.Get<DataGridView>("dataGridViewCubeFileDetails").Rows.Count);
            }
        }

        [Fact]
        public void TickedStoresBecomeTheRunSources()
        {
            using (Window window = Open())
            {
                string folder = Stores.NewFolder();
                Store(folder, "a.pst");
                Store(folder, "b.pst");
                LoadFolder(window, folder);
                // The store node is found by its key, which is the file name.
                TreeNode b = FolderNode(window).Nodes["b.pst"];

                b.Checked = false;
                window.Call("treeViewOST_AfterCheck", window.Get<TreeView>("treeViewOST"), new TreeViewEventArgs(b, TreeViewAction.ByMouse));

                // With at least one store ticked the call returns true. It rebuilds sourceFiles
                // from the ticks, so b.pst, listed at load, is gone. sourceDirPaths holds the
                // chosen folder once.
                Assert.True((bool)window.Call("PrepareDirecotryLocationsForReading", 4));
                Assert.Equal(new object[] { folder + "\\a.pst" }, window.Get<ArrayList>("sourceFiles").ToArray());
                Assert.Equal(new object[] { folder }, window.Get<ArrayList>("sourceDirPaths").ToArray());
            }
        }

        [Fact]
        public void RemovingARowDropsThatStoreAndClearDropsAll()
        {
            using (Window window = Open())
            {
                string folder = Stores.NewFolder();
                Store(folder, "a.pst");
                Store(folder, "b.pst");
                LoadFolder(window, folder);
                DataGridView grid = window.Get<DataGridView>("dataGridViewCubeFileDetails");
                // The column index is looked up by name, so the test does not depend on column
                // order. Row 0 is a.pst.
                int remove = window.Get<DataGridViewButtonColumn>("RemoveColumn").Index;

                window.Call("dataGridViewCubeFileDetails_CellContentClick", grid, new DataGridViewCellEventArgs(remove, 0));

                Assert.Equal(new object[] { folder + "\\b.pst" }, window.Get<ArrayList>("sourceFiles").ToArray());
                // The folder stays listed, since b.pst is still in it.
                Assert.Single(window.Get<ArrayList>("sourceDirPaths"));
                // The removed store leaves the tree as well as the grid.
                Assert.Equal(new[] { "b.pst" }, Texts(FolderNode(window)));
                Assert.Equal("b.pst", grid.Rows.Cast<DataGridViewRow>().Single().Cells[0].Value);

                Assert.True(window.Get<Button>("buttonClearFile").Enabled);
                window.Call("buttonClearFile_Click", window.Form, System.EventArgs.Empty);

                Assert.Empty(window.Get<ArrayList>("sourceFiles"));
                Assert.Empty(grid.Rows);
                Assert.Empty(window.Get<TreeView>("treeViewOST").Nodes);
            }
        }

        [Fact]
        public void DroppedFolderIsLoadedAndTwoPathsAreRefused()
        {
            using (Window window = Open())
            {
                string folder = Stores.NewFolder();
                Store(folder, "a.pst");
                // One argument set carries two paths and the other carries one. Both allow Copy.
                var two = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { folder, folder }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.None);
                var one = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { folder }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.None);

                window.Call("OnDragDrop", two);
                // Refusing the two-path drop shows one box and leaves the tree empty.
                Assert.Equal(1, window.BoxesAnswered);
                Assert.Empty(window.Get<TreeView>("treeViewOST").Nodes);

                // DragEnter comes first and sets the Effect that is checked afterwards.
                window.Call("OnDragEnter", one);
                window.Call("OnDragDrop", one);
                BackgroundWorker worker = window.Get<BackgroundWorker>("backgroundWorkerFileSelect");
                Stopwatch time = Stopwatch.StartNew();
                // BackgroundWorker reports completion through the UI thread's messages, so
                // messages are pumped while it is busy. The 20 s cap stops a stuck worker from
                // hanging the test.
                while (worker.IsBusy && time.ElapsedMilliseconds < 20000)
                {
                    Application.DoEvents();
                }

                Assert.Equal(DragDropEffects.Copy, one.Effect);
                // The dropped path lands where the folder dialog would put it.
                Assert.Equal(folder, window.Get<FolderBrowserDialog>("folderSelect").SelectedPath);
                Assert.Equal(folder, window.Get<TextBox>("textBoxSourceDir").Text);
                Assert.Equal(new[] { "a.pst" }, Texts(FolderNode(window)));
                Assert.Equal(new object[] { folder + "\\a.pst" }, window.Get<ArrayList>("sourceFiles").ToArray());
            }
        }

        [Fact]
        public void AFileThatIsNotAStoreIsReportedAndNotListed()
        {
            using (Window window = Open())
            {
                string folder = Stores.NewFolder();
                // Plain text under a .pst name: it is not a zip, so it cannot be opened as a
                // store.
                File.WriteAllText(Path.Combine(folder, "bad.pst"), "not a store");

                LoadFolder(window, folder);

                Assert.Equal(1, window.BoxesAnswered);
                // The file still gets a node, but with no folders under it.
                Assert.Empty(FolderNode(window).Nodes["bad.pst"].Nodes);
                Assert.Empty(window.Get<ArrayList>("sourceFiles"));
                Assert.Empty(window.Get<DataGridView>("dataGridViewCubeFileDetails").Rows);
            }
        }

        [Fact]
        public void AnEmptyFolderGivesNoSourceAndStaysAtTheTree()
        {
            using (Window window = Open())
            {
                LoadFolder(window, Stores.NewFolder());

                // With no store found the call returns false after one box, and wizardStep stays
                // at 3, the tree step.
                Assert.False((bool)window.Call("PrepareDirecotryLocationsForReading", 4));
                Assert.Equal(1, window.BoxesAnswered);
                Assert.Equal(3, window.Get<int>("wizardStep"));
            }
        }
    }
}
