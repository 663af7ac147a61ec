/*
 * Exercises the conversion window by reaching its controls, fields and handlers by name through
 * Window. The tests cover four areas: the options tab showing account boxes for an online type,
 * the run button refusing a run with no sources or no target, the stop question during a run, and
 * file names built from a pattern. The last test is a full run from a read source tree to an
 * export. Message boxes are counted by BoxesAnswered and, where Answer is set, answered with it,
 * so no dialog waits for a user.
 */
using System.Collections;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Aspose.Email.Mapi;
using Xunit;

namespace TelraNix.Tests
{
    public class ConvertTests
    {
        [Fact]
        public void ChoosingAnOnlineTypeShowsTheAccountBoxesAndAFileTypeHidesThem()
        {
            using (var window = new Window())
            {
                // The form is shown first so Visible reports the boxes' real state; on a hidden
                // form, Visible reads false for every child control.
                window.Form.Show();
                var tabs = window.Get<TabControl>("tabControl");
                tabs.SelectedTab = window.Get<TabPage>("tabPageOptions");
                var types = window.Get<ComboBox>("comboBoxSelFile");

                // Index 19 is an online type: conversionType is expected to follow the combo index
                // one to one, and the login and password boxes to appear.
                types.SelectedIndex = 19;
                Assert.Equal(19, window.Get<int>("conversionType"));
                Assert.True(window.Get<TextBox>("textBoxLogin").Visible);
                Assert.True(window.Get<TextBox>("textBoxPassword").Visible);

                // Going back to index 0, a file type, hides the login box again, and the target
                // path takes the .eml extension.
                types.SelectedIndex = 0;
                Assert.False(window.Get<TextBox>("textBoxLogin").Visible);
                Assert.EndsWith(".eml", window.Get<TextBox>("textBoxPSTTarget").Text);
            }
        }

        [Fact]
        public void ConvertRefusesARunWithoutSourcesOrWithoutATarget()
        {
            using (var window = new Window())
            {
                // At step 4 with type 4 and an empty source list, the click answers one message
                // box and starts no worker thread.
                window.Set("wizardStep", 4);
                window.Set("conversionType", 4);
                window.Call("buttonConvert_Click", window.Form, System.EventArgs.Empty);
                Assert.Equal(1, window.BoxesAnswered);
                Assert.Null(window.Get<Thread>("workerThread"));

                // A source is now listed, but the target is only a space, so a whitespace target
                // still counts as blank; the second refusal brings the count to 2.
                window.Get<ArrayList>("sourceFiles").Add("/nowhere/a.pst");
                window.Get<TextBox>("textBoxPSTTarget").Text = " ";
                window.Call("buttonConvert_Click", window.Form, System.EventArgs.Empty);
                Assert.Equal(2, window.BoxesAnswered);
                Assert.Null(window.Get<Thread>("workerThread"));
            }
        }

        [Fact]
        public void ConvertDuringARunAsksAndYesRequestsTheStop()
        {
            using (var window = new Window { Answer = DialogResult.Yes })
            using (var hold = new ManualResetEvent(false))
            {
                // The worker blocks on hold so it is still alive at the click; hold is released
                // and the thread joined afterwards, so no thread outlives the test.
                var worker = new Thread(() => hold.WaitOne());
                worker.Start();
                window.Set("workerThread", worker);
                window.Set("wizardStep", 4);
                window.Get<Button>("buttonConvert").Text = "4596";

                window.Call("buttonConvert_Click", window.Form, System.EventArgs.Empty);
                hold.Set();
                worker.Join();

                Assert.True(window.Get<bool>("stopRequested"));
            }
        }

        [Fact]
        public void ConvertAfterTheWorkerEndedStillAsksAndRecordsTheStop()
        {
            // The thread here has already finished, yet the click still asks once and records the
            // stop, so the question does not depend on the worker being alive.
            using (var window = new Window { Answer = DialogResult.Yes })
            {
                var worker = new Thread(() => { });
                worker.Start();
                worker.Join();
                window.Set("workerThread", worker);
                window.Set("wizardStep", 4);
                window.Get<Button>("buttonConvert").Text = "4596";

                window.Call("buttonConvert_Click", window.Form, System.EventArgs.Empty);

                Assert.True(window.Get<bool>("stopRequested"));
                Assert.Equal(1, window.BoxesAnswered);
            }
        }

        [Fact]
        public void FileNamesFollowTheChosenPatternAndNoneOutsideZeroToNine()
        {
            using (var window = new Window())
            {
                // A real .eml is written and read back with MapiMessage.FromFile so the name
                // builder gets both the MapiMessage and its MailMessage form.
                string folder = Stores.NewFolder();
                string eml = Path.Combine(folder, "m.eml");
                File.WriteAllText(eml, Stores.Message("Hello: world"));
                MapiMessage message = MapiMessage.FromFile(eml);

                // Pattern index 3 gives the prefix asserted below and ends with the subject, where
                // the colon of "Hello: world" comes out as an underscore.
                window.Get<ComboBox>("comboBoxFileNamePattern").SelectedIndex = 3;
                string name = (string)window.Call("BuildMessageFileName", message, message.ToMailMessage(), 0);
                Assert.StartsWith("1-12-2026_", name);
                Assert.EndsWith("_Hello_ world", name);

                // Setting fileNamePattern straight to 10, outside the 0 to 9 the combo offers,
                // makes the builder return an empty name rather than throw.
                window.Set("fileNamePattern", 10);
                Assert.Equal("", (string)window.Call("BuildMessageFileName", message, message.ToMailMessage(), 0));
            }
        }

        [Fact]
        public void ConvertFromTheTreeReadsTheSourcesThenRunsTheTypesExporterOnItsThread()
        {
            string folder = Stores.NewFolder();
            Stores.Make(folder, "in.pst", "Inbox/a.eml", Stores.Message("One"));
            string target = Path.Combine(folder, "out");
            using (var window = new Window())
            {
                // Load with type 4 and the folder, then Process, reads the source tree; the window
                // stays on step 4 with the one in.pst store listed.
                window.Load(4, folder);

                window.Process();
                Assert.Equal(4, window.Get<int>("wizardStep"));
                Assert.Single(window.Get<ArrayList>("sourceFiles"));

                window.Get<TextBox>("textBoxPSTTarget").Text = target;
                window.Call("buttonConvert_Click", window.Form, System.EventArgs.Empty);
                Thread worker = window.Get<Thread>("workerThread");
                // The export runs on workerThread; pumping DoEvents while it is alive lets any
                // work it posts back to the form go through while the test waits.
                while (worker.IsAlive)
                {
                    Application.DoEvents();
                }
            }
            // The asserted path shows the layout for this type: target, then the store's file
            // name, then one .mbox per folder.
            Assert.True(File.Exists(Path.Combine(target, "in.pst", "Inbox.mbox")));
        }
    }
}
