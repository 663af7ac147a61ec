/*
 * Handles two menu actions. The exit item either pauses the thread held in
 * workerThread while a warning is shown, or asks for confirmation before
 * closing when no thread is running. The guide item opens a web address.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace TelraNix
{
    public partial class MainWindow
    {
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (workerThread != null && workerThread.IsAlive)
            {
                // The IsAlive checks keep Suspend and Resume off a finished thread, and the thread
                // stays paused only while the box is open.
                if (workerThread != null && workerThread.IsAlive)
                    workerThread.Suspend();

                MessageBox.Show(ApplicationStrings.quit_question, messageCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                if (workerThread != null && workerThread.IsAlive)
                    workerThread.Resume();
            }
            else
            {
                DialogResult dr = MessageBox.Show(ApplicationStrings.quit_confirmation, messageCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                // Only a Yes answer decrements wizardStep and passes the
                // new value to CloseApp; No changes nothing.
                if (dr == DialogResult.Yes)
                {
                    wizardStep--;
                    CloseApp(wizardStep);
                }
            }
        }

        private void tutorialReferenceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The shell opens the URL string with its default handler.
            Process.Start(new ProcessStartInfo(ApplicationStrings.github_url));
        }
    }
}
