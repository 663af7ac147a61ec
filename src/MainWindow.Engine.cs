/*
 * The engine every exporter calls: walks a source store and writes its items in the form the
 * calling exporter announces (mode).
 */
using System;
using Aspose.Email.Clients.Exchange;
using Aspose.Email.Storage.Pst;

namespace TelraNix
{
    public partial class MainWindow
    {
        private void ReadFolderStructure(int mode, FolderInfo source, PersonalStorage sourceStore, FolderInfo target, string outputFolder, string sourcePath, string relativePath, ExchangeFolderInfo exchangeFolder, Aspose.Email.Clients.Imap.ImapClient asposeImap, Chilkat.Imap chilkatImap, MailBee.ImapMail.Imap mailBeeImap)
        {
            throw new NotImplementedException(nameof(ReadFolderStructure));
        }

        private void generateHTMLReport()
        {
            throw new NotImplementedException(nameof(generateHTMLReport));
        }
    }

    internal enum OPIMType
    {
        Text,
        Directory,
        Info,
        PkgInfo
    }

    internal static class RGE
    {
        public static void WriteOPIM(string path, OPIMType kind)
        {
            throw new NotImplementedException(nameof(WriteOPIM));
        }
    }
}
