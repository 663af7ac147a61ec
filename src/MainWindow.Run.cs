/*
 * Configures the wizard's controls for a given mode and, when the convert button is clicked,
 * either pauses a running job or validates the inputs, writes a run header to the log and starts
 * the conversion chosen by conversionType. SetupMode can be called from any thread; it re-enters
 * itself on the UI thread before touching controls. buttonConvert_Click does double duty: once a
 * run starts, its text is set to a specific string-table entry, and later clicks compare against
 * that text to offer a pause instead of a new start. Types 19–28 run on backgroundWorkerUpload, while
 * the other types run on a dedicated workerThread. The worker reads the stopRequested flag that
 * the pause branch writes.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Threading;


namespace TelraNix
{
    public partial class MainWindow : Form
    {
        /// <summary>
        /// Changes visibility and captions only for modes 3 and 4; any other mode value leaves the
        /// form unchanged. Any exception is swallowed, so a failed setup leaves the controls partly
        /// updated.
        /// </summary>
        private void SetupMode(int mode)
        {
            try
            {
                // When called from a worker thread, the same call is marshalled to the UI thread
                // with the same mode and then runs through the else branch there, because Windows
                // Forms controls may only be changed on the thread that created them.
                if (tabControl.InvokeRequired)
                {
                    this.Invoke(new SetupModeCallback(SetupMode), new object[] { mode });
                }
                else
                {
                    // Mode 3 shows the file tree and the EML target group, hides the PST, NSF and
                    // source-combo controls, and removes the extra tab page. The convert button is
                    // hidden, so in this mode no run can be started from it.
                    if (mode == 3)
                    {
                        tabControl.TabPages[0].Text = StringTable.Instance.Get(4400);
                        tabControl.TabPages.Remove(tabPageExtra);
                        treeViewOST.Visible = true;
                        groupBoxEMLFilesTarget.Visible = true;
                        comboBoxEMLSource.Visible = false;
                        groupBoxPSTFilesSource.Visible = false;
                        groupBoxPSTFilesTarget.Visible = false;
                        groupBoxNSFFilesTarget.Visible = false;
                        checkBox4.Visible = false;
                        checkBox5.Visible = false;
                        checkBox2.Visible = false;
                        buttonConvert.Visible = false;
                        // Connects to the Notes database right after the controls are arranged, so
                        // the connection attempt is made only on the UI thread.
                        ConnectToNotesDB();
                    }
                    else
                    {
                        // Mode 4 hides the file tree and the NSF source group and shows the
                        // convert button with its default caption.
                        if (mode == 4)
                        {
                            tabControl.TabPages[0].Text = StringTable.Instance.Get(4429);
                            checkBox2.Visible = true;
                            treeViewOST.Visible = false;
                            groupBoxNSFFilesSource.Visible = false;
                            buttonConvert.Visible = true;
                            buttonConvert.Text = StringTable.Instance.Get(4458);
                            // For conversion types 22, 23 and 24, the alternative caption is used
                            // only when checkBoxMapUsers is ticked; otherwise the default caption set
                            // just above stays.
                            if (conversionType == 22 || conversionType == 23 || conversionType == 24)
                            {
                                if (checkBoxMapUsers.Checked)
                                {
                                    buttonConvert.Text = StringTable.Instance.Get(4475);
                                }
                            }

                        }
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// The wizard step decides the action. At step 3 (wizardStep + 1 == 4), an empty file tree
        /// blocks progress with a warning. From step 4 on, the click pauses or starts a run. At
        /// earlier steps, the click does nothing here.
        /// </summary>
        private void buttonConvert_Click(object sender, EventArgs e)
        {
            string message = string.Empty;
            // The null check comes before Nodes.Count, so a missing tree falls through to the
            // later branches instead of throwing.
            if (wizardStep + 1 == 4 && treeViewOST != null && treeViewOST.Nodes.Count == 0)
            {
                tabControl.SelectedTab.Text = StringTable.Instance.Get(4492);
                message = StringTable.Instance.Get(4521);
                MessageBox.Show(message, messageCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                if (wizardStep + 1 < 5)
                {
                    // From the source tree (step 3) the click reads the checked folders into the
                    // run's sources and moves on to the convert step.
                    if (PrepareDirecotryLocationsForReading(conversionType))
                    {
                        wizardStep = 4;
                        SetupMode(wizardStep);
                    }
                }
                else
                {

                    try
                    {
                        // The button shows this caption only after a run has started (it is set
                        // below when the worker is launched), so a matching caption means this
                        // click is a pause request.
                        if (buttonConvert.Text == StringTable.Instance.Get(4596))
                        {
                            // A running worker is suspended while the question is open, so it
                            // makes no progress until the user answers; that same thread is resumed
                            // right after, whatever the answer. A finished thread is left alone.
                            Thread suspended = workerThread != null && workerThread.IsAlive ? workerThread : null;
                            if (suspended != null) suspended.Suspend();
                            message = StringTable.Instance.Get(4605);
                            DialogResult result = MessageBox.Show(message, messageCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            // Yes sets stopRequested and No clears it, so answering No also
                            // withdraws an earlier pause request.
                            if (result == DialogResult.Yes) stopRequested=true; else stopRequested=false;
                            if (suspended != null) suspended.Resume();
                        }


                        else
                        {
                            statusText = string.Empty;
                            stopRequested = false;
                            itemsFailed = false;
                            // The progress bar counts one step per source file, so its maximum
                            // equals the number of files selected. It is assigned before the zero
                            // check, which leaves the maximum at 0 if the run is refused.
                            progressBar1.Maximum = sourceFiles.Count;
                            // With no source files, the user is warned and no log entry, worker or
                            // UI lock is created.
                            if (sourceFiles.Count == 0)
                            {
                                message = StringTable.Instance.Get(4668);
                                MessageBox.Show(message, messageCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }
                            try
                            {
                                // If the file at LogPath plus this string-table name already
                                // exists, two empty lines are written first, so this run's header
                                // is set apart from the previous run's output.
                                string initFile = LogPath + StringTable.Instance.Get(4705);
                                if (File.Exists(initFile))
                                {
                                    WriteLog("");
                                    WriteLog("");
                                }
                                DateTime dt = DateTime.Now;


                                // One format string from the string table is used both for this
                                // log timestamp and for the target names built later from
                                // DateTime.Now, so all of them share the same layout.
                                string timeStamp = dt.ToString(StringTable.Instance.Get(4734));
                                string header = StringTable.Instance.Get(4767) + timeStamp;
                                WriteLog(StringTable.Instance.Get(4808));
                                // The header line sits between two identical separator lines, and
                                // then one line names the conversion type. Values outside 0–28 log
                                // no type line.
                                WriteLog(header);
                                WriteLog(StringTable.Instance.Get(4808));
                                if (conversionType == 0) WriteLog(StringTable.Instance.Get(4966));
                                if (conversionType == 1) WriteLog(StringTable.Instance.Get(5001));
                                if (conversionType == 2) WriteLog(StringTable.Instance.Get(5036));
                                if (conversionType == 3) WriteLog(StringTable.Instance.Get(5071));
                                if (conversionType == 4) WriteLog(StringTable.Instance.Get(5108));
                                if (conversionType == 5) WriteLog(StringTable.Instance.Get(5143));
                                if (conversionType == 6) WriteLog(StringTable.Instance.Get(5180));
                                if (conversionType == 7) WriteLog(StringTable.Instance.Get(5217));
                                if (conversionType == 8) WriteLog(StringTable.Instance.Get(5252));
                                if (conversionType == 9) WriteLog(StringTable.Instance.Get(5287));
                                if (conversionType == 10) WriteLog(StringTable.Instance.Get(5322));
                                if (conversionType == 11) WriteLog(StringTable.Instance.Get(5357));
                                if (conversionType == 12) WriteLog(StringTable.Instance.Get(5420));
                                if (conversionType == 13) WriteLog(StringTable.Instance.Get(5455));
                                if (conversionType == 14) WriteLog(StringTable.Instance.Get(5490));
                                if (conversionType == 15) WriteLog(StringTable.Instance.Get(5541));
                                if (conversionType == 16) WriteLog(StringTable.Instance.Get(5582));
                                if (conversionType == 17) WriteLog(StringTable.Instance.Get(5625));
                                if (conversionType == 18) WriteLog(StringTable.Instance.Get(5676));
                                if (conversionType == 19) WriteLog(StringTable.Instance.Get(5747));
                                if (conversionType == 20) WriteLog(StringTable.Instance.Get(5786));
                                if (conversionType == 21) WriteLog(StringTable.Instance.Get(5837));
                                if (conversionType == 22) WriteLog(StringTable.Instance.Get(5876));
                                if (conversionType == 23) WriteLog(StringTable.Instance.Get(5925));
                                if (conversionType == 24) WriteLog(StringTable.Instance.Get(5984));
                                if (conversionType == 25) WriteLog(StringTable.Instance.Get(6057));
                                if (conversionType == 26) WriteLog(StringTable.Instance.Get(6100));
                                if (conversionType == 27) WriteLog(StringTable.Instance.Get(6147));
                                if (conversionType == 28) WriteLog(StringTable.Instance.Get(6206));
                            }
                            catch { }
                            // This is called whether or not the logging block above failed,
                            // because logging errors are swallowed by the empty catch.
                            UpdateStatus(-1);
                            // Each run starts without the thread of an earlier run, so only a
                            // thread made below for this run is started, paused or waited for.
                            workerThread = null;
                            // Types 19–28 use an online mail account. The target name is a fresh
                            // timestamp, the login fields are locked and trimmed, the previous
                            // client is cleared, and the job runs on backgroundWorkerUpload instead
                            // of workerThread.
                            if (conversionType >= 19 && conversionType <= 28)
                            {
                                DateTime dt = DateTime.Now;
                                string sFileName = dt.ToString(StringTable.Instance.Get(4734));
                                textBoxPSTTarget.Text = sFileName;
                                buttonConvert.Text = StringTable.Instance.Get(4596);
                                textBoxLogin.Enabled = false;
                                textBoxPassword.Enabled = false;
                                // Client is set to null here so the background job begins with no
                                // client carried over from an earlier run.
                                Client = null;
                                try
                                {
                                    // The trimming is written back into the text boxes, so the
                                    // background job reads the credentials without surrounding
                                    // spaces.
                                    textBoxLogin.Text=textBoxLogin.Text.Trim();
                                    textBoxPassword.Text=textBoxPassword.Text.Trim();

                                }
                                catch { }

                                backgroundWorkerUpload.RunWorkerAsync();
                            }
                            else
                            {
                                // An empty target path stops the run with a warning, after
                                // UpdateLicenseQuestions is called.
                                if (textBoxPSTTarget.Text.Trim() != string.Empty)
                                {
                                    // The chosen target kind selects one of two dispatch tables.
                                    // For the first kind, the target path is created as a
                                    // directory if it is missing. Type 17 is excluded because it
                                    // builds its own folder under UserTempDirectory below.
                                    if (targetKind == StringTable.Instance.Get(6243))
                                    {

                                        if (!Directory.Exists(textBoxPSTTarget.Text) && conversionType != 17)
                                        {
                                            Directory.CreateDirectory(textBoxPSTTarget.Text);
                                        }

                                        // This chain covers types 1–10. The chain starting at type
                                        // 11 is checked separately, and since none of its branches
                                        // match types 1–10, the thread chosen here is kept.
                                        if (conversionType == 2 || conversionType == 3)
                                        {
                                            workerThread = new Thread(StartType2Or3Or11);
                                        }
                                        else if (conversionType == 1)
                                        {
                                            workerThread = new Thread(ExportFilesAsType1);
                                        }
                                        else if (conversionType == 4)
                                        {
                                            workerThread = new Thread(ExportPSTtoMBOX);
                                        }
                                        else if (conversionType == 5)
                                        {
                                            workerThread = new Thread(ExportFilesAsPdf);
                                        }
                                        else if (conversionType == 6 || conversionType == 7)
                                        {
                                            workerThread = new Thread(StartProcessingMethod6Or7);
                                        }
                                        else if (conversionType == 8)
                                        {
                                            workerThread = new Thread(StartProcessingMethod8);
                                        }
                                        else if (conversionType == 9)
                                        {
                                            workerThread = new Thread(StartConversion);
                                        }
                                        else if (conversionType == 10)
                                        {
                                            workerThread = new Thread(DominoTransfer);
                                        }

                                        if (conversionType == 11)
                                        {
                                            workerThread = new Thread(StartType2Or3Or11);
                                        }
                                        else if (conversionType == 12)
                                        {
                                            workerThread = new Thread(StartProcessingMethod12);
                                        }
                                        else if (conversionType == 13)
                                        {
                                            workerThread = new Thread(ExportFilesAsType19);
                                        }

                                        else if (conversionType == 15)
                                        {
                                            // Type 15 derives two paths from the target.
                                            // backupFolder is the target plus a separator, a
                                            // timestamp and a suffix. The target itself gets
                                            // another suffix and is created before the worker
                                            // starts.
                                            DateTime dt = DateTime.Now;
                                            string sFileName = dt.ToString(StringTable.Instance.Get(6260));
                                            backupFolder = textBoxPSTTarget.Text;
                                            backupFolder = backupFolder + StringTable.Instance.Get(6281) + sFileName + StringTable.Instance.Get(6284);
                                            textBoxPSTTarget.Text = textBoxPSTTarget.Text + StringTable.Instance.Get(6293);
                                            Directory.CreateDirectory(textBoxPSTTarget.Text);
                                            workerThread = new Thread(StartProcessingMethod20);
                                        }
                                        else if (conversionType == 16)
                                        {
                                            workerThread = new Thread(Start_Mbox_to_Type16);
                                        }
                                        else if (conversionType == 17)
                                        {
                                            // Type 17 hides the back and options buttons first, so
                                            // they are already hidden before the connectivity
                                            // check below; if that check stops the run,
                                            // EnableControls shows them again.
                                            buttonBack.Visible = false;
                                            buttonOptions.Visible = false;
                                            buttonOptions.Enabled = false;
                                            // Without an internet connection, type 17 warns and
                                            // returns before any file or folder is created.
                                            if (!IsInternetAvailable)
                                            {
                                                EnableControls();
                                                message = StringTable.Instance.Get(6308);
                                                MessageBox.Show(message, messageCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                                return;
                                            }
                                            // Failure to create UserTempDirectory is ignored here;
                                            // File.Create below then fails and the outer catch
                                            // reports it.
                                            if (!Directory.Exists(UserTempDirectory))
                                            {
                                                try
                                                {
                                                    Directory.CreateDirectory(UserTempDirectory);
                                                }
                                                catch { }
                                            }
                                            DateTime dt = DateTime.Now;
                                            string sFileName = dt.ToString(StringTable.Instance.Get(4734));
                                            // reportPath first names a file (UserTempDirectory,
                                            // separator, fixed prefix, timestamp), which is
                                            // created. It is then extended with a suffix and used
                                            // as a directory path, which becomes the target for
                                            // the worker.
                                            reportPath = UserTempDirectory + StringTable.Instance.Get(6281) + StringTable.Instance.Get(6496) + sFileName;
                                            FileStream fs = File.Create(reportPath);
                                            fs.Close();
                                            reportPath = UserTempDirectory + StringTable.Instance.Get(6281) + StringTable.Instance.Get(6496) + sFileName + StringTable.Instance.Get(6515);
                                            Directory.CreateDirectory(reportPath);
                                            textBoxPSTTarget.Text = reportPath;
                                            workerThread = new Thread(Start_Mbox_to_Type17);
                                        }
                                        else if (conversionType == 18)
                                        {
                                            workerThread = new Thread(ExportFilesAsType18);
                                        }
                                        else if (conversionType == 29)
                                        {
                                            workerThread = new Thread(ExportFilesAsType23);
                                        }
                                       


                                        // While a worker exists, the convert button turns into the
                                        // pause button and settings, back, options and close are
                                        // disabled, so the user cannot change inputs or close the
                                        // form during the run.
                                        if (workerThread != null)
                                        {
                                            buttonConvert.Text = StringTable.Instance.Get(4596);
                                            buttonSettings.Enabled = false;
                                            buttonBack.Visible = false;
                                            buttonOptions.Visible = false;
                                            buttonOptions.Enabled = false;
                                            buttonClose.Enabled = false;
                                            workerThread.Start();
                                        }
                                    }
                                    else if (targetKind == StringTable.Instance.Get(6524))
                                    {
                                        // The second target kind supports only type 0 and type 14.
                                        // Unlike the first kind, it neither creates a target
                                        // directory nor disables the settings button.
                                        if (conversionType == 0)
                                            workerThread = new Thread(actionStart);
                                        else if (conversionType == 14)
                                            workerThread = new Thread(Start_EML_to_PST);

                                        if (workerThread != null)
                                        {
                                            buttonConvert.Text = StringTable.Instance.Get(4596);
                                            buttonBack.Visible = false;
                                            buttonOptions.Visible = false;
                                            buttonOptions.Enabled = false;
                                            buttonClose.Enabled = false;
                                            workerThread.Start();
                                        }

                                    }
                                }
                                else
                                {
                                    UpdateStatus(-2);
                                    UpdateLicenseQuestions();
                                    message = StringTable.Instance.Get(6537);
                                    MessageBox.Show(message, messageCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    return;
                                }
                            }


                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception raised while pausing or starting a run is shown to the
                        // user as its full text, including the stack trace.
                        MessageBox.Show(ex.ToString());
                    }
                }
            }
        }
    }
}
