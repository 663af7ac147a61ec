// Stand-in for the Lotus Notes / Domino COM classes (Domino.NotesSession and friends), written
// from the calls in src/. Notes is a host program that is not here, so this is a plain stand-in:
// the Notes data directory is the folder that TELRANIX_NOTES_DATA names (default
// <temp>/TelraNix-Notes); a database is a folder on disk (a relative file name is taken inside the
// data directory), each document one text file in it, the access list the file "acl.txt", a Notes
// folder a subfolder ("Parent\Child" nested) holding the documents put in it.
// Servers are not served: only the local one ("") can be named. Errors are COMExceptions, as the
// COM classes give them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace Domino
{
    public enum ACLLEVEL
    {
        ACLLEVEL_NOACCESS = 0,
        ACLLEVEL_DEPOSITOR = 1,
        ACLLEVEL_READER = 2,
        ACLLEVEL_AUTHOR = 3,
        ACLLEVEL_EDITOR = 4,
        ACLLEVEL_DESIGNER = 5,
        ACLLEVEL_MANAGER = 6
    }

    public enum EMBED_TYPE
    {
        EMBED_ATTACHMENT = 1454
    }

    /// <summary>Declared by the program as a list element; it reads no member.</summary>
    public class FolderInfoClass
    {
    }

    public class NotesSession
    {
        public const string DataVariable = "TELRANIX_NOTES_DATA";

        private string dataDirectory;

        /// <summary>Opens the session with the current ID; the stand-in has no ID password.</summary>
        public void Initialize(string password)
        {
            string data = Environment.GetEnvironmentVariable(DataVariable);
            if (string.IsNullOrWhiteSpace(data))
            {
                data = Path.Combine(Path.GetTempPath(), "TelraNix-Notes");
            }
            this.dataDirectory = Path.GetFullPath(data);
            Directory.CreateDirectory(this.dataDirectory);
        }

        public string NotesVersion
        {
            get
            {
                this.Data();
                return "Release 9.0.1";
            }
        }

        /// <summary>
        /// The database at this file name. One that is not on disk comes back unopened
        /// (IsOpen false), as the COM class gives it.
        /// </summary>
        public NotesDatabase GetDatabase(string server, string dbFile, bool createOnFail)
        {
            NotesDatabase.CheckServer(server);
            return new NotesDatabase(this.Data(), NotesDatabase.Resolve(this.Data(), dbFile));
        }

        private string Data()
        {
            if (this.dataDirectory == null)
            {
                throw new COMException("Notes: the session has not been initialized.");
            }
            return this.dataDirectory;
        }
    }

    public class NotesSessionClass : NotesSession
    {
    }

    public class NotesDatabase
    {
        private const string AclFile = "acl.txt";

        private readonly string dataDirectory;

        internal NotesDatabase(string dataDirectory, string path)
        {
            this.dataDirectory = dataDirectory;
            this.FilePath = path;
        }

        /// <summary>Full path of the database folder (or template file).</summary>
        public string FilePath { get; }

        public bool IsOpen
        {
            get
            {
                return Directory.Exists(this.FilePath) || File.Exists(this.FilePath);
            }
        }

        /// <summary>
        /// Makes a new database at this file name from this template: the template's documents
        /// are copied in (a template that is a single file gives an empty database). Fails when
        /// the template is not open or the new database exists already. The size limit is not kept.
        /// </summary>
        public NotesDatabase CreateFromTemplate(string server, string dbFile, bool inherit, int maxSize)
        {
            CheckServer(server);
            if (!this.IsOpen)
            {
                throw new COMException("Notes: database " + this.FilePath + " has not been opened yet.");
            }
            string target = Resolve(this.dataDirectory, dbFile);
            if (Directory.Exists(target) || File.Exists(target))
            {
                throw new COMException("Notes: database " + target + " already exists.");
            }
            Directory.CreateDirectory(target);
            if (Directory.Exists(this.FilePath))
            {
                foreach (string file in Directory.GetFiles(this.FilePath))
                {
                    File.Copy(file, Path.Combine(target, Path.GetFileName(file)));
                }
            }
            return new NotesDatabase(this.dataDirectory, target);
        }

        /// <summary>Sets the access level of a name in the database's access list (acl.txt).</summary>
        public void GrantAccess(string name, ACLLEVEL level)
        {
            string folder = this.OpenFolder();
            if (string.IsNullOrWhiteSpace(name))
            {
                throw new COMException("Notes: no name was given for the access list.");
            }
            string acl = Path.Combine(folder, AclFile);
            SortedDictionary<string, string> entries = new SortedDictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            if (File.Exists(acl))
            {
                foreach (string line in File.ReadAllLines(acl))
                {
                    int equals = line.LastIndexOf('=');
                    if (equals > 0)
                    {
                        entries[line.Substring(0, equals)] = line.Substring(equals + 1);
                    }
                }
            }
            entries[name.Trim()] = level.ToString();
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> entry in entries)
            {
                lines.Add(entry.Key + "=" + entry.Value);
            }
            File.WriteAllLines(acl, lines.ToArray(), new UTF8Encoding(false));
        }

        /// <summary>A new, unsaved document of this database.</summary>
        public NotesDocument CreateDocument()
        {
            return new NotesDocument(this.OpenFolder());
        }

        /// <summary>Makes the Notes folder (and the folders of its "Parent\Child" path) unless it exists.</summary>
        public void EnableFolder(string folderName)
        {
            Directory.CreateDirectory(NotesDocument.FolderPath(this.OpenFolder(), folderName));
        }

        internal string OpenFolder()
        {
            if (!Directory.Exists(this.FilePath))
            {
                throw new COMException("Notes: database " + this.FilePath + " has not been opened yet.");
            }
            return this.FilePath;
        }

        internal static void CheckServer(string server)
        {
            if (!string.IsNullOrWhiteSpace(server))
            {
                throw new COMException("Notes: server " + server + " is not responding.");
            }
        }

        /// <summary>A file name as a full path: as it is when rooted, else inside the data directory.</summary>
        internal static string Resolve(string dataDirectory, string dbFile)
        {
            if (string.IsNullOrWhiteSpace(dbFile))
            {
                throw new COMException("Notes: no database file name was given.");
            }
            string path = StandIn.Paths.Native(dbFile.Trim());
            if (!Path.IsPathRooted(path))
            {
                path = Path.Combine(dataDirectory, path);
            }
            return Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar);
        }
    }

    /// <summary>
    /// A document: named items, saved as one text file "&lt;UniversalID&gt;.txt" in the database
    /// folder (or the Notes folder it was put in), one "Name: value" line per item; a value of several lines goes on in lines that
    /// start with a space, a list value has one line per entry. Attached files are "$FILE" items;
    /// their content lies in the folder "&lt;UniversalID&gt;" beside the document's file.
    /// </summary>
    public class NotesDocument
    {
        private readonly string database;
        private readonly List<KeyValuePair<string, object>> items = new List<KeyValuePair<string, object>>();
        private readonly SortedDictionary<string, byte[]> attachments = new SortedDictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);
        private string folder;

        internal NotesDocument(string folder)
        {
            this.database = folder;
            this.folder = folder;
            this.UniversalID = Guid.NewGuid().ToString("N").ToUpperInvariant();
        }

        public string UniversalID { get; }

        /// <summary>Sets the item to the value (text, number, date, or a list of them), replacing any earlier value.</summary>
        public void ReplaceItemValue(string itemName, object value)
        {
            if (string.IsNullOrWhiteSpace(itemName) || itemName.IndexOfAny(new[] { ':', '\r', '\n' }) >= 0)
            {
                throw new COMException("Notes: not an item name: " + itemName);
            }
            this.items.RemoveAll(item => string.Equals(item.Key, itemName, StringComparison.OrdinalIgnoreCase));
            this.items.Add(new KeyValuePair<string, object>(itemName, value));
        }

        /// <summary>A rich text item of this document, replacing any earlier item of that name.</summary>
        public NotesRichTextItem CreateRichTextItem(string name)
        {
            NotesRichTextItem item = new NotesRichTextItem(this);
            this.ReplaceItemValue(name, item);
            return item;
        }

        internal void Attach(string source)
        {
            string path = StandIn.Paths.Native(source);
            if (!File.Exists(path))
            {
                throw new COMException("Notes: file not found: " + source);
            }
            this.attachments[Path.GetFileName(path)] = File.ReadAllBytes(path);
        }

        /// <summary>
        /// Moves the saved document into the Notes folder, made first when createOnFail is set.
        /// An unsaved document stays where it is, as Notes leaves it without an error.
        /// </summary>
        public void PutInFolder(string folderName, bool createOnFail)
        {
            string file = Path.Combine(this.folder, this.UniversalID + ".txt");
            string target = FolderPath(this.database, folderName);
            if (!File.Exists(file) || target == this.folder)
            {
                return;
            }
            if (!Directory.Exists(target))
            {
                if (!createOnFail)
                {
                    throw new COMException("Notes: there is no folder " + folderName + ".");
                }
                Directory.CreateDirectory(target);
            }
            File.Move(file, Path.Combine(target, this.UniversalID + ".txt"));
            if (Directory.Exists(Path.Combine(this.folder, this.UniversalID)))
            {
                Directory.Move(Path.Combine(this.folder, this.UniversalID), Path.Combine(target, this.UniversalID));
            }
            this.folder = target;
        }

        internal static string FolderPath(string database, string folderName)
        {
            if (string.IsNullOrWhiteSpace(folderName))
            {
                throw new COMException("Notes: no folder name was given.");
            }
            return Path.Combine(database, StandIn.Paths.Native(folderName.Trim('\\')));
        }

        /// <summary>Writes the document to its file and its attachments beside it; true when written.</summary>
        public bool Save(bool force, bool createResponse)
        {
            if (!Directory.Exists(this.database))
            {
                throw new COMException("Notes: the database of this document is gone: " + this.database);
            }
            StringBuilder text = new StringBuilder();
            foreach (KeyValuePair<string, object> item in this.items)
            {
                foreach (string value in Values(item.Value))
                {
                    string[] lines = value.Replace("\r\n", "\n").Split('\n');
                    text.Append(item.Key).Append(": ").Append(lines[0]).Append("\r\n");
                    for (int i = 1; i < lines.Length; i++)
                    {
                        text.Append(' ').Append(lines[i]).Append("\r\n");
                    }
                }
            }
            foreach (KeyValuePair<string, byte[]> attachment in this.attachments)
            {
                text.Append("$FILE: ").Append(attachment.Key).Append("\r\n");
                Directory.CreateDirectory(Path.Combine(this.folder, this.UniversalID));
                File.WriteAllBytes(Path.Combine(this.folder, this.UniversalID, attachment.Key), attachment.Value);
            }
            File.WriteAllText(Path.Combine(this.folder, this.UniversalID + ".txt"), text.ToString(), new UTF8Encoding(false));
            return true;
        }

        private static IEnumerable<string> Values(object value)
        {
            if (value == null)
            {
                return new[] { string.Empty };
            }
            if (!(value is string) && value is IEnumerable)
            {
                List<string> values = new List<string>();
                foreach (object entry in (IEnumerable)value)
                {
                    values.Add(Text(entry));
                }
                return values.Count == 0 ? new[] { string.Empty } : values.ToArray();
            }
            return new[] { Text(value) };
        }

        private static string Text(object value)
        {
            if (value == null)
            {
                return string.Empty;
            }
            if (value is DateTime)
            {
                return ((DateTime)value).ToString("yyyy-MM-dd'T'HH:mm:ss", CultureInfo.InvariantCulture);
            }
            if (value is DateTimeOffset)
            {
                return ((DateTimeOffset)value).ToString("yyyy-MM-dd'T'HH:mm:sszzz", CultureInfo.InvariantCulture);
            }
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>A rich text item: its text, and the files embedded in it as attachments of its document.</summary>
    public class NotesRichTextItem
    {
        private readonly NotesDocument document;
        private readonly StringBuilder text = new StringBuilder();

        internal NotesRichTextItem(NotesDocument document)
        {
            this.document = document;
        }

        public void AppendText(string text)
        {
            this.text.Append(text);
        }

        /// <summary>Attaches a copy of the file source (only attachments are served, not OLE objects).</summary>
        public void EmbedObject(EMBED_TYPE type, string className, string source, string name)
        {
            this.document.Attach(source);
        }

        public override string ToString()
        {
            return this.text.ToString();
        }
    }
}
