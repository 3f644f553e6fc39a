/*
 * Builds and parses byte frames for a sensor main board. GetSensorSendData wraps a payload in this
 * order: head byte, the 10-byte header from GetSensorHeader, a 16-bit payload length, a 16-bit CRC
 * of the payload, one XOR byte over the preceding 14 bytes, the payload, and an end byte. The
 * public frame builders then strip the head and end bytes before returning. Payload helpers
 * compose the bodies for board info, firmware activation, starting a file write and each written
 * block. Private routines escape and unescape the reserved values A5, A6, 5A and 5B.
 * ResolverMFBInfo decodes a fixed 73-byte board-info reply into SensorMainBoardInfo.
 */
using System;
using Ledshow.CRC;
using System.Text;
using System.Data;
using System.Net.Sockets;
using System.IO.Ports;
using System.Timers;
using System.IO;

namespace LedshowYQ
{
    /// <summary>
    /// 传感器信息解析类
    /// </summary>
    public class SensorAnalyer
    {
        /// <summary>
        /// Header and trailer values are kept as hex text and parsed with Convert.ToInt16 or ToByte
        /// each time a frame is built. They must stay valid hex of four or two digits.
        /// </summary>
        private string Sensor_1_MsgHead = "A5"; //功能描述:固定格式,头部16进制或end部16进制 例子：A5 
        private string Sensor_2_DestAddr = "0301"; //功能描述:目的地址(默认主板地址) 例子：0301 高(03)低(01) 
        private string Sensor_3_SrcAddr = "0100"; //功能描述:源地址(默认0100) 例子：0100 高(01)低(00) 
        private string Sensor_4_ProtocolVer = "10"; //功能描述:协议版本(默认0x10) 例子：10 
        private string Sensor_5_Option = "00"; //功能描述:选项 例子：00 
        private string Sensor_6_DeviceType = "0158"; //功能描述:设备类型 WIFI gprs ffs 无绑点(0158)， 星科wifi固件(0190)， GT800(02B0) 例子：0158 高(01)低(58)
        private string Sensor_11_MsgEnd = "5A"; //功能描述:固定格式,头部16进制或end部16进制 例子：5A 

        public SensorAnalyer()
        {

        }
        /// <summary>
        /// 获取传感器发送头
        /// </summary>
        /// <param name="msgSeq">消息序号</param>
        /// <returns>发送头</returns>
        public byte[] GetSensorHeader(Int16 msgSeq)
        {
            byte[] sensor_head_bytes = new byte[10];

            // Each 16-bit field is written in BitConverter's machine byte order, so on a
            // little-endian host "0301" becomes bytes 01 03 at offsets 0 and 1. The 10 bytes hold,
            // in order: destination, source, version, option, device type and sequence.
            byte[] DestAddr_bytes = BitConverter.GetBytes(System.Convert.ToInt16(Sensor_2_DestAddr, 16));
            Array.Copy(DestAddr_bytes, 0, sensor_head_bytes, 0, 2);

            byte[] SrcAddr_bytes = BitConverter.GetBytes(System.Convert.ToInt16(Sensor_3_SrcAddr, 16));
            Array.Copy(SrcAddr_bytes, 0, sensor_head_bytes, 2, 2);

            sensor_head_bytes[4] = System.Convert.ToByte(Sensor_4_ProtocolVer, 16);
            sensor_head_bytes[5] = System.Convert.ToByte(Sensor_5_Option, 16);

            byte[] DeviceType_bytes = BitConverter.GetBytes(System.Convert.ToInt16(Sensor_6_DeviceType, 16));
            Array.Copy(DeviceType_bytes, 0, sensor_head_bytes, 6, 2);

            byte[] MsgSeq_bytes = BitConverter.GetBytes(msgSeq);
            Array.Copy(MsgSeq_bytes, 0, sensor_head_bytes, 8, 2);
            return sensor_head_bytes;
        }

        /// <summary>
        /// 获取传感器要升级的数据
        /// </summary>
        /// <param name="relfile">升级文件路径</param>
        /// <returns>升级文件字节数组</returns>
        public byte[] GetSensorUpdateFileData(string relfile)
        {
            // Returns the whole file, or an empty array if opening or reading throws.
            // GetSensorUpateDataPackage then frames an empty result as a zero-length payload.
            byte[] readFileBytes = new byte[0];
            try
            {
                FileStream fs = new FileStream(relfile, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                BinaryReader br = new BinaryReader(fs);
                Int32 fsLen = (Int32)fs.Length;
                readFileBytes = new byte[fsLen];
                //读入字节数组
                readFileBytes = br.ReadBytes(fsLen);
                br.Close();
                br.Dispose();
                fs.Close();
                fs.Dispose();
            }
            catch (Exception ex)
            { }
            return readFileBytes;
        }

        /// <summary>
        /// 获取传感器升级包
        /// </summary>
        /// <param name="relfile">升级文件路径</param>
        /// <returns>升级包</returns>
        public byte[] GetSensorUpateDataPackage(string relfile)
        {
            byte[] sensor_head_bytes = new byte[0];
            try
            {
                // Same frame layout as GetSensorSendData, with sequence 0 and the file contents as
                // payload. A 100-byte file gives a 117-byte frame, returned as 115 bytes without
                // head and end.
                byte MsgHead = System.Convert.ToByte(Sensor_1_MsgHead, 16);
                //头到校验前数组
                byte[] senDataHead = GetSensorHeader(0);
                //所发升级文件长度
                byte[] filelen_bytes = new byte[2];
                //校验码数组
                byte[] checkSum_bytes = new byte[2];
                //校验字节(异或值)
                Byte checksum = 0;
                //所发升级的总的数据包
                Byte[] fileBvtes = GetSensorUpdateFileData(relfile);
                // The (short) cast keeps only the low 16 bits of the length, so a file over 32767
                // bytes wraps to a negative value in the field.
                filelen_bytes = BitConverter.GetBytes((short)fileBvtes.Length);

                UInt16 ncrc = 0;
                CRC.CRC_16(fileBvtes, out ncrc);
                checkSum_bytes = BitConverter.GetBytes(ncrc);

                int headLen = senDataHead.Length;
                int reflen_Len = filelen_bytes.Length;
                int chk_Len = checkSum_bytes.Length;
                int check_len = headLen + reflen_Len + chk_Len;

                byte[] checknum_bytes = new byte[check_len];
                Array.Copy(senDataHead, 0, checknum_bytes, 0, headLen);
                Array.Copy(filelen_bytes, 0, checknum_bytes, headLen, reflen_Len);
                Array.Copy(checkSum_bytes, 0, checknum_bytes, headLen + reflen_Len, chk_Len);

                // The XOR covers the 10 header bytes, the 2 length bytes and the 2 CRC bytes. It
                // does not cover the head byte or the payload.
                checksum = checknum_bytes[0];
                for (int i = 1; i < check_len; i++)
                {
                    checksum ^= checknum_bytes[i];
                }

                int sendLen = 1 + check_len + 1 + fileBvtes.Length + 1;
                sensor_head_bytes = new byte[sendLen];
                sensor_head_bytes[0] = MsgHead;
                Array.Copy(senDataHead, 0, sensor_head_bytes, 1, headLen);
                Array.Copy(filelen_bytes, 0, sensor_head_bytes, 1 + headLen, reflen_Len);
                Array.Copy(checkSum_bytes, 0, sensor_head_bytes, 1 + headLen + reflen_Len, chk_Len);

                int checkIndex = 1 + headLen + reflen_Len + chk_Len;
                sensor_head_bytes[checkIndex] = checksum;
                checkIndex++;
                int datalen = fileBvtes.Length;
                Array.Copy(fileBvtes, 0, sensor_head_bytes, checkIndex, datalen);
                byte MsgEnd = System.Convert.ToByte(Sensor_11_MsgEnd, 16);
                int NewMsgEndIndex = checkIndex + datalen;
                sensor_head_bytes[NewMsgEndIndex] = MsgEnd;
            }
            catch (Exception ex)
            { }

            // Drops the head byte at index 0 and the end byte at the last index, so the returned
            // array starts with the header.
            int send_Length = sensor_head_bytes.Length - 2;
            byte[] newRetData = new byte[send_Length];
            Array.Copy(sensor_head_bytes, 1, newRetData, 0, send_Length);
            return newRetData;
        }

        /// <summary>
        /// 获取主板信息
        /// </summary>
        /// <returns>主板信息</returns>
        public byte[] Get_mfb_info()
        {
            byte[] sensor_head_bytes = new byte[0];
            // The three-byte payload is framed with sequence 0: 3 + 17 = 20 frame bytes, of which
            // 18 are returned after stripping head and end.
            byte[] data = new byte[3] { 3, 0, 0 };
            sensor_head_bytes = GetSensorSendData(data, 0);

            int send_Length = sensor_head_bytes.Length - 2;
            byte[] newRetData = new byte[send_Length];
            Array.Copy(sensor_head_bytes, 1, newRetData, 0, send_Length);
            return newRetData;
        }

        /// <summary>
        /// 获取激活固件
        /// </summary>
        /// <returns>激活固件信息</returns>
        public byte[] Get_Active_Firmware()
        {
            byte[] sensor_head_bytes = new byte[0];
            int incr = 0;
            byte[] data = new byte[7];
            // The seven bytes are filled exactly: byte 0 holds 7, bytes 1-2 the short 4 in
            // BitConverter order, and bytes 3-6 ASCII "F001".
            data[0] = 7;
            incr++;
            byte[] wtype = BitConverter.GetBytes((short)4);
            Array.Copy(wtype, 0, data, incr, wtype.Length);
            incr += wtype.Length;
            byte[] tnames = Encoding.ASCII.GetBytes("F001");
            Array.Copy(tnames, 0, data, incr, tnames.Length);
            sensor_head_bytes = GetSensorSendData(data, 0);

            int send_Length = sensor_head_bytes.Length - 2;
            byte[] newRetData = new byte[send_Length];
            Array.Copy(sensor_head_bytes, 1, newRetData, 0, send_Length);
            return newRetData;
        }

        /// <summary>
        /// 获取要发送的完整传感器数据
        /// </summary>
        /// <param name="data">实际数据</param>
        /// <param name="msgseq">消息序号</param>
        /// <returns>要发送的数据包</returns>
        public byte[] Get_Full_Send_Data(byte[] data, short msgseq)
        {
            byte[] sensor_head_bytes = new byte[0];
            // For an n-byte payload the frame is n + 17 bytes and n + 15 are returned. msgseq
            // lands in header bytes 8-9.
            sensor_head_bytes = GetSensorSendData(data, msgseq);
            int send_Length = sensor_head_bytes.Length - 2;
            byte[] newRetData = new byte[send_Length];
            Array.Copy(sensor_head_bytes, 1, newRetData, 0, send_Length);
            return newRetData;
        }

        /// <summary>
        /// 获取主板开始写文件数据
        /// </summary>
        /// <param name="filelen">文件长度</param>
        /// <returns>开始写文件数据</returns>
        public byte[] Get_StartWriteFile_Data(int filelen)
        {
            // The payload is not framed here. Its 12 bytes are [0]=4, [1-2]=0x0A as a short,
            // [3-6]="F001", [7]=4 and [8-11]=filelen as Int32. For example, filelen 1000 gives E8
            // 03 00 00 on a little-endian host.
            byte[] data = new byte[12];
            data[0] = 4;
            byte[] data_start = System.BitConverter.GetBytes(System.Convert.ToInt16("0a", 16));
            byte[] tfnc = Encoding.ASCII.GetBytes("F001");
            byte tpi = 4;
            byte[] tpln = System.BitConverter.GetBytes(filelen);
            int incr = 1;
            Array.Copy(data_start, 0, data, incr, data_start.Length);
            incr += data_start.Length;
            Array.Copy(tfnc, 0, data, incr, tfnc.Length);
            incr += tfnc.Length;
            data[incr] = tpi;
            incr += 1;
            Array.Copy(tpln, 0, data, incr, tpln.Length);
            return data;
        }

        /// <summary>
        /// 获取主板写 数据块包
        /// </summary>
        /// <param name="data">数据块</param>
        /// <param name="offset">偏移量</param>
        /// <param name="endtag">是否结束写文件</param>
        /// <returns>数据块包</returns>
        public byte[] Get_WriteFileBlock(byte[] data, int offset, bool endtag)
        {
            byte[] block = new byte[0];
            int data_length = data.Length;
            int totalLength = 0;
            int incr = 0;
            byte start = 5;
            totalLength += 1;
            // The length field counts the bytes after it: 4 name bytes, 1 end-tag byte, 4 offset
            // bytes and the data, hence data + 9. A 256-byte block stores 265 and the whole block
            // is 268 bytes. Data longer than 32758 bytes overflows the short.
            byte[] data_len = System.BitConverter.GetBytes((Int16)(data_length + 9));
            totalLength += data_len.Length;
            byte[] tfnc = Encoding.ASCII.GetBytes("F001");
            totalLength += tfnc.Length;
            totalLength += 1;
            byte[] tpln = System.BitConverter.GetBytes(offset);

            totalLength += tpln.Length;
            totalLength += data_length;


            block = new byte[totalLength];
            block[0] = start;
            incr++;
            Array.Copy(data_len, 0, block, incr, data_len.Length);
            incr += data_len.Length;
            Array.Copy(tfnc, 0, block, incr, tfnc.Length);
            incr += tfnc.Length;
            // Byte 7 is 1 for the final block and 0 otherwise. The Int32 offset follows at bytes
            // 8-11 and the data starts at byte 12.
            if (endtag) block[incr] = 1;
            else block[incr] = 0;
            incr += 1;
            Array.Copy(tpln, 0, block, incr, tpln.Length);
            incr += tpln.Length;
            Array.Copy(data, 0, block, incr, data.Length);
            return block;
        }

        /// <summary>
        /// 获取要发送的完整包
        /// </summary>
        /// <param name="data">实际数据</param>
        /// <param name="msgseq">消息序号</param>
        /// <returns>完整包</returns>
        public byte[] GetSensorSendData(byte[] data, short msgseq)
        {
            byte[] sensor_head_bytes = new byte[0];
            try
            {
                byte MsgHead = System.Convert.ToByte(Sensor_1_MsgHead, 16);
                //头到校验前数组
                byte[] senDataHead = GetSensorHeader(msgseq);
                //所发数据长度
                byte[] filelen_bytes = new byte[2];
                //校验码数组
                byte[] checkSum_bytes = new byte[2];
                //校验字节(异或值)
                Byte checksum = 0;
                //实际发送数据
                Byte[] fileBvtes = data;
                // Length and CRC describe the payload only; the header is covered separately by
                // the XOR byte.
                filelen_bytes = BitConverter.GetBytes((short)fileBvtes.Length);

                UInt16 ncrc = 0;
                // CRC_16 from Ledshow.CRC delivers its checksum through the out parameter. Its two
                // bytes follow the length field.
                CRC.CRC_16(fileBvtes, out ncrc);
                checkSum_bytes = BitConverter.GetBytes(ncrc);

                int headLen = senDataHead.Length;
                int reflen_Len = filelen_bytes.Length;
                int chk_Len = checkSum_bytes.Length;
                int check_len = headLen + reflen_Len + chk_Len;

                byte[] checknum_bytes = new byte[check_len];
                Array.Copy(senDataHead, 0, checknum_bytes, 0, headLen);
                Array.Copy(filelen_bytes, 0, checknum_bytes, headLen, reflen_Len);
                Array.Copy(checkSum_bytes, 0, checknum_bytes, headLen + reflen_Len, chk_Len);

                checksum = checknum_bytes[0];
                for (int i = 1; i < check_len; i++)
                {
                    checksum ^= checknum_bytes[i];
                }

                // The frame is 1 head + 14 checked bytes + 1 XOR + payload + 1 end. A 3-byte
                // payload gives 20 bytes: head at 0, XOR at 15, payload at 16-18 and end at 19.
                int sendLen = 1 + check_len + 1 + fileBvtes.Length + 1;
                sensor_head_bytes = new byte[sendLen];
                sensor_head_bytes[0] = MsgHead;
                Array.Copy(senDataHead, 0, sensor_head_bytes, 1, headLen);
                Array.Copy(filelen_bytes, 0, sensor_head_bytes, 1 + headLen, reflen_Len);
                Array.Copy(checkSum_bytes, 0, sensor_head_bytes, 1 + headLen + reflen_Len, chk_Len);

                int checkIndex = 1 + headLen + reflen_Len + chk_Len;
                sensor_head_bytes[checkIndex] = checksum;
                checkIndex++;
                int datalen = fileBvtes.Length;
                Array.Copy(fileBvtes, 0, sensor_head_bytes, checkIndex, datalen);
                byte MsgEnd = System.Convert.ToByte(Sensor_11_MsgEnd, 16);
                int NewMsgEndIndex = checkIndex + datalen;
                sensor_head_bytes[NewMsgEndIndex] = MsgEnd;
            }
            catch (Exception ex)
            { }
            // A failure before the frame is allocated, such as a null data argument, returns the
            // empty array.
            return sensor_head_bytes;
        }

        /// <summary>
        /// 检查发送数据内涵
        /// </summary>
        /// <param name="senddata">发送数据</param>
        /// <returns>转义后的数据</returns>
        private byte[] CheckSensorSendDataConnotation(byte[] senddata)
        {
            byte[] newRetData = new byte[0];
            byte frist = 0xA5;//165
            byte second = 0xA6;//166
            byte third = 0x5A;//90
            byte fourth = 0x5B;//91
            int length = senddata.Length;
            int CommonNumber = 0;
            // Counts the reserved bytes strictly between the first and last positions, so the
            // output can be sized once. Each such byte becomes two bytes.
            for (int i = 1; i < length - 1; i++)
            {
                if (senddata[i] == frist || senddata[i] == second || senddata[i] == third || senddata[i] == fourth)
                {
                    CommonNumber++;
                }
            }
            if (CommonNumber > 0)
            {
                int incr = 0;
                int sendlength = senddata.Length + CommonNumber;
                newRetData = new byte[sendlength];
                newRetData[incr++] = senddata[0];
                for (int i = 1; i < length - 1; i++)
                {
                    if (senddata[i] == frist || senddata[i] == second || senddata[i] == third || senddata[i] == fourth)
                    {
                        // The mapping is A5 to A6 02, A6 to A6 01, 5A to 5B 02 and 5B to 5B 01.
                        // Escaping A6 and 5B themselves keeps the mapping reversible. For example,
                        // A5 12 A5 5A becomes A5 12 A6 02 5A.
                        if (senddata[i] == frist)
                        {
                            newRetData[incr++] = 0xA6;
                            newRetData[incr++] = 0x02;

                        }
                        else if (senddata[i] == second)
                        {
                            newRetData[incr++] = 0xA6;
                            newRetData[incr++] = 0x01;
                        }
                        else if (senddata[i] == third)
                        {
                            newRetData[incr++] = 0x5B;
                            newRetData[incr++] = 0x02;
                        }
                        else if (senddata[i] == fourth)
                        {
                            newRetData[incr++] = 0x5B;
                            newRetData[incr++] = 0x01;
                        }
                    }
                    else
                    {
                        newRetData[incr++] = senddata[i];
                    }
                }
                newRetData[incr++] = senddata[length - 1];
            }
            else
                return senddata;

            return newRetData;
        }

        /// <summary>
        /// 检查转换传感器数据内涵反
        /// </summary>
        /// <param name="recvdata">接收数据</param>
        /// <returns>还原后的数据</returns>
        private byte[] CheckSensorSendDataReverseConnotation(byte[] recvdata)
        {
            // The reverse mapping works on a hex string, a byte (two characters) at a time, so a
            // match never starts at an odd nibble. For example, bytes 0A 60 1x are left as they
            // are.
            string TargetString = "A602";
            string TargetString1 = "A601";
            string TargetString2 = "5B02";
            string TargetString3 = "5B01";
            string revstring = "";
            string tempStr = "";
            int length = recvdata.Length;
            for (int k = 0; k < length; k++)
            {
                // Each byte becomes two uppercase hex digits. Convert.ToString gives one digit for
                // values below 16, hence the zero padding: 0x05 becomes "05".
                tempStr = Convert.ToString(recvdata[k], 16).ToUpper();
                if ((tempStr.Length % 2) != 0) tempStr = "0" + tempStr;
                revstring += tempStr;

            }

            string unescaped = "";
            // Unlike the escape routine, every position is examined, including the first and last
            // byte.
            for (int i = 0; i < revstring.Length; i += 2)
            {
                // Four characters (two bytes) are compared with the escape pairs. A match emits
                // the original byte, and the extra i += 2 skips the escape's second byte. For
                // example, bytes A6 02 11 give "A60211", which decodes to "A511" and bytes A5 11.
                // When fewer than four characters remain, the last byte is copied as it is.
                string pair = i + 4 <= revstring.Length ? revstring.Substring(i, 4) : "";
                if (pair == TargetString) { unescaped += "A5"; i += 2; }
                else if (pair == TargetString1) { unescaped += "A6"; i += 2; }
                else if (pair == TargetString2) { unescaped += "5A"; i += 2; }
                else if (pair == TargetString3) { unescaped += "5B"; i += 2; }
                else unescaped += revstring.Substring(i, 2);
            }
            revstring = unescaped;

            // Rebuilds bytes two hex digits at a time. The result is one byte shorter than the
            // input for each escape pair decoded.
            length = revstring.Length / 2;
            byte[] retbytes = new byte[length];
            for (int i = 0; i < length; i++)
            {
                tempStr = revstring.Substring(i * 2, 2);
                retbytes[i] = Convert.ToByte(tempStr, 16);
            }
            return retbytes;
        }

        /// <summary>
        /// 转换数据
        /// </summary>
        /// <param name="data">原始数据</param>
        /// <returns>转换后的数据</returns>
        private byte[] ConvertData(byte[] data)
        {
            byte[] newRetData = new byte[0];
            try
            {
                int length = data.Length;
                // Empty input throws at data[0], and a single byte throws at the negative array
                // size. Both are caught and give an empty array.
                byte HeadData = data[0];
                byte EndData = data[length - 1];
                int newlen = length - 2;
                byte[] checkdata_bytes = new byte[newlen];
                // The first and last bytes are set aside. The escape routine is given the whole
                // frame and skips its own first and last byte, so every inner byte is escaped.
                Array.Copy(data, 1, checkdata_bytes, 0, newlen);
                byte[] retCheckData = CheckSensorSendDataConnotation(data);
                int retLen = retCheckData.Length;
                newRetData = new byte[retLen];
                newRetData[0] = HeadData;
                // The escaped frame keeps its own first and last byte, so the result has the
                // escaped length with HeadData and EndData at the ends.
                Array.Copy(retCheckData, 1, newRetData, 1, retCheckData.Length - 2);
                newRetData[retLen - 1] = EndData;
                return newRetData;
            }
            catch (Exception ex)
            { return newRetData; }
        }

        /// <summary>
        /// 解析主板信息
        /// </summary>
        /// <param name="revdata">接收数据</param>
        /// <param name="mainBoardInfo">主板信息</param>
        /// <returns>是否解析成功</returns>
        public bool ResolverMFBInfo(byte[] revdata, ref SensorMainBoardInfo mainBoardInfo)
        {
            try
            {
                byte[] data = revdata;

                // Only a 73-byte reply is decoded. It is split into 15 leading bytes, the same
                // count as header, length, CRC and XOR in a frame without its head byte, and a
                // 58-byte body. Any other length returns false and leaves mainBoardInfo unchanged.
                if (data.Length > 0 && data.Length == 73)
                {
                    byte[] nextbytes = new byte[15];
                    byte[] main_bytes = new byte[data.Length - nextbytes.Length];
                    Array.Copy(data, 0, nextbytes, 0, nextbytes.Length);
                    Array.Copy(data, nextbytes.Length, main_bytes, 0, main_bytes.Length);
                    // Body byte 0 is read but not used. The fields start at body offset 1 and take
                    // 2+2+2+2+2+4+8+19+16 = 57 bytes, filling the 58-byte body exactly.
                    byte mflen = main_bytes[0];
                    byte[] Status = new byte[2];
                    byte[] rfu1 = new byte[2];
                    byte[] DevId = new byte[2];
                    byte[] DevType = new byte[2];
                    byte[] BootVersion = new byte[2];
                    byte[] AppName = new byte[4];
                    byte[] AppVersion = new byte[8];
                    byte[] AppCreateTime = new byte[19];
                    byte[] UniqueID = new byte[16];

                    int index = 1;

                    Array.Copy(main_bytes, index, Status, 0, Status.Length);
                    index += Status.Length;

                    // The two rfu1 bytes are copied but never stored.
                    Array.Copy(main_bytes, index, rfu1, 0, rfu1.Length);
                    index += rfu1.Length;

                    Array.Copy(main_bytes, index, DevId, 0, DevId.Length);
                    index += DevId.Length;

                    Array.Copy(main_bytes, index, DevType, 0, DevType.Length);
                    index += DevType.Length;

                    Array.Copy(main_bytes, index, BootVersion, 0, BootVersion.Length);
                    index += BootVersion.Length;

                    Array.Copy(main_bytes, index, AppName, 0, AppName.Length);
                    index += AppName.Length;

                    Array.Copy(main_bytes, index, AppVersion, 0, AppVersion.Length);
                    index += AppVersion.Length;

                    Array.Copy(main_bytes, index, AppCreateTime, 0, AppCreateTime.Length);
                    index += AppCreateTime.Length;

                    Array.Copy(main_bytes, index, UniqueID, 0, UniqueID.Length);

                    SensorMainBoardInfo tempMain = new SensorMainBoardInfo();
                    // 16-bit fields are read in BitConverter's machine byte order and printed as
                    // unpadded uppercase hex. On a little-endian host, bytes 34 12 give "1234" and
                    // bytes 05 00 give "5".
                    tempMain.Status = BitConverter.ToInt16(Status, 0).ToString("X");
                    tempMain.DevId = BitConverter.ToInt16(DevId, 0).ToString("X");
                    tempMain.DevType = BitConverter.ToInt16(DevType, 0).ToString("X");
                    tempMain.BootVersion = BitConverter.ToInt16(BootVersion, 0).ToString("X");
                    tempMain.AppName = Encoding.ASCII.GetString(AppName);
                    tempMain.AppVersion = Encoding.ASCII.GetString(AppVersion);
                    tempMain.AppCreateTime = Encoding.ASCII.GetString(AppCreateTime);
                    // UniqueID becomes 16 hex pairs joined by hyphens, such as "01-AB-...".
                    tempMain.UniqueID = BitConverter.ToString(UniqueID);

                    // mainBoardInfo is assigned only after every field has been decoded.
                    mainBoardInfo = tempMain;

                    return true;
                }
                else
                    return false;

            }
            catch (Exception ex)
            {
                // Exceptions, such as a null revdata, are reported as false.
                return false;
            }
        }
    }
}
