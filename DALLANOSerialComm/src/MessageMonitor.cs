/*
 * Reassembles framed messages from a byte stream one byte at a time. Put hands each byte to the
 * current IMonitorState, which records bytes and swaps monitor.State among idle, head, body and
 * tail states, sharing headIdx, tailIdx and the result buffer through internal members. A complete
 * frame raises MessagePacked with all collected bytes, head and tail included. A broken frame
 * raises ErrorReceived with the bytes gathered so far. The constructor calls Idle, so State is set
 * before the first Put.
 */
using System.Collections.Generic;
using DALLANO.SerialComm.MonitorStates;

namespace DALLANO.SerialComm
{
	public static class ByteUtils
	{
		public static string ToHexString(byte[] data)
		{
			string hex= "";
			foreach(byte one in data) hex+= one.ToString("X2") + " ";
			// Drops the trailing space, so bytes 0x0A, 0xFF give "0A FF".
			return hex.Substring(0, hex.Length - 1);
		}
	}

	public class MessageMonitor
	{
		internal byte[] head;
		internal int headIdx;
		internal byte[] tail;
		internal int tailIdx;

		List<byte> result;

		public event MessageMonitorEventHandler ErrorReceived;
		public event MessageMonitorEventHandler MessagePacked;

		public IMonitorState State
		{
			get{return this.state;}
			set{this.state = value;}
		}
		IMonitorState state;

		public MessageMonitor(byte[] head, byte[] tail)
		{
			this.head= head;
			this.tail= tail;
			this.result= new List<byte>();
			this.Idle();
		}

		public void Put(byte one)
		{
			State.Accept(this, one);
		}

		public void Idle()
		{
			this.headIdx = 0;
			this.tailIdx= 0;
			result.Clear();
			State = new IdleState();	
		}

		internal void StartPacking()
		{
			this.headIdx = 0;
			this.tailIdx= 0;
			result.Clear();
		}


		internal void CancelPacking(messageMonitorEventArgs.CodeType returnCode)
		{
			// The buffer is copied before it is cleared, so handlers receive their own array
			// rather than the reused list.
			byte[] rtData= result.ToArray();
			this.headIdx = 0;
			this.tailIdx= 0;
			result.Clear();
			if(ErrorReceived != null) 
				ErrorReceived(
					this, new messageMonitorEventArgs() 
					{ReturnCode= returnCode, Result= rtData});
		}

		internal void FinishPacking()
		{
			byte[] rtData= result.ToArray();
			this.headIdx = 0;
			this.tailIdx= 0;
			result.Clear();
			if(MessagePacked != null) 
				MessagePacked(
					this, new messageMonitorEventArgs() 
					{ReturnCode= messageMonitorEventArgs.CodeType.OK, Result= rtData});
		}

		internal void AddOne(byte one)
		{
			result.Add(one);
		}

	}
}
