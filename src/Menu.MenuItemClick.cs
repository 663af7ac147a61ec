/*
 * Handles two menu actions. The start button either pauses the thread held in
 * workerThread while a warning is shown, or asks for confirmation before
 * closing when that field is null. The guide item opens a web address.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace TelraNix
{
    public partial class MainWindow
    {
        private void StartButton_MouseClick(object sender, EventArgs e)
        {
            if (workerThread != null && workerThread.IsAlive)
            {
                // The IsAlive checks keep Suspend and Resume off a finished thread, and the thread
                // stays paused only while the box is open.
                if (workerThread != null && workerThread.IsAlive)
                    workerThread.Suspend();

                string msg = ApplicationStrings.quit_question;
                MessageBoxButtons messageBoxButtons = MessageBoxButtons.OK;
                MessageBox.Show(msg, messageCaption, messageBoxButtons, MessageBoxIcon.Exclamation);

                if (workerThread != null && workerThread.IsAlive)
                    workerThread.Resume();
            }
            else
            {
                string msg = ApplicationStrings.quit_confirmation;
                MessageBoxButtons messageBoxButtons = MessageBoxButtons.YesNo;
                DialogResult dr = MessageBox.Show(msg, messageCaption, messageBoxButtons, MessageBoxIcon.Question);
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
            ProcessStartInfo sInfo = new ProcessStartInfo(ApplicationStrings.github_url);
            Process.Start(sInfo);
        }
    }
}
