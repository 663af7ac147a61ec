/*
 * Drives the main form's status display and account matching from worker threads. Each handler
 * checks InvokeRequired and, when called off the UI thread, synchronously re-invokes itself
 * through Invoke, so every control change happens on the UI thread. ProgressViaDelegate works in
 * phases: code 0 clears the comparison grid and account list, then code 1 fills the account list
 * from search results and auto-matches it to the users. The 0 call must come first, because code 1
 * adds rows by index and assumes an empty grid. ResetCompare puts the comparison screen back to
 * its idle state after a run, and the click handler lets the user overwrite a row's match.
 */
using System;
using TelraNix.Properties;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
namespace TelraNix
{
    public partial class MainWindow : System.Windows.Forms.Form
    {
        #region Account search progress
        /// <summary>
        /// Handles one progress code from the account search. A value of 0 resets the screen, 1
        /// builds and matches the account list, -1 asks for a search term, and other positive
        /// values only move the progress bar. Every failure is swallowed, so a bad code or control
        /// state leaves the UI partly updated and does not throw.
        /// </summary>
        void ProgressViaDelegate(int number)
        {
            try
            {
                if (!this.InvokeRequired)
                {
                    this.progressBar1.Visible = true;
                    this.lbl2.Visible = true;
                    // Runs for code 1 too, before its branch. A value outside the bar's
                    // Minimum..Maximum throws ArgumentOutOfRangeException, and the outer catch
                    // then skips all the branch handling below.
                    if (number > 0)
                    {
                        this.progressBar1.Value = number;
                    }
                    try
                    {
                        // The reset phase. Clearing the grid, lstAccounts and the menu here is
                        // what lets phase 1 address rows by loop index and decide from an empty
                        // lstAccounts whether the fallback listing is needed.
                        if (number == 0)
                        {
                            this.lbl2.Visible = true;
                            this.lbl2.Text = Resources.strPleaseWait;
                            btnCompare.Enabled = false;
                            lstAllUserData.Rows.Clear();
                            lstAccounts.Clear();
                            contextMenuMailboxes.Items.Clear();
                            // Only column 1's header changes with the run mode: conversionType 22 uses
                            // the plain email caption, 23 and 24 use the primary-email caption,
                            // and any other mode keeps the current header.
                            if (conversionType == 22)
                            {
                                lstAllUserData.Columns[1].HeaderText = Resources.strEmail;
                            }
                            else if (conversionType == 23 || conversionType == 24)
                            {
                                lstAllUserData.Columns[1].HeaderText = Resources.strPrimary_Email;
                            }
                        }
                        else if (number == 1)
                        {
                            List<string> strUserName = new List<string>();
                            List<string> strDomainsSelected = new List<string>();
                            string strUserPart;
                            string strEmail, strMyEmailAccount, addListEmail, strEmail2;
                            string[] addListdomain;

                            SearchMails mails = null;
                            // With 100 or more contacts, the user picks accounts in the
                            // SearchMails dialog instead of getting all of them listed. With fewer
                            // contacts the dialog is skipped and the fallback below lists every
                            // contact.
                            if (allContacts.Length >= 100)
                            {
                                mails = new SearchMails(allContacts, conversionType);
                                try
                                {
                                    mails.strMessageBoxCaption = messageCaption;
                                    mails.iConversionType = conversionType;
                                }
                                catch { }
                                mails.ShowDialog();

                                // Only button code 2 imports the selection. Any other way of
                                // closing the dialog leaves lstAccounts empty, so the fallback
                                // listing of all contacts runs instead.
                                if (mails.iButtonPressed == 2)
                                {
                                    strUserName = mails.strUserName;
                                    strDomainsSelected = mails.strDomainsSelected;

                                    // add to lstAccounts
                                    for (int iAddtolist = 0; iAddtolist < strUserName.Count; iAddtolist++)
                                    {
                                        // Pairs the two dialog lists by index into user + "@" +
                                        // domain + emailDomain. If strDomainsSelected is shorter
                                        // than strUserName, the out-of-range index throws, and the
                                        // catch skips the extra users.
                                        try
                                        {
                                            strMyEmailAccount = strDomainsSelected[iAddtolist];
                                            strUserPart = strUserName[iAddtolist];
                                            strEmail2 = strUserPart + "@" + strMyEmailAccount + emailDomain;
                                            lstAccounts.Add(strEmail2);
                                        }
                                        catch
                                        {
                                        }
                                    }
                                }
                            }
                            // The fallback also runs when the dialog returned no usable pair. Each
                            // contact becomes "DisplayName,addr" + emailDomain, where addr is the
                            // text of its first address before any comma: display name user1 with
                            // address "u1" gives "user1,u1" plus emailDomain.
                            if (lstAccounts.Count == 0)
                            {
                                for (int iSearch = 0; iSearch < allContacts.Length; iSearch++)
                                {
                                    try
                                    {
                                        // Contacts with no address, or whose first address is not
                                        // an Aspose MailAddress, throw here and are left out by
                                        // the catch.
                                        addListEmail = ((Aspose.Email.MailAddress)allContacts[iSearch].EmailAddresses[0]).Address;  // this is to make the emails listed in Search Screen the same as this
                                        strMyEmailAccount = addListEmail;
                                        addListdomain = strMyEmailAccount.Split(',');
                                        strEmail = allContacts[iSearch].DisplayName + "," + addListdomain[0] + emailDomain;
                                        lstAccounts.Add(strEmail);
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                            // change tab and create a listview of nAccounts
                            tabControl.TabPages.Remove(tabCompare);
                            // Removing the page first and then inserting it at index 1 puts the
                            // compare tab in the second position whether or not it was already in
                            // the control, so SelectedIndex = 1 below always shows it.
                            tabControl.TabPages.Insert(1, tabCompare);
                            lbl2.Visible = false;
                            lbl2.Text = "";
                            progressBar1.Visible = false;
                            tabControl.SelectedIndex = 1; // Show Account tab
                            btnCompare.Enabled = true;
                            for (int ix = 0; ix < nUserName.Count; ix++)
                            {
                                try
                                {
                                    // Rows are addressed by ix rather than by the returned nAdd.
                                    // The two agree only because phase 0 emptied the grid. Every
                                    // user starts as "no account found", rated very bad, until
                                    // auto-matching overwrites column 1.
                                    int nAdd = lstAllUserData.Rows.Add();
                                    lstAllUserData.Rows[ix].Cells[0].Value = nUserName[ix];
                                    lstAllUserData.Rows[ix].Cells[1].Value = Resources.strNoAccountFound;
                                    lstAllUserData.Rows[ix].Cells[2].Value = Resources.strVeryBad;
                                }
                                catch
                                {
                                }
                            }
                            ToolStripMenuItem accountMenuItem = null;
                            // Each account becomes an entry in the context menu.
                            // DynamicMenuItem_Click writes the chosen entry into the row whose
                            // index is held in the menu's Tag.
                            for (int iAddMenuItems = 0; iAddMenuItems < lstAccounts.Count; iAddMenuItems++)
                            {
                                try
                                {
                                    accountMenuItem = (ToolStripMenuItem)contextMenuMailboxes.Items.Add(lstAccounts[iAddMenuItems]);
                                    accountMenuItem.Click += new System.EventHandler(DynamicMenuItem_Click);
                                }
                                catch
                                {
                                }

                            }
                            // Auto-matching: for each user, every account is checked and each hit
                            // overwrites column 1, so the last matching account in lstAccounts
                            // wins. Only column 1 is written, and column 2 keeps its "very bad"
                            // text even when a match is found.
                            for (int iAutoMatch = 0; iAutoMatch < nUserName.Count; iAutoMatch++)
                            {
                                try
                                {
                                    string strUserCompare = nUserName[iAutoMatch];
                                    string account;
                                    for (int ij = 0; ij < lstAccounts.Count; ij++)
                                    {
                                        try
                                        {
                                            account = lstAccounts[ij];
                                            // Case-sensitive containment is tried first, then the
                                            // same test ignoring case, so "Sales" matches an entry
                                            // containing "sales".
                                            if (account.Contains(strUserCompare))
                                            {
                                                lstAllUserData.Rows[iAutoMatch].Cells[1].Value = account;
                                            }
                                            else if (account.IndexOf(strUserCompare, 0, StringComparison.OrdinalIgnoreCase)!=-1)
                                            {
                                                lstAllUserData.Rows[iAutoMatch].Cells[1].Value = account;
                                            }
                                            else
                                            {
                                                // When the whole name is not found, it is cut before
                                                // the first '@', or before the first '.' if there is
                                                // no '@': "sales.team" becomes "sales". The
                                                // shortened value is stored back into
                                                // strUserCompare, so every later account for this
                                                // user is compared against the shorter prefix.
                                                int pos = strUserCompare.IndexOf('@');
                                                if (pos == -1)
                                                {
                                                    pos = strUserCompare.IndexOf('.');

                                                }
                                                if (pos != -1)
                                                {
                                                    strUserCompare = strUserCompare.Substring(0, pos);
                                                    if(account.Contains(strUserCompare))
                                                    {
                                                        lstAllUserData.Rows[iAutoMatch].Cells[1].Value = 
                                                            account;
                                                    }
                                                    else if (account.IndexOf(strUserCompare, 0, StringComparison.OrdinalIgnoreCase) != -1)
                                                    {
                                                        lstAllUserData.Rows[iAutoMatch].Cells[1].Value =
                                                            account;
                                                     
                                                    }
                                                }
                                            }
                                        }
                                        catch
                                        {
                                        }
                                    }
                                }
                                catch
                                {
                                }
                            } // for (int iAutoMatch = 0; ...

                        }
                        else if (number == -1)
                        {
                            // Code -1 only shows the prompt for a search term. It leaves the grid,
                            // the lists and the tab selection untouched.
                            lbl2.Visible = true;
                            lbl2.Text = Resources.strPleaseEnterSearchTerm;
                        }
                    }
                    catch
                    {
                    }
                }
                else
                {
                    // Off the UI thread, the same code is marshalled through Invoke. Invoke blocks
                    // the worker until the UI thread has finished this method, so phase 0 has
                    // completed before a later phase 1 call runs.
                    MainThreadSetLabelDelegate developerDelegate = new MainThreadSetLabelDelegate(ProgressViaDelegate);
                    object[] p = new object[] { number};
                    this.Invoke(developerDelegate, p);
                }
            }
            catch
            {
            }
        }
        #endregion
        #region Context label

        /// <summary>
        /// showContextLabel
        /// </summary>
        /// <param name="visible"></param>
        void showContextLabel(bool visible)
        {
            try
            {
                // Shows or hides lbl1 and leaves its text unchanged. Called from a worker thread,
                // it re-invokes itself on the UI thread with the same flag.
                if (this.InvokeRequired)
                {
                    ContextLabelDelegate developerDelegate = new ContextLabelDelegate(showContextLabel);
                    object[] p = new object[] { visible };
                    this.Invoke(developerDelegate, p);
                }
                else
                {
                    if (visible)
                    {
                        lbl1.Visible = true;
                    }
                    else
                    {
                        lbl1.Visible = false;
                    }
                }
            }
            catch
            {
            }
        }
        #endregion
      
        #region Progress labels and counters
        /// <summary>
        /// Shows the name of the item being processed in lbl1, wrapped in the progress prefix and
        /// "and more" suffix resources. The two try blocks are independent, so a failure while
        /// showing the progress bar does not stop the label update.
        /// </summary>
        void ProgressDiffered(string strDiffered)
        {
            try
            {
                if (!this.InvokeRequired)
                {
                    progressBar1.Visible = true;
                }
                else
                {
                    ProgressDifferedDelegate differedDelegate = new ProgressDifferedDelegate(ProgressDiffered);
                    object[] p = new object[] { strDiffered };
                    this.Invoke(differedDelegate, p);
                }
            }
            catch
            {
            }
            try
            {
                if (this.lbl1.InvokeRequired)
                {
                    ProgressDifferedDelegate differedDelegate = new ProgressDifferedDelegate(ProgressDiffered);
                    object[] p = new object[] { strDiffered };
                    this.Invoke(differedDelegate, p);
                }
                else
                {
                    lbl1.Visible = true;
                    string strLblText = Resources.strProgress + strDiffered + Resources.strandMore;
                    // Keeps only the last 80 characters and marks the cut with the "and more" text
                    // at the front. A 100-character string drops its first 20 characters, and the
                    // result is 80 characters plus the length of strandMore.
                    if (strLblText.Length > 80)
                    {
                        strLblText = strLblText.Remove(0, strLblText.Length - 80);
                        strLblText = Resources.strandMore + strLblText;
                    }

                    lbl1.Text = strLblText;
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Reports an item count for the run named by strProgressName. The second block picks the
        /// label text: -1 is an error, 0 is the start, 1 uses the singular item word, -2 leaves the
        /// label unchanged, and any other value, negative ones included, uses the plural form.
        /// </summary>
        void ProgressCounter(int number)
        {
            try
            {
                if (!this.InvokeRequired)
                {
                    this.progressBar1.Visible = true;
                    this.lbl2.Visible = true;
                    if (number > 0)
                    {
                        // The bar moves only for positive counts. A count beyond the bar's Maximum
                        // throws, but the catch lets the label block below still run.
                        this.progressBar1.Value = number;
                    }
                }
                else
                {
                    ProgressCounterDelegate counterDelegate = new ProgressCounterDelegate(ProgressCounter);
                    object[] p = new object[] { number };
                    this.Invoke(counterDelegate, p);
                }
            }
            catch
            {
            }
            try
            {
                if (this.lbl2.InvokeRequired)
                {
                    ProgressCounterDelegate counterDelegate = new ProgressCounterDelegate(ProgressCounter);
                    object[] p = new object[] { number };
                    this.Invoke(counterDelegate, p);
                }
                else if (number == -1)
                {
                    lbl2.Visible = true;
                    lbl2.Text = Resources.strProgressError;
                }
                else if (number == 0)
                {
                    lbl2.Visible = true;
                    lbl2.Text = Resources.strProgressStart;
                }
                else if (number == 1)
                {
                    lbl2.Visible = true;
                    lbl2.Text = strProgressName + Resources.strProgressOf + number.ToString() + Resources.strProgressItem;
                }
                else if (number != -2)
                {
                    // For example, 5 gives strProgressName + strProgressOf + "5" +
                    // strProgressItems.
                    lbl2.Visible = true;
                    lbl2.Text = strProgressName + Resources.strProgressOf + number.ToString() + Resources.strProgressItems;
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Reports the state of address parsing. Negative codes are errors: -1 is a conversion
        /// error, -2 is an error with a contact-support hint, and -3 is a fixed not-found message.
        /// The first block handles those codes and the bar; the second sets the label again for the
        /// error codes and adds the start, single and count texts for 0, 1 and above.
        /// </summary>
        void ParsingEmailsAddresses(int number)
        {
            try
            {
                if (!this.InvokeRequired)
                {
                    if (number == -1)
                    {
                        lbl2.Visible = true;
                        lbl2.Text = Resources.strErrorConversion;
                        progressBar1.Visible = false;
                    }
                    else if (number == -2)
                    {
                        lbl2.Visible = true;
                        // Mode 18 gets its own support text; every other mode shares the general
                        // one.
                        if (conversionType == 18)
                        {
                            lbl2.Text = Resources.strErrorConversionNotesContactSupport;
                        }
                        else
                            lbl2.Text = Resources.strErrorConversionContactSupport;
                        progressBar1.Visible = false;
                    }
                    else if (number == -3)
                    {
                        lbl2.Visible = true;
                        // Code -3 keeps the progress bar as it is and only shows this fixed
                        // not-found text.
                        lbl2.Text = "Search: Could not find any IBM Domino Notes accounts nationwide.";
                    }
                    else
                    {
                        this.progressBar1.Visible = true;
                        this.lbl2.Visible = true;
                        if (number > 0)
                        {
                            this.progressBar1.Value = number;
                        }
                    }
                }
                else
                {
                    ParsingEmailsDelegate developerDelegate = new ParsingEmailsDelegate(ParsingEmailsAddresses);
                    object[] p = new object[] { number };
                    this.Invoke(developerDelegate, p);
                }
            }
            catch
            {
            }
            try
            {
                // This block runs even after the first one handled the call, so for codes -1 to -3
                // the same text is written twice. Codes below -3 change nothing here.
                if (this.lbl2.InvokeRequired)
                {
                    ParsingEmailsDelegate developerDelegate = new ParsingEmailsDelegate(ParsingEmailsAddresses);
                    object[] p = new object[] { number };
                    this.Invoke(developerDelegate, p);
                }
                else if (number == -1)
                {
                    lbl2.Visible = true;
                    lbl2.Text = Resources.strErrorConversion;
                    progressBar1.Visible = false;
                }
                else if (number == -2)
                {
                    lbl2.Visible = true;
                    if (conversionType == 18)
                        lbl2.Text = Resources.strErrorConversionNotesContactSupport;
                    else
                        lbl2.Text = Resources.strErrorConversionContactSupport;
                    progressBar1.Visible = false;
                }
                else if (number == -3)
                {
                    lbl2.Visible = true;
                    lbl2.Text = "Search: Could not find any IBM Domino Notes accounts nationwide.";
                }
                else if (number == 0)
                {
                    lbl2.Visible = true;
                    lbl2.Text = Resources.strProgressStart;
                }
                else if (number == 1)
                {
                    lbl2.Visible = true;
                    lbl2.Text = Resources.strParsedOne + Resources.strParsedSuffix;
                }
                else if (number > 1)
                {
                    // For example, 42 gives strParsedCountPrefix + "42" + strParsedCountSuffix.
                    lbl2.Visible = true;
                    lbl2.Text = Resources.strParsedCountPrefix + number.ToString() + Resources.strParsedCountSuffix;
                }
            }
            catch
            {
            }
        }
        #endregion
        #region delegate void Licenses
        /// <summary>
        /// Registers licences for the two mail libraries in separate try blocks, so a failure with
        /// one still lets the other be set. Any failure is swallowed, which leaves that library in
        /// its unlicensed mode without telling the user.
        /// </summary>
        void AsposeLicenses()
        {
            try
            {
                try
                {
                    // The string is Base64-decoded to UTF-8 text, turned back into bytes and
                    // passed to SetLicense as a stream. A string that is not valid Base64 throws
                    // FormatException and is caught below.
                    string strLicense = "ASPOSE_LICENSE_BASE64_PLACEHOLDER";
                    byte[] byteArray = Convert.FromBase64String(strLicense);
                    string strLocDecr = System.Text.Encoding.UTF8.GetString(byteArray);
                    byte[] lic = System.Text.Encoding.UTF8.GetBytes(strLocDecr);
                    MemoryStream aksjhS = new MemoryStream(lic);
                    Aspose.Email.License licenses = new Aspose.Email.License();
                    licenses.SetLicense(aksjhS);
                }
                catch
                {
                }
                // The MailBee key is a static global setting, so it applies to every MailBee
                // object created after this point.
                try
                {
                    MailBee.Global.LicenseKey = "MAILBEE_LICENSE_KEY_PLACEHOLDER";
                }
                catch
                {

                }
            }
            catch
            {
            }
        }
        #endregion
        #region Progress label
        /// <summary>
        /// Writes the given text into the caption control, marshalling to the UI thread if needed.
        /// </summary>
        void ProgressLabel(string progress)
        {
            try
            {
                if (!this.InvokeRequired)
                {
                    caption.Text = progress;
                }
                else
                {
                    SetLabelDelegate dd = new SetLabelDelegate(ProgressLabel);
                    object[] p = new object[] { progress };
                    this.Invoke(dd, p);
                }
            }
            catch
            {
            }
        }
        #endregion

        #region ResetCompare
        /// <summary>
        /// Restores the compare screen after a run or a cancel. Each later block can override an
        /// earlier one, so their order matters.
        /// </summary>
        private void ResetCompare()
        {
            try
            {
                // Uses Invoke with an empty argument array because RefreshingForm takes no
                // parameters.
                if (this.InvokeRequired)
                {
                    RefreshingForm developerDelegate = new RefreshingForm(ResetCompare);
                    this.Invoke(developerDelegate, new object[0]);
                }
                else
                {
                    cGlobalCancelForm = null;
                    btnContinueCompare.Enabled = true;
                    progressBar1.Visible = false;
                    lbl2.Visible = false;
                    btnContinueCompare.Text = Resources.strContinue;
                    bIsContinue = false;
                    btnStartCompare.Enabled = true;
                    // In modes 22–24 with the archive option ticked, the continue button reads
                    // "Start" instead of "Continue".
                    if (conversionType == 22 || conversionType == 23 || conversionType == 24)
                    {
                        if (chkbxArchive.Checked)
                        {
                            btnContinueCompare.Text = Resources.strStart;
                        }
                    }
                    // Hides the two skip options for modes 0, 5, 12, 14, 15, 17 and 18 and shows
                    // them for all other modes. Modes 19–28 then hide them again in the next
                    // block.
                    if (conversionType == 0 || conversionType == 5 || conversionType == 12 || conversionType == 14 || conversionType == 15 || conversionType == 17 || conversionType == 18)
                    {
                        chkbxSkipUpdateSearchExisting.Visible = false;
                        chkbxSkipUMigrated.Visible = false;
                        chkbxSkipUMigrated.Enabled = false;
                    }
                    else
                    {
                        chkbxSkipUMigrated.Visible = true;
                        chkbxSkipUpdateSearchExisting.Visible = true;
                        chkbxSkipUMigrated.Enabled = true;
                    }
                    // Modes 19–28 drop the client connection, mark the connection as not connected
                    // and switch from the server picker to username and password login. Because
                    // this block runs after the skip-option block, these modes always end with the
                    // skip options hidden.
                    if (conversionType == 19 || conversionType == 20 || conversionType == 21 || conversionType == 22 || conversionType == 23
                        || conversionType == 24 || conversionType == 25 || conversionType == 26 || conversionType == 27 || conversionType == 28)
                    {
                        Client = null;
                        strConnectionName = Resources.strNotConnected;
                        chkbxSkipUpdateSearchExisting.Visible = false;
                        chkbxSkipUMigrated.Visible = false;
                        chkbxSkipUMigrated.Enabled = false;
                        lblServer.Visible = false;
                        caption.Visible = false;
                        btnConnect.Visible = false;
                        lblUserName.Visible = true;
                        textBoxLogin.Visible = true;
                        lblPassword.Visible = true;
                        textBoxPassword.Visible = true;
                        textBoxLogin.Enabled = true;
                        textBoxPassword.Enabled = true;
                        btnLogin.Enabled = true;
                        btnLogout.Enabled = true;
                    }
                    // For every mode, the connection, login and folder state is cleared, so the
                    // next run has to connect and load folders again.
                    caption.Enabled = true;
                    btnConnect.Enabled = true;
                    caption.Text = "";
                    bConnected = false;
                    bLoggedIn = false;
                    bFoldersLoaded = false;
                    iFolderCount = 0;
                }
            }
            catch
            {
            }
        }


        #endregion

        #region DynamicMenuItem_Click
        /// <summary>
        /// Writes the chosen account into column 1 of the grid row whose index is stored in the
        /// menu's Tag. Tag must hold a boxed int within the grid's row range before the menu is
        /// shown, or the cast or the row lookup throws.
        /// </summary>
        private void DynamicMenuItem_Click(object sender, EventArgs e)
        {
            if (!(sender is ToolStripItem)) return;

            var item = (ToolStripItem)sender;

            // Choosing the "no account found" entry empties the cell rather than copying that text
            // into it.
            if (item.Text == Resources.strNoAccountFound)
            {
                lstAllUserData.Rows[(int) contextMenuMailboxes.Tag].Cells[1].Value = "";
            }
            else
                lstAllUserData.Rows[(int) contextMenuMailboxes.Tag].Cells[1].Value = item.Text;
        }


        #endregion
    }
}
