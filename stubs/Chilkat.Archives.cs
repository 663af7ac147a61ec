// Stand-in for Chilkat's Tar and Zip classes (namespace Chilkat): own code written from the
// callers. Tar writes a real gzip-compressed tar through SharpZipLib (GNU format, long names as
// GNU long-link entries); Zip writes a real zip through System.IO.Compression. UnlockComponent
// starts the trial, as the library does without a purchased key, and returns true. Methods report
// failure by returning false. Backslashes in paths are taken as directory separators.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Tar;

namespace Chilkat
{
    public class Tar
    {
        private readonly List<string> roots = new List<string>();

        /// <summary>Archive format; this stand-in writes GNU tar whatever is set.</summary>
        public string WriteFormat { get; set; } = "gnu";

        public bool UnlockComponent(string unlockCode)
        {
            return true;
        }

        /// <summary>Adds a directory tree; in the archive its entries sit under the directory's own name.</summary>
        public bool AddDirRoot(string dirPath)
        {
            string dir = StandIn.Paths.Native(dirPath);
            if (string.IsNullOrEmpty(dir) || !Directory.Exists(dir))
            {
                return false;
            }
            this.roots.Add(Path.GetFullPath(dir).TrimEnd(Path.DirectorySeparatorChar));
            return true;
        }

        public bool WriteTarGz(string tarGzPath)
        {
            try
            {
                using (var file = File.Create(StandIn.Paths.Native(tarGzPath)))
                using (var gzip = new GZipOutputStream(file))
                using (var tar = new TarOutputStream(gzip, Encoding.UTF8))
                {
                    foreach (string root in this.roots)
                    {
                        this.AddTree(tar, root, Path.GetFileName(root));
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private void AddTree(TarOutputStream tar, string directory, string name)
        {
            TarEntry folder = TarEntry.CreateTarEntry(name + "/");
            folder.TarHeader.TypeFlag = TarHeader.LF_DIR;
            folder.TarHeader.Mode = Convert.ToInt32("755", 8);
            folder.ModTime = Directory.GetLastWriteTimeUtc(directory);
            tar.PutNextEntry(folder);
            tar.CloseEntry();
            foreach (string file in Directory.GetFiles(directory))
            {
                TarEntry entry = TarEntry.CreateTarEntry(name + "/" + Path.GetFileName(file));
                entry.TarHeader.Mode = Convert.ToInt32("644", 8);
                entry.ModTime = File.GetLastWriteTimeUtc(file);
                entry.Size = new FileInfo(file).Length;
                tar.PutNextEntry(entry);
                using (var input = File.OpenRead(file))
                {
                    input.CopyTo(tar);
                }
                tar.CloseEntry();
            }
            foreach (string sub in Directory.GetDirectories(directory))
            {
                this.AddTree(tar, sub, name + "/" + Path.GetFileName(sub));
            }
        }
    }

    public class Zip
    {
        private readonly List<KeyValuePair<string, string>> entries = new List<KeyValuePair<string, string>>();
        private string zipPath;

        public bool UnlockComponent(string unlockCode)
        {
            return true;
        }

        /// <summary>Starts a new, empty archive; the file is written by WriteZipAndClose.</summary>
        public bool NewZip(string zipPath)
        {
            if (string.IsNullOrEmpty(zipPath))
            {
                return false;
            }
            this.zipPath = Path.GetFullPath(StandIn.Paths.Native(zipPath));
            this.entries.Clear();
            return true;
        }

        /// <summary>
        /// Adds the files matching a pattern such as "dir\*" or "dir\*.eml", named in the archive
        /// relative to the pattern's directory; with recurse, also the matching files of every
        /// subdirectory and the subdirectories themselves.
        /// </summary>
        public bool AppendFiles(string filePattern, bool recurse)
        {
            if (this.zipPath == null || string.IsNullOrEmpty(filePattern))
            {
                return false;
            }
            string pattern = StandIn.Paths.Native(filePattern);
            string directory = Path.GetDirectoryName(pattern);
            string mask = Path.GetFileName(pattern);
            directory = Path.GetFullPath(string.IsNullOrEmpty(directory) ? "." : directory);
            if (!Directory.Exists(directory) || mask.Length == 0)
            {
                return false;
            }
            SearchOption option = recurse ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
            if (recurse)
            {
                foreach (string sub in Directory.GetDirectories(directory, "*", option))
                {
                    this.entries.Add(new KeyValuePair<string, string>(Relative(directory, sub) + "/", null));
                }
            }
            foreach (string file in Directory.GetFiles(directory, mask, option))
            {
                this.entries.Add(new KeyValuePair<string, string>(Relative(directory, file), file));
            }
            return true;
        }

        /// <summary>Writes the archive (replacing the file) with everything appended, and forgets it.</summary>
        public bool WriteZipAndClose()
        {
            if (this.zipPath == null)
            {
                return false;
            }
            try
            {
                using (var file = new FileStream(this.zipPath, FileMode.Create, FileAccess.ReadWrite))
                using (var zip = new ZipArchive(file, ZipArchiveMode.Create))
                {
                    foreach (KeyValuePair<string, string> item in this.entries)
                    {
                        if (item.Value != null && string.Equals(Path.GetFullPath(item.Value), this.zipPath, StringComparison.Ordinal))
                        {
                            continue;
                        }
                        ZipArchiveEntry entry = zip.CreateEntry(item.Key);
                        if (item.Value != null)
                        {
                            entry.LastWriteTime = File.GetLastWriteTime(item.Value);
                            using (var input = File.OpenRead(item.Value))
                            using (var output = entry.Open())
                            {
                                input.CopyTo(output);
                            }
                        }
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                this.zipPath = null;
                this.entries.Clear();
            }
        }

        private static string Relative(string directory, string path)
        {
            return path.Substring(directory.Length).TrimStart(Path.DirectorySeparatorChar).Replace(Path.DirectorySeparatorChar, '/');
        }
    }
}
