/*
 * Reads a font file's family name, style name and outline type straight from its binary tables,
 * and adds the family name that PrivateFontCollection reports for the file. Identify chooses the
 * collection (.ttc) path or the single-font path by extension. Each helper reopens the file, reads
 * the offset table, walks the table directory to the "name" table and scans its records for one
 * name ID (1 for family, 2 for style). The Parse methods copy byte buffers into the marshalled
 * structs, after BigEndian has swapped byte pairs so that big-endian 16-bit values read correctly
 * on a little-endian host. The four struct fields are overwritten by every read, and their
 * marshalled sizes decide how many bytes each read takes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;
using System.Drawing.Text;
using Dratarex.Utils;

namespace Alrerel.Utils.SystemFont
{
    /// <summary>
    /// 字体识别类
    /// </summary>
    public class FontIdentification
    {
        #region 字段
        /// <summary>
        /// Scratch state shared by every read method: each call overwrites these, and
        /// Marshal.SizeOf on them sets the byte count of each ReadBytes. One instance therefore
        /// holds only the last structures parsed.
        /// </summary>
        OFFSET_TABLE offsetTable;
        TABLE_DIRECTORY tableDir;
        NAME_TABLE_HEADER nameTableHeader;
        NAME_RECORD nameRecord;
        #endregion

        /// <summary>
        /// 获取字体信息
        /// </summary>
        /// <param name="fontFileFullName">字体文件路径</param>
        /// <returns></returns>
        public IdentifiableFont Identify(string fontFileFullName)
        {
            var font = new IdentifiableFont();
            var extension = Path.GetExtension(fontFileFullName);
            // Only the extension decides the path, compared without regard to case. A ".TTC" file
            // takes the collection path even if its header is not a collection, and every other
            // extension is read as a single font.
            if (extension.Equals(".ttc", StringComparison.CurrentCultureIgnoreCase))
            {
                // Each of these three calls opens and reads the file on its own, and any exception
                // they throw reaches the caller of Identify.
                font.FamilyName = GetTTCFontInfo(fontFileFullName, 1);
                font.Style = GetTTCFontInfo(fontFileFullName, 2);
                font.FontType = GetTTCFontType(fontFileFullName);
            }
            else
            {
                font.FamilyName = GetFontInfo(fontFileFullName, 1);
                font.Style = GetFontInfo(fontFileFullName, 2);
                font.FontType = GetFontType(fontFileFullName);
            }
            font.FontFilePath = fontFileFullName;
            // Runs after FamilyName is set because it looks for a loaded family with exactly that
            // name.
            font.FamilyChinesName = GetFontChinesName(fontFileFullName, font.FamilyName);
            return font;
        }
        /// <summary>
        /// Returns the text of the first name record whose name ID equals type and whose decoded
        /// text is not empty. The search stops at the first directory entry tagged "name". It
        /// throws when the header version is not accepted or when no such record is found.
        /// </summary>
        string GetFontInfo(string fontFileFullName, int type)
        {
            using (var fs = new FileStream(fontFileFullName, FileMode.Open, FileAccess.Read))
            {
                using (var br = new BinaryReader(fs))
                {
                    //check the length first must equal as the struct
                    byte[] offsetTableBuffer = br.ReadBytes(Marshal.SizeOf(offsetTable));
                    //convert the offset table to big endian
                    offsetTableBuffer = BigEndian(offsetTableBuffer);
                    // uMajorVersion must be 1 or 0x4F54; any other value rejects the file before
                    // the table directory is read.
                    offsetTable = ParseOffsetTable(offsetTableBuffer);
                    if (offsetTable.uMajorVersion != 1 && offsetTable.uMajorVersion != 0x4F54)
                        throw new Exception("Invalid Font File!");
                    bool nameTableExist = false;
                    tableDir = new TABLE_DIRECTORY();
                    //find the names table
                    for (int i = 0; i < offsetTable.uNumOfTables; i++)
                    {
                        // Entries are read one after another straight after the offset table. This
                        // buffer is not pair-swapped, so the tag bytes stay in file order, and
                        // only the two 32-bit fields of the matching entry are fixed below.
                        byte[] tableDirBuffer = br.ReadBytes(Marshal.SizeOf(tableDir));
                        tableDir = ParseTableDirectory(tableDirBuffer);

                        // The four tag fields are joined into one string; only an exact,
                        // case-sensitive "name" is handled.
                        string strTag = tableDir.szTag1.ToString() + tableDir.szTag2.ToString() + tableDir.szTag3.ToString() + tableDir.szTag4.ToString();

                        switch (strTag)
                        {
                            case "name":
                                {
                                    nameTableExist = true;
                                    // A 32-bit big-endian value needs all four bytes reversed, not
                                    // the pair swap BigEndian does. Reversing them makes uLength
                                    // and uOffset usable as host integers.
                                    byte[] ulLength = BitConverter.GetBytes(tableDir.uLength);

                                    byte[] ulOffset = BitConverter.GetBytes(tableDir.uOffset);
                                    Array.Reverse(ulLength);
                                    Array.Reverse(ulOffset);

                                    tableDir.uLength = BitConverter.ToUInt32(ulLength, 0);
                                    tableDir.uOffset = BitConverter.ToUInt32(ulOffset, 0);

                                    break;
                                }
                        }

                        // Stops at the first "name" entry, leaving tableDir holding it for the
                        // seek below.
                        if (nameTableExist)
                            break;
                    }
                    if (nameTableExist)
                    {
                        // The name table offset counts from the start of the file.
                        fs.Position = tableDir.uOffset;
                        byte[] bufTableHeader = br.ReadBytes(Marshal.SizeOf(nameTableHeader));

                        bufTableHeader = BigEndian(bufTableHeader);
                        // The header gives the record count and the storage offset that string
                        // offsets are measured from.
                        nameTableHeader = ParseTableHeader(bufTableHeader);

                        nameTableExist = false;

                        // Records sit back to back after the header and are read in file order
                        // until one matches.
                        for (int i = 0; i < nameTableHeader.uNRCount; i++)
                        {
                            byte[] bufNameRecord = br.ReadBytes(Marshal.SizeOf(nameRecord));
                            bufNameRecord = BigEndian(bufNameRecord);
                            nameRecord = ParseNameRecord(bufNameRecord);
                            long lastPos = fs.Position;

                            // Any platform or language may match; the first matching record with
                            // non-empty text wins.
                            if (nameRecord.uNameID == type)
                            {
                                // A string's position is table offset + storage offset + string
                                // offset. For example, 0x1000 + 0x66 + 0x10 puts the string at
                                // byte 4214.
                                fs.Position = tableDir.uOffset + nameRecord.uStringOffset + nameTableHeader.uStorageOffset;

                                byte[] strBytes = br.ReadBytes((int)nameRecord.uStringLength);
                                // Platform 1 (Macintosh) stores single-byte Mac Roman text; the
                                // other platforms store UTF-16BE text.
                                char[] strSource = (BitConverter.ToUInt16(bufNameRecord, 0) == 1 ? Encoding.GetEncoding(10000) : Encoding.BigEndianUnicode).GetChars(strBytes);

                                if (strSource.Length != 0)
                                {
                                    // The bytes are decoded for the record's platform, and any
                                    // '\0' left over is dropped: 00 41 00 72 becomes "Ar".
                                    return new string(strSource).Replace("\0", "");
                                }

                            }
                        }

                    }
                    // Reached when there is no name table or no matching record has text; Identify
                    // lets this exception pass to its caller.
                    throw new Exception("Not valid font info");
                }
            }
        }
        /// <summary>
        /// Same lookup for a font collection. The header holds a tag, a version, a face count and
        /// one 4-byte offset per face. Only the first face is read, because the loop body returns
        /// or throws on its first pass. A file whose first four bytes are not "ttcf" (any case)
        /// gives "".
        /// </summary>
        string GetTTCFontInfo(string fontFileFullName, int type)
        {
            using (var fs = new FileStream(fontFileFullName, FileMode.Open, FileAccess.Read))
            {
                using (var br = new BinaryReader(fs))
                {
                    string ttcTAG = System.Text.Encoding.ASCII.GetString(br.ReadBytes(4));  //ttcf
                    List<int> fontOffsets = new List<int>();
                    // The offset list stays empty unless the tag matches, which skips the loop
                    // below and returns "".
                    if (ttcTAG.Equals("ttcf", StringComparison.CurrentCultureIgnoreCase))
                    {
                        char[] version = br.ReadChars(4);   //版本无用
                        byte[] countBytes = br.ReadBytes(4);   //个数
                        int count = ByteUtils.ToInt(countBytes, false);
                        for (int i = 0; i < count; i++)
                        {
                            byte[] offsetBytes = br.ReadBytes(4);  //大端，读出来再整大小端
                            // Each offset is later used with SeekOrigin.Begin, so it counts from
                            // the start of the file.
                            int offset = ByteUtils.ToInt(offsetBytes, false);
                            fontOffsets.Add(offset);
                        }
                    }

                    // The tag test inside is always true here, since offsets exist only for a
                    // "ttcf" file.
                    for (int i = 0; i < fontOffsets.Count; i++)
                    {
                        if (ttcTAG.Equals("ttcf", StringComparison.CurrentCultureIgnoreCase))
                        {
                            br.BaseStream.Seek(fontOffsets[i], SeekOrigin.Begin);
                        }
                        byte[] offsetTableBuffer = br.ReadBytes(Marshal.SizeOf(offsetTable));
                        //convert the offset table to big endian
                        offsetTableBuffer = BigEndian(offsetTableBuffer);
                        // From here on the steps match GetFontInfo, applied to the face's own
                        // offset table.
                        offsetTable = ParseOffsetTable(offsetTableBuffer);
                        if (offsetTable.uMajorVersion != 1 && offsetTable.uMajorVersion != 0x4F54)
                            throw new Exception("Invalid Font File!");
                        bool nameTableExist = false;
                        tableDir = new TABLE_DIRECTORY();
                        //find the names table
                        for (int j = 0; j < offsetTable.uNumOfTables; j++)
                        {
                            byte[] tableDirBuffer = br.ReadBytes(Marshal.SizeOf(tableDir));
                            tableDir = ParseTableDirectory(tableDirBuffer);

                            string strTag = tableDir.szTag1.ToString() + tableDir.szTag2.ToString() + tableDir.szTag3.ToString() + tableDir.szTag4.ToString();

                            switch (strTag)
                            {
                                case "name":
                                    {
                                        nameTableExist = true;
                                        byte[] ulLength = BitConverter.GetBytes(tableDir.uLength);

                                        byte[] ulOffset = BitConverter.GetBytes(tableDir.uOffset);
                                        Array.Reverse(ulLength);
                                        Array.Reverse(ulOffset);

                                        tableDir.uLength = BitConverter.ToUInt32(ulLength, 0);
                                        tableDir.uOffset = BitConverter.ToUInt32(ulOffset, 0);

                                        break;
                                    }
                            }

                            if (nameTableExist)
                                break;
                        }
                        if (nameTableExist)
                        {
                            // The name table offset read from the face's directory is used as an
                            // absolute file position; the face offset is not added to it.
                            fs.Position = tableDir.uOffset;
                            byte[] bufTableHeader = br.ReadBytes(Marshal.SizeOf(nameTableHeader));

                            bufTableHeader = BigEndian(bufTableHeader);
                            nameTableHeader = ParseTableHeader(bufTableHeader);

                            nameTableExist = false;

                            for (int j = 0; j < nameTableHeader.uNRCount; j++)
                            {
                                byte[] bufNameRecord = br.ReadBytes(Marshal.SizeOf(nameRecord));
                                bufNameRecord = BigEndian(bufNameRecord);
                                nameRecord = ParseNameRecord(bufNameRecord);
                                long lastPos = fs.Position;

                                // Matching and decoding work as in GetFontInfo: the first record
                                // with this ID and non-empty text is returned.
                                if (nameRecord.uNameID == type)
                                {
                                    fs.Position = tableDir.uOffset + nameRecord.uStringOffset + nameTableHeader.uStorageOffset;

                                    char[] strSource = (BitConverter.ToUInt16(bufNameRecord, 0) == 1 ? Encoding.GetEncoding(10000) : Encoding.BigEndianUnicode).GetChars(br.ReadBytes((int)nameRecord.uStringLength));

                                    if (strSource.Length != 0)
                                    {
                                        return new string(strSource).Replace("\0", "");
                                    }

                                }
                            }

                        }
                        // Thrown on the first face when it has no usable record; later faces are
                        // never tried.
                        throw new Exception("Not valid font info");
                    }

                }
            }
            // Reached only for a file without the "ttcf" tag or with a face count of zero.
            return "";
        }
        /// <summary>
        /// 获取字体类型
        /// </summary>
        /// <param name="fontFileFullName"></param>
        /// <returns></returns>
        string GetFontType(string fontFileFullName)
        {
            // Reports "TrueType" only for major version 1 with minor version 0. Major 0x4F54, or
            // major 1 with any other minor, gives "OpenType", and any other major throws.
            using (var fs = new FileStream(fontFileFullName, FileMode.Open, FileAccess.Read))
            {
                using (var br = new BinaryReader(fs))
                {
                    //check the length first must equal as the struct
                    byte[] offsetTableBuffer = br.ReadBytes(Marshal.SizeOf(offsetTable));
                    //convert the offset table to big endian
                    offsetTableBuffer = BigEndian(offsetTableBuffer);
                    offsetTable = ParseOffsetTable(offsetTableBuffer);
                    if (offsetTable.uMajorVersion != 1 && offsetTable.uMajorVersion != 0x4F54)
                        throw new Exception("Invalid Font File!");

                    //get font type
                    if (offsetTable.uMajorVersion == 1 && offsetTable.uMinorVersion == 0)
                    {
                        return "TrueType";
                    }
                    else
                    {
                        return "OpenType";
                    }
                }
            }
        }
        /// <summary>
        /// Collection version of GetFontType. It classifies only the first face and returns "" when
        /// the tag is not "ttcf" or the count is zero.
        /// </summary>
        string GetTTCFontType(string fontFileFullName)
        {
            using (var fs = new FileStream(fontFileFullName, FileMode.Open, FileAccess.Read))
            {
                using (var br = new BinaryReader(fs))
                {
                    string ttcTAG = System.Text.Encoding.ASCII.GetString(br.ReadBytes(4));  //ttcf
                    List<int> fontOffsets = new List<int>();
                    if (ttcTAG.Equals("ttcf", StringComparison.CurrentCultureIgnoreCase))
                    {
                        char[] version = br.ReadChars(4);   //版本无用
                        byte[] countBytes = br.ReadBytes(4);   //个数
                        int count = ByteUtils.ToInt(countBytes, false);
                        for (int i = 0; i < count; i++)
                        {
                            byte[] offsetBytes = br.ReadBytes(4);  //大端，读出来再整大小端
                            int offset = ByteUtils.ToInt(offsetBytes, false);
                            fontOffsets.Add(offset);
                        }

                    }
                    for (int i = 0; i < fontOffsets.Count; i++)
                    {
                        if (ttcTAG.Equals("ttcf", StringComparison.CurrentCultureIgnoreCase))
                        {
                            // Moves to the first face's offset table before reading it; the
                            // version test and result work as in GetFontType.
                            br.BaseStream.Seek(fontOffsets[i], SeekOrigin.Begin);
                        }
                        //check the length first must equal as the struct
                        byte[] offsetTableBuffer = br.ReadBytes(Marshal.SizeOf(offsetTable));
                        //convert the offset table to big endian
                        offsetTableBuffer = BigEndian(offsetTableBuffer);
                        offsetTable = ParseOffsetTable(offsetTableBuffer);
                        if (offsetTable.uMajorVersion != 1 && offsetTable.uMajorVersion != 0x4F54)
                            throw new Exception("Invalid Font File!");

                        //get font type
                        if (offsetTable.uMajorVersion == 1 && offsetTable.uMinorVersion == 0)
                        {
                            return "TrueType";
                        }
                        else
                        {
                            return "OpenType";
                        }
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Loads the file into a PrivateFontCollection and returns the name of a loaded family.
        /// Returns "" if loading throws or nothing is loaded.
        /// </summary>
        string GetFontChinesName(string fontfilename, string familyName)
        {
            PrivateFontCollection myFonts = new PrivateFontCollection();
            try
            {
                // A file that the collection cannot load lands in the catch and yields "" rather
                // than an exception.
                myFonts.AddFontFile(fontfilename);
            }
            catch (Exception)
            {
                return "";
            }

            // The family of the face FamilyName was read from (a collection's first; Mono lists a
            // collection's families in another order), else the first. Mono does not throw for a file
            // that it can't load, it leaves the collection empty.
            return myFonts.Families.Length == 0 ? "" : (myFonts.Families.FirstOrDefault(f => f.Name == familyName) ?? myFonts.Families[0]).Name;
        }
        #region 反射，根据结构体得到文件信息
        /// <summary>
        /// 讲数组数组内存映像到结构体（表目录）
        /// </summary>
        /// <param name="buffer">Buffer包含了从字体文件中读出来的数据流</param>
        /// <returns></returns>
        private static NAME_RECORD ParseNameRecord(byte[] buffer)
        {
            //allocate some memory
            IntPtr pNameTable = Marshal.AllocHGlobal(buffer.Length);
            //copy the table into it
            Marshal.Copy(buffer, 0, pNameTable, buffer.Length);
            //retrieve the datastructre
            NAME_RECORD nr = (NAME_RECORD)Marshal.PtrToStructure(pNameTable, typeof(NAME_RECORD));
            //free the memory
            Marshal.FreeHGlobal(pNameTable);
            // PtrToStructure has already produced the struct value, so the unmanaged block can be
            // freed before returning.
            return nr;
        }
        /// <summary>
        /// 讲数组数组内存映像到结构体（表目录）
        /// </summary>
        /// <param name="buffer">Buffer包含了从字体文件中读出来的数据流</param>
        /// <returns></returns>
        private static TABLE_DIRECTORY ParseTableDirectory(byte[] buffer)
        {
            //allocate some memory
            IntPtr pNameTable = Marshal.AllocHGlobal(buffer.Length);
            //copy the table into it
            Marshal.Copy(buffer, 0, pNameTable, buffer.Length);
            //retrieve the datastructre
            TABLE_DIRECTORY td = (TABLE_DIRECTORY)Marshal.PtrToStructure(pNameTable, typeof(TABLE_DIRECTORY));
            //free the memory
            Marshal.FreeHGlobal(pNameTable);
            // The block is freed after the struct value is produced; the tag and the 32-bit fields
            // are returned exactly as laid out in the buffer.
            return td;
        }
        /// <summary>
        /// 讲数组数组内存映像到结构体（表目录）
        /// </summary>
        /// <param name="buffer">Buffer包含了从字体文件中读出来的数据流</param>
        /// <returns></returns>
        private static NAME_TABLE_HEADER ParseTableHeader(byte[] buffer)
        {
            //allocate some memory
            IntPtr pNameTable = Marshal.AllocHGlobal(buffer.Length);
            //copy the table into it
            Marshal.Copy(buffer, 0, pNameTable, buffer.Length);
            //retrieve the datastructre
            NAME_TABLE_HEADER header = (NAME_TABLE_HEADER)Marshal.PtrToStructure(pNameTable, typeof(NAME_TABLE_HEADER));
            //free the memory
            Marshal.FreeHGlobal(pNameTable);
            // Freed once the header value exists; its fields are correct only because the caller
            // pair-swapped the buffer first.
            return header;
        }
        /// <summary>
        /// 讲数组数组内存映像到结构体（表目录）
        /// </summary>
        /// <param name="buffer">Buffer包含了从字体文件中读出来的数据流</param>
        /// <returns></returns>
        private static OFFSET_TABLE ParseOffsetTable(byte[] buffer)
        {
            //allocate some memory
            IntPtr pNameTable = Marshal.AllocHGlobal(buffer.Length);
            //copy the table into it
            Marshal.Copy(buffer, 0, pNameTable, buffer.Length);
            //retrieve the datastructre
            OFFSET_TABLE header = (OFFSET_TABLE)Marshal.PtrToStructure(pNameTable, typeof(OFFSET_TABLE));
            //free the memory
            Marshal.FreeHGlobal(pNameTable);
            // The offset table comes back with the version fields that the read methods check
            // against 1 and 0x4F54.
            return header;
        }
        private static char[] TrimZero(char[] szResult)
        {
            char[] szReturn = new char[szResult.Length / 2];

            int j = 0;
            for (int i = 1; i < szResult.Length; i = i + 2)
            {
                szReturn[j] = szResult[i];
                j++;
            }
            return szReturn;
        }
        /// <summary>
        /// 将Byte[]从小端转化为大端
        /// </summary>
        /// <param name="bLittle"></param>
        /// <returns></returns>
        private byte[] BigEndian(byte[] bLittle)
        {
            // Swaps each pair of bytes so a big-endian 16-bit value becomes little-endian. For
            // odd-length input the last byte is not copied and stays 0.
            byte[] bBig = new byte[bLittle.Length];

            // For example, {00 01 00 02} becomes {01 00 02 00}, which a little-endian host reads
            // as the 16-bit values 1 and 2.
            for (int i = 0; i < bLittle.Length - 1; i += 2)
            {
                byte bSourceOne = bLittle[i];
                byte bSourceTwo = bLittle[i + 1];

                bBig[i] = bSourceTwo;
                bBig[i + 1] = bSourceOne;
            }
            return bBig;
        }
        #endregion
    }
}
