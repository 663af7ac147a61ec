// Stand-in for MailBee.NET's IMAP component (MailBee.ImapMail.Imap, MailBee.Global), written
// from the calls in src/. The licence stays in force and no key is made: no value of
// Global.LicenseKey is a valid key, so `new Imap()` always throws MailBeeLicenseException, as the
// library does without a licence, and the program's own fallback (Aspose ImapClient) runs.
// The session members behind it hand on to MailKit against a real IMAP server (redirect setting
// in TelraNix.Stubs.LocalImap) and, like the library by default, throw MailBeeException on
// failure; the message carries the server's own text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using MailKit;
using TelraNix.Stubs;
using MailKitImapClient = MailKit.Net.Imap.ImapClient;

namespace MailBee
{
    public class MailBeeException : Exception
    {
        public MailBeeException(string message)
            : base(message)
        {
        }

        public MailBeeException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }

    public class MailBeeLicenseException : MailBeeException
    {
        public MailBeeLicenseException(string message)
            : base(message)
        {
        }
    }

    public static class Global
    {
        /// <summary>
        /// The licence key the program sets. It is kept as given; there is no valid key, so a
        /// component created afterwards still refuses to start.
        /// </summary>
        public static string LicenseKey { get; set; }

        internal static MailBeeLicenseException LicenseError()
        {
            if (string.IsNullOrEmpty(LicenseKey))
            {
                return new MailBeeLicenseException("MailBee.NET: no licence key is set.");
            }
            return new MailBeeLicenseException("MailBee.NET: the licence key is not valid.");
        }
    }

    /// <summary>Session log: when enabled, the IMAP conversation is written to Filename.</summary>
    public class Logger
    {
        public bool Enabled { get; set; }

        public string Filename { get; set; }

        /// <summary>Size in bytes past which the log file is started anew; 0 for no limit.</summary>
        public long MaxSize { get; set; }

        internal IProtocolLogger Open()
        {
            if (!this.Enabled || string.IsNullOrEmpty(this.Filename))
            {
                return null;
            }
            FileInfo file = new FileInfo(this.Filename);
            if (this.MaxSize > 0 && file.Exists && file.Length >= this.MaxSize)
            {
                file.Delete();
            }
            if (file.Directory != null)
            {
                file.Directory.Create();
            }
            return new ProtocolLogger(file.FullName, true);
        }
    }
}

namespace MailBee.ImapMail
{
    public class Folder
    {
        internal Folder(string name, char delimiter)
        {
            this.Name = name;
            this.Delimiter = delimiter;
        }

        /// <summary>Full name, levels joined by the server's delimiter.</summary>
        public string Name { get; }

        public char Delimiter { get; }
    }

    public class FolderCollection : IEnumerable<Folder>
    {
        private readonly List<Folder> folders;

        internal FolderCollection(List<Folder> folders)
        {
            this.folders = folders;
        }

        public int Count
        {
            get
            {
                return this.folders.Count;
            }
        }

        public Folder this[int index]
        {
            get
            {
                return this.folders[index];
            }
        }

        public IEnumerator<Folder> GetEnumerator()
        {
            return this.folders.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }

    public class Imap
    {
        private MailKitImapClient client;

        /// <summary>Throws MailBeeLicenseException: there is no valid licence key.</summary>
        public Imap()
        {
            throw Global.LicenseError();
        }

        public Logger Log { get; } = new Logger();

        public bool Connect(string serverName, int port)
        {
            return this.Run("connect to " + serverName, () =>
            {
                LocalImap.Close(this.client);
                this.client = null;
                this.client = LocalImap.Connect(serverName, port, port == 993, 0, this.Log.Open());
            });
        }

        public bool Login(string accountName, string password)
        {
            return this.Run("log in", () => this.Session().Authenticate(accountName ?? string.Empty, password ?? string.Empty));
        }

        public bool SelectFolder(string folderName)
        {
            return this.Run("select " + folderName, () =>
            {
                if (!LocalImap.Select(this.Session(), folderName))
                {
                    throw new MailBeeException("The folder does not exist: " + folderName);
                }
            });
        }

        /// <summary>
        /// Folders whose name matches the mask (IMAP LIST wildcards: '*' any text, '%' any text
        /// within one level), relative to the parent folder when one is given.
        /// </summary>
        public FolderCollection DownloadFolders(bool subscribedOnly, string parentFolderName, string folderNameMask)
        {
            List<Folder> found = new List<Folder>();
            this.Run("list folders", () =>
            {
                foreach (IMailFolder folder in LocalImap.AllFolders(this.Session(), subscribedOnly))
                {
                    if (folder.FullName.Length == 0)
                    {
                        continue;
                    }
                    string pattern = folderNameMask ?? "*";
                    if (!string.IsNullOrEmpty(parentFolderName))
                    {
                        pattern = parentFolderName + folder.DirectorySeparator + pattern;
                    }
                    if (Matches(folder.FullName, pattern, folder.DirectorySeparator))
                    {
                        found.Add(new Folder(folder.FullName, folder.DirectorySeparator));
                    }
                }
            });
            return new FolderCollection(found);
        }

        /// <summary>Creates the folder (and missing parents); a refusal throws with the server's text.</summary>
        public bool CreateFolder(string folderName)
        {
            return this.Run("create " + folderName, () =>
            {
                if (!LocalImap.Create(this.Session(), folderName))
                {
                    throw new MailBeeException("Cannot create " + folderName + ": the folder already exists.");
                }
            });
        }

        public bool DeleteFolder(string folderName)
        {
            return this.Run("delete " + folderName, () =>
            {
                if (!LocalImap.Delete(this.Session(), folderName))
                {
                    throw new MailBeeException("The folder does not exist: " + folderName);
                }
            });
        }

        /// <summary>Appends one message, given as its MIME (.eml) text, to the folder.</summary>
        public bool UploadMessage(string folderName, string mimeText)
        {
            return this.Run("upload to " + folderName, () => LocalImap.Append(this.Session(), folderName, LocalImap.Parse(mimeText)));
        }

        public bool Disconnect()
        {
            bool closed = LocalImap.Close(this.client);
            this.client = null;
            return closed;
        }

        private MailKitImapClient Session()
        {
            if (this.client == null || !this.client.IsConnected)
            {
                throw new MailBeeException("Not connected to an IMAP server.");
            }
            return this.client;
        }

        private bool Run(string what, Action action)
        {
            try
            {
                action();
                return true;
            }
            catch (MailBeeException)
            {
                throw;
            }
            catch (Exception error)
            {
                throw new MailBeeException("Cannot " + what + ": " + LocalImap.ServerText(error), error);
            }
        }

        private static bool Matches(string name, string mask, char delimiter)
        {
            // INBOX is the one name that IMAP compares without regard to case.
            name = NormalInbox(name, delimiter);
            mask = NormalInbox(mask, delimiter);
            StringBuilder regex = new StringBuilder("^");
            foreach (char c in mask)
            {
                if (c == '*')
                {
                    regex.Append(".*");
                }
                else if (c == '%')
                {
                    regex.Append("[^").Append(Regex.Escape(delimiter.ToString())).Append("]*");
                }
                else
                {
                    regex.Append(Regex.Escape(c.ToString()));
                }
            }
            regex.Append('$');
            return Regex.IsMatch(name, regex.ToString(), RegexOptions.CultureInvariant);
        }

        private static string NormalInbox(string name, char delimiter)
        {
            if (name.StartsWith("INBOX", StringComparison.OrdinalIgnoreCase) && (name.Length == 5 || name[5] == delimiter))
            {
                return "INBOX" + name.Substring(5);
            }
            return name;
        }
    }
}
