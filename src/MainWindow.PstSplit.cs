/*
 * Splits output across numbered PST files. Each call measures the PST at currentPstPath against
 * the limit picked by pstSizeLimitIndex. Past that limit, the method closes pst and creates the
 * next part. It then rebuilds the write location inside the new part: a top folder named after the
 * source file, then each segment of strCurrentFolder beneath it. The caller's folder is replaced
 * by reference with the deepest folder, so writing continues in the matching place.
 */
using System;
using System.Windows.Forms;
namespace TelraNix
{
    public partial class MainWindow : Form
    {
        /// <summary>
        /// folderInfo_Write is reassigned only when a rollover happens; otherwise it returns
        /// unchanged.
        /// </summary>
        public void CheckPstSize(ref Aspose.Email.Storage.Pst.FolderInfo folderInfo_Write, string strTreePath, string strCurrentFolder, Aspose.Email.Storage.Pst.FolderInfo folderInfo)
        {
            try
            {
                //Get PST file size
                System.IO.FileInfo fi = new System.IO.FileInfo(currentPstPath);
                long fileSize = fi.Length;
                // Any pstSizeLimitIndex other than 0, 1 or 2 keeps this 2 GB default.
                long maxSize = 2147483648;//2 GB

                switch (pstSizeLimitIndex)
                {
                    case 0:
                        maxSize = 2147483648;//2 GB
                        break;
                    case 1:
                        maxSize = 5368709120;//5 GB
                        break;
                    case 2:
                        maxSize = 10737418240;//10 GB
                        break;
                }
                // The comparison is strict, so a file exactly at the limit does not roll over.
                if (fileSize > maxSize)
                {
                    pstSizeLimitReached = true;  //Current PST file has reached the size limit

                    // The counter persists across calls, so successive parts get increasing
                    // numbers.
                    pstPartNumber++; //Increment the PST file counter (Will be used for naming new PST file)

                    //Reset and create new PST file
                    pst.Dispose();
                    string newPstPath = outputPstPath;
                    // Drops the last four characters, the extension; for example mail.pst with
                    // pstPartNumber 2 becomes mail_2.pst.
                    newPstPath = newPstPath.Remove(newPstPath.Length - 4, 4);

                    newPstPath = newPstPath + "_" + pstPartNumber.ToString() + ".pst";
                    // Updated so the next call measures the new part instead of the closed one.
                    currentPstPath = newPstPath;
                    pst = Aspose.Email.Storage.Pst.PersonalStorage.Create(newPstPath, Aspose.Email.Storage.Pst.FileFormatVersion.Unicode);
                    // Changing the Display Name of the Store
                    pst.Store.ChangeDisplayName(pstDisplayName + "_" + pstPartNumber.ToString());

                    //creating write folder
                    string mailboxName = String.Empty;
                    // Either separator is accepted; for a source named box.ost the folder name
                    // becomes box, and with no separator the name stays empty.
                    int lastIndex = currentSourcePath.LastIndexOfAny(new[] { '\\', '/' });
                    if (lastIndex != -1)
                    {
                        mailboxName = currentSourcePath.Substring(lastIndex + 1);
                        mailboxName = mailboxName.Substring(0, mailboxName.Length - 4);
                    }

                    try
                    {
                        folderInfo_Write = pst.RootFolder.AddSubFolder(mailboxName);
                        // rolloverTopFolder records the new part's top folder for code outside
                        // this method.
                        rolloverTopFolder = folderInfo_Write;
                    }
                    catch
                    {
                        // Without its top folder the new store's root takes the items.
                        folderInfo_Write = pst.RootFolder;
                        rolloverTopFolder = folderInfo_Write;
                    }

                    try
                    {
                        string folderTree = strCurrentFolder;
                        // Starting at 1 only makes the loop run once; each pass consumes one
                        // segment, so Inbox\Work yields Inbox, then Work.
                        int firstIndex = 1;
                        while (firstIndex != -1)
                        {

                            firstIndex = folderTree.IndexOf('\\');
                            if (firstIndex != -1)
                            {
                                string addingSubFolderName = folderTree.Substring(0, firstIndex);
                                Aspose.Email.Storage.Pst.FolderInfo tempFolderInfo = folderInfo_Write.GetSubFolder(addingSubFolderName);
                                // Existing subfolders are reused rather than added twice.
                                if (tempFolderInfo == null)
                                    folderInfo_Write = folderInfo_Write.AddSubFolder(addingSubFolderName);
                                else
                                    folderInfo_Write = tempFolderInfo;

                                folderTree = folderTree.Remove(0, firstIndex + 1);
                            }
                            else
                            {
                                Aspose.Email.Storage.Pst.FolderInfo tempFolderInfo = folderInfo_Write.GetSubFolder(folderTree);
                                if (tempFolderInfo == null)
                                {
                                    // The last segment copies the source folder's kind: a prefix
                                    // match gives IPF.Note, an exact match gives IPF.Contact, and
                                    // anything else gets a plain folder. A failure while building
                                    // the tree is swallowed, leaving folderInfo_Write at the
                                    // deepest folder reached.
                                    if (folderInfo.ContainerClass.IndexOf("IPF.Note", 0) == 0)
                                    {
                                        folderInfo_Write = folderInfo_Write.AddSubFolder(folderTree, "IPF.Note");
                                    }
                                    else
                                    {
                                        if (folderInfo.ContainerClass == "IPF.Contact")
                                        {
                                            folderInfo_Write = folderInfo_Write.AddSubFolder(folderTree, "IPF.Contact");
                                        }
                                        else
                                        {
                                            folderInfo_Write = folderInfo_Write.AddSubFolder(folderTree);
                                        }   
                                    }
                                }
                                else
                                    folderInfo_Write = tempFolderInfo;
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
                // Once the full store is closed the caller has no store to write to: it is told.
                if (pstSizeLimitReached)
                {
                    // The flag is not cleared in this method, so after one rollover any later
                    // failure here is also rethrown; before that, errors are swallowed.
                    throw;
                }
            }

        }
    }
}
