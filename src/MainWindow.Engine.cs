/*
 * The engine every exporter calls: walks a source store and writes its items in the form the
 * calling exporter announces (mode).
 *
 * Folders: the source's folders are walked depth first, each folder's items before its
 * subfolders; when the tree restricted the run (ListSelectedPath, MainWindow.CheckedSources.cs) only the checked folders
 * give items, else all do. Output folders take the default-folder names of the chosen language
 * (MapLocalizedFolderName). Items: named through BuildMessageFileName (the pattern fileNamePattern), made unique
 * in their folder. An item that fails is logged and sets itemsFailed; the stop flag ends the
 * walk. Each folder's path and each item's subject and count go to the progress labels (MainWindow.AccountMatching.cs).
 * The engine never asks for a rerun (rerunRequested): a source that cannot be read fails in
 * its caller's own try.
 *
 * Modes (the first argument, the caller's conversion type):
 *   0              items into the store folder `target` (actionStart), a subfolder per folder;
 *                  CheckPstSize rolls over to a new store when the size split is on.
 *   2, 16, 17, 22  the callers say "converted to PST": a new store per source,
 *                  <outputFolder>\<source name>.pst, filled as mode 0 (22: under InfoStore).
 *   3, 4           MBOX: one file per folder, <folder>.mbox beside the folder's own directory;
 *                  folders of several sources that land in one file add to it.
 *   1, 6, 9, 18, 19  message files (.eml) in a folder tree under outputFolder.
 *   5              PDF through PdfVision (pdfConvertor) of the header lines and body, as the
 *                  message files that 7, 8, 20 hand to UseOffice (objOffice) give.
 *   12             HTML pages (WriteMessageHtml); 23 contacts appended to contacts.html.
 *   10             Notes: each folder a Notes folder of the database db (DominoTransfer),
 *                  each item a Memo document in it (WriteNotesDocument).
 *   21             IMAP upload: each folder is created on the server below outputFolder (levels
 *                  joined by '/', "" = the mailbox root) and each item appended to it through
 *                  whichever client argument the caller connected (Chilkat, Aspose or MailBee).
 *   11, 24         Exchange / Office 365 (PST, OST): each folder is found or created under the
 *                  ExchangeFolderInfo the walk is handed, its items appended through Client.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using Aspose.Email.Clients.Exchange;
using Aspose.Email.Mapi;
using Aspose.Email.Storage.Mbox;
using Aspose.Email.Storage.Pst;

namespace TelraNix
{
    public partial class MainWindow
    {
        // Items read in this session: the index BuildMessageFileName's pattern 9 names files by.
        private int engineItemCount;

        // Folders (paths below the root) checked in the tree for the source being walked; null: all.
        private List<string> engineCheckedFolders;

        // The folder being walked by its source path below the root, as the tree's captions (and so engineCheckedFolders) name it.
        private string engineSourceFolder;

        private void ReadFolderStructure(int mode, FolderInfo source, PersonalStorage sourceStore, FolderInfo target, string outputFolder, string sourcePath, string relativePath, ExchangeFolderInfo exchangeFolder, Aspose.Email.Clients.Imap.ImapClient asposeImap, Chilkat.Imap chilkatImap, MailBee.ImapMail.Imap mailBeeImap)
        {
            if ((mode == 11 || mode == 24) && relativePath.Length > 0)
            {
                exchangeFolder = this.ExchangeSubFolder(exchangeFolder, relativePath.Substring(relativePath.LastIndexOf('\\') + 1));
            }
            string sourceName = sourcePath.Substring(sourcePath.LastIndexOfAny(new[] { '\\', '/' }) + 1);
            if (relativePath.Length == 0)
            {
                this.engineCheckedFolders = this.CheckedFolders(sourcePath);
                if (target == null && (mode == 2 || mode == 16 || mode == 17 || mode == 22))
                {
                    using (PersonalStorage store = PersonalStorage.Create(outputFolder + "\\" + Path.GetFileNameWithoutExtension(sourceName) + ".pst", FileFormatVersion.Unicode))
                    {
                        this.ReadFolderStructure(mode, source, sourceStore, store.RootFolder, outputFolder, sourcePath, relativePath, exchangeFolder, asposeImap, chilkatImap, mailBeeImap);
                    }
                    return;
                }
            }
            string sourceFolder = relativePath.Length == 0 ? "" : this.engineSourceFolder;
            bool mbox = mode == 3 || mode == 4;
            // Notes, Exchange and IMAP write no files of their own.
            bool upload = mode == 10 || mode == 11 || mode == 21 || mode == 24;
            if (mode == 21 && relativePath.Length > 0)
            {
                this.CreateImapFolder(outputFolder, asposeImap, chilkatImap, mailBeeImap);
            }
            else if (target == null && !mbox && !upload)
            {
                Directory.CreateDirectory(outputFolder);
            }
            if (mode == 10 && relativePath.Length > 0)
            {
                this.db.EnableFolder(relativePath);
            }
            PersonalStorage written = this.pst;
            bool split = mode == 0 && this.checkBoxSplitPstBySize.Checked;
            int count = 0;
            MboxrdStorageWriter mboxWriter = null;
            this.strProgressName = sourceName + " \\" + relativePath;
            this.ProgressLabel(this.strProgressName);
            this.showContextLabel(false);
            this.ProgressCounter(0);
            try
            {
                foreach (MessageInfo info in (this.engineCheckedFolders == null || this.engineCheckedFolders.Contains(sourceFolder)) ? source.GetContents() : new MessageInfoCollection())
                {
                    if (this.stopRequested)
                    {
                        return;
                    }
                    try
                    {
                        this.ProgressDiffered(info.Subject);
                        MapiMessage message = sourceStore.ExtractMessage(info);
                        this.engineItemCount++;
                        if (target != null)
                        {
                            if (split)
                            {
                                this.CheckPstSize(ref target, sourcePath, relativePath, source);
                            }
                            target.AddMessage(message);
                        }
                        else if (mbox)
                        {
                            if (mboxWriter == null)
                            {
                                mboxWriter = new MboxrdStorageWriter(relativePath.Length == 0 ? outputFolder + "\\" + Path.GetFileNameWithoutExtension(sourceName) + ".mbox" : outputFolder + ".mbox", true);
                            }
                            mboxWriter.WriteMessage(message.ToMailMessage());
                        }
                        else if (mode == 10)
                        {
                            this.WriteNotesDocument(message, relativePath);
                        }
                        else if (mode == 11 || mode == 24)
                        {
                            this.Client.AppendMessage(exchangeFolder.Uri, message.ToMailMessage());
                        }
                        else if (mode == 21)
                        {
                            this.AppendImapItem(message, outputFolder, asposeImap, chilkatImap, mailBeeImap);
                        }
                        else
                        {
                            this.WriteItemFile(mode, message, outputFolder);
                        }
                        this.ProgressCounter(++count);
                    }
                    catch (Exception e)
                    {
                        this.ProgressCounter(-1);
                        this.itemsFailed = true;
                        this.WriteLog("Item " + info.EntryId + " of " + sourcePath + " failed: " + e.Message);
                    }
                }
            }
            finally
            {
                mboxWriter?.Dispose();
            }
            this.WriteLog(sourcePath + " \\" + relativePath + ": " + count + " item(s)");

            foreach (FolderInfo sub in source.GetSubFolders())
            {
                if (this.stopRequested)
                {
                    return;
                }
                string name = sub.DisplayName;
                string sourceSubFolder = sourceFolder.Length == 0 ? name : sourceFolder + "\\" + name;
                string localized = this.MapLocalizedFolderName(ref name);
                if (localized.Length > 0)
                {
                    name = localized;
                }
                string subPath = relativePath.Length == 0 ? name : relativePath + "\\" + name;
                if (this.engineCheckedFolders != null && !this.engineCheckedFolders.Exists(p => p == sourceSubFolder || p.StartsWith(sourceSubFolder + "\\", StringComparison.Ordinal)))
                {
                    continue;
                }
                if (split && this.pst != written)
                {
                    // A subfolder rolled over to a new store: find this folder again in it.
                    target = this.rolloverTopFolder;
                    foreach (string part in relativePath.Split(new[] { '\\' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        target = target.GetSubFolder(part) ?? target.AddSubFolder(part);
                    }
                    written = this.pst;
                }
                if (mbox && sub.HasSubFolders)
                {
                    Directory.CreateDirectory(outputFolder + "\\" + name);
                }
                FolderInfo subTarget = target == null ? null : target.GetSubFolder(name) ?? target.AddSubFolder(name, sub.ContainerClass);
                this.engineSourceFolder = sourceSubFolder;
                string subFolder = mode != 21 ? outputFolder + "\\" + name : outputFolder.Length == 0 ? name : outputFolder + "/" + name;
                this.ReadFolderStructure(mode, sub, sourceStore, subTarget, subFolder, sourcePath, subPath, exchangeFolder, asposeImap, chilkatImap, mailBeeImap);
            }
        }

        /// <summary>Writes one item as a file of the mode's kind into folder.</summary>
        private void WriteItemFile(int mode, MapiMessage message, string folder)
        {
            Aspose.Email.MailMessage mail = message.ToMailMessage();
            string name = this.BuildMessageFileName(message, mail, this.engineItemCount).Trim();
            if (name.Length == 0)
            {
                name = this.engineItemCount.ToString();
            }
            if (name.Length > 120)
            {
                name = name.Substring(0, 120);
            }
            string extension = mode == 5 || mode == 7 || mode == 8 || mode == 20 ? ".pdf" : mode == 12 ? ".html" : ".eml";
            string file = folder + "\\" + name;
            for (int n = 1; File.Exists(file + extension); n++)
            {
                file = folder + "\\" + name + "_" + n;
            }
            if (mode == 23)
            {
                if (message.ToMapiMessageItem() is MapiContact contact)
                {
                    this.AppendContactAsHtml(contact, folder + "\\contacts.html");
                }
            }
            else if (mode == 12)
            {
                this.WriteMessageHtml(mail, message, file + extension, folder);
            }
            else if (mode == 5)
            {
                string head = "From: " + mail.From + "\nTo: " + mail.To + (mail.CC.Count > 0 ? "\nCc: " + mail.CC : "") + "\nDate: " + mail.Date.ToString("yyyy-MM-dd HH:mm:ss") + "\nSubject: " + mail.Subject + "\n\n";
                this.pdfConvertor.ConvertHtmlStringToPDFFile("<pre>" + WebUtility.HtmlEncode(head) + "</pre>" + (mail.HtmlBody ?? "<pre>" + WebUtility.HtmlEncode(message.Body) + "</pre>"), file + extension);
            }
            else if (extension == ".pdf")
            {
                message.Save(file + ".msg");
                this.objOffice.ConvertFile(file + ".msg", file + extension);
                File.Delete(file + ".msg");
            }
            else
            {
                message.Save(file + extension);
            }
        }

        /// <summary>The mailbox folder of that name under parent, created when it is not there yet.</summary>
        private ExchangeFolderInfo ExchangeSubFolder(ExchangeFolderInfo parent, string name)
        {
            ExchangeFolderInfo folder;
            return this.Client.FolderExists(parent.Uri, name, out folder) ? folder : this.Client.CreateFolder(parent.Uri, name);
        }

        /// <summary>
        /// Writes one item as a Memo document of the Notes database db and puts it in the
        /// Notes folder notesFolder ("" for the store's root: no folder). The attachments are
        /// embedded in the Body from files in a temporary folder.
        /// </summary>
        private void WriteNotesDocument(MapiMessage message, string notesFolder)
        {
            Domino.NotesDocument document = this.db.CreateDocument();
            document.ReplaceItemValue("Form", "Memo");
            document.ReplaceItemValue("Subject", message.Subject);
            document.ReplaceItemValue("From", message.SenderEmailAddress);
            Aspose.Email.MailMessage mail = message.ToMailMessage();
            document.ReplaceItemValue("SendTo", mail.To.ConvertAll(a => a.Address).ToArray());
            document.ReplaceItemValue("CopyTo", mail.CC.ConvertAll(a => a.Address).ToArray());
            document.ReplaceItemValue("PostedDate", message.DeliveryTime);
            Domino.NotesRichTextItem body = document.CreateRichTextItem("Body");
            body.AppendText(message.Body);
            string files = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            try
            {
                foreach (MapiAttachment attachment in message.Attachments)
                {
                    Directory.CreateDirectory(files);
                    attachment.Save(Path.Combine(files, attachment.DisplayName));
                    body.EmbedObject(Domino.EMBED_TYPE.EMBED_ATTACHMENT, "", Path.Combine(files, attachment.DisplayName), null);
                }
                document.Save(true, false);
            }
            finally
            {
                if (Directory.Exists(files))
                {
                    Directory.Delete(files, true);
                }
            }
            if (notesFolder.Length > 0)
            {
                document.PutInFolder(notesFolder, true);
            }
        }

        /// <summary>Creates the folder on the IMAP server through the connected client; an existing one stays.</summary>
        private void CreateImapFolder(string folder, Aspose.Email.Clients.Imap.ImapClient asposeImap, Chilkat.Imap chilkatImap, MailBee.ImapMail.Imap mailBeeImap)
        {
            if (chilkatImap != null)
            {
                chilkatImap.CreateMailbox(folder);
            }
            else if (asposeImap != null)
            {
                if (!asposeImap.ExistFolder(folder))
                {
                    asposeImap.CreateFolder(folder);
                }
            }
            else if (mailBeeImap.DownloadFolders(false, null, folder).Count == 0)
            {
                mailBeeImap.CreateFolder(folder);
            }
        }

        /// <summary>Appends one item, as RFC 822 text, to the folder on the IMAP server ("" = the inbox).</summary>
        private void AppendImapItem(MapiMessage message, string folder, Aspose.Email.Clients.Imap.ImapClient asposeImap, Chilkat.Imap chilkatImap, MailBee.ImapMail.Imap mailBeeImap)
        {
            string file = Path.GetTempFileName();
            try
            {
                message.Save(file);
                string mime = File.ReadAllText(file);
                folder = folder.Length == 0 ? "INBOX" : folder;
                if (chilkatImap != null)
                {
                    if (!chilkatImap.AppendMime(folder, mime))
                    {
                        throw new IOException(chilkatImap.LastErrorText);
                    }
                }
                else if (asposeImap != null)
                {
                    asposeImap.AppendMessage(folder, mime);
                }
                else
                {
                    mailBeeImap.UploadMessage(folder, mime);
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        /// <summary>
        /// The folders (paths below the store's root, "" for the root) whose tree nodes were
        /// checked under this source; null when the tree does not restrict it. The store's own
        /// node gives no folder. A checked path is "source\(ROOT)     ( n )\Inbox     ( n )":
        /// the captions end with the item count.
        /// </summary>
        private List<string> CheckedFolders(string sourcePath)
        {
            if (this.ListSelectedPath == null)
            {
                return null;
            }
            var folders = new List<string>();
            foreach (string path in this.ListSelectedPath)
            {
                if (!path.StartsWith(sourcePath + "\\", StringComparison.Ordinal))
                {
                    continue;
                }
                var names = new List<string>();
                foreach (string caption in path.Substring(sourcePath.Length + 1).Split('\\'))
                {
                    int count = caption.IndexOf("     ( ", StringComparison.Ordinal);
                    names.Add(count < 0 ? caption : caption.Substring(0, count));
                }
                names.RemoveAt(0);
                folders.Add(string.Join("\\", names));
            }
            return folders;
        }

        /// <summary>Writes the run log (CBWriter.txt) as a list into Export_Logs.html beside it.</summary>
        private void generateHTMLReport()
        {
            try
            {
                var html = new StringBuilder("<!DOCTYPE html>\n<html><head><meta charset=\"utf-8\"><title>Export log</title></head><body><ul>\n");
                string log = this.LogPath + "CBWriter.txt";
                foreach (string line in File.Exists(log) ? File.ReadAllLines(log) : new string[0])
                {
                    html.Append("<li>").Append(WebUtility.HtmlEncode(line)).Append("</li>\n");
                }
                html.Append("</ul></body></html>\n");
                File.WriteAllText(this.LogPath + "Export_Logs.html", html.ToString(), new UTF8Encoding(false));
            }
            catch
            {
            }
        }
    }

    internal enum PackageItemKind
    {
        Text,
        Directory,
        Info,
        PkgInfo
    }

    /// <summary>
    /// Tags a package item with its type and creator as the freedesktop.org extended attributes
    /// user.mime_type and user.creator. A file system without user attributes (or Windows) leaves
    /// the item untagged: the package is the same without them.
    /// </summary>
    internal static class PackageTags
    {
        [DllImport("libc", SetLastError = true)]
        private static extern int setxattr(string path, string name, byte[] value, UIntPtr size, int flags);

        public static void Write(string path, PackageItemKind kind)
        {
            string type = kind == PackageItemKind.Text ? "text/plain" : kind == PackageItemKind.Directory ? "inode/directory" : "application/octet-stream";
            try
            {
                path = path.Replace('\\', Path.DirectorySeparatorChar);
                setxattr(path, "user.mime_type", Encoding.UTF8.GetBytes(type), (UIntPtr)Encoding.UTF8.GetByteCount(type), 0);
                setxattr(path, "user.creator", Encoding.UTF8.GetBytes("TelraNix"), (UIntPtr)8, 0);
            }
            catch
            {
            }
        }
    }
}
