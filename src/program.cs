/*
 * Runs the export steps behind the main window. The worker handler calls the webmail, IMAP, Office
 * 365 or Exchange routine picked by the value in conversionType. The browse
 * handler and ResetSettings write the output path into textBoxPSTTarget, and the
 * later steps read it back. For each file in sourceFiles, StartConversion makes a folder under
 * that path, passes the mailbox root to ReadFolderStructure, packs the folder into a .tgz with
 * Chilkat and removes it. BuildMessageFileName builds a file name from a message's subject,
 * sender and time, using the pattern held in fileNamePattern. Shared flags stop or restart the
 * run, and the last step calls generateHTMLReport and opens Export_Logs.html.
 */
using System;
using System.Windows.Forms;

namespace TelraNix
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new MainWindow());
        }
    }

    public partial class MainWindow : Form
    {
        // Starts the export that matches the selected provider option
        private void ConnectWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // An exception that the chosen routine does not handle itself ends the run as
            // StartConversion's do: the window is given back and the exception text shown.
            try
            {
                // Values 19, 21 and 25 through 28 share the webmail and IMAP path. Any value not
                // listed in these branches, such as 0 or 14, does no work here.
                if (conversionType == 19 || conversionType == 21 || conversionType == 25 || conversionType == 26 || conversionType == 27 || conversionType == 28)
                {
                    // When checkBoxChilkatImap is unchecked the webmail routine
                    // runs, and when it is checked the IMAP routine runs.
                    if (checkBoxChilkatImap.Checked == false)
                        GmailOption();
                    else
                        IMAPOption();
                }
                else if (conversionType == 20 || conversionType == 22)
                {
                    Office365Option();
                }
                else if (conversionType == 23 || conversionType == 24)
                {
                    ExchangeServerOption();
                }
            }
            catch (Exception exception)
            {
                EnableControls();
                MessageBox.Show(exception.Message);
            }
        }

        // Lets the user choose the output folder or output file, depending on the selected option
        private void cmdBrowse_Click(object sender, EventArgs e)
        {
            // Every value except 0 and 14 asks for a folder; those two ask for a single file
            // through the save dialog.
            if (conversionType != 0 && conversionType != 14)
            {
                if (folderSelect.ShowDialog() == DialogResult.OK)
                {
                    // The "hh" and "tt" parts give a 12-hour clock with an AM/PM marker. For
                    // example, 15:04:09 is written as 03-04-09 PM, so the name holds a space.
                    string formattedDate = System.DateTime.Now.ToString("dd-MM-yyyy-hh-mm-ss tt");
                    string dirName = folderSelect.SelectedPath + @"\PST_Extracted_" + formattedDate;
                    // The timestamped subfolder is created as soon as the folder is picked, before
                    // any export runs, so each confirmed browse leaves a new empty folder.
                    System.IO.Directory.CreateDirectory(dirName);
                    textBoxPSTTarget.Text = dirName;
                    // Every confirmed choice sets rootFolderName to the same
                    // value, whichever branch made it.
                    rootFolderName = "browseFileSave";
                }
            }
            else
            {
                if (conversionType == 0)
                {
                    string formattedDate = System.DateTime.Now.ToString("dd-MM-yyyy-hh-mm-ss tt");
                    string fileName = "Exported_EmailPDF_" + formattedDate;
                    // The file name is prefilled before the dialog opens so that it shows a fresh
                    // timestamped default.
                    saveFilePDFDialog.FileName = fileName;

                    if (saveFilePDFDialog.ShowDialog() == DialogResult.OK)
                    {
                        textBoxPSTTarget.Text = saveFilePDFDialog.FileName;
                        rootFolderName = "browseFileSave";
                        // The name is set back to the generated default after the user confirms,
                        // so the next browse offers that default again rather than the last typed
                        // name.
                        saveFilePDFDialog.FileName = fileName;
                    }
                }
                else if (conversionType == 14)
                {
                    string formattedDate = System.DateTime.Now.ToString("dd-MM-yyyy-hh-mm-ss tt");
                        string fileName = "Exported_EmailPDF_" + formattedDate;
                        saveFilePDFDialog.FileName = fileName;
                        // Only value 14 widens the filter to all files, and that filter stays on
                        // the dialog for later browses.
                        saveFilePDFDialog.Filter = "All Files (*)|*";
                    if (saveFilePDFDialog.ShowDialog() == DialogResult.OK)
                    {
                        textBoxPSTTarget.Text = saveFilePDFDialog.FileName;
                        rootFolderName = "browseFileSave";
                    }
                }
            }
        }

        // Resets drop-down boxes, the output path and the option controls to their defaults
        private bool ResetSettings()
        {
            try
            {
                // Index 0 in comboBoxFileNamePattern pairs with setting
                // fileNamePattern to 0 on the next line, which makes BuildMessageFileName
                // use the subject-then-date pattern.
                comboBoxFileNamePattern.SelectedIndex = 0;
                fileNamePattern = 0;
                comboBoxConvSubType.SelectedIndex = 0;
                comboBoxFolderLanguage.SelectedIndex = 0;
                // Setting the option value to 0 makes the browse handler take the save-file branch
                // until another option is chosen.
                conversionType = 0;
                comboBoxConvSubType.Enabled = false;
                labelConvSubType.Visible = false;
                comboBoxConvSubType.Visible = false;
                textBoxPSTTarget.Text = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                saveFilePDFDialog.InitialDirectory = textBoxPSTTarget.Text;
                rootFolderName = "browseFileSave";

                // Sets default file name for PDF export
                string formattedDate = System.DateTime.Now.ToString("dd-MM-yyyy-hh-mm-ss tt");
                string fileName = @"Exported_EmailPDF_" + formattedDate;
                saveFilePDFDialog.FileName = fileName;
                // With the Desktop path and the timestamped name, the output text becomes a full
                // .pdf file path rather than a folder.
                textBoxPSTTarget.Text = textBoxPSTTarget.Text + @"\" + fileName + @".pdf";

                // Resets option controls
                checkBoxPstPerSource.Visible = true;
                checkBoxSplitPstBySize.Visible = true;
                comboBoxPstSplitSize.Visible = true;
                this.checkBoxPstPerSource.Enabled = true;
                this.checkBoxSplitPstBySize.Enabled = true;
                this.comboBoxPstSplitSize.Enabled = true;
                this.combineFilesCheckBox.Enabled = false;
                this.checkBoxFileNaming.Visible = true;
                this.comboBoxFileNamePattern.Visible = true;
                this.checkBoxFileNaming.Enabled = true;

                // The enabled state of comboBoxFileNamePattern follows the current
                // checked state of checkBoxFileNaming and is not forced on.
                if (this.checkBoxFileNaming.Checked == true)
                {
                    this.comboBoxFileNamePattern.Enabled = true;
                }
                else
                {
                    this.comboBoxFileNamePattern.Enabled = false;
                }

                // Hides menu items depending on the current state
                if (this.c2367eb7acd963d228930fb8935cc8cd9 == true && this.ce8051f0e8fc18e14012ed8e9266cfa70 == false)
                {
                    this.cec72c38cf6920086866c6e7425532b5b.Visible = false;
                    this.ce06bffd2c67a06faadfffb9b121686af.Visible = false;
                    this.c47d15c7e609e5a42a992247602a8812d.Visible = false;
                    this.c287517f1416a0fc045fd7d89d0cb4497.Visible = false;
                    this.cba8f234a818946b474c7be4abb6323a7.Visible = false;
                    this.cdc84566fb0f8ddc503f25eebc1d603d0.Visible = false;
                    this.c94172f4ffeef86ea8b35567ea159e037.Visible = false;
                }
                else if (this.c2367eb7acd963d228930fb8935cc8cd9 == false)
                {
                    this.c489d9e0795478841388f58421153fd7e.Visible = false;
                    this.ce89e0a74da865f96c9a7332c89c6cf6c.Visible = false;
                    this.c7f4fc4fdf5fda133f10b1d3a241a81d9.Visible = false;
                    this.c78073bd2a3871883ff7eaa95a2f62f52.Visible = false;
                    this.c4fb460ae4f9d56e63f34cd09fd8d0979.Visible = false;
                    this.c31447bfbf276a620995e3c7cfca168a7.Visible = false;
                    this.c28021439da02f5eade40b304ba1d81b8.Visible = false;
                    this.c217545f343a563143cd3d2884ecd768b.Visible = false;
                    this.cc48a1fa61377c0737e1be06a5b8952a6.Visible = false;
                    this.cec72c38cf6920086866c6e7425532b5b.Visible = false;
                    this.ce06bffd2c67a06faadfffb9b121686af.Visible = false;
                    this.c47d15c7e609e5a42a992247602a8812d.Visible = false;
                    this.c287517f1416a0fc045fd7d89d0cb4497.Visible = false;
                    this.cba8f234a818946b474c7be4abb6323a7.Visible = false;
                    this.cdc84566fb0f8ddc503f25eebc1d603d0.Visible = false;
                    this.c94172f4ffeef86ea8b35567ea159e037.Visible = false;
                }

                comboBoxPstSplitSize.SelectedIndex = 0;
            }
            catch
            {
            }
            // The method always returns true, even when a step above threw and the rest of the
            // reset was skipped.
            return true;
        }

        // Builds the output file name of a message according to the selected naming option
        private string BuildMessageFileName(Aspose.Email.Mapi.MapiMessage emailMessage, Aspose.Email.MailMessage mailMsg, int itemIndex)
        {
            // If fileNamePattern holds a value outside 0 to 9, no branch matches
            // and this empty string is returned.
            string fileName = string.Empty;
            string str_Subject = string.Empty;
            string str_From = string.Empty;
            string dayValue = string.Empty;
            string monthValue = string.Empty;
            string yearValue = string.Empty;
            string hourValue = string.Empty;
            string minuteValue = string.Empty;
            string secondValue = string.Empty;

            // Gets subject from email message
            try
            {
                // If Subject is null, reading its length throws, the catch swallows it, and the
                // subject part stays empty in the name.
                if (mailMsg.Subject.Length > 0)
                {
                    str_Subject = mailMsg.Subject;
                    // Each listed character becomes an underscore, so a subject of Re: Q? becomes
                    // Re_ Q_.
                    str_Subject = str_Subject.Replace(':', '_');
                    str_Subject = str_Subject.Replace('*', '_');
                    str_Subject = str_Subject.Replace('?', '_');
                    str_Subject = str_Subject.Replace('>', '_');
                    str_Subject = str_Subject.Replace('<', '_');
                    str_Subject = str_Subject.Replace('|', '_');
                    str_Subject = str_Subject.Replace('"', '_');
                    str_Subject = str_Subject.Replace('\\', '_');
                    str_Subject = str_Subject.Replace('/', '_');
                    str_Subject = str_Subject.Replace('\t', '_');
                    str_Subject = str_Subject.Replace('\n', '_');
                }
            }
            catch
            {
            }

            // Gets sender from email message
            try
            {
                // From is turned to text with ToString and cleaned the same way as the subject. A
                // null sender leaves str_From empty.
                if (mailMsg.From.ToString().Length > 0)
                {
                    str_From = mailMsg.From.ToString();
                    str_From = str_From.Replace(':', '_');
                    str_From = str_From.Replace('*', '_');
                    str_From = str_From.Replace('?', '_');
                    str_From = str_From.Replace('>', '_');
                    str_From = str_From.Replace('<', '_');
                    str_From = str_From.Replace('|', '_');
                    str_From = str_From.Replace('"', '_');
                    str_From = str_From.Replace('\\', '_');
                    str_From = str_From.Replace('/', '_');
                    str_From = str_From.Replace('\t', '_');
                    str_From = str_From.Replace('\n', '_');
                }
            }
            catch
            {
            }

            // Gets delivery date parts, falling back to the message date
            try
            {
                // The parts are plain, unpadded numbers, so the fifth day gives 5 rather than 05.
                dayValue = emailMessage.DeliveryTime.Day.ToString();
                monthValue = emailMessage.DeliveryTime.Month.ToString();
                yearValue = emailMessage.DeliveryTime.Year.ToString();
                hourValue = emailMessage.DeliveryTime.Hour.ToString();
                minuteValue = emailMessage.DeliveryTime.Minute.ToString();
                secondValue = emailMessage.DeliveryTime.Second.ToString();
            }
            catch
            {
                // This path runs when reading DeliveryTime throws, for example when emailMessage
                // is null. In that case mailMsg must not be null, or the exception leaves the
                // method.
                dayValue = mailMsg.Date.Day.ToString();
                monthValue = mailMsg.Date.Month.ToString();
                yearValue = mailMsg.Date.Year.ToString();
                hourValue = mailMsg.Date.Hour.ToString();
                minuteValue = mailMsg.Date.Minute.ToString();
                secondValue = mailMsg.Date.Second.ToString();
            }

            if (fileNamePattern == 0)
            {
                // Pattern 0 gives subject_day-month-year. For example, subject Report on day 5 of
                // month 3 starts as Report_5-3- followed by the year.
                fileName = str_Subject + @"_" + dayValue + @"-" + monthValue + @"-" + yearValue;
            }
            else if (fileNamePattern == 1)
            {
                fileName = str_From + @"_" + str_Subject + @"_" + yearValue + @"-" + monthValue + @"-" + dayValue;
            }
            else if (fileNamePattern == 2)
            {
                fileName = str_From + @"_" + str_Subject + @"_" + dayValue + @"-" + monthValue + @"-" + yearValue;
            }
            else if (fileNamePattern == 3)
            {
                fileName = dayValue + @"-" + monthValue + "-" + yearValue + "_" + str_From + @"_" + str_Subject;
            }
            else if (fileNamePattern == 4)
            {
                // Pattern 4 puts a double underscore between the date and the time, then joins
                // hour, minute and second with single underscores.
                fileName = yearValue + @"-" + monthValue + "-" + dayValue + "__" + hourValue + @"_" + minuteValue + "_" + secondValue + "_" + str_From + @"_" + str_Subject;
            }
            else if (fileNamePattern == 5)
            {
                // Patterns 5 and 6 join hour and minute with no separator; the minute is padded
                // to two digits, so hour 1 with minute 23 gives 123 and hour 12 with minute 3 1203.
                fileName = yearValue + @"-" + monthValue + "-" + dayValue + "-" + hourValue + minuteValue.PadLeft(2, '0');
            }
            else if (fileNamePattern == 6)
            {
                fileName = str_From + @"_" + yearValue + @"-" + monthValue + "-" + dayValue + "-" + hourValue + minuteValue.PadLeft(2, '0');
            }
            else if (fileNamePattern == 7)
            {
                fileName = monthValue + @"-" + dayValue + "-" + yearValue + "_" + str_Subject + @"_" + str_From;
            }
            else if (fileNamePattern == 8)
            {
                fileName = yearValue + @"-" + monthValue + "-" + dayValue + "_" + str_From + @"_" + str_Subject;
            }
            else if (fileNamePattern == 9)
            {
                // Pattern 9 uses only the index that the caller passes in, so the name is unique
                // only if the caller's indexes are unique.
                fileName = itemIndex.ToString();
            }

            return fileName;
        }

        // Reads each mailbox file, packs the extracted folders and reports the result
        private void StartConversion()
        {
            try
            {
                // The loop reads sourceFiles.Count again on every pass and handles files in list
                // order.
                for (int i = 0; i < sourceFiles.Count; i++)
                {
                    WriteLog(@"Processing Mailbox File : " + sourceFiles[i]);
                    // The stop flag is checked after the file is logged but before any work, so a
                    // stop request still logs the next file name.
                    if (stopRequested == true)
                    {
                        break;
                    }

                    string outputDir = string.Empty;
                    // The mailbox file name is the text after the last separator, or the whole
                    // path when it has none.
                    int separatorIndex = sourceFiles[i].ToString().LastIndexOfAny(new[] { '\\', '/' });
                    outputDir = sourceFiles[i].ToString().Substring(separatorIndex + 1);
                    string workFolder = textBoxPSTTarget.Text + @"\" + outputDir;
                    System.IO.Directory.CreateDirectory(workFolder);

                    // Reads the folder structure of the mailbox file
                    Aspose.Email.Storage.Pst.PersonalStorage personalStorage = null;
                    // The storage is disposed on every path. If ReadFolderStructure throws,
                    // control then jumps to the outer catch and the remaining files are skipped.
                    personalStorage = Aspose.Email.Storage.Pst.PersonalStorage.FromFile(sourceFiles[i].ToString());
                    try
                    {
                        ReadFolderStructure(9, personalStorage.RootFolder, personalStorage, null, workFolder, sourceFiles[i].ToString(), "", null, null, null, null);
                    }
                    finally
                    {
                        personalStorage.Dispose();
                    }

                    // The check on rerunRequested after reading leaves the loop
                    // early. The code after the loop then takes its restart branch.
                    if (rerunRequested == true)
                    {
                        break;
                    }

                    try
                    {
                        // UpdateStatus gets -1 before archiving and -2 after a successful write;
                        // what those values show is decided elsewhere.
                        UpdateStatus(-1);
                        Chilkat.Tar tarENC;
                        tarENC = new Chilkat.Tar();

                        bool success;
                        success = tarENC.UnlockComponent(@"CHILKAT_UNLOCK_CODE");
                        if (success == true)
                        {
                            tarENC.WriteFormat = "gnu";
                            success = tarENC.AddDirRoot(workFolder);
                            if (success == true)
                            {
                                // The extension is removed from the last dot, so mail.pst becomes
                                // the archive mail.tgz beside the work folder.
                                int dotIndex = outputDir.LastIndexOf('.');
                                if (dotIndex != -1)
                                    outputDir = outputDir.Remove(dotIndex, outputDir.Length - dotIndex);

                                string tgzPath = textBoxPSTTarget.Text + @"\" + outputDir + ".tgz";
                                success = tarENC.WriteTarGz(tgzPath);
                                if (success == true)
                                {
                                    UpdateStatus(-2);
                                    try
                                    {
                                        // The work folder is deleted only after the .tgz is
                                        // written. If any archive step fails, the extracted files
                                        // stay in place.
                                        System.IO.Directory.Delete(workFolder, true);
                                    }
                                    catch
                                    {
                                    }

                                }
                            }
                        }
                    }
                    catch
                    {
                        // Any exception in the archive step shows this fixed message, and the loop
                        // goes on to the next file.
                        System.Windows.Forms.DialogResult dlgResult = System.Windows.Forms.MessageBox.Show("When using the Trial Version, we can only export 100 emails,folders,subfolders from one Single Source OST/PST file in a day and per PC.");
                    }
                }

                // The summary and report run only when the restart flag is clear, including when
                // the loop was stopped by the user.
                if (rerunRequested == false)
                {
                    string strOut;
                    if (stopRequested == true)
                        strOut = "Conversion process has been stopped.";
                    else
                        strOut = "Conversion process completed successfully.";
                    strOut += " Output location: " + textBoxPSTTarget.Text.Trim();

                    string parentFolder = textBoxPSTTarget.Text;
                    // Removing the last path part moves up one level. For example,
                    // C:\Out\PST_Extracted_x becomes C:\Out, and that parent folder is the one
                    // reported and opened.
                    int separatorIndex = parentFolder.LastIndexOf('\\');
                    if (separatorIndex != -1)
                    {
                        parentFolder = parentFolder.Substring(0, separatorIndex);
                    }
                    try
                    {
                        WriteLog(@"Application results have been stored in the designated location: " + parentFolder);
                        if (stopRequested == true)
                            WriteLog(@"Process stopped by user.");
                        else
                            WriteLog(@"Process completed.");
                    }
                    catch
                    {
                    }

                    // The report is generated before the message box. The box blocks until it is
                    // dismissed, so the log and folder open only after the user closes it.
                    EnableControls();
                    generateHTMLReport();

                    MainWindow.TopMostMessageBox.Show(strOut, messageCaption);

                    // itemsFailed is set outside this method; when it is
                    // true, a second notice follows the summary.
                    if (itemsFailed == true)
                    {
                        strOut = @"PDF file path not found. Please ensure that the file exists at the specified location.";

                        MainWindow.TopMostMessageBox.Show(strOut, messageCaption);
                    }

                    // The log path joins LogPath with a forward slash
                    // and is opened only if the file exists.
                    string logFilePath = LogPath + @"/Export_Logs.html";
                    if (System.IO.File.Exists(logFilePath))
                        System.Diagnostics.Process.Start(Properties.Resources._explorer_, logFilePath);

                    if (System.IO.Directory.Exists(parentFolder))
                    {
                        System.Diagnostics.Process.Start(Properties.Resources._explorer_, parentFolder);
                    }
                }
                else
                {
                    try
                    {
                        // The flag is cleared before the recursive call so that the new run
                        // reaches the summary branch unless the flag is set again.
                        rerunRequested = false;
                        rerunning = true;
                        try
                        {
                            // Directory.Delete without the recursive flag removes only an empty
                            // folder. A folder that still holds files throws here and is kept.
                            System.IO.Directory.Delete(textBoxPSTTarget.Text);
                        }
                        catch
                        {
                        }
                        // The restart processes every file in sourceFiles again from the first
                        // one.
                        StartConversion();
                    }
                    catch
                    {
                        // This catch runs only if the restart throws. The restarted call has its
                        // own outer catch, so it reaches here only if that catch itself throws.
                        generateHTMLReport();
                    }
                }
            }
            catch (System.Exception exception)
            {
                // Any failure outside the inner catches ends the whole run after showing the
                // exception text, and the summary and report are skipped.
                EnableControls();
                System.Windows.Forms.MessageBox.Show(exception.Message);
            }
        }
    }
}
