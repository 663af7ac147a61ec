/*
 * Sets up the main window's controls on load according to the output type chosen in
 * comboBoxSelFile. MainWindow_Load copies that index into iConvertType and resets a common set of
 * controls. It then takes exactly one branch: index 0 or 14, indexes 19 to 28, index 17, or all
 * other types. Each branch shows or hides the destination, password, attachment-name and PDF
 * controls, and fills textBoxFromAddress with a time-stamped desktop path, a bare stamp or a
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

            // Baseline state shared by every branch: PDF and attachment-name controls are hidden,
            // the zip option is cleared and the browse button is enabled. Each branch below then
            // changes only what differs for its type.
            labelEMLAttName.Visible = false;
            textBoxEMLAttName.Visible = false;
            labelPdfOptMargins.Visible = false;
            checkBoxPdfPageNumbering.Visible = false;
            textBoxFromAddress.Text = "";
            buttonDestOpt.Enabled = true;
            checkBoxAppendToZip.Checked = false;
            checkBoxPwdRequired.Visible = false;
            checkBoxPdfPortrait.Visible = false;
            cbMsgContainerType.Visible = false;
            CbSingleEmails.Visible = false;
            cbMsgContainerType.Enabled = false;
            CbSingleEmails.Enabled = false;
            // iConvertType is a form field, so the chosen index stays available after this method
            // returns. Every branch below tests it.
            iConvertType = comboBoxSelFile.SelectedIndex;
            strExtFileType = iConvertType == 0 || iConvertType == 14 ? qlist.qlist_list[6524] : qlist.qlist_list[6243];

            // Index 0 suggests a single .eml file on the desktop and keeps the source-path
            // controls rather than the destination boxes.
            if (iConvertType == 0)
            {
                labelMoreOpt.Visible = true;
                textBoxFromAddress.Visible = true;
                buttonDestOpt.Visible = true;
                labelDestInfo.Visible = false;
                textBoxDest.Visible = false;
                labelDestOpt.Visible = false;
                textBoxDestOpt.Visible = false;
                labelEMLAttName.Visible = false;
                labelEMLPwd.Visible = false;
                textBoxEMLAttName.Visible = false;
                textBoxEMLPwd.Visible = false;
                checkBoxAppendToZip.Visible = false;
                labelConvType.Visible = false;
                comboBoxConvType.Visible = false;
                comboBoxConvType.Enabled = false;

                // Builds the suggested file from three parts: the desktop folder, the CubeOst_
                // prefix and a stamp. The stamp is an eight-digit year-month-day, an underscore,
                // then hour, minute and second joined by hyphens. The save dialog gets the same
                // folder and name, so browsing starts at the suggestion. strDestFileName keeps
                // only the prefix.
                textBoxFromAddress.Text = System.Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                saveFileDialog1.InitialDirectory = textBoxFromAddress.Text;
                strDestFileName = @"CubeOst_";
                DateTime dt = DateTime.Now;
                string strDateTime = dt.ToString(@"yyyyMMdd_HH-mm-ss");
                string strFileName = @"CubeOst_" + strDateTime;

                saveFileDialog1.FileName = strFileName;
                saveFileDialog1.Filter = @"EML files (*.eml)|*.eml";
                // The text box holds the full path (folder, backslash, name and ".eml"), while the
                // dialog's FileName has no extension; the filter supplies .eml.
                textBoxFromAddress.Text = textBoxFromAddress.Text + @"\" + strFileName + ".eml";
                return;
            }

            cbMsgContainerType.Visible = false;
            CbSingleEmails.Visible = false;
            cbMsgContainerType.Enabled = false;
            CbSingleEmails.Enabled = false;

            // Types 19 to 28 use the destination and destination-option boxes instead of the
            // source path. Each type sets its own destination caption.
            if ((iConvertType >= 19) && (iConvertType <= 28))
            {
                if (iConvertType == 19) labelDestInfo.Text = CueCubeDll.Resources.Application.Words.GetStringTableEntry(18056);
                else if (iConvertType == 20) labelDestInfo.Text = CueCubeDll.Resources.Application.Words.GetStringTableEntry(9232);
                else if (iConvertType == 21) labelDestInfo.Text = CueCubeDll.Resources.Application.Words.GetStringTableEntry(18105);
                else if (iConvertType == 22)
                {
                    // Types 22, 23 and 24 share the PDF setup: the tab and group are renamed, and
                    // portrait, page-numbering and margin controls are shown. Their margin
                    // captions differ: 22 uses entry 18275, while 23 and 24 use 7726.
                    tabPageOptions.Text = CueCubeDll.Resources.Application.Words.GetStringTableEntry(18150);
                    groupBoxOptions.Text = CueCubeDll.Resources.Application.Words.GetStringTableEntry(18181);
                    labelDestInfo.Text = CueCubeDll.Resources.Application.Words.GetStringTableEntry(18230);
                    checkBoxPdfPortrait.Visible = true;
                    checkBoxPdfPageNumbering.Visible = true;
                    labelPdfOptMargins.Visible = true;
                    labelPdfOptMargins.Text = CueCubeDll.Resources.Application.Words.GetStringTableEntry(18275);

                    // The button caption changes only if page numbering is already checked at load
                    // time. This method does not react to later clicks.
                    if (checkBoxPdfPageNumbering.Checked == true) buttonConvert.Text = CueCubeDll.Resources.Application.Words.GetStringTableEntry(4475);
                }
                else if (iConvertType == 23)
                {
                    tabPageOptions.Text = CueCubeDll.Resources.Application.Words.GetStringTableEntry(18150);
                    groupBoxOptions.Text = CueCubeDll.Resources.Application.Words.GetStringTableEntry(18181);
                    labelDestInfo.Text = CueCubeDll.Resources.Application.Words.GetStringTableEntry(18409);
                    checkBoxPdfPortrait.Visible = true;
                    checkBoxPdfPageNumbering.Visible = true;
                    labelPdfOptMargins.Visible = true;
                    labelPdfOptMargins.Text = CueCubeDll.Resources.Application.Words.GetStringTableEntry(7726);

                    if (checkBoxPdfPageNumbering.Checked == true) buttonConvert.Text = CueCubeDll.Resources.Application.Words.GetStringTableEntry(4475);
                }
                else if (iConvertType == 24)
                {
                    tabPageOptions.Text = CueCubeDll.Resources.Application.Words.GetStringTableEntry(18150);
                    groupBoxOptions.Text = CueCubeDll.Resources.Application.Words.GetStringTableEntry(18181);
                    labelDestInfo.Text = CueCubeDll.Resources.Application.Words.GetStringTableEntry(18446);
                    checkBoxPdfPortrait.Visible = true;
                    checkBoxPdfPageNumbering.Visible = true;
                    labelPdfOptMargins.Visible = true;
                    labelPdfOptMargins.Text = CueCubeDll.Resources.Application.Words.GetStringTableEntry(7726);

                    if (checkBoxPdfPageNumbering.Checked == true) buttonConvert.Text = CueCubeDll.Resources.Application.Words.GetStringTableEntry(4475);
                }
                else if (iConvertType == 25) labelDestInfo.Text = CueCubeDll.Resources.Application.Words.GetStringTableEntry(18493);
                else if (iConvertType == 26) labelDestInfo.Text = CueCubeDll.Resources.Application.Words.GetStringTableEntry(18546);
                else if (iConvertType == 27) labelDestInfo.Text = CueCubeDll.Resources.Application.Words.GetStringTableEntry(18591);
                else if (iConvertType == 28) labelDestInfo.Text = CueCubeDll.Resources.Application.Words.GetStringTableEntry(18628);

                // Emptied because these types take their destination from textBoxDest, not from a
                // generated file name.
                strDestFileName = @"";
                checkBoxAppendToZip.Visible = false;
                labelConvType.Visible = false;
                comboBoxConvType.Visible = false;
                comboBoxConvType.Enabled = false;

                // The password checkbox is hidden for 20, 22, 23 and 24 and shown for 19, 21 and
                // 25 to 28.
                if ((iConvertType == 20) || (iConvertType == 22) || (iConvertType == 23) || (iConvertType == 24)) checkBoxPwdRequired.Visible = false;
                else checkBoxPwdRequired.Visible = true;

                labelMoreOpt.Visible = false;
                textBoxFromAddress.Visible = false;
                buttonDestOpt.Visible = false;
                labelDestInfo.Visible = true;
                textBoxDest.Visible = true;
                labelDestOpt.Visible = true;
                textBoxDestOpt.Visible = true;

                // textBoxFromAddress is hidden in this branch, but it still receives the bare time
                // stamp, with no folder, prefix or extension.
                DateTime currentDate = DateTime.Now;
                string daPath = currentDate.ToString(@"yyyyMMdd_HH-mm-ss");
                textBoxFromAddress.Text = daPath;

                // Extra options per type: 22 only enables page numbering. 23 and 24 also show an
                // attachment-name box. 28 shows both the attachment-name and password boxes, with
                // a different caption. All other types in the range hide both.
                if (iConvertType == 22)
                {
                    checkBoxPdfPageNumbering.Enabled = true;
                }
                else if ((iConvertType == 23) || (iConvertType == 24))
                {
                    labelEMLAttName.Visible = true;
                    labelEMLAttName.Text = CueCubeDll.Resources.Application.Words.GetStringTableEntry(18671);
                    textBoxEMLAttName.Visible = true;
                    labelEMLPwd.Visible = false;
                    textBoxEMLPwd.Visible = false;
                    checkBoxPdfPageNumbering.Enabled = true;
                }
                else if (iConvertType == 28)
                {
                    labelEMLAttName.Visible = true;
                    labelEMLAttName.Text = CueCubeDll.Resources.Application.Words.GetStringTableEntry(18698);
                    labelEMLPwd.Visible = true;
                    textBoxEMLAttName.Visible = true;
                    textBoxEMLPwd.Visible = true;
                }
                else
                {
                    labelEMLAttName.Visible = false;
                    labelEMLPwd.Visible = false;
                    textBoxEMLAttName.Visible = false;
                    textBoxEMLPwd.Visible = false;
                }
                return;
            }

            // Index 14 repeats the index 0 setup step for step: the same desktop .eml suggestion,
            // dialog folder, name and filter.
            if (iConvertType == 14)
            {
                labelMoreOpt.Visible = true;
                textBoxFromAddress.Visible=true;
                buttonDestOpt.Visible=true;
                labelDestInfo.Visible=false;
                textBoxDest.Visible=false;
                labelDestOpt.Visible=false;
                textBoxDestOpt.Visible=false;
                labelEMLAttName.Visible=false;
                labelEMLPwd.Visible=false;
                textBoxEMLAttName.Visible=false;
                textBoxEMLPwd.Visible=false;
                checkBoxAppendToZip.Visible=false;
                labelConvType.Visible=false;	
                comboBoxConvType.Visible = false;
                comboBoxConvType.Enabled = false;
                textBoxFromAddress.Text = System.Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                saveFileDialog1.InitialDirectory=textBoxFromAddress.Text;
                strDestFileName=@"CubeOst_";
                DateTime dt=DateTime.Now;
                string strDateTime=dt.ToString(@"yyyyMMdd_HH-mm-ss");
                string strFileName=@"CubeOst_"+strDateTime;

                saveFileDialog1.FileName = strFileName;
                saveFileDialog1.Filter=@"EML files (*.eml)|*.eml";
                textBoxFromAddress.Text=textBoxFromAddress.Text+@"\"+strFileName+".eml";
                return;
            }

            // Default layout for every remaining type: the conversion-type selector and the source
            // path are shown, and the destination and attachment boxes are hidden. The checks
            // below narrow this per type.
            labelConvType.Visible = true;
            comboBoxConvType.Visible = true;
            comboBoxConvType.Enabled = true;
            labelMoreOpt.Visible = true;
            textBoxFromAddress.Visible = true;
            buttonDestOpt.Visible = true;
            labelDestInfo.Visible = false;
            textBoxDest.Visible = false;
            labelDestOpt.Visible = false;
            textBoxDestOpt.Visible = false;
            labelEMLAttName.Visible = false;
            labelEMLPwd.Visible = false;
            textBoxEMLAttName.Visible = false;
            textBoxEMLPwd.Visible = false;

            // Type 17 searches for an existing folder instead of suggesting a file.
            // bDirectoryExists is cleared first, so it stays false on every early return below.
            if (iConvertType == 17)
            {
                checkBoxAppendToZip.Visible = false;
                bDirectoryExists = false;
                buttonDestOpt.Visible = false;
                labelConvType.Visible = false;
                comboBoxConvType.Visible = false;
                comboBoxConvType.Enabled = false;

                // The string table entry is appended directly to the application-data path with no
                // separator added, so the entry must supply its own leading separator.
                string strAppDataPath = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                strAppDataPath += CueCubeDll.Resources.Application.Words.GetStringTableEntry(18769);

                // If the folder is missing, the user is warned and the method returns.
                // textBoxFromAddress stays empty from the baseline reset, and bDirectoryExists
                // stays false.
                if (Directory.Exists(strAppDataPath) == false)
                {
                    MessageBox.Show(CueCubeDll.Resources.Application.Words.GetStringTableEntry(6308), strFileNamePrefix, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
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
                    textBoxFromAddress.Text = strSourceFileName;
                }
                else
                {
                    // No match: warn, leave bDirectoryExists false and the source box empty.
                    MessageBox.Show(CueCubeDll.Resources.Application.Words.GetStringTableEntry(18868), strFileNamePrefix, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                return;
            }

            // Types 5, 12 and 15 hide both the conversion-type selector and the zip option. All
            // other types here show them both.
            if ((iConvertType == 5) || (iConvertType == 12) || (iConvertType == 15) || (iConvertType == 17))
            {
                labelConvType.Visible = false; comboBoxConvType.Visible = false; comboBoxConvType.Enabled = false;
                checkBoxAppendToZip.Visible = false;
            }
            else
            {
                labelConvType.Visible = true; comboBoxConvType.Visible = true; comboBoxConvType.Enabled = true;
                checkBoxAppendToZip.Visible = true;
            }

            // Type 16 keeps the conversion-type selector but hides the zip option.
            if (iConvertType == 16) checkBoxAppendToZip.Visible = false;

            // When appending to a zip, the destination becomes the parent folder of
            // strSourceDirectory. For example, C:\Mail\Inbox gives C:\Mail, and a value with no
            // backslash is used unchanged. The browse button is disabled so this destination can't
            // be replaced.
            if (checkBoxAppendToZip.Checked == true)
            {
                int iPos = strSourceDirectory.ToString().LastIndexOf('\\');
                if (iPos != -1)
                {
                    textBoxFromAddress.Text = strSourceDirectory.Substring(0, iPos);
                }
                else textBoxFromAddress.Text = strSourceDirectory;
                strDestFileName = @"";
                buttonDestOpt.Enabled = false;
            }
            else
            {
                // Otherwise the suggestion is a folder on the desktop named with the CubeOst_
                // prefix and the same stamp format.
                DateTime dt = DateTime.Now;
                string strDateTime = dt.ToString(@"yyyyMMdd_HH-mm-ss");
                string strFileName = System.Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                strFileName = strFileName + @"\CubeOst_" + strDateTime;
                textBoxFromAddress.Text = strFileName;

                strDestFileName = "";
            }
        }

        /// <summary>
        /// Only records the conversion-type selector's index in iSelectType. No controls are
        /// changed here.
        /// </summary>
        private void comboBoxEMLPwd_SelectedIndexChanged(object sender, EventArgs e)
        {
            iSelectType = comboBoxConvType.SelectedIndex;
        }
    }
}
