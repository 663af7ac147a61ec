// Own helper: builds the contact entries (Aspose.Email.PersonalInfo.Contact) that the EWS
// stand-in's GetMailboxes returns, one per mailbox: display name and one e-mail address.
using Aspose.Email.PersonalInfo;

namespace TelraNix.Stubs
{
    internal static class LocalContacts
    {
        public static Contact Make(string displayName, string address)
        {
            Contact contact = new Contact { DisplayName = displayName };
            contact.EmailAddresses.Add(new Aspose.Email.MailAddress(address));
            return contact;
        }
    }
}
