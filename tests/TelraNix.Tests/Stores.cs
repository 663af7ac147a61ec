using System;
using System.IO;
using System.IO.Compression;

namespace TelraNix.Tests
{
    /// <summary>
    /// Makes input mailboxes as a user does: a folder tree of .eml files zipped into a .pst.
    /// </summary>
    internal static class Stores
    {
        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "telranix-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static string Message(string subject, string from = "alice@example.com", string to = "bob@example.com", string body = "Hello")
        {
            return "From: " + from + "\r\nTo: " + to + "\r\nSubject: " + subject + "\r\nDate: Tue, 01 Dec 2026 10:15:00 +0000\r\n" +
                "Message-ID: <" + Guid.NewGuid().ToString("N") + "@example.com>\r\nContent-Type: text/plain; charset=utf-8\r\n\r\n" + body + "\r\n";
        }

        /// <summary>A store at folder/name whose entries are "Folder/Sub/item.eml" paths with their text.</summary>
        public static string Make(string folder, string name, params string[] pathsAndTexts)
        {
            string path = Path.Combine(folder, name);
            using (ZipArchive zip = ZipFile.Open(path, ZipArchiveMode.Create))
            {
                for (int i = 0; i < pathsAndTexts.Length; i += 2)
                {
                    using (StreamWriter writer = new StreamWriter(zip.CreateEntry(pathsAndTexts[i]).Open()))
                    {
                        writer.Write(pathsAndTexts[i + 1]);
                    }
                }
            }
            return path;
        }
    }
}
