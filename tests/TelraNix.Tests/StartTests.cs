/*
 * Checks the window's starting state and its close handler. The first test shows the form and
 * reads its fields. The others call MainWindow_FormClosing directly with a user-close event and
 * read Cancel, while the Window timer answers boxes with the chosen Answer. A run is simulated by
 * putting a live thread into workerThread. That thread is held on a ManualResetEvent, then
 * released and joined after the handler so it does not outlive the test.
 */
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace TelraNix.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartBuildsTheTrialWindowWithTheSourceGrid()
        {
            using (var window = new Window())
            {
                window.Form.Show();
                Application.DoEvents();

                Assert.True(window.Get<bool>("blnTrialVersion"));
                Assert.Equal("4060", window.Form.Text);
                // The source grid starts with three columns.
                Assert.Equal(3, window.Get<DataGridView>("dataGridViewCubeFileDetails").Columns.Count);
                Assert.StartsWith("Version ", window.Get<Label>("label_Version").Text);
            }
        }

        [Fact]
        public void ClosingAsksAndNoKeepsTheWindowOpen()
        {
            using (var window = new Window { Answer = DialogResult.No })
            {
                var closing = new FormClosingEventArgs(CloseReason.UserClosing, false);
                window.Call("MainWindow_FormClosing", window.Form, closing);

                Assert.True(closing.Cancel);
                // Exactly one question was shown before the close was cancelled.
                Assert.Equal(1, window.BoxesAnswered);
            }
        }

        [Fact]
        public void ClosingDuringARunIsRefused()
        {
            using (var window = new Window { Answer = DialogResult.OK })
            using (var stop = new ManualResetEvent(false))
            {
                // The thread blocks until stop is set, so it is still alive while the handler
                // checks it.
                var worker = new Thread(() => stop.WaitOne());
                worker.Start();
                window.Set("workerThread", worker);
                var closing = new FormClosingEventArgs(CloseReason.UserClosing, false);

                window.Call("MainWindow_FormClosing", window.Form, closing);
                // The thread is released and joined before the assertion, so it ends inside the
                // test.
                stop.Set();
                worker.Join();

                Assert.True(closing.Cancel);
            }
        }
    }
}
