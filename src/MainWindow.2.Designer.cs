using System;
using System.Windows.Forms;
namespace TelraNix
{
    public partial class MainWindow : Form
    {
        public void CheckPstSize(ref Aspose.Email.Storage.Pst.FolderInfo folderInfo_Write, string strTreePath, string strCurrentFolder, Aspose.Email.Storage.Pst.FolderInfo folderInfo)
        {
            try
            {
                //Get PST file size
                System.IO.FileInfo fi = new System.IO.FileInfo(c4ef78a660e1cf006e76a83614cb90534);
                long fileSize = fi.Length;
                long maxSize = 2147483648;//2 GB

                switch (cb5209d9d902ac056ac07f7cb5ee27b6b)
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
                if (fileSize > maxSize)
                {
                    cb2f8723bf1c3b0bfbb59f4984f3fc1f8 = true;  //Current PST file has reached the size limit

                    c0d598106196a30912cfda20e147c1701++; //Increment the PST file counter (Will be used for naming new PST file)

                    //Reset and create new PST file
                    pst.Dispose();
                    string n = cdfd4b14dd60ebd43231e70698d2f41f6;
                    n = n.Remove(n.Length - 4, 4);

                    n = n + "_" + c0d598106196a30912cfda20e147c1701.ToString() + ".pst";
                    c4ef78a660e1cf006e76a83614cb90534 = n;
                    pst = Aspose.Email.Storage.Pst.PersonalStorage.Create(n, Aspose.Email.Storage.Pst.FileFormatVersion.Unicode);
                    // Changing the Display Name of the Store
                    string DisName = c3197ff09122e4414c710ea266c0532f5 + "_" + c0d598106196a30912cfda20e147c1701.ToString();
                    pst.Store.ChangeDisplayName(DisName);

                    //creating write folder
                    string er = String.Empty;
                    int lastIndex = c22a7e301512360f38007e7c9863c6889.LastIndexOfAny(new[] { '\\', '/' });
                    if (lastIndex != -1)
                    {
                        er = c22a7e301512360f38007e7c9863c6889.Substring(lastIndex + 1);
                        er = er.Substring(0, er.Length - 4);
                    }

                    try
                    {
                        Aspose.Email.Storage.Pst.FolderInfo addedSubFolder_write = pst.RootFolder.AddSubFolder(er);
                        folderInfo_Write = addedSubFolder_write;
                        c42cb9f95e6201f5adb1045ff86a3c5f6 = folderInfo_Write;
                    }
                    catch
                    {
                        // Without its top folder the new store's root takes the items.
                        folderInfo_Write = pst.RootFolder;
                        c42cb9f95e6201f5adb1045ff86a3c5f6 = folderInfo_Write;
                    }

                    try
                    {
                        string folderTree = strCurrentFolder;
                        int firstIndex = 1;
                        while (firstIndex != -1)
                        {

                            firstIndex = folderTree.IndexOf('\\');
                            if (firstIndex != -1)
                            {
                                string addingSubFolderName = folderTree.Substring(0, firstIndex);
                                Aspose.Email.Storage.Pst.FolderInfo tempFolderInfo = folderInfo_Write.GetSubFolder(addingSubFolderName);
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
                                    if (folderInfo.ContainerClass.IndexOf("IPF.Note", 0) == 0)
                                    {
                                        Aspose.Email.Storage.Pst.FolderInfo createdFolder = folderInfo_Write.AddSubFolder(folderTree, "IPF.Note");
                                        folderInfo_Write = createdFolder;
                                    }
                                    else
                                    {
                                        if (folderInfo.ContainerClass == "IPF.Contact")
                                        {
                                            Aspose.Email.Storage.Pst.FolderInfo createdFolder = folderInfo_Write.AddSubFolder(folderTree, "IPF.Contact");
                                            folderInfo_Write = createdFolder;
                                        }
                                        else
                                        {
                                            Aspose.Email.Storage.Pst.FolderInfo createdFolder = folderInfo_Write.AddSubFolder(folderTree);
                                            folderInfo_Write = createdFolder;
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
                if (cb2f8723bf1c3b0bfbb59f4984f3fc1f8)
                {
                    throw;
                }
            }

        }
    }
}
