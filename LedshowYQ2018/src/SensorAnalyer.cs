/*
 * Builds and parses the byte payloads used to send a file to a sensor board in blocks and to read
 * back its board information. GetSensorHeader packs a 10-byte header from the constant hex-string
 * fields plus a caller's sequence number. Get_StartWriteFile_Data announces the file length,
 * GetSensorUpdateFileData supplies the file bytes, and Get_WriteFileBlock wraps each block with
 * its offset and a last-block flag. Private helpers escape the bytes A5, A6, 5A and 5B on send and
 * undo that on receive. ResolverMFBInfo turns a 73-byte reply into a SensorMainBoardInfo, and
 * every multi-byte integer goes through BitConverter in machine byte order.
 */
using System;
using System.Text;
using System.IO;

namespace LedshowYQ2018 {
    /// <summary>
    /// 传感器解析指令
    /// </summary>
    public class SensorAnalyer {
        #region 起始字节
        /// <summary>
        /// Frame start byte; A5 is also one of the values CheckSensorSendDataConnotation escapes
        /// inside a frame, so it cannot appear unescaped between the ends.
        /// </summary>
        private string Sensor_1_MsgHead = "A5";
        #endregion

        #region 命令字
        /// <summary>
        /// Parsed as a hex Int16 by GetSensorHeader, so "0301" is the value 769, written as the two
        /// bytes 01 03.
        /// </summary>
        private string Sensor_2_DestAddr = "0301";
        private string Sensor_3_SrcAddr = "0100";
        private string Sensor_4_ProtocolVer = "10";
        private string Sensor_5_Option = "00";
        private string Sensor_6_DeviceType = "0158";
        #endregion

        #region 结尾字节

        /// <summary>
        /// Frame end byte; 5A is escaped to 5B 02 when it occurs inside a frame.
        /// </summary>
        private string Sensor_11_MsgEnd = "5A";
        #endregion

        public SensorAnalyer() {
        }

        /// <summary>
        /// 传感器读取系统设备信息
        /// </summary>
        /// <param name="msgSeq"></param>
        /// <returns></returns>
        public byte[] GetSensorHeader(short msgSeq) {
            // 10-byte header: dest addr(2), src addr(2), protocol ver(1), option(1), device
            // type(2), sequence(2). BitConverter uses machine byte order, little-endian on x86, so
            // "0301" is written as 01 03.
            byte[] result = new byte[10];

            byte[] destVal = BitConverter.GetBytes(Convert.ToInt16(Sensor_2_DestAddr, 16));
            Array.Copy(destVal, 0, result, 0, 2);

            byte[] srcAddr = BitConverter.GetBytes(Convert.ToInt16(Sensor_3_SrcAddr, 16));
            Array.Copy(srcAddr, 0, result, 2, 2);

            result[4] = Convert.ToByte(Sensor_4_ProtocolVer, 16);
            result[5] = Convert.ToByte(Sensor_5_Option, 16);

            byte[] devType = BitConverter.GetBytes(Convert.ToInt16(Sensor_6_DeviceType, 16));
            Array.Copy(devType, 0, result, 6, 2);

            byte[] msgSeqByte = BitConverter.GetBytes(msgSeq);
            Array.Copy(msgSeqByte, 0, result, 8, 2);

            return result;
        }

        /// <summary>
        /// 传感器升级获取数据
        /// </summary>
        /// <returns></returns>
        public byte[] GetSensorUpdateFileData(string relfile) {
            // An open or read failure lands in the empty catch, so callers get a zero-length array
            // and can't tell a missing file from an empty one.
            byte[] buff = new byte[0];

            try {

                FileStream fs = new FileStream(relfile, FileMode.Open, FileAccess.Read);
                BinaryReader br = new BinaryReader(fs);
                // Cast to int limits files to 2 GB.
                int fslen = (int)fs.Length;
                buff = new byte[fslen];

                // ReadBytes returns a new array that replaces the one allocated above, and it is
                // shorter if the stream ends before fslen bytes.
                buff = br.ReadBytes(fslen);

                br.Close();
                br.Dispose();
                fs.Close();
                fs.Dispose();

            } catch { }

            return buff;
        }

        /// <summary>
        /// 传感器开始写文件
        /// </summary>
        /// <returns></returns>
        public byte[] Get_StartWriteFile_Data(int filelen) {
            // Layout is 1 command byte, 2-byte subcommand, 4-byte name, 1 mode byte and 4-byte
            // length, so 1+2+4+1+4 = 12 bytes.
            byte[] buff = new byte[12];
            buff[0] = 0x04;
            // Hex "0a" becomes 10 as an Int16, written as 0A 00.
            byte[] cmdval = BitConverter.GetBytes(Convert.ToInt16("0a", 16));
            byte[] filename = Encoding.ASCII.GetBytes("F001");
            byte modeval = 0x04;
            // The int length takes 4 bytes, so 1000 is written as E8 03 00 00 in the last four
            // slots.
            byte[] srcfilelen = BitConverter.GetBytes(filelen);

            int j = 1;
            Array.Copy(cmdval, 0, buff, j, cmdval.Length);
            j += cmdval.Length;

            Array.Copy(filename, 0, buff, j, filename.Length);
            j += filename.Length;

            buff[j] = modeval;
            j++;

            Array.Copy(srcfilelen, 0, buff, j, srcfilelen.Length);

            return buff;
        }

        /// <summary>
        /// 传感器开始写入文件包
        /// </summary>
        /// <param name="data"></param>
        /// <param name="offset"></param>
        /// <param name="endtag"></param>
        /// <returns></returns>
        public byte[] Get_WriteFileBlock(byte[] data, int offset, bool endtag) {
            byte[] buff = new byte[0];
            int datalen = data.Length;

            // totalbufflen adds up to 12 plus the data length; for example, 256 data bytes give a
            // 268-byte block.
            int totalbufflen = 0;

            int j = 0;
            byte cmdtag = 0x05;
            totalbufflen++;

            // The length field is the data length plus 9, for the name, flag and offset fields.
            // Example: 256 data bytes gives 265. It is cast to short, so more than 32758 data
            // bytes overflow.
            byte[] writelen = BitConverter.GetBytes((short)(datalen + 9));
            totalbufflen += writelen.Length;

            byte[] filename = Encoding.ASCII.GetBytes("F001");
            totalbufflen += filename.Length;

            totalbufflen++;

            // The offset is a 4-byte int, so blocks can be placed anywhere in a file of up to 2
            // GB.
            byte[] writeoffset = BitConverter.GetBytes(offset);
            totalbufflen += writeoffset.Length;

            totalbufflen += datalen;

            buff = new byte[totalbufflen];

            //命令字节
            buff[0] = cmdtag; j++;

            //写入长度
            Array.Copy(writelen, 0, buff, j, writelen.Length); j += writelen.Length;

            //文件名
            Array.Copy(filename, 0, buff, j, filename.Length); j += filename.Length;

            // 1 marks the last block of the file, 0 any other block.
            if (endtag) {
                buff[j] = 1;
            } else {
                buff[j] = 0;
            }
            j++;

            //偏移
            Array.Copy(writeoffset, 0, buff, j, writeoffset.Length); j += writeoffset.Length;

            //数据
            Array.Copy(data, 0, buff, j, data.Length);

            // The block is returned unescaped; escaping of A5, A6, 5A and 5B happens only in the
            // send helpers.
            return buff;
        }
        
        /// <summary>
        /// 传感器发送数据，按照转义原则，发送前A5转为A6-02,A6转为A6-01,5A转为5B-02,5B转为5B-01
        /// </summary>
        /// <param name="senddata"></param>
        /// <returns></returns>
        private byte[] CheckSensorSendDataConnotation(byte[] senddata) {
            // Each inner A5, A6, 5A or 5B becomes two bytes, so the result grows by one byte per
            // match.
            byte[] resultbuff = new byte[0];
            byte headByte = 0xA5;
            byte headEscapeByte = 0xA6;
            byte endByte = 0x5A;
            byte endEscapeByte = 0x5B;

            int orgbufflen = senddata.Length;
            int totalcount = 0;

            // The first pass only counts matches so the output array can be sized exactly; the
            // first and last bytes are left out because they are the frame markers.
            for (int i = 1; i < orgbufflen - 1; i++) {
                if (senddata[i] == headByte || senddata[i] == headEscapeByte || senddata[i] == endByte || senddata[i] == endEscapeByte) {
                    totalcount++;
                }
            }

            // With nothing to escape, the same array instance is returned, not a copy.
            if (totalcount > 0) {
                //转义后的总字节数
                int insertcount = 0;
                // Example: A5 01 5A 5A has one inner match (the first 5A), so the result is 5
                // bytes: A5 01 5B 02 5A.
                insertcount = senddata.Length + totalcount;

                resultbuff = new byte[insertcount];

                int j = 0;

                // The first byte is copied unchanged, so for arrays shorter than 2 the count stays
                // 0 and the input comes back as is.
                resultbuff[j++] = senddata[0];

                for (int i = 1; i < orgbufflen - 1; i++) {
                    if (senddata[i] == headByte || senddata[i] == headEscapeByte || senddata[i] == endByte || senddata[i] == endEscapeByte) {
                        if (senddata[i] == headByte) {
                            resultbuff[j++] = 0xA6;
                            resultbuff[j++] = 2;
                        } else if (senddata[i] == headEscapeByte) {
                            resultbuff[j++] = 0xA6;
                            resultbuff[j++] = 1;
                        } else if (senddata[i] == endByte) {
                            resultbuff[j++] = 0x5B;
                            resultbuff[j++] = 2;
                        } else if (senddata[i] == endEscapeByte) {
                            resultbuff[j++] = 0x5B;
                            resultbuff[j++] = 1;
                        }
                    } else {
                        resultbuff[j++] = senddata[i];
                    }
                }

                // The last byte is copied unchanged after all inner bytes; j then equals the
                // precomputed length.
                resultbuff[j++] = senddata[orgbufflen - 1];
            } else {
                return senddata;
            }

            return resultbuff;
        }

        /// <summary>
        /// 接收传感器数据，需要进行反向处理
        /// </summary>
        /// <param name="recvdata"></param>
        /// <returns></returns>
        private byte[] CheckSensorSendDataReverseConnotation(byte[] recvdata) {
            // These four hex pairs undo the send-side escapes: A6 02 becomes A5, A6 01 becomes A6,
            // 5B 02 becomes 5A and 5B 01 becomes 5B.
            string escapedHead = "A602";
            string escapedHeadEscape = "A601";
            string escapedEnd = "5B02";
            string escapedEndEscape = "5B01";

            string orgdataString = "";
            string reverseString = "";

            int orglength = recvdata.Length;

            // Unlike the send side, the whole array is handled here, first and last bytes
            // included, by turning it into an uppercase hex string.
            for (int i = 0; i < orglength; i++) {
                reverseString = Convert.ToString(recvdata[i], 16).ToUpper();
                // Pads single-digit bytes such as 0x5 to "05" so every byte takes exactly two
                // characters.
                if (reverseString.Length % 2 != 0)
                    reverseString = "0" + reverseString;
                orgdataString += reverseString;
            }

            string unescaped = "";
            // i moves two characters per byte and four on a match, so it stays even and a
            // four-character match always starts on a byte boundary; for example, "A5A6025A"
            // decodes to "A5A55A".
            for (int i = 0; i < orgdataString.Length; i += 2) {
                // Near the end, where four characters no longer fit, the pair is empty, so the
                // last byte is copied as it is.
                string pair = i + 4 <= orgdataString.Length ? orgdataString.Substring(i, 4) : "";
                if (pair == escapedHead) { unescaped += "A5"; i += 2; }
                else if (pair == escapedHeadEscape) { unescaped += "A6"; i += 2; }
                else if (pair == escapedEnd) { unescaped += "5A"; i += 2; }
                else if (pair == escapedEndEscape) { unescaped += "5B"; i += 2; }
                else unescaped += orgdataString.Substring(i, 2);
            }
            orgdataString = unescaped;

            // The string now holds two hex digits per byte, so half its length is the decoded byte
            // count.
            orglength = orgdataString.Length / 2;
            byte[] buff = new byte[orglength];

            for (int i = 0; i < orglength; i++) {
                reverseString = orgdataString.Substring(i * 2, 2);
                buff[i] = Convert.ToByte(reverseString, 16);
            }

            return buff;
        }
        
        /// <summary>
        /// Removes the first and last bytes, escapes the middle, then puts them back.
        /// CheckSensorSendDataConnotation is given the whole frame and skips its first and last
        /// bytes, so every middle byte is escaped. Arrays shorter than 2 return empty.
        /// </summary>
        private byte[] ConvertData(byte[] data) {
            byte[] resultdata = new byte[0];
            try {
                int oldlength = data.Length;
                byte starttag = data[0];
                byte endtag = data[oldlength - 1];
                int convertlen = oldlength - 2;
                byte[] convertdata = new byte[convertlen];

                Array.Copy(data, 1, convertdata, 0, convertlen);

                // The whole frame is passed in, and the escape helper itself leaves the first and
                // last bytes out.
                byte[] newdata = CheckSensorSendDataConnotation(data);

                int newlen = newdata.Length;

                byte[] newbuff = new byte[newlen];

                newbuff[0] = starttag;
                // Copies only the escaped middle, between the original start and end tags that are
                // written explicitly around it.
                Array.Copy(newdata, 1, newbuff, 1, newdata.Length - 2);
                newbuff[newlen - 1] = endtag;

                return newbuff;
            } catch {
                return resultdata;
            }
        }

        /// <summary>
        /// 解析传感器信息
        /// </summary>
        /// <param name="revdata"></param>
        /// <param name="mainBoardInfo"></param>
        /// <returns></returns>
        public bool ResolverMFBInfo(byte[] revdata, ref SensorMainBoardInfo mainBoardInfo) {
            try {
                // Only a reply of exactly 73 bytes is parsed; any other length returns false and
                // leaves mainBoardInfo as it was.
                if (revdata.Length > 0 && revdata.Length == 73) {
                    byte[] puredata = new byte[15];
                    byte[] orgdata = new byte[58];

                    // The first 15 bytes are split off, and the fields are read from the 58 bytes
                    // after them.
                    Array.Copy(revdata, 0, puredata, 0, puredata.Length);

                    Array.Copy(revdata, puredata.Length, orgdata, 0, orgdata.Length);

                    byte cmdtag = orgdata[0];

                    byte[] cmdval = new byte[2];
                    byte[] state = new byte[2];
                    byte[] mcuid = new byte[2];
                    byte[] devicetype = new byte[2];
                    byte[] bootversion = new byte[2];
                    byte[] appname = new byte[4];
                    byte[] appversion = new byte[8];
                    byte[] appcreatetime = new byte[19];
                    byte[] uniqueid = new byte[16];

                    // Fields start after the 1-byte command tag: 1+2+2+2+2+2+4+8+19+16 = 58.
                    int j = 1;
                    Array.Copy(orgdata, j, cmdval, 0, cmdval.Length); j += cmdval.Length;
                    Array.Copy(orgdata, j, state, 0, state.Length); j += state.Length;
                    Array.Copy(orgdata, j, mcuid, 0, mcuid.Length); j += mcuid.Length;
                    Array.Copy(orgdata, j, devicetype, 0, devicetype.Length); j += devicetype.Length;
                    Array.Copy(orgdata, j, bootversion, 0, bootversion.Length); j += bootversion.Length;
                    Array.Copy(orgdata, j, appname, 0, appname.Length); j += appname.Length;
                    Array.Copy(orgdata, j, appversion, 0, appversion.Length); j += appversion.Length;
                    Array.Copy(orgdata, j, appcreatetime, 0, appcreatetime.Length); j += appcreatetime.Length;
                    Array.Copy(orgdata, j, uniqueid, 0, uniqueid.Length);

                    // mainBoardInfo is replaced with a new object only after every field has been
                    // read, so a failed parse never leaves it half filled.
                    SensorMainBoardInfo info = new SensorMainBoardInfo();
                    // Numeric fields are printed as hex with no padding, so 0x0158 becomes "158".
                    info.Status = BitConverter.ToInt16(state, 0).ToString("X");
                    info.DevId = BitConverter.ToInt16(mcuid, 0).ToString("X");
                    info.DevType = BitConverter.ToInt16(devicetype, 0).ToString("X");
                    info.BootVersion = BitConverter.ToInt16(bootversion, 0).ToString("X");
                    // The ASCII strings are not trimmed, so padding bytes such as NUL stay in the
                    // values.
                    info.AppName = System.Text.Encoding.ASCII.GetString(appname);
                    info.AppVersion = System.Text.Encoding.ASCII.GetString(appversion);
                    info.AppCreateTime = System.Text.Encoding.ASCII.GetString(appcreatetime);
                    // BitConverter.ToString gives dash-separated uppercase hex, 16 pairs such as
                    // "01-AB-...".
                    info.UniqueID = BitConverter.ToString(uniqueid);

                    mainBoardInfo = info;

                    return true;
                } else {
                    return false;
                }
            } catch {
                // Any exception during parsing is reported as false, the same as a wrong length.
                return false;
            }
        }
    }
}
