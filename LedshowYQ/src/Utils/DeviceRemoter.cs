/*
 * Wraps one serial port as a remote-control host. Both constructors check that the named port is
 * among the system's port names, then build a SerialSimpleWorker over an 8N1 port with a
 * MessageMonitor given the bytes 0xA5 and 0x5A. Send encodes the text with SerialMessageCodec and
 * passes the bytes to the worker, which returns the reply. It writes both frames to the console as
 * hex and returns the decoded reply. The short Send overload reads its buffer and timing values
 * from the app settings.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO.Ports;
using log4net;
using Dratarex.Utils;
using DALLANO.SerialComm;
using ByteUtils = Dratarex.Utils.ByteUtils;

namespace LedshowYQ.Utils
{
    /// <summary>
    /// 串口遥控器主机
    /// </summary>
    public class DeviceRemoter
    {
        private static readonly ILog logger = LogManager.GetLogger(typeof(DeviceRemoter));

        private SerialSimpleWorker worker;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="portName">COM端口号</param>
        public DeviceRemoter(String portName)
        {
            // A null or empty name throws at once, and the port then gets the fixed baud rate of
            // 115200. The two-argument constructor skips this check, but a null name matches no
            // port in InitializeWorker, which then throws "No COM port:".
            if (!String.IsNullOrEmpty(portName))
            {
                this.InitializeWorker(portName, 115200);
            }
            else
            {
                throw new Exception("No COM port");
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="portName">COM端口号</param>
        /// <param name="baudrate">波特率</param>
        public DeviceRemoter(String portName, int baudrate)
        {
            this.InitializeWorker(portName, baudrate);
        }

        #region API

        /// <summary>
        /// 打开串口
        /// </summary>
        public void Open()
        {
            worker.Open();
        }

        /// <summary>
        /// 关闭串口
        /// </summary>
        public void Close()
        {
            worker.Close();
        }

        /// <summary>
        /// 向遥控器发送消息
        /// </summary>
        /// <param name="message">消息</param>
        /// <returns>返回的数据</returns>
        public String Send(String message)
        {
            // The settings are read again on every call. Int32.Parse throws if a key is missing or
            // its value is not an integer.
            int bufferSize = Int32.Parse(ConfigurationManager.AppSettings["Remoter.BufferSize"]);
            int delayTime = Int32.Parse(ConfigurationManager.AppSettings["Remoter.DelayTime"]);
            int noReplyDelayTime = Int32.Parse(ConfigurationManager.AppSettings["Remoter.NoReply.DelayTime"]);
            int timeout = Int32.Parse(ConfigurationManager.AppSettings["Waiting.Timeout"]);

            return Send(message, bufferSize, delayTime, noReplyDelayTime, timeout);
        }

        /// <summary>
        /// 向遥控器发送消息
        /// </summary>
        /// <param name="message">消息</param>
        /// <param name="bufferSize">串口缓冲区大小</param>
        /// <param name="delayTime">单次数据传输等待时间</param>
        /// <param name="noReplyDelayTime">设备没有回应时,等待时间</param>
        /// <param name="timeout">超时等待时间</param>
        /// <returns>返回的数据</returns>
        public String Send(String message, int bufferSize, int delayTime, int noReplyDelayTime, int timeout)
        {
            //编码
            IList<byte> messageCoded = SerialMessageCodec.Encode(message, true);

            //发送并等待
            byte[] messageCodedBytes = ByteUtils.ToByteArray(messageCoded);
            // The worker takes the arguments in the order timeout, bufferSize, delayTime, which
            // differs from this method's parameter order.
            byte[] replyCodedBytes = this.worker.SendAndReply(messageCodedBytes, timeout, bufferSize, delayTime);
            String srcStr = ByteUtils.ToHexString(messageCodedBytes);
            // Console.Write adds no newline, so the sent and received hex strings run together on
            // one line.
            Console.Write(srcStr);
            //解码
            String result = SerialMessageCodec.Decode(replyCodedBytes);

            String tmpStr = ByteUtils.ToHexString(replyCodedBytes);
            Console.Write(tmpStr);

            return result;
        }

        #endregion

        #region 内部方法

        private void InitializeWorker(String portName, int baudrate)
        {
            String[] portNames = SerialPort.GetPortNames();
            bool isExist = false;
            // The comparison is case-sensitive, so "com3" does not match "COM3". The loop does not
            // stop at a match, so a repeated name would replace the worker.
            for (int i = 0, size = portNames.Length; i < size; i++)
            {
                String sp = portNames[i];
                if (sp.Equals(portName))
                {
                    isExist = true;
                    SerialPort serialPort = new SerialPort();
                    serialPort.PortName = portName;
                    serialPort.BaudRate = baudrate;
                    serialPort.Parity = Parity.None;
                    serialPort.DataBits = 8;
                    serialPort.StopBits = StopBits.One;
                    serialPort.RtsEnable = false;
                    // A threshold of 1 raises the port's DataReceived event as soon as a single
                    // byte arrives.
                    serialPort.ReceivedBytesThreshold = 1;

                    this.worker = new SerialSimpleWorker(serialPort, new MessageMonitor(new byte[] { 0xA5 }, new byte[] { 0x5A }));
                }
            }

            if (!isExist)
            {
                throw new Exception("No COM port:" + portName);
            }
        }

        #endregion
    }
}
