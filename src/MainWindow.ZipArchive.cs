/*
 * Builds a stored (uncompressed) ZIP64 archive from everything under a folder by writing each
 * record's bytes straight to a FileStream. A first pass over the recursive entry list writes, for
 * each entry, a local header with a Zip64 extra field followed by the raw file bytes, and
 * remembers where each header began. A second pass over the same list writes the central
 * directory, pairing each entry with its remembered offset by position. Last come the Zip64 end
 * record, its locator and the classic end record, whose maxed-out fields send readers to the Zip64
 * values. Every multi-byte number is written little-endian by shifting.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace TelraNix
{
    public partial class MainWindow: Form 
    {
        /// <summary>
        /// Writes the archive at file_path from all entries under folder_path; directories become
        /// entries whose names end in a slash and carry no data. Errors within an entry are caught
        /// there; any other error closes the file and reaches the caller.
        /// </summary>
        private void create_zip_eml(string folder_path, string file_path)
        {
            FileStream zip = null;
            try
            {
                // Start of each local header, in fileList order; the central directory reads these
                // back by index, and their count becomes the entry count in the end records.
                List<long> offsets = new List<long>();
                string path = String.Empty;

                // Both passes walk this same array, so entry order matches between the local
                // headers and the central directory.
                string[] fileList = Directory.GetFileSystemEntries(folder_path, "*", SearchOption.AllDirectories);

                // File.Create replaces any existing file at file_path.
                zip = File.Create(file_path);

                // Local header signature followed by the version needed, general flags and
                // compression method fields; method zero means data is stored as is, so compressed
                // and uncompressed sizes are always equal.
                byte[] localFileHeaderSignature = { 80, 75, 3, 4, 45, 0, 0, 8, 0, 0 };

                int localFilesCount = 0;

                foreach (string filePath in fileList)
                {
                    // An exception anywhere in an entry is swallowed and the loop moves on to the
                    // next item.
                    try
                    {
                        FileInfo fileInfo = new FileInfo(filePath);

                        String name = String.Empty;

                        path = filePath;
                        // Drops the folder prefix, less any trailing separator, plus one separator
                        // character; folder C:\out and entry C:\out\a\b.eml
                        // give a\b.eml, then a/b.eml after the next line, since ZIP names use
                        // forward slashes.
                        name = path.Remove(0, folder_path.TrimEnd('\\', '/').Length + 1);
                        name = name.Replace("\\", "/");
                        

                        // Any entry with the Directory attribute is handled as a directory.
                        if ((fileInfo.Attributes & FileAttributes.Directory) == FileAttributes.Directory)
                        {

                            name = name + "/";
                        }


                        localFilesCount++;

                        // Taken before any header byte is written, so it is exactly the offset the
                        // matching central directory entry must point to.
                        long currentOffset = zip.Position;
                        offsets.Add(currentOffset);

                        zip.Write(localFileHeaderSignature, 0, 10);

                        //
                        //MS-DOS date time
                        //
                        try
                        {
                            // Every entry gets the same fixed timestamp bytes; the file's own time
                            // is not used.
                            byte[] dosDateTime = { 35, 62, 167, 76 };
                            zip.Write(dosDateTime, 0, 4);
                        }
                        catch (Exception ex)
                        {
                            // A failed write is reported in a message box and the entry carries
                            // on.
                            System.Windows.Forms.MessageBox.Show(ex.Message);
                        }


                        //
                        //CRC-32
                        //
                        String text = String.Empty;
                        int length = 0;
                        try
                        {
                            // Reads the whole file into memory for CRC32.Get_CRC32, and the same
                            // byte count becomes length, used for both sizes in the extra field.
                            // Directories get a zero CRC and keep length at zero.
                            if ((fileInfo.Attributes & FileAttributes.Directory) != FileAttributes.Directory)
                            {
                                byte[] fileBytes = File.ReadAllBytes(filePath);

                                UInt32 checksum = CRC32.Get_CRC32(fileBytes);

                                byte[] checksumByteArray = new byte[4];

                                // Least significant byte first; a checksum of 0x12345678 is
                                // written as 0x78, 0x56, 0x34, 0x12.
                                checksumByteArray[3] = (byte)(checksum >> 24);
                                checksumByteArray[2] = (byte)(checksum >> 16);
                                checksumByteArray[1] = (byte)(checksum >> 8);
                                checksumByteArray[0] = (byte)(checksum >> 0); 
                                


                                zip.Write(checksumByteArray, 0, 4);



                                //
                                //Compressed File Length & Uncompressed File Length
                                //
                                length = fileBytes.Length;
                                text = System.Text.Encoding.UTF8.GetString (fileBytes);

                            }

                            else
                            {
                                byte[] zeroCrc = { 0, 0, 0, 0 };
                                zip.Write(zeroCrc, 0, 4);
                            }
                        }
                        catch
                        {
                            // A file that cannot be read keeps its CRC slot and is stored empty.
                            zip.Write(new byte[4], 0, 4);
                        }


                        //
                        //Compressed and uncompressed size, kept in the Zip64 extra field
                        //
                        byte[] sizePlaceholders = { 255, 255, 255, 255, 255, 255, 255, 255 };
                        // Both 32-bit size fields hold 0xFFFFFFFF, which under ZIP64 tells readers
                        // to take the sizes from the Zip64 extra field.
                        zip.Write(sizePlaceholders, 0, 8);


                        //
                        //The file name length
                        //
                        string fileNameInZip = name;

                        // Length is the UTF-8 byte count, not the character count, written as two
                        // little-endian bytes; a 300-byte name gives 44 then 1.
                        short nameLen = (short)Encoding.UTF8.GetByteCount(fileNameInZip);
                        byte bLen = (byte)nameLen;
                        zip.WriteByte(bLen);
                        byte nameLenh = (byte)(nameLen >> 8);
                        zip.WriteByte(nameLenh);



                        //
                        //Extra field length
                        //
                        byte[] extraFieldLength = { 20, 0 };
                        // Extra field length 20 covers the 4-byte extra header plus two 8-byte
                        // sizes.
                        zip.Write(extraFieldLength, 0, 2);



                        //
                        //File name
                        //
                        byte[] fileNameRaw = Encoding.UTF8.GetBytes(fileNameInZip);
                        zip.Write(fileNameRaw, 0, fileNameRaw.Length);


                        //
                        //Zip64 extra field
                        //
                        byte[] extraField1 = { 1, 0, 16, 0 };
                        // ID 1 marks the Zip64 block; 16 is the byte count of its data, the
                        // uncompressed size then the compressed size.
                        zip.Write(extraField1, 0, 4);


                        byte[] lengthBytes = new byte[4];

                        // Each 8-byte size is the four bytes of length followed by four zero
                        // bytes, so sizes stay within what an int holds; a 1000-byte file gives
                        // 232, 3, 0, 0, 0, 0, 0, 0.
                        lengthBytes[3] = (byte)(length >> 24);
                        lengthBytes[2] = (byte)(length >> 16);
                        lengthBytes[1] = (byte)(length >> 8);
                        lengthBytes[0] = (byte)(length >> 0); 


                        zip.Write(lengthBytes, 0, 4);


                        byte[] highBytes = new byte[4];
                        zip.Write(highBytes, 0, 4);
                        // Written a second time because stored data has equal compressed and
                        // uncompressed sizes.
                        zip.Write(lengthBytes, 0, 4);
                        zip.Write(highBytes, 0, 4);



                        if((fileInfo.Attributes & FileAttributes.Directory) != FileAttributes.Directory)
                        {
                            // The file is read again from disk and its bytes follow the extra
                            // field unchanged.
                            byte[] fileBytes = File.ReadAllBytes(filePath);

                            zip.Write(fileBytes, 0, fileBytes.Length);

                        }

                    }

                    catch
                    {

                    }

                }


                // Start of the central directory; written later as its offset and subtracted from
                // cdOffset to get its size.
                long offset = zip.Position;

                // Central header signature, version made by and version needed, then the same
                // flags and compression method as the local headers.
                byte[] startOfCentralDirectoryHeader = { 80, 75, 1, 2, 45, 0, 10, 0, 0, 8, 0, 0 };
                // Index into offsets; it advances once per written central entry so each entry
                // pairs with the local header written for the same fileList item.
                int offsetCounter = 0;

                localFilesCount = 0;
                foreach (string filePath in fileList)
                {
                    try
                    {


                        FileInfo fileInfo = new FileInfo(filePath);

                        String name = String.Empty;

                        path = filePath;
                        // Built exactly as in the first pass, since the central name must match
                        // the local header's name byte for byte.
                        name = path.Remove(0, folder_path.TrimEnd('\\', '/').Length + 1);
                        name = name.Replace("\\", "/");

                        if ((fileInfo.Attributes & FileAttributes.Directory) == FileAttributes.Directory)
                            name = name + "/";




                        localFilesCount++;

                        zip.Write(startOfCentralDirectoryHeader, 0, 12);


                        //
                        //MS-DOS date time
                        //
                        try
                        {
                            byte[] dosDateTime = { 35, 62, 167, 76 };
                            zip.Write(dosDateTime, 0, 4);
                        }
                        catch (Exception ex)
                        {
                            System.Windows.Forms.MessageBox.Show(ex.Message);
                        }


                        //
                        //CRC-32
                        //
                        String text = String.Empty;
                        int length = 0;
                        try
                        {
                            if ((fileInfo.Attributes & FileAttributes.Directory) != FileAttributes.Directory)
                            {
                                byte[] fileBytes = File.ReadAllBytes(filePath);

                                
                                // Recomputed from a fresh read; it has to equal the CRC written in
                                // the local header.
                                UInt32 checksum = CRC32.Get_CRC32(fileBytes);

                                byte[] checksumByteArray = new byte[4];

                                checksumByteArray[3] = (byte)(checksum >> 24);
                                checksumByteArray[2] = (byte)(checksum >> 16);
                                checksumByteArray[1] = (byte)(checksum >> 8);
                                checksumByteArray[0] = (byte)(checksum >> 0); 

                                zip.Write(checksumByteArray, 0, 4);



                                //
                                //Compressed File Length & Uncompressed File Length
                                //
                                length = fileBytes.Length;
                                text = System.Text.Encoding.UTF8.GetString(fileBytes);

                            }

                            else
                            {
                                byte[] zeroCrc = { 0, 0, 0, 0 };
                                zip.Write(zeroCrc, 0, 4);
                            }
                        }
                        catch
                        {
                            // A file that cannot be read keeps its CRC slot and is stored empty.
                            zip.Write(new byte[4], 0, 4);
                        }

                        //
                        //Compressed and uncompressed size, kept in the Zip64 extra field
                        //
                        byte[] sizePlaceholders = { 255, 255, 255, 255, 255, 255, 255, 255 };
                        zip.Write(sizePlaceholders, 0, 8);

                        //
                        //The file name length
                        //
                        string fileNameInZip = name;

                        short nameLen = (short)Encoding.UTF8.GetByteCount(fileNameInZip);
                        byte bLen = (byte)nameLen;
                        zip.WriteByte(bLen);
                        byte nameLenh = (byte)(nameLen >> 8);
                        zip.WriteByte(nameLenh);




                        //
                        //Extra field length
                        //
                        byte[] extraFieldLength = { 28, 0 };

                        // Extra field length 28: the 4-byte extra header, two 8-byte sizes and the
                        // 8-byte local header offset.
                        zip.Write(extraFieldLength, 0, 2);


                        //
                        //File comment length, disk number start, file attributes, local header offset
                        //
                        byte[] commentDiskAndAttributes = new byte[8];
                        // Comment length, disk number start and internal attributes, two bytes
                        // each, plus the first two bytes of the external attributes.
                        zip.Write(commentDiskAndAttributes, 0, 8);

                        byte[] attributesAndOffset = { 237, 65, 255, 255, 255, 255 };
                        // The next two bytes finish the external attributes, and the four 0xFF
                        // bytes set the local header offset to 0xFFFFFFFF so readers take it from
                        // the Zip64 extra field.
                        zip.Write(attributesAndOffset, 0, attributesAndOffset.Length);




                        //
                        //File name
                        //
                        byte[] fileNameRaw = Encoding.UTF8.GetBytes(fileNameInZip);
                        zip.Write(fileNameRaw, 0, fileNameRaw.Length);


                        //
                        //Zip 64 start
                        //
                        byte[] extraField1 = { 1, 0, 24, 0 };
                        // Zip64 block with 24 data bytes: uncompressed size, compressed size, then
                        // the local header offset.
                        zip.Write(extraField1, 0, 4);


                        byte[] lengthBytes = new byte[4];

                        lengthBytes[3] = (byte)(length >> 24);
                        lengthBytes[2] = (byte)(length >> 16);
                        lengthBytes[1] = (byte)(length >> 8);
                        lengthBytes[0] = (byte)(length >> 0); 



                        zip.Write(lengthBytes, 0, 4);


                        byte[] highBytes = new byte[4];
                        zip.Write(highBytes, 0, 4);
                        zip.Write(lengthBytes, 0, 4);
                        zip.Write(highBytes, 0, 4);



                        byte[] eightByteNumber = new byte[8];
                        // Splits the 64-bit offset into eight little-endian bytes; an offset of
                        // 70000 (0x11170) becomes 112, 17, 1, 0, 0, 0, 0, 0.
                        eightByteNumber[7] = (byte)(offsets[offsetCounter] >> 56);
                        eightByteNumber[6] = (byte)(offsets[offsetCounter] >> 48);
                        eightByteNumber[5] = (byte)(offsets[offsetCounter] >> 40);
                        eightByteNumber[4] = (byte)(offsets[offsetCounter] >> 32);
                        eightByteNumber[3] = (byte)(offsets[offsetCounter] >> 24);
                        eightByteNumber[2] = (byte)(offsets[offsetCounter] >> 16);
                        eightByteNumber[1] = (byte)(offsets[offsetCounter] >> 8);
                        eightByteNumber[0] = (byte)(offsets[offsetCounter] >> 0);

                        zip.Write(eightByteNumber, 0, 8);


                        offsetCounter++;

                        //
                        //Zip 64 end
                        //

                    }

                    catch
                    {

                    }

                }

                // End of the central directory and start of the Zip64 end record; the locator
                // later points here.
                long cdOffset = zip.Position;

                //
                //End of Zip64 Central Directory Record
                //
                byte[] zip64 = { 80, 75, 6, 6, 44, 0, 0, 0, 0, 0, 0, 0, 45, 0, 10, 0 };

                // Record signature, then 44 as the 8-byte size of the rest of the record, version
                // made by 45 and version needed 10.
                try
                {
                    zip.Write(zip64, 0, zip64.Length);
                }
                catch
                {

                }

                //
                //Disk number
                //
                byte[] zeroBytes = { 0, 0, 0, 0, 0, 0, 0, 0 };
                // This disk's number and the disk holding the central directory, four zero bytes
                // each.
                zip.Write(zeroBytes, 0, 8);

                //
                //Number of items on this disk
                //
                byte[] entryCountBytes = new byte[4];
                // Entry count comes from offsets, so it counts every item whose local header was
                // started.
                entryCountBytes[3] = (byte)(offsets.Count >> 24);
                entryCountBytes[2] = (byte)(offsets.Count >> 16);
                entryCountBytes[1] = (byte)(offsets.Count >> 8);
                entryCountBytes[0] = (byte)(offsets.Count >> 0);


                // Each 8-byte count is the 4-byte count followed by four zeros, written once for
                // this disk and once for the whole archive.
                zip.Write(entryCountBytes, 0, 4);

                //
                //Items in this archive
                //
                zip.Write(zeroBytes, 0, 4);
                zip.Write(entryCountBytes, 0, 4);
                zip.Write(zeroBytes, 0, 4);


                //
                //Size of the central directory
                //
                byte[] directorySizeBytes = new byte[8];
                // Size is the distance from the central directory's start to the Zip64 end record;
                // with offset 5000 and cdOffset 5600 the field holds 600.
                directorySizeBytes[7] = (byte)((cdOffset - offset) >> 56);
                directorySizeBytes[6] = (byte)((cdOffset - offset) >> 48);
                directorySizeBytes[5] = (byte)((cdOffset - offset) >> 40);
                directorySizeBytes[4] = (byte)((cdOffset - offset) >> 32);
                directorySizeBytes[3] = (byte)((cdOffset - offset) >> 24);
                directorySizeBytes[2] = (byte)((cdOffset - offset) >> 16);
                directorySizeBytes[1] = (byte)((cdOffset - offset) >> 8);
                directorySizeBytes[0] = (byte)((cdOffset - offset) >> 0);

                zip.Write(directorySizeBytes, 0, 8);


                //
                //Offset of the central directory
                //
                byte[] offsetBytes = new byte[8];
                // Points readers back to the first central header.
                offsetBytes[7] = (byte)(offset >> 56);
                offsetBytes[6] = (byte)(offset >> 48);
                offsetBytes[5] = (byte)(offset >> 40);
                offsetBytes[4] = (byte)(offset >> 32);
                offsetBytes[3] = (byte)(offset >> 24);
                offsetBytes[2] = (byte)(offset >> 16);
                offsetBytes[1] = (byte)(offset >> 8);
                offsetBytes[0] = (byte)(offset >> 0);

                zip.Write(offsetBytes, 0, 8);


                //
                //Zip64 end of central directory locator
                //
                byte[] locatorSignature = { 80, 75, 6, 7 };

                // Locator layout: signature, 4-byte number of the disk holding the Zip64 end
                // record, that record's 8-byte offset, then the total disk count.
                try
                {
                    zip.Write(locatorSignature, 0, locatorSignature.Length);
                }
                catch
                {

                }


                zip.Write(zeroBytes, 0, 4);

                // offsetBytes is reused; its earlier contents were already written, and all eight bytes
                // are overwritten here.
                offsetBytes[7] = (byte)(cdOffset >> 56);
                offsetBytes[6] = (byte)(cdOffset >> 48);
                offsetBytes[5] = (byte)(cdOffset >> 40);
                offsetBytes[4] = (byte)(cdOffset >> 32);
                offsetBytes[3] = (byte)(cdOffset >> 24);
                offsetBytes[2] = (byte)(cdOffset >> 16);
                offsetBytes[1] = (byte)(cdOffset >> 8);
                offsetBytes[0] = (byte)(cdOffset >> 0);

                zip.Write(offsetBytes, 0, 8);


                // Total disk count 1, as a 4-byte value finished by three zeros from the zero
                // array.
                zip.WriteByte(1);


                zip.Write(zeroBytes, 0, 3);


                byte[] endRecordSignature = { 80, 75, 5, 6 };
                // The classic end record goes last because readers search for it backward from the
                // end of the file.
                try
                {
                    zip.Write(endRecordSignature, 0, endRecordSignature.Length);
                }
                catch
                {

                }

                // Disk numbers and entry counts as 0xFFFF, size and offset as 0xFFFFFFFF, each
                // marking its value as held in the Zip64 record, followed by a zero comment
                // length.
                byte[] endRecord = { 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 0, 0 };
                try
                {
                    zip.Write(endRecord, 0, endRecord.Length);
                }
                catch
                {

                }

                // Closing flushes the stream; after an exception the outer catch closes it.
                zip.Close();
            }
            catch
            {
                if (zip != null)
                    zip.Close();
                throw;
            }
            
        }

    }
}
