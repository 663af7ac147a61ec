// Stand-in for Aspose.Email's PST/OST API (Aspose.Email.Storage.Pst): own code written from the
// callers. A store (.pst or .ost alike) is a zip archive:
//
//   - each folder of the zip is a folder of the store; the zip's top level is the store's root
//     folder (DisplayName "", ContainerClass "");
//   - each "*.eml" entry is one item of the folder it sits in, an RFC 822 message (see
//     Aspose.Email.Mapi.cs for the X-Mapi-... headers that carry the item kind and properties);
//     other files are not items and are left alone;
//   - an optional entry "<folder>/.folder" holds "ContainerClass: <class>" (IPF.Note when
//     absent; IPF.Contact and IPF.Appointment make the folder's items, when they carry no
//     X-Mapi-Message-Class header, read as IPM.Contact / IPM.Appointment);
//   - an optional entry ".store" at the top holds "DisplayName: <name>".
//
// So a store is made by zipping a folder tree of .eml files (e.g. `cd tree && zip -r ../in.pst .`).
// PersonalStorage.Create writes the same format: folders as directory entries plus ".folder",
// items as "<folder>/000001.eml", "000002.eml", ... . A created store streams every entry to disk
// as it is added (so its file size grows while it is written) and its items can be read back
// only after it is disposed and opened again with FromFile. A store opened with FromFile that
// gets new folders or items keeps them in memory and adds them to the file on Dispose.
// Folder names compare without regard to case.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using Aspose.Email.Mapi;
using MimeKit;

namespace Aspose.Email.Storage.Pst
{
    public enum FileFormatVersion
    {
        Unicode,
    }

    public class MessageStore
    {
        private readonly PersonalStorage storage;

        internal MessageStore(PersonalStorage storage)
        {
            this.storage = storage;
        }

        public void ChangeDisplayName(string displayName)
        {
            if (string.IsNullOrEmpty(displayName))
            {
                throw new ArgumentException("A display name is required.", nameof(displayName));
            }
            this.storage.SetDisplayName(displayName);
        }
    }

    public sealed class PersonalStorage : IDisposable
    {
        internal const string FolderEntry = ".folder";
        internal const string StoreEntry = ".store";

        private readonly string path;
        private readonly bool created;
        private readonly List<KeyValuePair<string, byte[]>> pending = new List<KeyValuePair<string, byte[]>>();
        private FileStream stream;
        private ZipArchive archive;
        private string displayName;
        private bool disposed;

        private PersonalStorage(string path, bool created)
        {
            this.path = path;
            this.created = created;
            this.RootFolder = new FolderInfo(this, string.Empty, string.Empty, string.Empty);
            this.Store = new MessageStore(this);
        }

        public FolderInfo RootFolder { get; }

        public MessageStore Store { get; }

        /// <summary>Opens a store; throws when the file is missing or is not a zip archive.</summary>
        public static PersonalStorage FromFile(string path)
        {
            path = StandIn.Paths.Native(path);
            var storage = new PersonalStorage(path, false);
            storage.stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
            try
            {
                storage.archive = new ZipArchive(storage.stream, ZipArchiveMode.Read);
                storage.Load();
            }
            catch
            {
                storage.archive?.Dispose();
                storage.stream.Dispose();
                throw;
            }
            return storage;
        }

        /// <summary>Creates a new, empty store; throws when the file exists.</summary>
        public static PersonalStorage Create(string path, FileFormatVersion version)
        {
            path = StandIn.Paths.Native(path);
            var storage = new PersonalStorage(path, true);
            storage.stream = new FileStream(path, FileMode.CreateNew, FileAccess.ReadWrite, FileShare.Read);
            storage.archive = new ZipArchive(storage.stream, ZipArchiveMode.Create);
            return storage;
        }

        /// <summary>Reads one item of this store as a MapiMessage.</summary>
        public MapiMessage ExtractMessage(MessageInfo messageInfo)
        {
            if (messageInfo == null)
            {
                throw new ArgumentNullException(nameof(messageInfo));
            }
            this.CheckOpen();
            if (messageInfo.Folder.Storage != this)
            {
                throw new ArgumentException("The item belongs to another store.", nameof(messageInfo));
            }
            MimeMessage mime;
            if (messageInfo.Entry != null)
            {
                using (Stream entry = messageInfo.Entry.Open())
                {
                    mime = MimeMessage.Load(entry);
                }
            }
            else if (messageInfo.Data != null)
            {
                using (var data = new MemoryStream(messageInfo.Data))
                {
                    mime = MimeMessage.Load(data);
                }
            }
            else
            {
                throw new InvalidOperationException("Items of a store being created can be read after it is disposed and opened again with FromFile.");
            }
            if (!mime.Headers.Contains(MapiMessage.ClassHeader) && messageInfo.MessageClass != "IPM.Note")
            {
                mime.Headers.Add(MapiMessage.ClassHeader, messageInfo.MessageClass);
            }
            return new MapiMessage(mime);
        }

        /// <summary>Closes the file, first adding what was added to a store opened with FromFile.</summary>
        public void Dispose()
        {
            if (this.disposed)
            {
                return;
            }
            this.disposed = true;
            if (this.created && this.displayName != null)
            {
                WriteEntry(this.archive, StoreEntry, StoreText(this.displayName));
            }
            this.archive.Dispose();
            this.stream.Dispose();
            if (!this.created && (this.pending.Count > 0 || this.displayName != null))
            {
                using (var file = new FileStream(this.path, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                using (var update = new ZipArchive(file, ZipArchiveMode.Update))
                {
                    if (this.displayName != null)
                    {
                        update.GetEntry(StoreEntry)?.Delete();
                        WriteEntry(update, StoreEntry, StoreText(this.displayName));
                    }
                    foreach (KeyValuePair<string, byte[]> entry in this.pending)
                    {
                        WriteEntry(update, entry.Key, entry.Value);
                    }
                }
            }
        }

        internal void SetDisplayName(string name)
        {
            this.CheckOpen();
            this.displayName = name;
        }

        /// <summary>Adds an entry: at once to a created store, on Dispose to an opened one. Null data makes a directory entry.</summary>
        internal void AddEntry(string name, byte[] data)
        {
            this.CheckOpen();
            if (this.created)
            {
                WriteEntry(this.archive, name, data);
            }
            else
            {
                this.pending.Add(new KeyValuePair<string, byte[]>(name, data));
            }
        }

        internal bool Created => this.created;

        internal void CheckOpen()
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException(nameof(PersonalStorage));
            }
        }

        private static byte[] StoreText(string name)
        {
            return Encoding.UTF8.GetBytes("DisplayName: " + name + "\r\n");
        }

        private static void WriteEntry(ZipArchive zip, string name, byte[] data)
        {
            ZipArchiveEntry entry = zip.CreateEntry(name);
            using (Stream output = entry.Open())
            {
                if (data != null)
                {
                    output.Write(data, 0, data.Length);
                }
            }
        }

        private void Load()
        {
            foreach (ZipArchiveEntry entry in this.archive.Entries)
            {
                string name = entry.FullName.Replace('\\', '/');
                if (name.EndsWith("/", StringComparison.Ordinal))
                {
                    this.FolderAt(name);
                    continue;
                }
                int slash = name.LastIndexOf('/');
                FolderInfo folder = this.FolderAt(slash < 0 ? string.Empty : name.Substring(0, slash + 1));
                string file = name.Substring(slash + 1);
                if (file == FolderEntry)
                {
                    string containerClass = ReadValue(entry, "ContainerClass");
                    if (!string.IsNullOrEmpty(containerClass) && folder != this.RootFolder)
                    {
                        folder.ContainerClass = containerClass;
                    }
                }
                else if (file.EndsWith(".eml", StringComparison.OrdinalIgnoreCase))
                {
                    folder.AddItem(new MessageInfo(folder, name) { Entry = entry });
                }
            }
        }

        /// <summary>The folder for a zip directory path ("" or "a/b/"), made on the way when missing.</summary>
        private FolderInfo FolderAt(string directory)
        {
            FolderInfo folder = this.RootFolder;
            foreach (string part in directory.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                FolderInfo child = folder.GetSubFolder(part);
                if (child == null)
                {
                    child = new FolderInfo(this, folder.ZipPath + part + "/", part, "IPF.Note");
                    folder.SubFolders.Add(child);
                }
                folder = child;
            }
            return folder;
        }

        private static string ReadValue(ZipArchiveEntry entry, string key)
        {
            using (var reader = new StreamReader(entry.Open(), Encoding.UTF8))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    int colon = line.IndexOf(':');
                    if (colon > 0 && line.Substring(0, colon).Trim().Equals(key, StringComparison.OrdinalIgnoreCase))
                    {
                        return line.Substring(colon + 1).Trim();
                    }
                }
            }
            return null;
        }
    }

    public class FolderInfo
    {
        private readonly HashSet<string> itemNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        private readonly List<MessageInfo> items = new List<MessageInfo>();
        private int nextItem = 1;

        internal FolderInfo(PersonalStorage storage, string zipPath, string displayName, string containerClass)
        {
            this.Storage = storage;
            this.ZipPath = zipPath;
            this.DisplayName = displayName;
            this.ContainerClass = containerClass;
        }

        public string DisplayName { get; }

        /// <summary>IPF.Note, IPF.Contact, IPF.Appointment, ...; "" for the root folder.</summary>
        public string ContainerClass { get; internal set; }

        /// <summary>The number of items directly in this folder.</summary>
        public int ContentCount => this.items.Count;

        public bool HasSubFolders => this.SubFolders.Count > 0;

        internal PersonalStorage Storage { get; }

        internal string ZipPath { get; }

        internal List<FolderInfo> SubFolders { get; } = new List<FolderInfo>();

        public FolderInfoCollection GetSubFolders()
        {
            var result = new FolderInfoCollection();
            result.AddRange(this.SubFolders);
            return result;
        }

        /// <summary>The direct subfolder of that name, null when there is none.</summary>
        public FolderInfo GetSubFolder(string name)
        {
            foreach (FolderInfo folder in this.SubFolders)
            {
                if (string.Equals(folder.DisplayName, name, StringComparison.OrdinalIgnoreCase))
                {
                    return folder;
                }
            }
            return null;
        }

        public FolderInfo AddSubFolder(string name)
        {
            return this.AddSubFolder(name, "IPF.Note");
        }

        /// <summary>Adds a subfolder; throws on an empty name, a name with '/', or a name already present.</summary>
        public FolderInfo AddSubFolder(string name, string containerClass)
        {
            if (string.IsNullOrEmpty(name) || name.IndexOf('/') >= 0)
            {
                throw new ArgumentException("A folder name is required and may not contain '/'.", nameof(name));
            }
            if (string.IsNullOrEmpty(containerClass))
            {
                throw new ArgumentException("A container class is required.", nameof(containerClass));
            }
            this.Storage.CheckOpen();
            if (this.GetSubFolder(name) != null)
            {
                throw new InvalidOperationException("The folder '" + name + "' already exists.");
            }
            var folder = new FolderInfo(this.Storage, this.ZipPath + name + "/", name, containerClass);
            this.Storage.AddEntry(folder.ZipPath, null);
            this.Storage.AddEntry(folder.ZipPath + PersonalStorage.FolderEntry, Encoding.UTF8.GetBytes("ContainerClass: " + containerClass + "\r\n"));
            this.SubFolders.Add(folder);
            return folder;
        }

        /// <summary>The items directly in this folder.</summary>
        public MessageInfoCollection GetContents()
        {
            var result = new MessageInfoCollection();
            result.AddRange(this.items);
            return result;
        }

        /// <summary>Adds an item (message, contact, calendar entry) as the folder's next .eml entry.</summary>
        public void AddMessage(MapiMessage message)
        {
            if (message == null)
            {
                throw new ArgumentNullException(nameof(message));
            }
            this.Storage.CheckOpen();
            string name;
            do
            {
                name = this.ZipPath + this.nextItem.ToString("D6") + ".eml";
                this.nextItem++;
            }
            while (this.itemNames.Contains(name));
            byte[] data;
            using (var buffer = new MemoryStream())
            {
                message.Mime.WriteTo(buffer);
                data = buffer.ToArray();
            }
            this.Storage.AddEntry(name, data);
            var info = new MessageInfo(this, name)
            {
                Data = this.Storage.Created ? null : data,
            };
            info.SetHeaders(message.Subject, message.Mime.Headers[MapiMessage.ClassHeader] ?? this.DefaultMessageClass);
            this.AddItem(info);
        }

        internal void AddItem(MessageInfo item)
        {
            this.itemNames.Add(item.EntryId);
            this.items.Add(item);
        }

        /// <summary>The item class for items without X-Mapi-Message-Class.</summary>
        internal string DefaultMessageClass
        {
            get
            {
                if (this.ContainerClass.StartsWith("IPF.Contact", StringComparison.OrdinalIgnoreCase))
                {
                    return "IPM.Contact";
                }
                if (this.ContainerClass.StartsWith("IPF.Appointment", StringComparison.OrdinalIgnoreCase))
                {
                    return "IPM.Appointment";
                }
                return "IPM.Note";
            }
        }
    }

    public class FolderInfoCollection : List<FolderInfo>
    {
    }

    /// <summary>One item of a folder, as listed by GetContents; its headers are read when first asked for.</summary>
    public class MessageInfo
    {
        private string subject;
        private string messageClass;

        internal MessageInfo(FolderInfo folder, string entryId)
        {
            this.Folder = folder;
            this.EntryId = entryId;
        }

        /// <summary>The item's path inside the store, e.g. "Inbox/000001.eml".</summary>
        public string EntryId { get; }

        public string Subject
        {
            get
            {
                this.ReadHeaders();
                return this.subject;
            }
        }

        public string MessageClass
        {
            get
            {
                this.ReadHeaders();
                return this.messageClass;
            }
        }

        internal FolderInfo Folder { get; }

        internal ZipArchiveEntry Entry { get; set; }

        internal byte[] Data { get; set; }

        internal void SetHeaders(string subject, string messageClass)
        {
            this.subject = subject ?? string.Empty;
            this.messageClass = messageClass;
        }

        private void ReadHeaders()
        {
            if (this.messageClass != null)
            {
                return;
            }
            this.Folder.Storage.CheckOpen();
            HeaderList headers;
            using (Stream entry = this.Entry != null ? this.Entry.Open() : new MemoryStream(this.Data))
            {
                headers = HeaderList.Load(entry);
            }
            this.SetHeaders(headers[HeaderId.Subject], headers[MapiMessage.ClassHeader] ?? this.Folder.DefaultMessageClass);
        }
    }

    public class MessageInfoCollection : List<MessageInfo>
    {
    }
}
