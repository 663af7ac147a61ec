// Stand-in for Aspose.Email's message classes (Aspose.Email, Aspose.Email.PersonalInfo,
// Aspose.Email.Mime): own code written from the callers. A MailMessage is a view over a MimeKit
// MimeMessage; Load and Save read and write RFC 822 (.eml) through MimeKit. License.SetLicense
// accepts any stream and changes nothing: the library runs unlicensed.
//
// MailMessage members: Subject ("" when absent), From / To / CC (MailAddressCollection, a list of
// MailAddress; the collection's ToString joins the addresses with ", "), Date (local time,
// DateTime.MinValue when absent), Body (text part, else the HTML reduced to text, else ""),
// HtmlBody (null when absent), Attachments (the parts MimeKit counts as attachments).
// The collections are read from the message when asked for; changing them changes nothing.
using System;
using System.Collections.Generic;
using System.IO;
using MimeKit;

namespace Aspose.Email
{
    /// <summary>Licence holder. Without a purchased licence the library runs unlicensed.</summary>
    public class License
    {
        public void SetLicense(Stream stream)
        {
            if (stream == null)
            {
                throw new ArgumentNullException(nameof(stream));
            }
        }
    }

    public class MailAddress
    {
        public MailAddress(string address)
            : this(address, null)
        {
        }

        public MailAddress(string address, string displayName)
        {
            if (string.IsNullOrEmpty(address))
            {
                throw new ArgumentException("An address is required.", nameof(address));
            }
            this.Address = address;
            this.DisplayName = displayName ?? string.Empty;
        }

        public string Address { get; }

        public string DisplayName { get; }

        /// <summary>The part of the address before the '@'.</summary>
        public string User
        {
            get
            {
                int at = this.Address.LastIndexOf('@');
                return at < 0 ? this.Address : this.Address.Substring(0, at);
            }
        }

        public override string ToString()
        {
            return this.Address;
        }

        internal static MailAddressCollection FromList(InternetAddressList list)
        {
            var result = new MailAddressCollection();
            foreach (MailboxAddress mailbox in list.Mailboxes)
            {
                if (!string.IsNullOrEmpty(mailbox.Address))
                {
                    result.Add(new MailAddress(mailbox.Address, mailbox.Name));
                }
            }
            return result;
        }
    }

    public class MailAddressCollection : List<MailAddress>
    {
        public override string ToString()
        {
            return string.Join(", ", this);
        }
    }

    public class Attachment
    {
        private readonly MimeEntity entity;

        internal Attachment(MimeEntity entity)
        {
            this.entity = entity;
            this.Name = AttachmentName(entity) ?? FallbackName(entity);
            this.ContentType = new System.Net.Mime.ContentType(entity.ContentType.MimeType);
        }

        public string Name { get; }

        public System.Net.Mime.ContentType ContentType { get; }

        /// <summary>Writes the decoded content to a file, replacing an existing one.</summary>
        public void Save(string path)
        {
            SaveEntity(this.entity, StandIn.Paths.Native(path));
        }

        internal static string AttachmentName(MimeEntity entity)
        {
            string name = null;
            if (entity is MimePart part)
            {
                name = part.FileName;
            }
            else if (entity is MessagePart message)
            {
                name = entity.ContentDisposition?.FileName ?? entity.ContentType.Name;
                if (string.IsNullOrEmpty(name))
                {
                    string subject = message.Message?.Subject;
                    name = (string.IsNullOrEmpty(subject) ? "message" : subject) + ".eml";
                }
            }
            return name;
        }

        /// <summary>A name for a part that has none: its content id, else "attachment" with the type's extension.</summary>
        internal static string FallbackName(MimeEntity entity)
        {
            if (!string.IsNullOrEmpty(entity.ContentId))
            {
                return entity.ContentId;
            }
            MimeTypes.TryGetExtension(entity.ContentType.MimeType, out string extension);
            return "attachment" + (extension ?? string.Empty);
        }

        internal static void SaveEntity(MimeEntity entity, string path)
        {
            using (var file = File.Create(path))
            {
                if (entity is MimePart part)
                {
                    if (part.Content != null)
                    {
                        part.Content.DecodeTo(file);
                    }
                }
                else if (entity is MessagePart message)
                {
                    message.Message.WriteTo(file);
                }
                else
                {
                    entity.WriteTo(file);
                }
            }
        }
    }

    public class AttachmentCollection : List<Attachment>
    {
    }

    public class MailMessage
    {
        internal MailMessage(MimeMessage mime)
        {
            this.Mime = mime ?? throw new ArgumentNullException(nameof(mime));
        }

        internal MimeMessage Mime { get; }

        public string Subject => this.Mime.Subject ?? string.Empty;

        public MailAddressCollection From => MailAddress.FromList(this.Mime.From);

        public MailAddressCollection To => MailAddress.FromList(this.Mime.To);

        public MailAddressCollection CC => MailAddress.FromList(this.Mime.Cc);

        public DateTime Date => DateOf(this.Mime);

        public string Body => this.Mime.TextBody ?? StandIn.HtmlText.ToText(this.Mime.HtmlBody) ?? string.Empty;

        public string HtmlBody => this.Mime.HtmlBody;

        public AttachmentCollection Attachments
        {
            get
            {
                var result = new AttachmentCollection();
                foreach (MimeEntity entity in this.Mime.Attachments)
                {
                    result.Add(new Attachment(entity));
                }
                return result;
            }
        }

        /// <summary>Reads an RFC 822 (.eml) file.</summary>
        public static MailMessage Load(string path)
        {
            return new MailMessage(MimeMessage.Load(StandIn.Paths.Native(path)));
        }

        /// <summary>Writes the message as RFC 822 (.eml), whatever the file's extension.</summary>
        public void Save(string path)
        {
            this.Mime.WriteTo(StandIn.Paths.Native(path));
        }

        internal static DateTime DateOf(MimeMessage mime)
        {
            try
            {
                if (mime.Headers.Contains(HeaderId.Date) && mime.Date != DateTimeOffset.MinValue)
                {
                    return mime.Date.LocalDateTime;
                }
            }
            catch (ArgumentOutOfRangeException)
            {
            }
            return DateTime.MinValue;
        }
    }
}

namespace Aspose.Email.PersonalInfo
{
    /// <summary>An address-book entry: a name and its e-mail addresses.</summary>
    public class Contact
    {
        public string DisplayName { get; set; }

        public List<Aspose.Email.MailAddress> EmailAddresses { get; } = new List<Aspose.Email.MailAddress>();
    }
}

namespace Aspose.Email.Mime
{
    // The callers import this namespace but use none of its types; this marker keeps it present.
    internal static class NamespaceMarker
    {
    }
}
