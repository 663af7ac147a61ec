/*
 * Turns the leaves checked in treeViewOST into the list of source files, then sets up the wizard's
 * target controls for the chosen conversion type. Each checked path is cut back to its nearest
 * existing file. That file is added once to sourceFiles, with its entry in sourceDirPaths, and its
 * file name goes into strSrcFiles_EMLNSF_From unless it starts with a name already there. The task
 * number is stored in conversionType and decides the label texts, which target, folder, server and
 * encryption controls show, and the default target. The method returns false only when nothing is
 * checked.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace TelraNix
{
    public partial class MainWindow : Form
    {

        //***********************************************
        //***                                         ***
        //*** Prepare Directories for Reading          ***
        //***                                         ***
        //***********************************************
        private bool PrepareDirecotryLocationsForReading(int iTask)
        {
            // Passed to getAllCheckedLeaf along with the tree nodes, and later read at the same
            // index i as each returned path (see the sourceDirPaths.Add below). So an entry is
            // expected here for every returned path.
            List<string> strSelectedSourceDirs = new List<string>();
            List<string> strSelectedPaths = getAllCheckedLeaf(treeViewOST.Nodes, strSelectedSourceDirs);
            string Message;
            MessageBoxButtons buttons;
            DialogResult result;

            // An empty selection returns before the lists below are cleared, so sourceFiles,
            // sourceDirPaths and strSrcFiles_EMLNSF_From keep whatever an earlier call put in
            // them.
            if (strSelectedPaths.Count == 0) // No Selected Files from the source
            {
                Message = qlist.qlist_list[48250];
                buttons = MessageBoxButtons.OK;
                result = MessageBox.Show(Message, messageCaption, buttons, MessageBoxIcon.Exclamation);

                // Sets wizardStep to 3, moves to the first tab and calls SetupMode before
                // returning false, so the caller can tell that no conversion setup took place.
                wizardStep = 3;
                tabControl.SelectedIndex = 0;
                SetupMode(wizardStep);

                return false;
            }
            else
            {
                // The three lists are rebuilt from scratch on every call that has a selection, so
                // a source checked on an earlier pass and then unchecked does not carry over.
                strSrcFiles_EMLNSF_From.Clear();
                sourceFiles.Clear();
                sourceDirPaths.Clear();

                // Saved here because it is the base for the target path when the original folder
                // structure is used, further down.
                strSourceDirectory = textBoxSourceDir.Text;

                // The field keeps the same list object that getAllCheckedLeaf returned, not a
                // copy, so the loop and later readers see the same paths.
                ListSelectedPath = strSelectedPaths;
                for (int i = 0; i < ListSelectedPath.Count; i++)
                {

                    string strFilePath = ListSelectedPath[i];
                    bool HasSeparator = true;
                    bool FileFound = false;

                    // Walks up the path one backslash segment at a time until it names an existing
                    // file. For example, C:\a\b.mbox\Folder is not a file, so it becomes
                    // C:\a\b.mbox, which exists, and the loop stops with FileFound true. A path
                    // with no existing file ends when no backslash is left, and that path is
                    // skipped.
                    while (HasSeparator)
                    {
                        // The check comes before the cut, so the full path and the last piece
                        // without a separator are both tested once.
                        if (File.Exists(strFilePath))
                        {
                            FileFound = true;
                            break;
                        }

                        int iSlashLocation = strFilePath.LastIndexOf('\\');
                        if (iSlashLocation == -1)
                        {
                            HasSeparator = false;
                            continue;
                        }
                        
                        strFilePath = strFilePath.Substring(0, iSlashLocation);
                    }
                    // Only paths that led to a real file add anything; leaves with no file behind
                    // them are dropped without a message.
                    if (FileFound)
                    {
                        bool MatchFound = false;
                        for (int j = 0; j < sourceFiles.Count; j++)
                        {
                            // The comparison is exact and case-sensitive, so two checked leaves
                            // inside the same file give one entry. Paths that differ only in
                            // letter case count as two.
                            if (strFilePath == sourceFiles[j].ToString())
                            {
                                MatchFound = true;
                                break;
                            }
                        }
                        if (!MatchFound)
                        {
                            // sourceFiles and sourceDirPaths only grow together, so they stay the
                            // same length and stay paired by index.
                            sourceFiles.Add(strFilePath);
                            sourceDirPaths.Add(strSelectedSourceDirs[i]);
                        }

                        // This block runs even when the file was already in sourceFiles. The name
                        // list relies on its own prefix check below to stay free of duplicates.
                        try
                        {

                            string MboxFileName = string.Empty;

                            // The file name is the text after the last backslash. A found path
                            // with no backslash adds nothing to strSrcFiles_EMLNSF_From.
                            int iSlashLocation = strFilePath.LastIndexOf('\\');
                            if (iSlashLocation != -1)
                            {
                                MboxFileName = strFilePath.Substring(iSlashLocation + 1);

                                bool MatchFound2 = false;

                                for (int k = 0; k < strSrcFiles_EMLNSF_From.Count; k++)
                                {
                                    try
                                    {
                                        // IndexOf with a start of 0 and the full length, tested
                                        // against 0, asks whether the new file name starts with
                                        // the stored entry, ignoring case. For example, Inbox.mbox
                                        // starts with a stored inbox, so it is not added. An
                                        // exception from an entry only skips that entry, because
                                        // of the empty catch.
                                        if (MboxFileName.IndexOf(strSrcFiles_EMLNSF_From[k], 0, MboxFileName.Length, StringComparison.OrdinalIgnoreCase) == 0)
                                        {
                                            MatchFound2 = true;
                                            break;
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }

                                if (!MatchFound2)
                                {
                                    strSrcFiles_EMLNSF_From.Add(MboxFileName);
                                }
                            }
                            
                        }
                        catch
                        {
                        }
                    }

                }

                // From here on the controls are first reset to a common state: server, port,
                // map-users, settings, forward-message and encryption controls are hidden and the
                // target is emptied. Each conversion type then turns on only what it needs.
                tabControl.SelectedIndex = 0;

                buttonConvert.Text = qlist.qlist_list[4458];

                labelServer.Visible = false;
                labelPort.Visible = false;
                textBoxServer.Visible = false;
                textBoxPort.Visible = false;
                labelMapUsers.Visible = false;
                checkBoxMapUsers.Visible = false;

                textBoxPSTTarget.Text = "";
                    
                buttonBrowse.Enabled = true;
                // Cleared on every call, so the folder-structure option always starts unchecked
                // for a new selection.
                UseOriginalFolderStructure.Checked = false;

                buttonSettings.Visible = false;
                cbUseFromList_FWdMsg.Visible = false;
                chkEncrypt.Visible = false;
                lnkPassword.Visible = false;
                chkEncrypt.Enabled = false;
                lnkPassword.Enabled = false;

                // Setting conversionType before the layout code matters, because every branch
                // below reads the field rather than iTask.
                conversionType = iTask;

                // There is no case 14 and no default. For 14 the label is set in its own branch
                // below, and any other value leaves lblDataTypeNotes showing its previous text.
                switch (conversionType)
                {
                    case 0:
                        lblDataTypeNotes.Text = qlist.qlist_list[7574];
                        break;
                    case 1:
                        lblDataTypeNotes.Text = qlist.qlist_list[9597];
                        break;
                    case 2:
                        lblDataTypeNotes.Text = qlist.qlist_list[9604];
                        break;
                    case 3:
                        lblDataTypeNotes.Text = qlist.qlist_list[9611];
                        break;
                    case 4:
                        lblDataTypeNotes.Text = qlist.qlist_list[9620];
                        break;
                    case 5:
                        lblDataTypeNotes.Text = qlist.qlist_list[9627];
                        break;
                    case 6:
                        lblDataTypeNotes.Text = qlist.qlist_list[9636];
                        break;
                    case 7:
                        lblDataTypeNotes.Text = qlist.qlist_list[9645];
                        break;
                    case 8:
                        lblDataTypeNotes.Text = qlist.qlist_list[9652];
                        break;
                    case 9:
                        lblDataTypeNotes.Text = qlist.qlist_list[9659];
                        break;
                    case 10:
                        lblDataTypeNotes.Text = qlist.qlist_list[9666];
                        break;
                    case 11:
                        lblDataTypeNotes.Text = qlist.qlist_list[9673];
                        break;
                    case 12:
                        lblDataTypeNotes.Text = qlist.qlist_list[9708];
                        break;
                    case 13:
                        lblDataTypeNotes.Text = qlist.qlist_list[9715];
                        break;
                    case 15:
                        lblDataTypeNotes.Text = qlist.qlist_list[9745];
                        break;
                    case 16:
                        lblDataTypeNotes.Text = qlist.qlist_list[9758];
                        break;
                    case 17:
                        lblDataTypeNotes.Text = qlist.qlist_list[9773];
                        break;
                    case 18:
                        lblDataTypeNotes.Text = qlist.qlist_list[9796];
                        break;
                    case 19:
                        lblDataTypeNotes.Text = qlist.qlist_list[9839];
                        break;
                    case 20:
                        lblDataTypeNotes.Text = qlist.qlist_list[9850];
                        break;
                    case 21:
                        lblDataTypeNotes.Text = qlist.qlist_list[9873];
                        break;
                    case 22:
                        lblDataTypeNotes.Text = qlist.qlist_list[9884];
                        break;
                    case 23:
                        lblDataTypeNotes.Text = qlist.qlist_list[9905];
                        break;
                    case 24:
                        lblDataTypeNotes.Text = qlist.qlist_list[9936];
                        break;
                    case 25:
                        lblDataTypeNotes.Text = qlist.qlist_list[9981];
                        break;
                    case 26:
                        lblDataTypeNotes.Text = qlist.qlist_list[48365];
                        break;
                    case 27:
                        lblDataTypeNotes.Text = qlist.qlist_list[10015];
                        break;
                    case 28:
                        lblDataTypeNotes.Text = qlist.qlist_list[10046];
                        break;

                }


                //Save to
                if (conversionType == 0)
                {
                    // Type 0 saves to a single file chosen through saveFilePDFDialog. It shows the
                    // target box and Browse button, hides the folder picker and server fields, and
                    // is the only type that shows the export encryption controls.
                    labelTarget.Visible = true;
                    textBoxPSTTarget.Visible = true;
                    buttonBrowse.Visible = true;

                    lblSelectFolderNotes.Visible = false;
                    lblSelectFolder.Visible = false;
                    txtSelectFolder.Visible = false;
                    btnSelectFolder.Visible = false;

                    labelServer.Visible = false;
                    labelPort.Visible = false;
                    textBoxServer.Visible = false;
                    textBoxPort.Visible = false;

                    chkEncrypt.Visible = true;
                    lnkPassword.Visible = true;
                    chkEncrypt.Enabled = true;
                    // The password link is enabled only while the encryption box is already
                    // checked, so its state follows the current check.
                    lnkPassword.Enabled = chkEncrypt.Checked;

                    UseOriginalFolderStructure.Visible = false;
                    lblAttachments.Visible = false;
                    lnkSettingsAttachments.Visible = false;
                    lnkSettingsAttachments.Enabled = false;

                    // Builds the proposed target as Desktop + \ + a text prefix + a 12-digit
                    // yyyyMMddHHmm stamp + .000. The dialog starts in the Desktop folder with the
                    // same base name, so both propose the same file.
                    textBoxPSTTarget.Text = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);

                    saveFilePDFDialog.InitialDirectory = textBoxPSTTarget.Text;
                    targetKind = qlist.qlist_list[6524];
                    string strNow = DateTime.Now.ToString("yyyyMMddHHmm");

                    string strDefaultFileName = qlist.qlist_list[18026] + strNow;
                    saveFilePDFDialog.FileName = strDefaultFileName;
                    saveFilePDFDialog.Filter = "All Files (*.*)|*.*";

                    textBoxPSTTarget.Text = textBoxPSTTarget.Text + @"\" + strDefaultFileName + ".000";

                    chkEncryptExport.Visible = true;
                    lnkPasswordExport.Visible = true;
                    lblPasswordExport.Visible = true;
                    chkEncryptExport.Enabled = true;
                    lnkPasswordExport.Enabled = true;
                    lblPasswordExport.Enabled = true;
                }
                else
                {
                    chkEncrypt.Visible = false;
                    lnkPassword.Visible = false;
                    // Every type other than 0 enables the Convert button here. Type 0 leaves it in
                    // whatever state it was in before.
                    buttonConvert.Enabled = true;

                    chkEncryptExport.Visible = false;
                    lnkPasswordExport.Visible = false;
                    lblPasswordExport.Visible = false;
                    chkEncryptExport.Enabled = false;
                    lnkPasswordExport.Enabled = false;
                    lblPasswordExport.Enabled = false;

                    // Types 19 to 28 pick a target folder instead of a file. Each case sets its
                    // folder note text and turns on the controls that type uses.
                    if (conversionType == 19 || conversionType == 20 || conversionType == 21 || conversionType == 22 || conversionType == 23 || conversionType == 24 || conversionType == 25 || conversionType == 26 || conversionType == 27 || conversionType == 28)
                    {
                        switch (conversionType)
                        {
                            case 19 : lblSelectFolderNotes.Text = qlist.qlist_list[18056];
                                cbUseFromList_FWdMsg.Visible = true;
                                chkEncrypt.Visible = true;
                                lnkPassword.Visible = true;
                                chkEncrypt.Enabled = true;
                                lnkPassword.Enabled = chkEncrypt.Checked;
                                break;
                            case 20 : lblSelectFolderNotes.Text = qlist.qlist_list[9232];
                                break;
                            case 21 : lblSelectFolderNotes.Text = qlist.qlist_list[18105];
                                cbUseFromList_FWdMsg.Visible = true;
                                chkEncrypt.Visible = true;
                                lnkPassword.Visible = true;
                                chkEncrypt.Enabled = true;
                                lnkPassword.Enabled = chkEncrypt.Checked;
                                break;
                            case 22 : lblProgBarNotes.Text = qlist.qlist_list[18150];
                                lblLinkLocationNotes.Text = qlist.qlist_list[18181];
                                lblSelectFolderNotes.Text = qlist.qlist_list[18230];
                                cbUseFromList_FWdMsg.Visible = true;
                                chkEncrypt.Visible = true;
                                lnkPassword.Visible = true;
                                chkEncrypt.Enabled = true;
                                lnkPassword.Enabled = chkEncrypt.Checked;
                                checkBoxMapUsers.Visible = true;
                                labelMapUsers.Visible = true;
                                labelMapUsers.Text = qlist.qlist_list[18275];
                                // When user mapping is already checked, the Convert button gets a
                                // different caption. The same rule is repeated for 23 and 24.
                                if (checkBoxMapUsers.Checked)
                                    buttonConvert.Text = qlist.qlist_list[4475];
                                break;
                            case 23 : lblProgBarNotes.Text = qlist.qlist_list[18150];
                                lblLinkLocationNotes.Text = qlist.qlist_list[18181];
                                lblSelectFolderNotes.Text = qlist.qlist_list[18409];
                                cbUseFromList_FWdMsg.Visible = true;
                                chkEncrypt.Visible = true;
                                lnkPassword.Visible = true;
                                chkEncrypt.Enabled = true;
                                lnkPassword.Enabled = chkEncrypt.Checked;
                                checkBoxMapUsers.Visible = true;
                                labelMapUsers.Visible = true;
                                labelMapUsers.Text = qlist.qlist_list[7726];
                                if (checkBoxMapUsers.Checked)
                                    buttonConvert.Text = qlist.qlist_list[4475];
                                break;
                            case 24 : lblProgBarNotes.Text = qlist.qlist_list[18150];
                                lblLinkLocationNotes.Text = qlist.qlist_list[18181];
                                lblSelectFolderNotes.Text = qlist.qlist_list[18446];
                                cbUseFromList_FWdMsg.Visible = true;
                                chkEncrypt.Visible = true;
                                lnkPassword.Visible = true;
                                chkEncrypt.Enabled = true;
                                lnkPassword.Enabled = chkEncrypt.Checked;
                                checkBoxMapUsers.Visible = true;
                                labelMapUsers.Visible = true;
                                labelMapUsers.Text = qlist.qlist_list[7726];
                                if (checkBoxMapUsers.Checked)
                                    buttonConvert.Text = qlist.qlist_list[4475];
                                break;
                            case 25 : lblSelectFolderNotes.Text = qlist.qlist_list[18493];
                                cbUseFromList_FWdMsg.Visible = true;
                                chkEncrypt.Visible = true;
                                lnkPassword.Visible = true;
                                chkEncrypt.Enabled = true;
                                lnkPassword.Enabled = chkEncrypt.Checked;
                                break;
                            case 26 : lblSelectFolderNotes.Text = qlist.qlist_list[18546];
                                cbUseFromList_FWdMsg.Visible = true;
                                chkEncrypt.Visible = true;
                                lnkPassword.Visible = true;
                                chkEncrypt.Enabled = true;
                                lnkPassword.Enabled = chkEncrypt.Checked;
                                break;
                            case 27: lblSelectFolderNotes.Text = qlist.qlist_list[18591];
                                cbUseFromList_FWdMsg.Visible = true;
                                chkEncrypt.Visible = true;
                                lnkPassword.Visible = true;
                                chkEncrypt.Enabled = true;
                                lnkPassword.Enabled = chkEncrypt.Checked;
                                break;
                            case 28: lblSelectFolderNotes.Text = qlist.qlist_list[18628];
                                cbUseFromList_FWdMsg.Visible = true;
                                chkEncrypt.Visible = true;
                                lnkPassword.Visible = true;
                                chkEncrypt.Enabled = true;
                                lnkPassword.Enabled = chkEncrypt.Checked;
                                break;
                        }

                        // This targetKind value is shared with the other folder-based branches
                        // below. Type 0 and type 14 use a different entry.
                        targetKind = qlist.qlist_list[6243];

                        UseOriginalFolderStructure.Visible = false;
                        lblAttachments.Visible = false;
                        lnkSettingsAttachments.Visible = false;
                        lnkSettingsAttachments.Enabled = false;

                        // The settings button is hidden for 20, 22, 23 and 24 and shown for the
                        // other folder-based types.
                        if (conversionType == 20 || conversionType == 22 || conversionType == 23 || conversionType == 24)
                            buttonSettings.Visible = false;
                        else
                            buttonSettings.Visible = true;

                        labelTarget.Visible = false;
                        textBoxPSTTarget.Visible = false;
                        buttonBrowse.Visible = false;

                        lblSelectFolderNotes.Visible = true;
                        lblSelectFolder.Visible = true;
                        txtSelectFolder.Visible = true;
                        btnSelectFolder.Visible = true;

                        string strNow = DateTime.Now.ToString("yyyyMMddHHmm");
                        // The target box is hidden for these types, but it still gets a
                        // yyyyMMddHHmm stamp so it is not left empty.
                        textBoxPSTTarget.Text = strNow;

                        // The server and port fields depend on the type: 22 only enables user
                        // mapping, 23 and 24 show the server box without a port and enable
                        // mapping, and 28 shows both server and port. The rest keep them hidden.
                        if (conversionType == 22)
                        {
                            checkBoxMapUsers.Enabled = true;
                        }
                        else if (conversionType == 23 || conversionType == 24)
                        {
                            labelServer.Visible = true;
                            labelServer.Text = qlist.qlist_list[18671];
                            textBoxServer.Visible = true;
                            labelPort.Visible = false;
                            textBoxPort.Visible = false;
                            checkBoxMapUsers.Enabled = true;
                        }
                        else if (conversionType == 28)
                        {
                            labelServer.Visible = true;
                            labelServer.Text = qlist.qlist_list[18698];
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
                    }
                    else
                    {
                        if (conversionType == 14)
                        {
                            // Type 14 has no entry in the first switch, so its label text is set
                            // here. Apart from that it mirrors type 0, but it takes the dialog
                            // filter and the file extension from the text list instead of *.* and
                            // .000.
                            lblDataTypeNotes.Text = qlist.qlist_list[9722];

                            labelTarget.Visible = true;
                            textBoxPSTTarget.Visible = true;
                            buttonBrowse.Visible = true;

                            lblSelectFolderNotes.Visible = false;
                            lblSelectFolder.Visible = false;
                            txtSelectFolder.Visible = false;
                            btnSelectFolder.Visible = false;

                            labelServer.Visible = false;
                            labelPort.Visible = false;
                            textBoxServer.Visible = false;
                            textBoxPort.Visible = false;

                            UseOriginalFolderStructure.Visible = false;
                            lblAttachments.Visible = false;
                            lnkSettingsAttachments.Visible = false;
                            lnkSettingsAttachments.Enabled = false;

                            textBoxPSTTarget.Text = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
                            saveFilePDFDialog.InitialDirectory = textBoxPSTTarget.Text;
                            targetKind = qlist.qlist_list[6524];
                            string strNow = DateTime.Now.ToString("yyyyMMddHHmm");

                            string strDefaultFileName = qlist.qlist_list[18026] + strNow;
                            saveFilePDFDialog.FileName = strDefaultFileName;
                            saveFilePDFDialog.Filter = qlist.qlist_list[18729];

                            textBoxPSTTarget.Text = textBoxPSTTarget.Text + @"\" + strDefaultFileName + qlist.qlist_list[18760];
                        }
                        else
                        {
                            // The remaining file-target types start with the attachment settings
                            // and the Browse target showing. The branches below then hide what a
                            // given type does not use.
                            lblAttachments.Visible = true;
                            lnkSettingsAttachments.Visible = true;
                            lnkSettingsAttachments.Enabled = true;

                            labelTarget.Visible = true;
                            textBoxPSTTarget.Visible = true;
                            buttonBrowse.Visible = true;

                            lblSelectFolderNotes.Visible = false;
                            lblSelectFolder.Visible = false;
                            txtSelectFolder.Visible = false;
                            btnSelectFolder.Visible = false;

                            labelServer.Visible = false;
                            labelPort.Visible = false;
                            textBoxServer.Visible = false;
                            textBoxPort.Visible = false;

                            if (conversionType == 17)
                            {
                                lblDataTypeNotes.Text = qlist.qlist_list[9773];
                                UseOriginalFolderStructure.Visible = false;
                                // The flag is reset before the search, so it is true only when the
                                // matching folder is found below.
                                blSetOlkOrNormDir = false;
                                buttonBrowse.Visible = false;

                                lblAttachments.Visible = false;
                                lnkSettingsAttachments.Visible = false;
                                lnkSettingsAttachments.Enabled = false;

                                // The target is derived from the user's roaming application-data
                                // folder under Microsoft\Outlook instead of being chosen, which is
                                // why Browse is hidden for this type.
                                String strLocalFileCache = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
                                strLocalFileCache += @"\Microsoft\Outlook";
                                bool isLocalFileCache = System.IO.Directory.Exists(strLocalFileCache);
                                // When the folder is missing, the method shows a message and
                                // returns true. In that case it sets no target path and no
                                // targetKind.
                                if (!isLocalFileCache)
                                {
                                    Message = qlist.qlist_list[6308];
                                    buttons = MessageBoxButtons.OK;
                                    result = MessageBox.Show(Message, messageCaption, buttons, MessageBoxIcon.Exclamation);
                                    return true;
                                }

                                targetKind = qlist.qlist_list[6243];

                                DirectoryInfo dirLocalFileCache = new DirectoryInfo(strLocalFileCache);
                                string strOlkDirectory = string.Empty;
                                // Takes the first subdirectory whose name ends with a suffix from
                                // the text list. EndsWith here is case-sensitive, and if several
                                // match, the enumeration order decides which one is used.
                                foreach (DirectoryInfo dirOlk in dirLocalFileCache.EnumerateDirectories())
                                {
                                    if (dirOlk.Name.EndsWith(qlist.qlist_list[18812]))
                                    {
                                        strOlkDirectory = dirOlk.FullName;
                                        break;
                                    }
                                }

                                if (strOlkDirectory.Length > 0)
                                {
                                    blSetOlkOrNormDir = true;
                                    // A further path piece from the text list is appended. The
                                    // result is kept in strOlkDirPath and shown as the target.
                                    strOlkDirectory += qlist.qlist_list[18829];
                                    strOlkDirPath = strOlkDirectory;
                                    textBoxPSTTarget.Text = strOlkDirPath;
                                }
                                else
                                {
                                    // When no matching subdirectory exists, the method again
                                    // returns true after the message, with the target box left
                                    // empty.
                                    Message = qlist.qlist_list[18868];
                                    buttons = MessageBoxButtons.OK;
                                    result = MessageBox.Show(Message, messageCaption, buttons, MessageBoxIcon.Exclamation);
                                    return true;
                                }
                            }
                            else
                            {
                                // Types 5, 12 and 15 hide the attachment settings and the
                                // folder-structure option. The other types here show them.
                                if (conversionType == 5 || conversionType == 12 || conversionType == 15 || conversionType == 17)
                                {
                                    lblAttachments.Visible = false;
                                    lnkSettingsAttachments.Visible = false;
                                    lnkSettingsAttachments.Enabled = false;
                                    UseOriginalFolderStructure.Visible = false;
                                }
                                else
                                {
                                    lblAttachments.Visible = true;
                                    lnkSettingsAttachments.Visible = true;
                                    lnkSettingsAttachments.Enabled = true;
                                    UseOriginalFolderStructure.Visible = true;
                                }

                                // Type 16 keeps the attachment settings but hides the
                                // folder-structure option, overriding the line above.
                                if (conversionType == 16)
                                    UseOriginalFolderStructure.Visible = false;

                                if (UseOriginalFolderStructure.Checked)
                                {
                                    int iDirLocation = strSourceDirectory.LastIndexOf('\\');
                                    if (iDirLocation != -1)
                                        textBoxPSTTarget.Text = strSourceDirectory.Substring(0, iDirLocation);
                                    else
                                        textBoxPSTTarget.Text = strSourceDirectory;
                                    targetKind = qlist.qlist_list[6243];
                                    buttonBrowse.Enabled = false;
                                }
                                else
                                {
                                    // The default target is the Desktop path followed by a
                                    // separator piece from the text list and a yyyyMMddHHmm stamp,
                                    // so each run proposes a new folder.
                                    string strNow = DateTime.Now.ToString("yyyyMMddHHmm");
                                    string strDefaultPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
                                    strDefaultPath += qlist.qlist_list[19036] + strNow;
                                    textBoxPSTTarget.Text = strDefaultPath;
                                    targetKind = qlist.qlist_list[6243];
                                }
                            }
                        }
                    }
                }

                // Every path that had a selection ends with true, including the type-17 cases that
                // stop early after a message.
                return true;
            }
        }
    }
}
