// Stand-in for Aspose.Email's mboxrd writer (Aspose.Email.Storage.Mbox): own code written from
// the callers. Writes messages one after another to an mboxrd file: a "From <sender> <asctime
// date>" separator line, the RFC 822 message (MimeKit, LF line ends) with every line matching
// ^>*From  given one more '>', then an empty line.
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using MimeKit;

namespace Aspose.Email.Storage.Mbox
{
    public sealed class MboxrdStorageWriter : IDisposable
    {
        private static readonly Regex FromLine = new Regex("^>*From ", RegexOptions.Multiline);
        private readonly Stream output;

        /// <summary>Opens an mbox file: append adds to an existing file, otherwise it is replaced.</summary>
        public MboxrdStorageWriter(string path, bool append)
        {
            this.output = new FileStream(StandIn.Paths.Native(path), append ? FileMode.Append : FileMode.Create, FileAccess.Write, FileShare.Read);
        }

        public void WriteMessage(MailMessage message)
        {
            if (message == null)
            {
                throw new ArgumentNullException(nameof(message));
            }
            string sender = "MAILER-DAEMON";
            foreach (MailboxAddress mailbox in message.Mime.From.Mailboxes)
            {
                if (!string.IsNullOrEmpty(mailbox.Address))
                {
                    sender = mailbox.Address.Replace(' ', '_');
                    break;
                }
            }
            DateTime date = message.Date == DateTime.MinValue ? DateTime.UtcNow : message.Date.ToUniversalTime();
            string separator = "From " + sender + " " +
                date.ToString("ddd MMM", CultureInfo.InvariantCulture) + " " +
                date.Day.ToString(CultureInfo.InvariantCulture).PadLeft(2) + " " +
                date.ToString("HH:mm:ss yyyy", CultureInfo.InvariantCulture) + "\n";

            string text;
            using (var buffer = new MemoryStream())
            {
                var options = FormatOptions.Default.Clone();
                options.NewLineFormat = NewLineFormat.Unix;
                message.Mime.WriteTo(options, buffer);
                // Latin-1 maps every byte to one char and back, so 8-bit content passes unchanged.
                text = Encoding.GetEncoding(28591).GetString(buffer.ToArray());
            }
            text = FromLine.Replace(text, ">$0");
            if (!text.EndsWith("\n", StringComparison.Ordinal))
            {
                text += "\n";
            }
            byte[] bytes = Encoding.GetEncoding(28591).GetBytes(separator + text + "\n");
            this.output.Write(bytes, 0, bytes.Length);
        }

        public void Dispose()
        {
            this.output.Dispose();
        }
    }
}
