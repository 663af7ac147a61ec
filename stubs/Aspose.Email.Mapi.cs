// Stand-in for Aspose.Email's MAPI item classes (Aspose.Email.Mapi): own code written from the
// callers. Every item (message, contact, calendar entry) is an RFC 822 message held by MimeKit;
// what MAPI keeps as properties travels as "X-Mapi-..." headers of that message:
//
//   X-Mapi-Message-Class   IPM.Note (default), IPM.Contact, IPM.Appointment, ...
//   contact (IPM.Contact): X-Mapi-DisplayNamePrefix, -GivenName, -MiddleName, -Surname,
//     -Generation, -CompanyName, -DepartmentName, -Title, -WorkStreet, -WorkCity,
//     -WorkStateOrProvince, -WorkPostalCode, -WorkCountry, -HomeStreet, -HomeCity,
//     -HomeStateOrProvince, -HomePostalCode, -HomeCountry, -Email1, -BusinessFax, -HomeFax,
//     -BusinessTelephoneNumber, -HomeTelephoneNumber, -MobileTelephoneNumber,
//     -Gender (Unspecified/Female/Male); the notes are the message body.
//   calendar (IPM.Appointment): Subject header; X-Mapi-StartDate, -EndDate (RFC 822 or ISO
//     8601 dates), -IsAllDay, -ReminderSet (true/false), -ReminderFileParameter, -Billing,
//     -Categories (comma-separated), -Location, -Mileage.
// A header that is absent reads as null (strings), DateTime.MinValue (dates), false (flags).
//
// The engine's way in: PersonalStorage.ExtractMessage(MessageInfo) gives a MapiMessage;
// MapiMessage.ToMapiMessageItem() gives a MapiContact for IPM.Contact*, a MapiCalendar for
// IPM.Appointment* / IPM.Schedule.Meeting*, otherwise the MapiMessage itself.
// MapiMessage.ToMailMessage() gives the same message as an Aspose.Email.MailMessage.
// Save writes RFC 822 whatever the extension: a ".msg" written here holds EML content.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Aspose.Email;
using MimeKit;
using MimeKit.Utils;

namespace Aspose.Email.Mapi
{
    /// <summary>
    /// MapiMessage wraps one MimeKit message. MapiContact, MapiCalendar and the contact sub-objects
    /// all hold that same MapiMessage and read its headers again on each property access. Only the
    /// attachment list is built once, on first read, and then kept.
    /// </summary>
    public enum BodyContentType
    {
        PlainText,
        Html,
    }

    /// <summary>MAPI property tags (MS-OXPROPS numbers) the callers look up.</summary>
    public static class MapiPropertyTag
    {
        public const long PR_ATTACH_CONTENT_ID = 0x3712001E;
        public const long PR_ATTACH_CONTENT_ID_W = 0x3712001F;
    }

    public class MapiProperty
    {
        private readonly string value;

        internal MapiProperty(string value)
        {
            this.value = value;
        }

        public string GetString()
        {
            return this.value;
        }
    }

    public class MapiPropertyCollection : Dictionary<long, MapiProperty>
    {
    }

    public class MapiAttachment
    {
        private readonly MimeEntity entity;

        internal MapiAttachment(MimeEntity entity)
        {
            this.entity = entity;
            this.LongFileName = Attachment.AttachmentName(entity);
            this.FileName = this.LongFileName;
            this.DisplayName = this.LongFileName ?? Attachment.FallbackName(entity);
            this.Extension = string.IsNullOrEmpty(Path.GetExtension(this.LongFileName ?? string.Empty)) ? null : Path.GetExtension(this.LongFileName);
            this.MimeTag = entity.ContentType.MimeType;
            this.Properties = new MapiPropertyCollection();
            if (!string.IsNullOrEmpty(entity.ContentId))
            {
                this.Properties[MapiPropertyTag.PR_ATTACH_CONTENT_ID_W] = new MapiProperty(entity.ContentId);
            }
        }

        /// <summary>The file name, else the content id, else "attachment" with the type's extension.</summary>
        public string DisplayName { get; }

        public string LongFileName { get; }

        public string FileName { get; }

        /// <summary>The file name's extension with its dot, null when it has none.</summary>
        public string Extension { get; }

        public string MimeTag { get; }

        public MapiPropertyCollection Properties { get; }

        /// <summary>Writes the decoded content to a file, replacing an existing one.</summary>
        public void Save(string path)
        {
            Attachment.SaveEntity(this.entity, StandIn.Paths.Native(path));
        }
    }

    public class MapiAttachmentCollection : List<MapiAttachment>
    {
    }

    /// <summary>What ToMapiMessageItem returns: a MapiMessage, MapiContact or MapiCalendar.</summary>
    public interface IMapiMessageItem
    {
    }

    public class MapiMessage : IMapiMessageItem
    {
        internal const string ClassHeader = "X-Mapi-Message-Class";
        private MapiAttachmentCollection attachments;

        internal MapiMessage(MimeMessage mime)
        {
            this.Mime = mime ?? throw new ArgumentNullException(nameof(mime));
        }

        internal MimeMessage Mime { get; }

        public string Subject => this.Mime.Subject ?? string.Empty;

        /// <summary>The text part, else the HTML part reduced to text, else "".</summary>
        public string Body => this.Mime.TextBody ?? StandIn.HtmlText.ToText(this.Mime.HtmlBody) ?? string.Empty;

        /// <summary>The HTML part, "" when there is none.</summary>
        public string BodyHtml => this.Mime.HtmlBody ?? string.Empty;

        public BodyContentType BodyType => this.Mime.HtmlBody != null ? BodyContentType.Html : BodyContentType.PlainText;

        /// <summary>The Date header in local time; DateTime.MinValue when absent or unreadable.</summary>
        public DateTime DeliveryTime => MailMessage.DateOf(this.Mime);

        public string SenderEmailAddress
        {
            get
            {
                foreach (MailboxAddress mailbox in this.Mime.From.Mailboxes)
                {
                    return mailbox.Address ?? string.Empty;
                }
                return string.Empty;
            }
        }

        public string DisplayTo => DisplayList(this.Mime.To);

        public string DisplayCc => DisplayList(this.Mime.Cc);

        public string MessageClass => this.Header(ClassHeader) ?? "IPM.Note";

        /// <summary>Every part that is not the message's own text: files, inline images, attached messages.</summary>
        public MapiAttachmentCollection Attachments
        {
            get
            {
                if (this.attachments == null)
                {
                    var result = new MapiAttachmentCollection();
                    foreach (MimeEntity entity in this.Mime.BodyParts)
                    {
                        bool bodyText = entity is TextPart text && !text.IsAttachment && string.IsNullOrEmpty(text.FileName);
                        if (!bodyText)
                        {
                            result.Add(new MapiAttachment(entity));
                        }
                    }
                    this.attachments = result;
                }
                return this.attachments;
            }
        }

        public static MapiMessage FromMailMessage(MailMessage message)
        {
            if (message == null)
            {
                throw new ArgumentNullException(nameof(message));
            }
            return new MapiMessage(message.Mime);
        }

        /// <summary>Reads an RFC 822 file (.eml, or a .msg written by Save).</summary>
        public static MapiMessage FromFile(string path)
        {
            // In this stub the file is parsed only as RFC 822 through MimeKit, unlike
            // Aspose.Email, whose MapiMessage.FromFile reads Outlook MSG files.
            return new MapiMessage(MimeMessage.Load(StandIn.Paths.Native(path)));
        }

        /// <summary>Writes the item as RFC 822, whatever the extension (".msg" files hold EML).</summary>
        public void Save(string path)
        {
            // Aspose.Email's MapiMessage.Save writes Outlook MSG format, so files written here
            // cannot be opened as MSG by programs that expect it.
            this.Mime.WriteTo(StandIn.Paths.Native(path));
        }

        public MailMessage ToMailMessage()
        {
            return new MailMessage(this.Mime);
        }

        /// <summary>A MapiContact, a MapiCalendar or this message, by MessageClass.</summary>
        public IMapiMessageItem ToMapiMessageItem()
        {
            string messageClass = this.MessageClass;
            if (messageClass.StartsWith("IPM.Contact", StringComparison.OrdinalIgnoreCase))
            {
                return new MapiContact(this);
            }
            if (messageClass.StartsWith("IPM.Appointment", StringComparison.OrdinalIgnoreCase) ||
                messageClass.StartsWith("IPM.Schedule.Meeting", StringComparison.OrdinalIgnoreCase))
            {
                return new MapiCalendar(this);
            }
            return this;
        }

        internal string Header(string name)
        {
            return this.Mime.Headers[name];
        }

        internal DateTime DateHeader(string name)
        {
            string value = this.Header(name);
            if (value != null)
            {
                if (DateUtils.TryParse(value, out DateTimeOffset offset))
                {
                    return offset.LocalDateTime;
                }
                if (DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out DateTime date))
                {
                    return date;
                }
            }
            return DateTime.MinValue;
        }

        internal bool FlagHeader(string name)
        {
            bool.TryParse(this.Header(name)?.Trim(), out bool flag);
            return flag;
        }

        private static string DisplayList(InternetAddressList list)
        {
            var names = new List<string>();
            foreach (MailboxAddress mailbox in list.Mailboxes)
            {
                names.Add(string.IsNullOrEmpty(mailbox.Name) ? mailbox.Address : mailbox.Name);
            }
            return string.Join("; ", names);
        }
    }

    public class MapiCalendar : IMapiMessageItem
    {
        private readonly MapiMessage item;

        internal MapiCalendar(MapiMessage item)
        {
            this.item = item;
        }

        public string Subject => this.item.Subject;

        public DateTime StartDate => this.item.DateHeader("X-Mapi-StartDate");

        public DateTime EndDate => this.item.DateHeader("X-Mapi-EndDate");

        public bool IsAllDay => this.item.FlagHeader("X-Mapi-IsAllDay");

        public bool ReminderSet => this.item.FlagHeader("X-Mapi-ReminderSet");

        public string ReminderFileParameter => this.item.Header("X-Mapi-ReminderFileParameter");

        public string Billing => this.item.Header("X-Mapi-Billing");

        public string Location => this.item.Header("X-Mapi-Location");

        public string Mileage => this.item.Header("X-Mapi-Mileage");

        /// <summary>The comma-separated X-Mapi-Categories; an empty array when absent.</summary>
        public string[] Categories
        {
            get
            {
                string value = this.item.Header("X-Mapi-Categories");
                if (string.IsNullOrWhiteSpace(value))
                {
                    return new string[0];
                }
                var result = new List<string>();
                foreach (string category in value.Split(','))
                {
                    if (category.Trim().Length > 0)
                    {
                        result.Add(category.Trim());
                    }
                }
                return result.ToArray();
            }
        }
    }

    public enum MapiContactGender
    {
        Unspecified,
        Female,
        Male,
    }

    public class MapiContact : IMapiMessageItem
    {
        private readonly MapiMessage item;

        internal MapiContact(MapiMessage item)
        {
            this.item = item;
            this.NameInfo = new MapiContactNameInfo(item);
            this.ProfessionalInfo = new MapiContactProfessionalInfo(item);
            this.PhysicalAddresses = new MapiContactPhysicalAddresses(item);
            this.ElectronicAddresses = new MapiContactElectronicAddresses(item);
            this.Telephones = new MapiContactTelephones(item);
            this.PersonalInfo = new MapiContactPersonalInfo(item);
        }

        public string Body => this.item.Body;

        public string BodyHtml => this.item.BodyHtml;

        public BodyContentType BodyType => this.item.BodyType;

        public MapiContactNameInfo NameInfo { get; }

        public MapiContactProfessionalInfo ProfessionalInfo { get; }

        public MapiContactPhysicalAddresses PhysicalAddresses { get; }

        public MapiContactElectronicAddresses ElectronicAddresses { get; }

        public MapiContactTelephones Telephones { get; }

        public MapiContactPersonalInfo PersonalInfo { get; }
    }

    public class MapiContactNameInfo
    {
        private readonly MapiMessage item;

        internal MapiContactNameInfo(MapiMessage item)
        {
            this.item = item;
        }

        public string DisplayNamePrefix => this.item.Header("X-Mapi-DisplayNamePrefix");

        public string GivenName => this.item.Header("X-Mapi-GivenName");

        public string MiddleName => this.item.Header("X-Mapi-MiddleName");

        public string Surname => this.item.Header("X-Mapi-Surname");

        public string Generation => this.item.Header("X-Mapi-Generation");
    }

    public class MapiContactProfessionalInfo
    {
        private readonly MapiMessage item;

        internal MapiContactProfessionalInfo(MapiMessage item)
        {
            this.item = item;
        }

        public string CompanyName => this.item.Header("X-Mapi-CompanyName");

        public string DepartmentName => this.item.Header("X-Mapi-DepartmentName");

        public string Title => this.item.Header("X-Mapi-Title");
    }

    public class MapiContactPhysicalAddresses
    {
        internal MapiContactPhysicalAddresses(MapiMessage item)
        {
            this.WorkAddress = new MapiContactPhysicalAddress(item, "X-Mapi-Work");
            this.HomeAddress = new MapiContactPhysicalAddress(item, "X-Mapi-Home");
        }

        public MapiContactPhysicalAddress WorkAddress { get; }

        public MapiContactPhysicalAddress HomeAddress { get; }
    }

    public class MapiContactPhysicalAddress
    {
        private readonly MapiMessage item;
        private readonly string prefix;

        internal MapiContactPhysicalAddress(MapiMessage item, string prefix)
        {
            this.item = item;
            this.prefix = prefix;
        }

        public string Street => this.item.Header(this.prefix + "Street");

        public string City => this.item.Header(this.prefix + "City");

        public string StateOrProvince => this.item.Header(this.prefix + "StateOrProvince");

        public string PostalCode => this.item.Header(this.prefix + "PostalCode");

        public string Country => this.item.Header(this.prefix + "Country");
    }

    public class MapiContactElectronicAddresses
    {
        internal MapiContactElectronicAddresses(MapiMessage item)
        {
            this.Email1 = new MapiContactElectronicAddress(item.Header("X-Mapi-Email1"), null);
            this.BusinessFax = new MapiContactElectronicAddress(null, item.Header("X-Mapi-BusinessFax"));
            this.HomeFax = new MapiContactElectronicAddress(null, item.Header("X-Mapi-HomeFax"));
        }

        public MapiContactElectronicAddress Email1 { get; }

        public MapiContactElectronicAddress BusinessFax { get; }

        public MapiContactElectronicAddress HomeFax { get; }
    }

    public class MapiContactElectronicAddress
    {
        internal MapiContactElectronicAddress(string emailAddress, string faxNumber)
        {
            this.EmailAddress = emailAddress;
            this.FaxNumber = faxNumber;
        }

        public string EmailAddress { get; }

        public string FaxNumber { get; }
    }

    public class MapiContactTelephones
    {
        private readonly MapiMessage item;

        internal MapiContactTelephones(MapiMessage item)
        {
            this.item = item;
        }

        public string BusinessTelephoneNumber => this.item.Header("X-Mapi-BusinessTelephoneNumber");

        public string HomeTelephoneNumber => this.item.Header("X-Mapi-HomeTelephoneNumber");

        public string MobileTelephoneNumber => this.item.Header("X-Mapi-MobileTelephoneNumber");
    }

    public class MapiContactPersonalInfo
    {
        private readonly MapiMessage item;

        internal MapiContactPersonalInfo(MapiMessage item)
        {
            this.item = item;
        }

        public MapiContactGender Gender
        {
            get
            {
                Enum.TryParse(this.item.Header("X-Mapi-Gender")?.Trim(), true, out MapiContactGender gender);
                return gender;
            }
        }

        /// <summary>The contact's notes: the item's body text.</summary>
        public string Notes => this.item.Body;
    }
}
