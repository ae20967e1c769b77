/*
 * Reads a tagged binary archive one byte at a time and fills the caller's list with one entry per
 * stored file: its name, the offset of its first data byte and its length. Tag 0x80 opens a block,
 * 0x01 carries a length-prefixed UTF-8 name, 0x02 carries a 4-byte big-endian size followed by the
 * data, and 0xC0 closes the block. Name and size tags are accepted only inside an open block. A
 * second open, a stray close or an unknown tag returns false, and a zero byte returns true.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace TelsaVik
{
    internal class ArdbParser
    {
        public static bool ParseArdbfile(string pStrArdbPath, List<FileObj> pListFileInfo)
        {
            // The list is cleared up front, so after a false return it still holds the entries
            // read before the failing tag.
            pListFileInfo.Clear();

            using FileStream fs_ardb = File.OpenRead(pStrArdbPath);

            byte[] _readBuffer = new byte[4096];

            // The name read at 0x01 persists across entries, so a 0x02 with no fresh 0x01 reuses
            // the previous name, or null for the first entry.
            int n4DataSize = 0;
            string strFileName = null;
            bool bValidHeader = false;

            while (true)
            {
                // At the end of the stream ReadByte returns -1, which falls to the default case,
                // so an archive without a closing zero byte returns false.
                int data = fs_ardb.ReadByte();

                // A zero byte is accepted in any state, even while a block is still open.
                if (data == 0)
                {
                    fs_ardb.Close();
                    return true;
                }

                switch (data)
                {
                    case 0x01:
                        {
                            if (false == bValidHeader)
                            {
                                fs_ardb.Close();
                                return false;
                            }

                            // The name length is one byte, so a name is at most 255 bytes and
                            // always fits the 4096-byte buffer.
                            int nLength = fs_ardb.ReadByte();

                            fs_ardb.Read(_readBuffer, 0, nLength);
                            strFileName = System.Text.Encoding.UTF8.GetString(_readBuffer, 0, nLength);

                            break;
                        }
                    case 0x02:
                        {
                            if (false == bValidHeader)
                            {
                                fs_ardb.Close();
                                return false;
                            }

                            fs_ardb.Read(_readBuffer, 0, 4);

                            // This assembles the size big-endian: bytes 00 00 01 2C give 0x12C,
                            // which is 300.
                            data = _readBuffer[0];
                            data <<= 8;
                            data |= _readBuffer[1];
                            data <<= 8;
                            data |= _readBuffer[2];
                            data <<= 8;
                            data |= _readBuffer[3];

                            n4DataSize = data;

                            // The position is now just past the size bytes, on the first data
                            // byte.
                            int n4DataPosition = (int)fs_ardb.Position;

                            FileObj obj = new FileObj(strFileName, n4DataPosition, n4DataSize);

                            pListFileInfo.Add(obj);

                            // Skipping the data leaves the stream on the next tag byte.
                            fs_ardb.Seek(n4DataSize, SeekOrigin.Current);
                            break;
                        }
                    case 0x80:
                        {
                            if (true == bValidHeader)
                            {
                                fs_ardb.Close();
                                return false;
                            }

                            bValidHeader = true;
                            break;
                        }
                    case 0xc0:
                        {
                            if (false == bValidHeader)
                            {
                                fs_ardb.Close();
                                return false;
                            }

                            // Closing the block allows a later 0x80 to open another, so an archive
                            // can hold several blocks.
                            bValidHeader = false;
                            break;
                        }
                    default:
                        {
                            Console.WriteLine("Unknown field id");
                            fs_ardb.Close();
                            return false;
                        }
                }
            }
        }
    }
}
