// Own helper shared by the three IMAP stand-ins (Chilkat Imap, Aspose ImapClient, MailBee Imap):
// it opens a MailKit ImapClient and does the folder and append work on a real IMAP server.
// The setting TELRANIX_IMAP_HOST (and TELRANIX_IMAP_PORT) points every connection at another
// server, normally the local dovecot; the host that the caller names is then not used.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using MailKit;
using MailKit.Security;
using MimeKit;
using MailKitImapClient = MailKit.Net.Imap.ImapClient;

namespace TelraNix.Stubs
{
    internal static class LocalImap
    {
        public const string HostVariable = "TELRANIX_IMAP_HOST";
        public const string PortVariable = "TELRANIX_IMAP_PORT";

        /// <summary>
        /// Connects to host:port, or to the server the redirect setting names. A host that is
        /// empty or a port outside 1-65535 fails before any redirect. Port 993 (or
        /// <paramref name="implicitTls"/> without a redirect) means TLS from the start, any other
        /// port STARTTLS when the server offers it. A self-signed certificate is accepted only from
        /// the redirect host, and only when that host is this machine.
        /// </summary>
        public static MailKitImapClient Connect(string host, int port, bool implicitTls, int timeoutMilliseconds, IProtocolLogger logger)
        {
            if (string.IsNullOrWhiteSpace(host))
            {
                throw new ArgumentException("No IMAP host was given.", nameof(host));
            }
            if (port < 1 || port > 65535)
            {
                throw new ArgumentOutOfRangeException(nameof(port), port, "The IMAP port must be between 1 and 65535.");
            }

            string targetHost = host.Trim();
            int targetPort = port;
            bool redirected = false;
            string redirectHost = Environment.GetEnvironmentVariable(HostVariable);
            if (!string.IsNullOrWhiteSpace(redirectHost))
            {
                targetHost = redirectHost.Trim();
                redirected = true;
                string redirectPort = Environment.GetEnvironmentVariable(PortVariable);
                if (!string.IsNullOrWhiteSpace(redirectPort))
                {
                    if (!int.TryParse(redirectPort.Trim(), out targetPort) || targetPort < 1 || targetPort > 65535)
                    {
                        throw new InvalidOperationException(PortVariable + " is not a port number: " + redirectPort);
                    }
                }
            }

            MailKitImapClient client = logger == null ? new MailKitImapClient() : new MailKitImapClient(logger);
            if (timeoutMilliseconds > 0)
            {
                client.Timeout = timeoutMilliseconds;
            }
            if (redirected && IsThisMachine(targetHost))
            {
                client.ServerCertificateValidationCallback = (sender, certificate, chain, errors) => true;
            }

            SecureSocketOptions options = SecureSocketOptions.Auto;
            if (targetPort == 993 || (implicitTls && !redirected))
            {
                options = SecureSocketOptions.SslOnConnect;
            }

            try
            {
                client.Connect(targetHost, targetPort, options);
            }
            catch
            {
                client.Dispose();
                throw;
            }
            return client;
        }

        private static bool IsThisMachine(string host)
        {
            if (string.Equals(host, "localhost", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            IPAddress address;
            if (IPAddress.TryParse(host, out address))
            {
                return IPAddress.IsLoopback(address);
            }
            return false;
        }

        /// <summary>Closes the session quietly; true when a connected session was closed.</summary>
        public static bool Close(MailKitImapClient client)
        {
            if (client == null)
            {
                return false;
            }
            bool wasConnected = client.IsConnected;
            try
            {
                if (wasConnected)
                {
                    client.Disconnect(true);
                }
            }
            catch
            {
                wasConnected = false;
            }
            finally
            {
                client.Dispose();
            }
            return wasConnected;
        }

        /// <summary>The folder with this full path (in the server's own separator), or null.</summary>
        public static IMailFolder Find(MailKitImapClient client, string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }
            try
            {
                // MailKit keeps the folders it has seen; one deleted in this session stays there
                // marked as gone.
                IMailFolder folder = client.GetFolder(path);
                return folder.Exists ? folder : null;
            }
            catch (FolderNotFoundException)
            {
                return null;
            }
        }

        /// <summary>
        /// Creates the folder with this full path, and any missing parent. False when it already
        /// exists; a refusal comes out as the server's exception (its text in ServerText).
        /// </summary>
        public static bool Create(MailKitImapClient client, string path)
        {
            if (string.IsNullOrWhiteSpace(path))
            {
                throw new ArgumentException("No folder name was given.", nameof(path));
            }
            if (Find(client, path) != null)
            {
                return false;
            }
            IMailFolder parent = client.GetFolder(client.PersonalNamespaces[0]);
            char separator = parent.DirectorySeparator;
            string[] parts = path.Split(separator);
            string current = string.Empty;
            for (int i = 0; i < parts.Length; i++)
            {
                if (parts[i].Length == 0)
                {
                    throw new ArgumentException("The folder name has an empty level: " + path, nameof(path));
                }
                current = i == 0 ? parts[0] : current + separator + parts[i];
                IMailFolder existing = Find(client, current);
                if (existing == null)
                {
                    existing = parent.Create(parts[i], true);
                }
                parent = existing;
            }
            return true;
        }

        /// <summary>Deletes the folder; false when it does not exist.</summary>
        public static bool Delete(MailKitImapClient client, string path)
        {
            IMailFolder folder = Find(client, path);
            if (folder == null)
            {
                return false;
            }
            folder.Delete();
            return true;
        }

        /// <summary>Selects the folder (read-only); false when it does not exist.</summary>
        public static bool Select(MailKitImapClient client, string path)
        {
            IMailFolder folder = Find(client, path);
            if (folder == null)
            {
                return false;
            }
            folder.Open(FolderAccess.ReadOnly);
            return true;
        }

        /// <summary>All folders of the personal namespace, every level.</summary>
        public static IList<IMailFolder> AllFolders(MailKitImapClient client, bool subscribedOnly)
        {
            return client.GetFolders(client.PersonalNamespaces[0], StatusItems.None, subscribedOnly);
        }

        /// <summary>Appends the message to the folder; the new item's UID as text, or empty.</summary>
        public static string Append(MailKitImapClient client, string path, MimeMessage message)
        {
            if (message == null)
            {
                throw new ArgumentNullException(nameof(message));
            }
            IMailFolder folder = Find(client, path);
            if (folder == null)
            {
                throw new InvalidOperationException("The IMAP folder does not exist: " + path);
            }
            UniqueId? uid = folder.Append(new AppendRequest(message, MessageFlags.Seen));
            return uid.HasValue ? uid.Value.Id.ToString() : string.Empty;
        }

        /// <summary>Parses RFC 822 text (as written to an .eml file) into a message.</summary>
        public static MimeMessage Parse(string mimeText)
        {
            if (string.IsNullOrEmpty(mimeText))
            {
                throw new ArgumentException("The message text is empty.", nameof(mimeText));
            }
            using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(mimeText)))
            {
                return MimeMessage.Load(stream);
            }
        }

        /// <summary>The server's own text for a failed command, else the exception's message.</summary>
        public static string ServerText(Exception error)
        {
            MailKit.Net.Imap.ImapCommandException command = error as MailKit.Net.Imap.ImapCommandException;
            if (command != null && !string.IsNullOrEmpty(command.ResponseText))
            {
                return command.Response.ToString().ToUpperInvariant() + " " + command.ResponseText;
            }
            return error.Message;
        }
    }
}
