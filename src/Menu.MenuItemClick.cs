/*
 * Handles two menu actions. The start button either pauses the thread held in
 * c6e03b2062496acbbba2af2c6fb106ef0 while a warning is shown, or asks for confirmation before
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
            if (c6e03b2062496acbbba2af2c6fb106ef0 != null && c6e03b2062496acbbba2af2c6fb106ef0.IsAlive)
            {
                // The IsAlive checks keep Suspend and Resume off a finished thread, and the thread
                // stays paused only while the box is open.
                if (c6e03b2062496acbbba2af2c6fb106ef0 != null && c6e03b2062496acbbba2af2c6fb106ef0.IsAlive)
                    c6e03b2062496acbbba2af2c6fb106ef0.Suspend();

                string msg = ApplicationStrings.quit_question;
                MessageBoxButtons messageBoxButtons = MessageBoxButtons.OK;
                MessageBox.Show(msg, ce47e7baa2be70da5f2542222153791f1, messageBoxButtons, MessageBoxIcon.Exclamation);

                if (c6e03b2062496acbbba2af2c6fb106ef0 != null && c6e03b2062496acbbba2af2c6fb106ef0.IsAlive)
                    c6e03b2062496acbbba2af2c6fb106ef0.Resume();
            }
            else
            {
                string msg = ApplicationStrings.quit_confirmation;
                MessageBoxButtons messageBoxButtons = MessageBoxButtons.YesNo;
                DialogResult dr = MessageBox.Show(msg, ce47e7baa2be70da5f2542222153791f1, messageBoxButtons, MessageBoxIcon.Question);
                // Only a Yes answer decrements cdbecdccd833e3e15a2e3ff895ffd0aa6 and passes the
                // new value to CloseApp; No changes nothing.
                if (dr == DialogResult.Yes)
                {
                    cdbecdccd833e3e15a2e3ff895ffd0aa6--;
                    CloseApp(cdbecdccd833e3e15a2e3ff895ffd0aa6);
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
