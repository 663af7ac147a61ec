// Stand-in for Chilkat's IMAP component (Chilkat.Imap), written from the calls in src/: the
// session hands on to MailKit against a real IMAP server (see TelraNix.Stubs.LocalImap for the
// redirect setting). As in the library, results come back as return values, not exceptions;
// LastErrorText says why the last call failed. UnlockComponent runs the trial: it returns true
// for any code, as the library does without a purchased key.
using System;
using TelraNix.Stubs;
using MailKitImapClient = MailKit.Net.Imap.ImapClient;

namespace Chilkat
{
    public class Imap
    {
        private MailKitImapClient client;

        public bool Ssl { get; set; }

        public int Port { get; set; } = 143;

        /// <summary>Why the last call returned false; empty after a success.</summary>
        public string LastErrorText { get; private set; } = string.Empty;

        public bool UnlockComponent(string unlockCode)
        {
            this.LastErrorText = string.Empty;
            return true;
        }

        public bool Connect(string hostname)
        {
            return this.Run(() =>
            {
                LocalImap.Close(this.client);
                this.client = null;
                this.client = LocalImap.Connect(hostname, this.Port, this.Ssl, 0, null);
                return true;
            });
        }

        public bool Login(string login, string password)
        {
            return this.Run(() =>
            {
                this.Session().Authenticate(login ?? string.Empty, password ?? string.Empty);
                return true;
            });
        }

        /// <summary>Creates the mailbox (and missing parents); false if it exists already.</summary>
        public bool CreateMailbox(string mailbox)
        {
            return this.Run(() =>
            {
                if (!LocalImap.Create(this.Session(), mailbox))
                {
                    this.LastErrorText = "Mailbox already exists: " + mailbox;
                    return false;
                }
                return true;
            });
        }

        public bool DeleteMailbox(string mailbox)
        {
            return this.Run(() =>
            {
                if (!LocalImap.Delete(this.Session(), mailbox))
                {
                    this.LastErrorText = "Mailbox does not exist: " + mailbox;
                    return false;
                }
                return true;
            });
        }

        /// <summary>Appends one message, given as its MIME (.eml) text, to the mailbox.</summary>
        public bool AppendMime(string mailbox, string mimeText)
        {
            return this.Run(() =>
            {
                LocalImap.Append(this.Session(), mailbox, LocalImap.Parse(mimeText));
                return true;
            });
        }

        public bool Disconnect()
        {
            this.LastErrorText = string.Empty;
            bool closed = LocalImap.Close(this.client);
            this.client = null;
            if (!closed)
            {
                this.LastErrorText = "Not connected.";
            }
            return closed;
        }

        private MailKitImapClient Session()
        {
            if (this.client == null || !this.client.IsConnected)
            {
                throw new InvalidOperationException("Not connected to an IMAP server.");
            }
            return this.client;
        }

        private bool Run(Func<bool> action)
        {
            this.LastErrorText = string.Empty;
            try
            {
                return action();
            }
            catch (Exception error)
            {
                this.LastErrorText = LocalImap.ServerText(error);
                return false;
            }
        }
    }
}
