/*
 * Shows a checkable list of every email address of the given contacts and narrows it, as the user
 * types, to the addresses that contain the search text in any letter case. The constructor builds
 * the controls and fills the list once. Each change of the search box refills the list. Import
 * checks that something is ticked, splits each ticked address into the two public lists and closes
 * the dialog, where the caller reads the results.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Aspose.Email.PersonalInfo;

namespace TelraNix
{
    /// <summary>
    /// Lets the user pick the accounts to import from a long contact list, filtered by a search
    /// term. Import sets iButtonPressed to 2 and gives, pair by pair, the user part and the domain
    /// part of each chosen address.
    /// </summary>
    public class SearchMails : Form
    {
        public string strMessageBoxCaption = string.Empty;
        public int iConversionType;
        public int iButtonPressed;
        public List<string> strUserName = new List<string>();
        public List<string> strDomainsSelected = new List<string>();

        private readonly Contact[] contacts;
        private readonly TextBox searchBox = new TextBox { Dock = DockStyle.Top };
        private readonly CheckedListBox accountList = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };

        public SearchMails(Contact[] contacts, int conversionType)
        {
            this.contacts = contacts;
            this.iConversionType = conversionType;
            this.Text = "Accounts";
            this.Width = 480;
            this.Height = 520;
            Button import = new Button { Text = "Import", Dock = DockStyle.Bottom };
            import.Click += this.Import_Click;
            // The list is cleared and rebuilt on every change of the search text, so any ticks set
            // before the change are lost.
            this.searchBox.TextChanged += (sender, e) => this.Fill();
            // WinForms docks later-added controls first, so the Fill-docked list is added first
            // and takes only the space left between the top search box and the bottom button.
            this.Controls.Add(this.accountList);
            this.Controls.Add(this.searchBox);
            this.Controls.Add(import);
            this.Fill();
        }

        private void Fill()
        {
            this.accountList.Items.Clear();
            foreach (Contact contact in this.contacts)
            {
                foreach (Aspose.Email.MailAddress address in contact.EmailAddresses)
                {
                    string text = address.Address;
                    if (text.IndexOf(this.searchBox.Text, StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        this.accountList.Items.Add(text);
                    }
                }
            }
        }

        private void Import_Click(object sender, EventArgs e)
        {
            // With nothing ticked, the dialog stays open and neither list nor iButtonPressed
            // changes.
            if (this.accountList.CheckedItems.Count == 0)
            {
                MessageBox.Show(TelraNix.Properties.Resources.strPleaseEnterSearchTerm, this.strMessageBoxCaption);
                return;
            }
            foreach (object item in this.accountList.CheckedItems)
            {
                string[] parts = item.ToString().Split('@');
                // Both lists are only appended to, one entry each per ticked item, so entry i of
                // each list comes from the same address.
                this.strUserName.Add(parts[0]);
                this.strDomainsSelected.Add(parts.Length > 1 ? parts[1] : string.Empty);
            }
            this.iButtonPressed = 2;
            // Setting DialogResult closes a form shown with ShowDialog.
            this.DialogResult = DialogResult.OK;
        }
    }
}
