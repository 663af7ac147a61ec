// Stand-in for Aspose.Email's mail clients, written from the calls in src/:
// - Aspose.Email.Clients.Imap.ImapClient hands on to MailKit against a real IMAP server (the
//   redirect setting is in TelraNix.Stubs.LocalImap). It connects and signs in on first use.
// - Aspose.Email.Clients.Exchange(.WebService): EWS client. No Exchange server can be had, so a
//   plain stand-in keeps each mailbox as a folder tree on this machine, under the folder that
//   TELRANIX_EWS_ROOT names (default <temp>/TelraNix-EWS): mailbox = <root>/<address>, folder =
//   sub-folder, item = .eml file. Sign-in is a plain stand-in too: any non-empty user and
//   password are accepted, no sign-in service is asked. Runs unlicensed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using Aspose.Email.PersonalInfo;
using MimeKit;
using TelraNix.Stubs;
using MailKitImapClient = MailKit.Net.Imap.ImapClient;

namespace Aspose.Email.Clients.Imap
{
    public class ImapFolderInfo
    {
        internal ImapFolderInfo(string name)
        {
            this.Name = name;
        }

        public string Name { get; }
    }

    public class ImapClient : IDisposable
    {
        private readonly string host;
        private readonly int port;
        private readonly string username;
        private readonly string password;
        private MailKitImapClient client;
        private int timeout = 100000;

        public ImapClient(string host, int port, string username, string password)
        {
            this.host = host;
            this.port = port;
            this.username = username;
            this.password = password;
        }

        /// <summary>Time limit of each server operation, in milliseconds.</summary>
        public int Timeout
        {
            get
            {
                return this.timeout;
            }
            set
            {
                this.timeout = value;
                if (this.client != null && value > 0)
                {
                    this.client.Timeout = value;
                }
            }
        }

        /// <summary>Time limit for connecting and signing in, in milliseconds.</summary>
        public int ConnectionTimeout { get; set; } = 100000;

        /// <summary>The folder's information; throws when it does not exist.</summary>
        public ImapFolderInfo GetFolderInfo(string folderName)
        {
            MailKit.IMailFolder folder = LocalImap.Find(this.Session(), folderName);
            if (folder == null)
            {
                throw new InvalidOperationException("The IMAP folder does not exist: " + folderName);
            }
            return new ImapFolderInfo(folder.FullName);
        }

        public bool ExistFolder(string folderName)
        {
            return LocalImap.Find(this.Session(), folderName) != null;
        }

        /// <summary>Creates the folder (and missing parents); throws if it exists or the server refuses.</summary>
        public void CreateFolder(string folderName)
        {
            if (!LocalImap.Create(this.Session(), folderName))
            {
                throw new InvalidOperationException("The IMAP folder already exists: " + folderName);
            }
        }

        /// <summary>Deletes the folder; throws if it does not exist or the server refuses.</summary>
        public void DeleteFolder(string folderName)
        {
            if (!LocalImap.Delete(this.Session(), folderName))
            {
                throw new InvalidOperationException("The IMAP folder does not exist: " + folderName);
            }
        }

        /// <summary>Appends a message given as its MIME (.eml) text; returns the new item's UID.</summary>
        public string AppendMessage(string folderName, string emlText)
        {
            return LocalImap.Append(this.Session(), folderName, LocalImap.Parse(emlText));
        }

        public void Dispose()
        {
            LocalImap.Close(this.client);
            this.client = null;
        }

        private MailKitImapClient Session()
        {
            if (this.client != null && this.client.IsConnected)
            {
                return this.client;
            }
            LocalImap.Close(this.client);
            this.client = null;
            MailKitImapClient opened = LocalImap.Connect(this.host, this.port, this.port == 993, this.ConnectionTimeout, null);
            try
            {
                opened.Authenticate(this.username ?? string.Empty, this.password ?? string.Empty);
                if (this.timeout > 0)
                {
                    opened.Timeout = this.timeout;
                }
            }
            catch
            {
                LocalImap.Close(opened);
                throw;
            }
            this.client = opened;
            return opened;
        }
    }
}

namespace Aspose.Email.Clients.Exchange
{
    public class ExchangeMailboxInfo
    {
        internal ExchangeMailboxInfo(string rootUri)
        {
            this.RootUri = rootUri;
        }

        /// <summary>URI of the mailbox's top folder.</summary>
        public string RootUri { get; }
    }

    public class ExchangeFolderInfo
    {
        internal ExchangeFolderInfo(string uri, string displayName)
        {
            this.Uri = uri;
            this.DisplayName = displayName;
        }

        public string Uri { get; }

        public string DisplayName { get; }
    }
}

namespace Aspose.Email.Clients.Exchange.WebService
{
    using Aspose.Email.Clients.Exchange;

    public enum ItemChoice
    {
        SmtpAddress
    }

    public interface IEWSClient
    {
        bool UseSlashAsFolderSeparator { get; set; }

        ExchangeMailboxInfo GetMailboxInfo();

        ExchangeMailboxInfo GetMailboxInfo(string mailboxAddress);

        Contact[] GetMailboxes();

        ExchangeFolderInfo GetFolderInfo(string folderUri);

        ExchangeFolderInfo CreateFolder(string parentFolderUri, string folderName);

        bool FolderExists(string parentFolderUri, string folderName, out ExchangeFolderInfo folderInfo);

        void ImpersonateUser(ItemChoice itemChoice, string address);

        string AppendMessage(string folderUri, MailMessage message);
    }

    public static class EWSClient
    {
        public const string RootVariable = "TELRANIX_EWS_ROOT";

        /// <summary>
        /// The real Aspose client reaches the Exchange web service at the given address and has the
        /// server check the credentials. This stub never contacts mailboxUri. It only checks that
        /// the address is an absolute http or https URI with a host.
        /// </summary>
        public static IEWSClient GetEWSClient(string mailboxUri, NetworkCredential credentials)
        {
            if (credentials == null)
            {
                throw new ArgumentNullException(nameof(credentials));
            }
            return GetEWSClient(mailboxUri, credentials.UserName, credentials.Password, credentials.Domain);
        }

        /// <summary>
        /// Signs in (any non-empty user and password) and opens the user's mailbox, making it on
        /// first sign-in. The address is the user name, or user@domain when the name has no '@'.
        /// </summary>
        public static IEWSClient GetEWSClient(string mailboxUri, string username, string password, string domain)
        {
            Uri service;
            if (!Uri.TryCreate(mailboxUri, UriKind.Absolute, out service)
                || (service.Scheme != Uri.UriSchemeHttps && service.Scheme != Uri.UriSchemeHttp)
                || service.Host.Length == 0)
            {
                throw new ArgumentException("Not a web service address: " + mailboxUri, nameof(mailboxUri));
            }
            string user = (username ?? string.Empty).Trim();
            if (user.Length == 0 || string.IsNullOrEmpty(password))
            {
                throw new UnauthorizedAccessException("The user name and password must not be empty.");
            }
            string address = user;
            if (address.IndexOf('@') < 0 && !string.IsNullOrWhiteSpace(domain))
            {
                address = address + "@" + domain.Trim();
            }
            return new LocalEwsClient(Root(), address);
        }

        internal static string Root()
        {
            string root = Environment.GetEnvironmentVariable(RootVariable);
            if (string.IsNullOrWhiteSpace(root))
            {
                root = Path.Combine(Path.GetTempPath(), "TelraNix-EWS");
            }
            root = Path.GetFullPath(root);
            Directory.CreateDirectory(root);
            return root;
        }
    }

    /// <summary>The folder-tree mailbox store behind IEWSClient.</summary>
    internal class LocalEwsClient : IEWSClient
    {
        private readonly string root;
        private string currentAddress;

        public LocalEwsClient(string root, string address)
        {
            this.root = root;
            this.currentAddress = address;
            Directory.CreateDirectory(this.MailboxPath(address));
        }

        public bool UseSlashAsFolderSeparator { get; set; }

        public ExchangeMailboxInfo GetMailboxInfo()
        {
            return this.GetMailboxInfo(this.currentAddress);
        }

        public ExchangeMailboxInfo GetMailboxInfo(string mailboxAddress)
        {
            string path = this.ExistingMailbox(mailboxAddress);
            return new ExchangeMailboxInfo(ToUri(path));
        }

        /// <summary>Every mailbox under the root, as a contact with its address.</summary>
        public Contact[] GetMailboxes()
        {
            // The real client returns the mailboxes known to the Exchange server. This stub lists
            // the folder names under its local root that contain '@', sorted without regard to
            // case. It turns each one into a contact whose name is the part before the '@'.
            List<Contact> mailboxes = new List<Contact>();
            string[] folders = Directory.GetDirectories(this.root);
            Array.Sort(folders, StringComparer.OrdinalIgnoreCase);
            foreach (string folder in folders)
            {
                string address = Unescape(Path.GetFileName(folder));
                if (address.IndexOf('@') < 0)
                {
                    continue;
                }
                mailboxes.Add(LocalContacts.Make(address.Substring(0, address.IndexOf('@')), address));
            }
            return mailboxes.ToArray();
        }

        public ExchangeFolderInfo GetFolderInfo(string folderUri)
        {
            string path = this.FolderPath(folderUri);
            if (!Directory.Exists(path))
            {
                throw new DirectoryNotFoundException("The folder does not exist: " + folderUri);
            }
            return this.Info(path);
        }

        /// <summary>Creates the folder under the parent; throws if it exists already.</summary>
        public ExchangeFolderInfo CreateFolder(string parentFolderUri, string folderName)
        {
            string parent = this.GetFolderPathChecked(parentFolderUri);
            string[] names = this.SplitName(folderName);
            for (int i = 0; i < names.Length; i++)
            {
                parent = Path.Combine(parent, Escape(names[i]));
                if (Directory.Exists(parent))
                {
                    if (i == names.Length - 1)
                    {
                        throw new IOException("The folder already exists: " + folderName);
                    }
                }
                else
                {
                    Directory.CreateDirectory(parent);
                }
            }
            return this.Info(parent);
        }

        public bool FolderExists(string parentFolderUri, string folderName, out ExchangeFolderInfo folderInfo)
        {
            folderInfo = null;
            string path = this.GetFolderPathChecked(parentFolderUri);
            foreach (string name in this.SplitName(folderName))
            {
                path = Path.Combine(path, Escape(name));
            }
            if (!Directory.Exists(path))
            {
                return false;
            }
            folderInfo = this.Info(path);
            return true;
        }

        /// <summary>Later calls without an address work on this user's mailbox, which must exist.</summary>
        public void ImpersonateUser(ItemChoice itemChoice, string address)
        {
            // The real client makes later requests act as the named user on the server. Here
            // impersonation only switches which local mailbox folder GetMailboxInfo() uses, and it
            // throws unless that folder already exists.
            if (itemChoice != ItemChoice.SmtpAddress)
            {
                throw new NotSupportedException("Only an SMTP address can name the user.");
            }
            this.ExistingMailbox(address);
            this.currentAddress = address.Trim();
        }

        /// <summary>Stores the message as a new .eml item in the folder; returns the item's URI.</summary>
        public string AppendMessage(string folderUri, MailMessage message)
        {
            // The real client stores the message on the Exchange server and returns that item's
            // URI. This stub writes a new .eml file named from the UTC time and a GUID, and
            // returns that file's file: URI.
            if (message == null)
            {
                throw new ArgumentNullException(nameof(message));
            }
            string folder = this.GetFolderPathChecked(folderUri);
            string file = NewItemPath(folder);
            message.Mime.WriteTo(file);
            return ToUri(file);
        }

        private static string NewItemPath(string folder)
        {
            return Path.Combine(folder, DateTime.UtcNow.ToString("yyyyMMddHHmmssfff") + "-" + Guid.NewGuid().ToString("N") + ".eml");
        }

        private string MailboxPath(string address)
        {
            if (string.IsNullOrWhiteSpace(address))
            {
                throw new ArgumentException("No mailbox address was given.", nameof(address));
            }
            return Path.Combine(this.root, Escape(address.Trim().ToLowerInvariant()));
        }

        private string ExistingMailbox(string address)
        {
            string path = this.MailboxPath(address);
            if (!Directory.Exists(path))
            {
                throw new DirectoryNotFoundException("There is no mailbox for " + address);
            }
            return path;
        }

        private string GetFolderPathChecked(string folderUri)
        {
            string path = this.FolderPath(folderUri);
            if (!Directory.Exists(path))
            {
                throw new DirectoryNotFoundException("The folder does not exist: " + folderUri);
            }
            return path;
        }

        /// <summary>The folder a URI names; it must lie inside a mailbox under the root.</summary>
        private string FolderPath(string folderUri)
        {
            Uri uri;
            if (string.IsNullOrEmpty(folderUri) || !Uri.TryCreate(folderUri, UriKind.Absolute, out uri) || !uri.IsFile)
            {
                throw new ArgumentException("Not a folder URI of this store: " + folderUri, nameof(folderUri));
            }
            string path = Path.GetFullPath(uri.LocalPath).TrimEnd(Path.DirectorySeparatorChar);
            string prefix = this.root.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            if (!path.StartsWith(prefix, StringComparison.Ordinal))
            {
                throw new ArgumentException("Not a folder URI of this store: " + folderUri, nameof(folderUri));
            }
            return path;
        }

        /// <summary>A folder path's levels: split at '\', and at '/' too with UseSlashAsFolderSeparator.</summary>
        private string[] SplitName(string folderName)
        {
            if (string.IsNullOrEmpty(folderName))
            {
                throw new ArgumentException("No folder name was given.", nameof(folderName));
            }
            string[] names = folderName.Split(this.UseSlashAsFolderSeparator ? new[] { '\\', '/' } : new[] { '\\' });
            foreach (string name in names)
            {
                if (name.Length == 0 || name == "." || name == "..")
                {
                    throw new ArgumentException("Not a folder name: " + folderName, nameof(folderName));
                }
            }
            return names;
        }

        private ExchangeFolderInfo Info(string path)
        {
            return new ExchangeFolderInfo(ToUri(path), Unescape(Path.GetFileName(path)));
        }

        private static string ToUri(string path)
        {
            return new Uri(path).AbsoluteUri;
        }

        /// <summary>A name as one file-system level: characters no file system takes become %XX.</summary>
        private static string Escape(string name)
        {
            StringBuilder escaped = new StringBuilder();
            foreach (char c in name)
            {
                if (c == '%' || c < ' ' || "\\/:*?\"<>|".IndexOf(c) >= 0)
                {
                    escaped.Append('%').Append(((int)c).ToString("X2"));
                }
                else
                {
                    escaped.Append(c);
                }
            }
            return escaped.ToString();
        }

        private static string Unescape(string name)
        {
            return Uri.UnescapeDataString(name);
        }
    }
}
