/*
 * Matches the head delimiter byte by byte, recording each byte. A full match moves on to the body,
 * and any mismatch reports HEAD_MISSING and returns to idle.
 */
namespace DALLANO.SerialComm.MonitorStates 
{
	class HeadState : IMonitorState
	{
		public void Accept(MessageMonitor monitor, byte one)
		{
			monitor.AddOne(one);
			if(one == monitor.head[monitor.headIdx])
			{
				monitor.headIdx++;
				if(monitor.headIdx < monitor.head.Length) return;
				monitor.headIdx= 0;
				monitor.tailIdx= 0;
				monitor.State = new BodyState();
			}
			else
			{
				monitor.CancelPacking(messageMonitorEventArgs.CodeType.HEAD_MISSING);
				monitor.State = new IdleState();
			}
		}

	}
}
