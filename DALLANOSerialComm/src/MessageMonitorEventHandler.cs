/*
 * Defines the event payload and delegate for MessageMonitor: a code saying whether a frame
 * completed or which delimiter was missing, plus the collected bytes.
 */
namespace DALLANO.SerialComm
{
	public class messageMonitorEventArgs 
	{
		public enum CodeType
		{
			OK=0,
			HEAD_MISSING,
			TAIL_MISSING
		};

		private CodeType returnCode;
		public CodeType ReturnCode
		{
			get{return this.returnCode;}
			set{this.returnCode = value;}	

		}

		private byte[] result;
		public byte[] Result
		{
			get{return this.result;}
			set{this.result = value;}
		}
	}

	public delegate void MessageMonitorEventHandler(MessageMonitor monitor, messageMonitorEventArgs args);
}
