/*
 * Sets up the main window's controls on load according to the output type chosen in
 * comboBoxSelFile. MainWindow_Load copies that index into conversionType and resets a common set of
 * controls. It then takes exactly one branch: index 0 or 14, indexes 19 to 28, index 17, or all
 * other types. Each branch shows or hides the destination, password, server, map-users and PDF
 * controls, and fills textBoxPSTTarget with a time-stamped desktop path, a bare stamp or a
 * located folder. All visible wording comes from the CueCubeDll string table by number. A separate
 * handler records the conversion-type choice in iSelectType.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace TelraNix
{
	public partial class MainWindow : Form 
	{
        private void comboBoxSelFile_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Default caption for the convert button. The PDF branches for types 22 to 24 may
            // replace it with a different table entry.
            buttonConvert.Text = CueCubeDll.Resources.Application.Words.GetStringTableEntry(18011);

            // Baseline state shared by every branch: PDF, server and map-users controls are hidden,
            // the keep-folder-structure option is cleared and the browse button is enabled. Each
            // branch below then changes only what differs for its type.
            labelServer.Visible = false;
            textBoxServer.Visible = false;
            labelMapUsers.Visible = false;
            checkBoxMapUsers.Visible = false;
            textBoxPSTTarget.Text = "";
            buttonBrowse.Enabled = true;
            UseOriginalFolderStructure.Checked = false;
            checkBoxPwdRequired.Visible = false;
            checkBoxPdfPortrait.Visible = false;
            cbMsgContainerType.Visible = false;
            CbSingleEmails.Visible = false;
            cbMsgContainerType.Enabled = false;
            CbSingleEmails.Enabled = false;
            // conversionType is a form field, so the chosen index stays available after this method
            // returns. Every branch below tests it.
            conversionType = comboBoxSelFile.SelectedIndex;
            targetKind = conversionType == 0 || conversionType == 14 ? qlist.qlist_list[6524] : qlist.qlist_list[6243];

            // Index 0 suggests a single .eml file on the desktop and keeps the source-path
            // controls rather than the destination boxes.
            if (conversionType == 0)
            {
                labelTarget.Visible = true;
                textBoxPSTTarget.Visible = true;
                buttonBrowse.Visible = true;
                lblUserName.Visible = false;
                textBoxLogin.Visible = false;
                lblPassword.Visible = false;
                textBoxPassword.Visible = false;
                labelServer.Visible = false;
                labelPort.Visible = false;
                textBoxServer.Visible = false;
                textBoxPort.Visible = false;
                UseOriginalFolderStructure.Visible = false;
                labelConvType.Visible = false;
                comboBoxConvType.Visible = false;
                comboBoxConvType.Enabled = false;

                // Builds the suggested file from three parts: the desktop folder, the CubeOst_
                // prefix and a stamp. The stamp is an eight-digit year-month-day, an underscore,
                // then hour, minute and second joined by hyphens. The save dialog gets the same
                // folder and name, so browsing starts at the suggestion. strDestFileName keeps
                // only the prefix.
                textBoxPSTTarget.Text = System.Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                saveFilePDFDialog.InitialDirectory = textBoxPSTTarget.Text;
                strDestFileName = @"CubeOst_";
                DateTime dt = DateTime.Now;
                string strDateTime = dt.ToString(@"yyyyMMdd_HH-mm-ss");
                string strFileName = @"CubeOst_" + strDateTime;

                saveFilePDFDialog.FileName = strFileName;
                saveFilePDFDialog.Filter = @"EML files (*.eml)|*.eml";
                // The text box holds the full path (folder, backslash, name and ".eml"), while the
                // dialog's FileName has no extension; the filter supplies .eml.
                textBoxPSTTarget.Text = textBoxPSTTarget.Text + @"\" + strFileName + ".eml";
                return;
            }

            cbMsgContainerType.Visible = false;
            CbSingleEmails.Visible = false;
            cbMsgContainerType.Enabled = false;
            CbSingleEmails.Enabled = false;

            // Types 19 to 28 use the destination and destination-option boxes instead of the
            // source path. Each type sets its own destination caption.
            if ((conversionType >= 19) && (conversionType <= 28))
            {
                if (conversionType == 19) lblUserName.Text = CueCubeDll.Resources.Application.Words.GetStringTableEntry(18056);
                else if (conversionType == 20) lblUserName.Text = CueCubeDll.Resources.Application.Words.GetStringTableEntry(9232);
                else if (conversionType == 21) lblUserName.Text = CueCubeDll.Resources.Application.Words.GetStringTableEntry(18105);
                else if (conversionType == 22)
                {
                    // Types 22, 23 and 24 share the PDF setup: the tab and group are renamed, and
                    // portrait and map-users controls are shown. Their map-users
                    // captions differ: 22 uses entry 18275, while 23 and 24 use 7726.
                    tabPageOptions.Text = CueCubeDll.Resources.Application.Words.GetStringTableEntry(18150);
                    groupBoxOptions.Text = CueCubeDll.Resources.Application.Words.GetStringTableEntry(18181);
                    lblUserName.Text = CueCubeDll.Resources.Application.Words.GetStringTableEntry(18230);
                    checkBoxPdfPortrait.Visible = true;
                    checkBoxMapUsers.Visible = true;
                    labelMapUsers.Visible = true;
                    labelMapUsers.Text = CueCubeDll.Resources.Application.Words.GetStringTableEntry(18275);

                    // The button caption changes only if map-users is already checked at load
                    // time. This method does not react to later clicks.
                    if (checkBoxMapUsers.Checked == true) buttonConvert.Text = CueCubeDll.Resources.Application.Words.GetStringTableEntry(4475);
                }
                else if (conversionType == 23)
                {
                    tabPageOptions.Text = CueCubeDll.Resources.Application.Words.GetStringTableEntry(18150);
                    groupBoxOptions.Text = CueCubeDll.Resources.Application.Words.GetStringTableEntry(18181);
                    lblUserName.Text = CueCubeDll.Resources.Application.Words.GetStringTableEntry(18409);
                    checkBoxPdfPortrait.Visible = true;
                    checkBoxMapUsers.Visible = true;
                    labelMapUsers.Visible = true;
                    labelMapUsers.Text = CueCubeDll.Resources.Application.Words.GetStringTableEntry(7726);

                    if (checkBoxMapUsers.Checked == true) buttonConvert.Text = CueCubeDll.Resources.Application.Words.GetStringTableEntry(4475);
                }
                else if (conversionType == 24)
                {
                    tabPageOptions.Text = CueCubeDll.Resources.Application.Words.GetStringTableEntry(18150);
                    groupBoxOptions.Text = CueCubeDll.Resources.Application.Words.GetStringTableEntry(18181);
                    lblUserName.Text = CueCubeDll.Resources.Application.Words.GetStringTableEntry(18446);
                    checkBoxPdfPortrait.Visible = true;
                    checkBoxMapUsers.Visible = true;
                    labelMapUsers.Visible = true;
                    labelMapUsers.Text = CueCubeDll.Resources.Application.Words.GetStringTableEntry(7726);

                    if (checkBoxMapUsers.Checked == true) buttonConvert.Text = CueCubeDll.Resources.Application.Words.GetStringTableEntry(4475);
                }
                else if (conversionType == 25) lblUserName.Text = CueCubeDll.Resources.Application.Words.GetStringTableEntry(18493);
                else if (conversionType == 26) lblUserName.Text = CueCubeDll.Resources.Application.Words.GetStringTableEntry(18546);
                else if (conversionType == 27) lblUserName.Text = CueCubeDll.Resources.Application.Words.GetStringTableEntry(18591);
                else if (conversionType == 28) lblUserName.Text = CueCubeDll.Resources.Application.Words.GetStringTableEntry(18628);

                // Emptied because these types take their destination from textBoxLogin, not from a
                // generated file name.
                strDestFileName = @"";
                UseOriginalFolderStructure.Visible = false;
                labelConvType.Visible = false;
                comboBoxConvType.Visible = false;
                comboBoxConvType.Enabled = false;

                // The password checkbox is hidden for 20, 22, 23 and 24 and shown for 19, 21 and
                // 25 to 28.
                if ((conversionType == 20) || (conversionType == 22) || (conversionType == 23) || (conversionType == 24)) checkBoxPwdRequired.Visible = false;
                else checkBoxPwdRequired.Visible = true;

                labelTarget.Visible = false;
                textBoxPSTTarget.Visible = false;
                buttonBrowse.Visible = false;
                lblUserName.Visible = true;
                textBoxLogin.Visible = true;
                lblPassword.Visible = true;
                textBoxPassword.Visible = true;

                // textBoxPSTTarget is hidden in this branch, but it still receives the bare time
                // stamp, with no folder, prefix or extension.
                DateTime currentDate = DateTime.Now;
                string strDateTime = currentDate.ToString(@"yyyyMMdd_HH-mm-ss");
                textBoxPSTTarget.Text = strDateTime;

                // Extra options per type: 22 only enables map-users. 23 and 24 also show a
                // server box. 28 shows both the server and port boxes, with
                // a different caption. All other types in the range hide both.
                if (conversionType == 22)
                {
                    checkBoxMapUsers.Enabled = true;
                }
                else if ((conversionType == 23) || (conversionType == 24))
                {
                    labelServer.Visible = true;
                    labelServer.Text = CueCubeDll.Resources.Application.Words.GetStringTableEntry(18671);
                    textBoxServer.Visible = true;
                    labelPort.Visible = false;
                    textBoxPort.Visible = false;
                    checkBoxMapUsers.Enabled = true;
                }
                else if (conversionType == 28)
                {
                    labelServer.Visible = true;
                    labelServer.Text = CueCubeDll.Resources.Application.Words.GetStringTableEntry(18698);
                    labelPort.Visible = true;
                    textBoxServer.Visible = true;
                    textBoxPort.Visible = true;
                }
                else
                {
                    labelServer.Visible = false;
                    labelPort.Visible = false;
                    textBoxServer.Visible = false;
                    textBoxPort.Visible = false;
                }
                return;
            }

            // Index 14 repeats the index 0 setup step for step: the same desktop .eml suggestion,
            // dialog folder, name and filter.
            if (conversionType == 14)
            {
                labelTarget.Visible = true;
                textBoxPSTTarget.Visible=true;
                buttonBrowse.Visible=true;
                lblUserName.Visible=false;
                textBoxLogin.Visible=false;
                lblPassword.Visible=false;
                textBoxPassword.Visible=false;
                labelServer.Visible=false;
                labelPort.Visible=false;
                textBoxServer.Visible=false;
                textBoxPort.Visible=false;
                UseOriginalFolderStructure.Visible=false;
                labelConvType.Visible=false;	
                comboBoxConvType.Visible = false;
                comboBoxConvType.Enabled = false;
                textBoxPSTTarget.Text = System.Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                saveFilePDFDialog.InitialDirectory=textBoxPSTTarget.Text;
                strDestFileName=@"CubeOst_";
                DateTime dt=DateTime.Now;
                string strDateTime=dt.ToString(@"yyyyMMdd_HH-mm-ss");
                string strFileName=@"CubeOst_"+strDateTime;

                saveFilePDFDialog.FileName = strFileName;
                saveFilePDFDialog.Filter=@"EML files (*.eml)|*.eml";
                textBoxPSTTarget.Text=textBoxPSTTarget.Text+@"\"+strFileName+".eml";
                return;
            }

            // Default layout for every remaining type: the conversion-type selector and the source
            // path are shown, and the destination and server boxes are hidden. The checks
            // below narrow this per type.
            labelConvType.Visible = true;
            comboBoxConvType.Visible = true;
            comboBoxConvType.Enabled = true;
            labelTarget.Visible = true;
            textBoxPSTTarget.Visible = true;
            buttonBrowse.Visible = true;
            lblUserName.Visible = false;
            textBoxLogin.Visible = false;
            lblPassword.Visible = false;
            textBoxPassword.Visible = false;
            labelServer.Visible = false;
            labelPort.Visible = false;
            textBoxServer.Visible = false;
            textBoxPort.Visible = false;

            // Type 17 searches for an existing folder instead of suggesting a file.
            // bDirectoryExists is cleared first, so it stays false on every early return below.
            if (conversionType == 17)
            {
                UseOriginalFolderStructure.Visible = false;
                bDirectoryExists = false;
                buttonBrowse.Visible = false;
                labelConvType.Visible = false;
                comboBoxConvType.Visible = false;
                comboBoxConvType.Enabled = false;

                // The string table entry is appended directly to the application-data path with no
                // separator added, so the entry must supply its own leading separator.
                string strAppDataPath = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                strAppDataPath += CueCubeDll.Resources.Application.Words.GetStringTableEntry(18769);

                // If the folder is missing, the user is warned and the method returns.
                // textBoxPSTTarget stays empty from the baseline reset, and bDirectoryExists
                // stays false.
                if (Directory.Exists(strAppDataPath) == false)
                {
                    MessageBox.Show(CueCubeDll.Resources.Application.Words.GetStringTableEntry(6308), messageCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                strDestFileName = @"";
                DirectoryInfo diAppData = new DirectoryInfo(strAppDataPath);
                string strProfilePath = string.Empty;

                // Takes the first subfolder whose name ends with entry 18812. EndsWith(string)
                // here is case-sensitive and culture-sensitive. If several folders match, the
                // winner depends on the file system's enumeration order.
                foreach (DirectoryInfo diProfile in diAppData.EnumerateDirectories())
                {
                    if (diProfile.Name.EndsWith(CueCubeDll.Resources.Application.Words.GetStringTableEntry(18812)))
                    {
                        strProfilePath = diProfile.FullName;
                        break;
                    }
                }

                // An empty strProfilePath means no subfolder matched.
                if (strProfilePath.Length > 0)
                {
                    bDirectoryExists = true;
                    // Appends a further table entry to the matched folder. The result goes into
                    // both strSourceFileName and the visible text box, so the two hold the same
                    // value.
                    strProfilePath += CueCubeDll.Resources.Application.Words.GetStringTableEntry(18829);
                    strSourceFileName = strProfilePath;
                    textBoxPSTTarget.Text = strSourceFileName;
                }
                else
                {
                    // No match: warn, leave bDirectoryExists false and the source box empty.
                    MessageBox.Show(CueCubeDll.Resources.Application.Words.GetStringTableEntry(18868), messageCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                return;
            }

            // Types 5, 12 and 15 hide both the conversion-type selector and the
            // keep-folder-structure option. All other types here show them both.
            if ((conversionType == 5) || (conversionType == 12) || (conversionType == 15) || (conversionType == 17))
            {
                labelConvType.Visible = false; comboBoxConvType.Visible = false; comboBoxConvType.Enabled = false;
                UseOriginalFolderStructure.Visible = false;
            }
            else
            {
                labelConvType.Visible = true; comboBoxConvType.Visible = true; comboBoxConvType.Enabled = true;
                UseOriginalFolderStructure.Visible = true;
            }

            // Type 16 keeps the conversion-type selector but hides the keep-folder-structure option.
            if (conversionType == 16) UseOriginalFolderStructure.Visible = false;

            // When the folder structure is kept, the destination becomes the parent folder of
            // strSourceDirectory. For example, C:\Mail\Inbox gives C:\Mail, and a value with no
            // backslash is used unchanged. The browse button is disabled so this destination can't
            // be replaced.
            if (UseOriginalFolderStructure.Checked == true)
            {
                int iPos = strSourceDirectory.LastIndexOf('\\');
                if (iPos != -1)
                {
                    textBoxPSTTarget.Text = strSourceDirectory.Substring(0, iPos);
                }
                else textBoxPSTTarget.Text = strSourceDirectory;
                strDestFileName = @"";
                buttonBrowse.Enabled = false;
            }
            else
            {
                // Otherwise the suggestion is a folder on the desktop named with the CubeOst_
                // prefix and the same stamp format.
                DateTime dt = DateTime.Now;
                string strDateTime = dt.ToString(@"yyyyMMdd_HH-mm-ss");
                string strFileName = System.Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                strFileName = strFileName + @"\CubeOst_" + strDateTime;
                textBoxPSTTarget.Text = strFileName;

                strDestFileName = "";
            }
        }

        /// <summary>
        /// Only records the conversion-type selector's index in iSelectType. No controls are
        /// changed here.
        /// </summary>
        private void comboBoxConvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            iSelectType = comboBoxConvType.SelectedIndex;
        }
    }
}
