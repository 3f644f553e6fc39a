/*
 * Sends byte arrays over a SerialPort and can block for a framed reply. Received bytes go one by
 * one into the MessageMonitor, and OnMessagePacked stores each packed frame in result and wakes
 * the thread waiting in SendAndReply. Port use serializes on a lock on sp, and the reply handoff
 * uses Monitor.Wait and PulseAll on this.
 */
using System.IO.Ports;
using log4net;
using System.Threading;

namespace DALLANO.SerialComm
{
	public class SerialSimpleWorker
	{
		static readonly ILog logger = LogManager.GetLogger(typeof(SerialSimpleWorker));
		
		SerialPort sp;
		MessageMonitor monitor;
		MessagePair pair;
		byte[] result;

		public SerialSimpleWorker(SerialPort sp, MessageMonitor monitor)
		{
			this.sp= sp;
			this.monitor= monitor;
			this.monitor.MessagePacked += new MessageMonitorEventHandler(OnMessagePacked);
			this.sp.DataReceived += new SerialDataReceivedEventHandler(OnDataReceived);
		}

		public void Open()
		{
			lock(sp) 
			{
				if(sp.IsOpen) return;
				sp.Open();
				sp.DiscardInBuffer();
				sp.DiscardOutBuffer();
			}
		}

		public void Close()
		{
			lock(sp) 
			{
				if(!sp.IsOpen) return;
				sp.Close();
			}
		}

		public void Send(byte[] data, int bufferSize=0, int delayMs=0)
		{
			lock(sp) 
			{
				if(!sp.IsOpen)
				{
					sp.Open();
					sp.DiscardInBuffer();
					sp.DiscardOutBuffer();
				}
				Write(data, bufferSize, delayMs);
				logger.Info("Send> done");
			}
		}

		public byte[] SendAndReply(byte[] data, int msTimeout, int bufferSize=0, int delayMs=0)
		{
			lock(sp)
			{
				if(!sp.IsOpen)
				{
					sp.Open();
					sp.DiscardInBuffer();
					sp.DiscardOutBuffer();
				}
				// Resets the reply and the assembler before writing, so a timeout returns an empty
				// array and no partial frame from earlier carries over.
				result= new byte[0];
				pair=null;
				monitor.Idle();

				Write(data, bufferSize, delayMs);
				lock(this)
				{
					// Wait releases the lock on this so the receive thread can store the reply,
					// and it returns on a pulse or after msTimeout ms.
					Monitor.Wait(this, msTimeout);
				}

				LogReply();
				return result;
			}
		}

		public byte[] SendAndReply(byte[] data, int msTimeout, MessagePair pair, int bufferSize=0, int delayMs=0)
		{
			lock(sp)
			{
				if(!sp.IsOpen)
				{
					sp.Open();
					sp.DiscardInBuffer();
					sp.DiscardOutBuffer();
				}
				result= new byte[0];
				this.pair=pair;
				monitor.Idle();

				Write(data, bufferSize, delayMs);
				lock(this)
				{
					Monitor.Wait(this, msTimeout);
					this.pair= null;
				}

				LogReply();
				return result;
			}
		}

		void Write(byte[] data, int bufferSize, int delayMs)
		{
			// Zero or less sends everything in one write; otherwise 10 bytes with bufferSize 4 go
			// out as 4, 4 and 2, each followed by the delay.
			if(bufferSize <= 0) bufferSize = data.Length;
			int i = 0;

			logger.InfoFormat("Send> Length:{0:d}, BufferSize:{1:d}, DelayMS:{2:d}",
				data.Length, bufferSize, delayMs);

			while(i < data.Length)
			{
				if(i + bufferSize > data.Length) bufferSize = data.Length - i;
				sp.Write(data, i, bufferSize);
				logger.Info("Send> " + ByteUtils.ToHexString(data));
				if(delayMs > 0) Thread.Sleep(delayMs);
				i+= bufferSize;
			}
		}

		void LogReply()
		{
			if(result == null || result.Length == 0)
				logger.Error("Send> Reply> no data");
			else 
				logger.Info("Send> Reply> " + ByteUtils.ToHexString(result));		
		}

		void OnMessagePacked(MessageMonitor monitor, messageMonitorEventArgs args)
		{
			lock(this)
			{
				// Without a pair any frame is accepted; with one, a frame whose key does not match
				// is ignored and the wait goes on.
				if(pair == null)
				{
					result= args.Result;
					Monitor.PulseAll(this);
				}
				else if(pair.IsPair(args.Result))
				{
					result= args.Result;
					Monitor.PulseAll(this);
				}
			}
		}

		void OnDataReceived(object sender, SerialDataReceivedEventArgs e)
		{
			// BytesToRead is read once, so bytes arriving during the loop are handled by a later
			// event.
			for (int bytesToRead = sp.BytesToRead, j = 0; j < bytesToRead; j++) monitor.Put((byte)sp.ReadByte());
		}

	}
}
