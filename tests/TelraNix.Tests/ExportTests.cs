/*
 * Drives the window's export paths as the form would start them. Each test builds sample stores
 * with Stores.Make, sets the window's fields by name, and calls one start method through the
 * Window helper. It then inspects what the run left on disk: archives, stores, mbox files, HTML
 * pages or CSV rows. Source gives four messages across Inbox, Inbox/Sub and Sent, so most counts
 * and paths below trace back to that layout. BoxesAnswered is how the tests count the prompts a
 * run raised, so warnings and errors are checked without a user clicking.
 */
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using Aspose.Email.Mapi;
using Aspose.Email.Storage.Pst;
using MimeKit;
using Xunit;

namespace TelraNix.Tests
{
    /// <summary>The store, message and archive exporters run as the window starts them, on the engine.</summary>
    public class ExportTests
    {
        /// <summary>
        /// Builds a store called name inside folder and returns its path, ready to be listed as a
        /// source file. It holds four messages with subjects One to Four: two in Inbox, one in
        /// Inbox/Sub and one in Sent.
        /// </summary>
        private static string Source(string folder, string name = "in.pst")
        {
            return Stores.Make(folder, name,
                "Inbox/a.eml", Stores.Message("One"), "Inbox/b.eml", Stores.Message("Two"),
                "Inbox/Sub/c.eml", Stores.Message("Three"), "Sent/d.eml", Stores.Message("Four"));
        }

        /// <summary>
        /// Sets up a window the way the form is before a run. The conversion type picks the
        /// exporter, textBoxPSTTarget holds the target path, and sourceFiles lists the stores in
        /// the order they are read. The caller owns the returned window and disposes it.
        /// </summary>
        private static Window Prepare(int type, string target, params string[] sources)
        {
            var window = new Window();
            window.Set("conversionType", type);
            window.Get<TextBox>("textBoxPSTTarget").Text = target;
            window.Get<ArrayList>("sourceFiles").AddRange(sources);
            return window;
        }

        /// <summary>
        /// Creates an out subfolder of folder and returns its full path. Several tests assert on
        /// this folder's contents, or on its removal, so it has to exist before the run.
        /// </summary>
        private static string NewTarget(string folder)
        {
            return Directory.CreateDirectory(Path.Combine(folder, "out")).FullName;
        }

        /// <summary>
        /// Type 9 packs one .eml per message into target/in.tgz. Entries are placed under the
        /// store's file name and its folder path, and each entry is named after the message subject
        /// followed by a date part.
        /// </summary>
        [Fact]
        public void Type9ExtractsMessageFilesIntoATarGzAndWritesTheReport()
        {
            string folder = Stores.NewFolder();
            string target = NewTarget(folder);
            using (Window window = Prepare(9, target, Source(folder)))
            {
                window.Call("StartConversion");

                // Lists the archive with the system tar, where tzf reads a gzip tar without
                // unpacking it. The output is split on newlines so that each entry name can be
                // matched whole.
                var tar = Process.Start(new ProcessStartInfo("tar", "tzf \"" + Path.Combine(target, "in.tgz") + "\"") { RedirectStandardOutput = true, UseShellExecute = false });
                string[] entries = tar.StandardOutput.ReadToEnd().Split('\n');
                // The wait comes after stdout has been read to the end, so a full pipe cannot keep
                // tar from exiting.
                tar.WaitForExit();
                Assert.Contains("in.pst/Inbox/One_1-12-2026.eml", entries);
                Assert.Contains("in.pst/Inbox/Two_1-12-2026.eml", entries);
                Assert.Contains("in.pst/Inbox/Sub/Three_1-12-2026.eml", entries);
                Assert.Contains("in.pst/Sent/Four_1-12-2026.eml", entries);
                // The in.pst folder the messages were unpacked into must not be left in target
                // beside the archive.
                Assert.False(Directory.Exists(Path.Combine(target, "in.pst")));
                // LogPath is joined directly to the file name, so it is expected to end with a
                // separator.
                Assert.Contains("Process completed.", File.ReadAllText(window.Get<string>("LogPath") + "Export_Logs.html"));
            }
        }

        [Fact]
        public void AStopRequestBeforeTheNextFileLeavesItUnread()
        {
            string folder = Stores.NewFolder();
            string target = NewTarget(folder);
            using (Window window = Prepare(9, target, Source(folder)))
            {
                // The stop flag is already set, so the run has to check it before reading the
                // first source. As a result nothing is written to target, and at least one prompt
                // is raised.
                window.Set("stopRequested", true);
                window.Call("StartConversion");

                Assert.Empty(Directory.GetFileSystemEntries(target));
                Assert.True(window.BoxesAnswered >= 1);
            }
        }

        /// <summary>
        /// Type 0 merges every source into the single store at target. Each source goes under a top
        /// folder named after its file without the extension, so a.pst becomes folder a, and the
        /// folder tree is kept beneath it.
        /// </summary>
        [Fact]
        public void Type0CopiesEverySourceIntoOneNewStore()
        {
            string folder = Stores.NewFolder();
            string target = Path.Combine(folder, "all.pst");
            using (Window window = Prepare(0, target, Source(folder, "a.pst"), Source(folder, "b.pst")))
            {
                // The save dialog's FileName is read by the type 0 path, and actionStart is its
                // entry point rather than StartConversion.
                window.Get<SaveFileDialog>("saveFilePDFDialog").FileName = "Mail";
                window.Call("actionStart");
            }
            using (PersonalStorage store = PersonalStorage.FromFile(target))
            {
                FolderInfo a = store.RootFolder.GetSubFolder("a");
                // Inbox counts only One and Two, while Three sits one level down in Sub, so
                // ContentCount is per folder and not recursive.
                Assert.Equal(2, a.GetSubFolder("Inbox").ContentCount);
                Assert.Equal(1, a.GetSubFolder("Inbox").GetSubFolder("Sub").ContentCount);
                Assert.Equal(1, store.RootFolder.GetSubFolder("b").GetSubFolder("Sent").ContentCount);
            }
        }

        /// <summary>
        /// First run: the existing file at target is not overwritten, one prompt is raised, and the
        /// file keeps its text. Second run, with checkBoxPstPerSource checked: each source gets its
        /// own store named target stem, an underscore and the source stem. When that name is taken,
        /// a numeric suffix is tried, counting up from 0.
        /// </summary>
        [Fact]
        public void Type0KeepsAnExistingStoreAndSplitModeTakesTheFirstFreeName()
        {
            string folder = Stores.NewFolder();
            string target = Path.Combine(folder, "all.pst");
            File.WriteAllText(target, "mine");
            using (Window window = Prepare(0, target, Source(folder, "a.pst")))
            {
                window.Get<SaveFileDialog>("saveFilePDFDialog").FileName = "Mail";
                window.Call("actionStart");
                Assert.Equal(1, window.BoxesAnswered);
                Assert.Equal("mine", File.ReadAllText(target));

                // Trace for source a: all_a.pst is taken, all_a_0.pst is taken, and all_a_1.pst is
                // free, so the store is written there.
                File.WriteAllText(Path.Combine(folder, "all_a.pst"), "mine");
                File.WriteAllText(Path.Combine(folder, "all_a_0.pst"), "mine");
                // sourceFiles now holds a.pst and c.pst. Source c meets no clash, so it gets
                // all_c.pst.
                window.Get<ArrayList>("sourceFiles").Add(Source(folder, "c.pst"));
                window.Get<CheckBox>("checkBoxPstPerSource").Checked = true;
                window.Call("actionStart");
            }
            using (PersonalStorage store = PersonalStorage.FromFile(Path.Combine(folder, "all_a_1.pst")))
            {
                // In per-source mode there is no top folder named after the source, so Inbox sits
                // directly under the root, unlike the merged store above.
                Assert.Equal(2, store.RootFolder.GetSubFolder("Inbox").ContentCount);
            }
            Assert.True(File.Exists(Path.Combine(folder, "all_c.pst")));
        }

        /// <summary>
        /// A file that is not a store gets its own prompt and is skipped, while the source after it
        /// is still copied. Two prompts are expected over the whole run.
        /// </summary>
        [Fact]
        public void Type0TellsOfASourceThatIsNoStoreAndCopiesTheOthers()
        {
            string folder = Stores.NewFolder();
            string target = Path.Combine(folder, "all.pst");
            string notAStore = Path.Combine(folder, "x.pst");
            File.WriteAllText(notAStore, "not a store");
            using (Window window = Prepare(0, target, notAStore, Source(folder, "a.pst")))
            {
                window.Get<SaveFileDialog>("saveFilePDFDialog").FileName = "Mail";
                window.Call("actionStart");
                Assert.Equal(2, window.BoxesAnswered);
            }
            using (PersonalStorage store = PersonalStorage.FromFile(target))
            {
                Assert.Equal(2, store.RootFolder.GetSubFolder("a").GetSubFolder("Inbox").ContentCount);
            }
        }

        /// <summary>
        /// Calls the size check directly with a current store file of 3L &lt;&lt; 30 bytes (3 GiB),
        /// set by length alone, and an output path whose directory does not exist. The split into a
        /// new store therefore cannot succeed, and the IOException it causes must come out of
        /// CheckPstSize.
        /// </summary>
        [Fact]
        public void ASizeSplitWhoseNewStoreCannotBeMadeTellsTheEngine()
        {
            string folder = Stores.NewFolder();
            string full = Path.Combine(folder, "all.pst");
            using (FileStream file = File.Create(full))
            {
                file.SetLength(3L << 30);
            }
            using (Window window = new Window())
            {
                // These fields hold the state a running type 0 export keeps: the open output
                // store, the file it lives in, the base output path, the display name and the
                // source being read.
                window.Set("pst", PersonalStorage.Create(Path.Combine(folder, "open.pst"), FileFormatVersion.Unicode));
                window.Set("currentPstPath", full);
                window.Set("outputPstPath", Path.Combine(folder, "missing", "all.pst"));
                window.Set("pstDisplayName", "Mail");
                window.Set("currentSourcePath", Path.Combine(folder, "in.pst"));
                FolderInfo write = window.Get<PersonalStorage>("pst").RootFolder;
                // The same root folder is passed for both folder arguments, and the parent path is
                // empty.
                Assert.ThrowsAny<IOException>(() => window.Call("CheckPstSize", write, "", "Inbox", write));
            }
        }

        /// <summary>
        /// Type 4 writes one mbox per store folder under target/&lt;store file name&gt;. A
        /// subfolder's mbox goes inside a directory named after its parent, so Inbox/Sub.mbox sits
        /// beside Inbox.mbox.
        /// </summary>
        [Fact]
        public void Type4WritesOneMboxPerFolder()
        {
            string folder = Stores.NewFolder();
            string target = NewTarget(folder);
            using (Window window = Prepare(4, target, Source(folder)))
            {
                window.Call("ExportPSTtoMBOX");
            }
            // Subjects are compared in order, so messages must be appended in the order the store
            // holds them.
            Assert.Equal(new[] { "One", "Two" }, Subjects(Path.Combine(target, "in.pst", "Inbox.mbox")));
            Assert.Equal(new[] { "Three" }, Subjects(Path.Combine(target, "in.pst", "Inbox", "Sub.mbox")));
            Assert.Equal(new[] { "Four" }, Subjects(Path.Combine(target, "in.pst", "Sent.mbox")));
        }

        /// <summary>
        /// With combineFilesCheckBox checked, no per-store directory is made. Both stores append to
        /// the same target/Inbox.mbox and target/Sent.mbox, so every subject appears twice, with
        /// a's messages before b's.
        /// </summary>
        [Fact]
        public void Type4WithoutAFolderPerSourceAddsEverySourceToTheSameFiles()
        {
            string folder = Stores.NewFolder();
            string target = NewTarget(folder);
            using (Window window = Prepare(4, target, Source(folder, "a.pst"), Source(folder, "b.pst")))
            {
                window.Get<CheckBox>("combineFilesCheckBox").Checked = true;
                window.Call("ExportPSTtoMBOX");
            }
            Assert.Equal(new[] { "One", "Two", "One", "Two" }, Subjects(Path.Combine(target, "Inbox.mbox")));
            Assert.Equal(new[] { "Four", "Four" }, Subjects(Path.Combine(target, "Sent.mbox")));
        }

        /// <summary>
        /// Reads an mbox with MimeKit's parser in Mbox mode, one message per separator line, and
        /// returns the subjects in file order. An empty file gives an empty array.
        /// </summary>
        private static string[] Subjects(string mbox)
        {
            using (FileStream stream = File.OpenRead(mbox))
            {
                var parser = new MimeParser(stream, MimeFormat.Mbox);
                var subjects = new System.Collections.Generic.List<string>();
                while (!parser.IsEndOfStream)
                {
                    subjects.Add(parser.ParseMessage().Subject);
                }
                return subjects.ToArray();
            }
        }

        /// <summary>
        /// Type 2 is run twice on one window. The first run writes a store for the real source;
        /// before the second run the source entry is swapped for a file that is not a store. Two
        /// prompts are counted across both runs.
        /// </summary>
        [Fact]
        public void Type2WritesAStorePerSourceAndRefusesASourceThatIsNoStore()
        {
            string folder = Stores.NewFolder();
            string target = NewTarget(folder);
            string notAStore = Path.Combine(folder, "x.pst");
            File.WriteAllText(notAStore, "not a store");
            using (Window window = Prepare(2, target, Source(folder)))
            {
                window.Call("Start_Mbox_to_PST");
                window.Get<ArrayList>("sourceFiles")[0] = notAStore;
                window.Call("Start_Mbox_to_PST");
                Assert.Equal(2, window.BoxesAnswered);
            }
            // The store is written inside a folder that carries the same name as the source file.
            using (PersonalStorage store = PersonalStorage.FromFile(Path.Combine(target, "in.pst", "in.pst")))
            {
                Assert.Equal(1, store.RootFolder.GetSubFolder("Inbox").GetSubFolder("Sub").ContentCount);
            }
            // The folder for the refused source is still created, but it holds no files.
            Assert.Empty(Directory.GetFiles(Path.Combine(target, "x.pst")));
        }

        /// <summary>
        /// Type 22 builds a package under target, zips it as Converted to PST.zip in target's
        /// parent folder, and then deletes target.
        /// </summary>
        [Fact]
        public void Type22ZipsThePackageBesideTheRemovedTarget()
        {
            string folder = Stores.NewFolder();
            string target = NewTarget(folder);
            using (Window window = Prepare(22, target, Source(folder)))
            {
                window.Call("Start_EML_to_PST");
            }
            Assert.False(Directory.Exists(target));
            using (ZipArchive zip = ZipFile.OpenRead(Path.Combine(folder, "Converted to PST.zip")))
            {
                string[] names = zip.Entries.Select(e => e.FullName).ToArray();
                // Assert.Subset takes the superset first: all four listed names must be entries,
                // and the zip may hold more.
                Assert.Subset(names.ToHashSet(), new[] { "Archive", "Meta/Info", "Meta/PkgInfo", "InfoStore/in.pst/in.pst" }.ToHashSet());
            }
        }

        /// <summary>
        /// A directory already occupies the zip's path, so the zip cannot be created. The run must
        /// then keep target, with the store inside it, instead of deleting it.
        /// </summary>
        [Fact]
        public void Type22KeepsTheTargetWhenItsZipCannotBeWritten()
        {
            string folder = Stores.NewFolder();
            string target = NewTarget(folder);
            Directory.CreateDirectory(Path.Combine(folder, "Converted to PST.zip"));
            using (Window window = Prepare(22, target, Source(folder)))
            {
                window.Call("Start_EML_to_PST");
            }
            Assert.True(File.Exists(Path.Combine(target, "InfoStore", "in.pst", "in.pst")));
        }

        /// <summary>
        /// Type 29 exports the store's folders into target and renders contacts.html for the
        /// Contacts folder from the templates. It then zips all of target, files that were already
        /// there included, into one archive in the parent folder.
        /// </summary>
        [Fact]
        public void Type29WritesTheContactsPageAndArchivesTheTargetAsAReadableZip64()
        {
            string folder = Stores.NewFolder();
            string target = NewTarget(folder);
            File.WriteAllText(Path.Combine(target, "note.txt"), "kept");
            // The headers placed before the message give the item the contact class and the name
            // and address fields the page must show.
            string contact = "X-Mapi-Message-Class: IPM.Contact\r\nX-Mapi-GivenName: Ada\r\nX-Mapi-Surname: Lovelace\r\nX-Mapi-Email1: ada@example.com\r\n" + Stores.Message("Ada Lovelace");
            string source = Stores.Make(folder, "in.pst", "Inbox/Sub/a.eml", Stores.Message("One"), "Contacts/ada.eml", contact);
            using (Window window = Prepare(29, target, source))
            {
                // systemPath is the Templates folder beside the test assembly, given with a
                // trailing slash because it is used as a path prefix.
                window.Set("systemPath", Path.Combine(Path.GetDirectoryName(typeof(ExportTests).Assembly.Location), "Templates") + "/");
                window.Call("ExportFilesAsType23");
            }
            // Single also shows that exactly one archive with that name prefix was made.
            string archive = Directory.GetFiles(folder, "out6281*").Single();
            using (ZipArchive zip = ZipFile.OpenRead(archive))
            {
                // Directory entries end with a slash, so this finds the Inbox/Sub folder under the
                // store's folder.
                Assert.Contains(zip.Entries, e => e.FullName.EndsWith("/Inbox/Sub/"));
                using (var reader = new StreamReader(zip.GetEntry("note.txt").Open()))
                {
                    Assert.Equal("kept", reader.ReadToEnd());
                }
                using (var reader = new StreamReader(zip.Entries.Single(e => e.FullName.EndsWith("/Contacts/contacts.html")).Open()))
                {
                    string page = reader.ReadToEnd();
                    // The given name, surname and address must each appear between the exact text
                    // pieces the page puts around them.
                    Assert.Contains("33576" + "31737" + "Ada" + "33625", page);
                    Assert.Contains("33874" + "31737" + "Lovelace" + "33921", page);
                    Assert.Contains("31560ada@example.com31560", page);
                }
            }
        }

        /// <summary>
        /// create_zip_eml gets a folder path that ends in a separator, yet the entry names must
        /// stay plain relative names. a.txt is held open with FileShare.None, so it cannot be read:
        /// its entry is still written but left empty, while b.txt keeps its content.
        /// </summary>
        [Fact]
        public void TheArchiveOfAFolderGivenWithASeparatorKeepsItsNamesAndAFileThatCannotBeReadStaysEmpty()
        {
            string folder = Stores.NewFolder();
            string target = NewTarget(folder);
            File.WriteAllText(Path.Combine(target, "a.txt"), "locked");
            File.WriteAllText(Path.Combine(target, "b.txt"), "kept");
            using (Window window = new Window())
            using (File.Open(Path.Combine(target, "a.txt"), FileMode.Open, FileAccess.ReadWrite, FileShare.None))
            {
                // The lock on a.txt lasts for the whole call, because the using block releases it
                // only after the inner block ends.
                window.Call("create_zip_eml", target + "/", Path.Combine(folder, "out.zip"));
            }
            using (ZipArchive zip = ZipFile.OpenRead(Path.Combine(folder, "out.zip")))
            {
                Assert.Equal(new[] { "a.txt", "b.txt" }, zip.Entries.Select(e => e.FullName).OrderBy(n => n));
                // Sorting by full name lines the texts up as a.txt then b.txt, matching the
                // expected order.
                string[] texts = zip.Entries.OrderBy(e => e.FullName).Select(e => new StreamReader(e.Open()).ReadToEnd()).ToArray();
                Assert.Equal(new[] { "", "kept" }, texts);
            }
        }

        /// <summary>
        /// Type 12 writes an HTML page per message under target/&lt;store&gt;. It puts the subject
        /// and body into the page and saves each attachment as a file, which the page links to by a
        /// path relative to target.
        /// </summary>
        [Fact]
        public void Type12WritesAPagePerMessageWithItsSubjectAndAttachmentLink()
        {
            // R is joined with suffixes to form the exact text pieces the page contains around
            // each value.
            const string R = "MainWindow__cb4671091625c41c29b4412127711b5d2_";
            string folder = Stores.NewFolder();
            string target = NewTarget(folder);
            string message = "From: alice@example.com\r\nTo: bob@example.com\r\nSubject: Report\r\nDate: Tue, 01 Dec 2026 10:15:00 +0000\r\n" +
                "MIME-Version: 1.0\r\nContent-Type: multipart/mixed; boundary=b\r\n\r\n--b\r\nContent-Type: text/plain\r\n\r\nSee attached\r\n" +
                "--b\r\nContent-Type: application/octet-stream\r\nContent-Disposition: attachment; filename=plan.bin\r\n\r\nPLAN\r\n--b--\r\n";
            Stores.Make(folder, "in.pst", "Inbox/a.eml", message, "Sent/b.eml", Stores.Message("Four"));
            using (Window window = Prepare(12, target, folder + "\\in.pst"))
            {
                // strSourceDirectory is set to the folder that holds the store named in the source
                // path.
                window.Set("strSourceDirectory", folder);
                window.Set("systemPath", Path.Combine(Path.GetDirectoryName(typeof(ExportTests).Assembly.Location), "Templates") + "/");
                window.Call("StartProcessingMethod12");
            }
            // Pages sit in folders named after the store folders, so the Inbox page is picked out
            // by its path.
            string page = File.ReadAllText(Directory.GetFiles(Path.Combine(target, "in.pst"), "*.html", SearchOption.AllDirectories).Single(f => f.Contains("Inbox")));
            Assert.Contains(R + "_41" + R + "_9" + "Report" + R + "_42", page);
            Assert.Contains("See attached", page);
            // start is the index just past the opening piece. The link runs from there to the next
            // closing piece, and each R + _21 run inside it is replaced by R, which leaves the
            // attachment's path relative to target.
            int start = page.IndexOf(R + "_19" + R + "_3") + (R + "_19" + R + "_3").Length;
            string link = page.Substring(start, page.IndexOf(R + "_3" + R + "_20", start) - start).Replace(R + "_21", R);
            Assert.EndsWith("plan.bin", link);
            // Backslashes in the link become slashes before joining, and the saved file must hold
            // exactly the attachment's bytes.
            Assert.Equal("PLAN", File.ReadAllText(Path.Combine(target, link.Replace('\\', '/'))));
            // Sent holds one plain message, so exactly one page must exist under a path containing
            // Sent.
            Assert.Single(Directory.GetFiles(Path.Combine(target, "in.pst"), "*.html", SearchOption.AllDirectories), f => f.Contains("Sent"));
        }

        /// <summary>
        /// Values written into the page must be HTML-encoded: &amp; becomes &amp;amp;, and &lt; and
        /// &gt; become &amp;lt; and &amp;gt;. This holds for the subject, for both addresses given
        /// to Stores.Message and for the Cc header.
        /// </summary>
        [Fact]
        public void Type12EncodesTheSubjectAndAddressesItPutsIntoThePage()
        {
            const string R = "MainWindow__cb4671091625c41c29b4412127711b5d2_";
            string folder = Stores.NewFolder();
            string target = NewTarget(folder);
            Stores.Make(folder, "in.pst", "Inbox/a.eml", "Cc: q&a@example.com\r\n" + Stores.Message("Q&A <draft>", "r&d@example.com", "sales&marketing@example.com"));
            using (Window window = Prepare(12, target, folder + "\\in.pst"))
            {
                window.Set("strSourceDirectory", folder);
                window.Set("systemPath", Path.Combine(Path.GetDirectoryName(typeof(ExportTests).Assembly.Location), "Templates") + "/");
                window.Call("StartProcessingMethod12");
            }
            string page = File.ReadAllText(Directory.GetFiles(Path.Combine(target, "in.pst"), "*.html", SearchOption.AllDirectories).Single());
            Assert.Contains(R + "_41" + R + "_9" + "Q&amp;A &lt;draft&gt;" + R + "_42", page);
            Assert.Contains("r&amp;d@example.com", page);
            Assert.Contains("sales&amp;marketing@example.com", page);
            Assert.Contains("q&amp;a@example.com", page);
        }

        /// <summary>
        /// Each CSV value is quoted, and any quote inside it is doubled. For example, Re: "draft",
        /// v2 becomes "Re: ""draft"", v2", so its comma stays inside the field.
        /// </summary>
        [Fact]
        public void CsvRowsDoubleTheQuotesInsideTheirValues()
        {
            string folder = Stores.NewFolder();
            string mail = Path.Combine(folder, "a.eml");
            string card = Path.Combine(folder, "b.eml");
            File.WriteAllText(mail, Stores.Message("Re: \"draft\", v2", body: "He said \"yes\"."));
            File.WriteAllText(card, "X-Mapi-Message-Class: IPM.Contact\r\n" + Stores.Message("Ada", body: "Call \"Ada\" first"));
            using (var window = new Window())
            {
                string row = (string)window.Call("GetMessageCsvLine", MapiMessage.FromFile(mail));
                Assert.Contains(",\"Re: \"\"draft\"\", v2\",\"He said \"\"yes\"\".", row);
                // The contact row is built from the item converted to MapiContact, and its body
                // field is checked the same way.
                row = (string)window.Call("GetContactCsvLine", (MapiContact)MapiMessage.FromFile(card).ToMapiMessageItem());
                Assert.Contains(",\"Call \"\"Ada\"\" first", row);
            }
        }

        /// <summary>
        /// Type 12 on a source path that is not a store must raise two prompts.
        /// </summary>
        [Fact]
        public void Type12TellsOfASourceThatIsNoStore()
        {
            string folder = Stores.NewFolder();
            string target = NewTarget(folder);
            string notAStore = Path.Combine(folder, "x.pst");
            File.WriteAllText(notAStore, "not a store");
            using (Window window = Prepare(12, target, folder + "\\x.pst"))
            {
                window.Set("strSourceDirectory", folder);
                window.Call("StartProcessingMethod12");
                Assert.Equal(2, window.BoxesAnswered);
            }
        }

        /// <summary>
        /// Both methods run on a fresh window set to type 8 with rerunRequested set. Each run must
        /// raise exactly one prompt and leave note.txt in target untouched.
        /// </summary>
        [Fact]
        public void ARerunOfTypes8And15KeepsWhatElseIsInTheTarget()
        {
            string folder = Stores.NewFolder();
            string target = NewTarget(folder);
            File.WriteAllText(Path.Combine(target, "note.txt"), "kept");
            // The store is made once and read by both runs. Its path is given below with a
            // backslash separator.
            Source(folder);
            foreach (string method in new[] { "StartProcessingMethod8", "StartProcessingMethod20" })
            {
                using (Window window = Prepare(8, target, folder + "\\in.pst"))
                {
                    window.Set("rerunRequested", true);
                    window.Call(method);
                    Assert.Equal(1, window.BoxesAnswered);
                }
                Assert.Equal("kept", File.ReadAllText(Path.Combine(target, "note.txt")));
            }
        }
    }
}
