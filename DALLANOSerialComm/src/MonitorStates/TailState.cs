/*
 * Matches the tail delimiter byte by byte, and a full match publishes the frame and returns to
 * idle.
 */
namespace DALLANO.SerialComm.MonitorStates 
{
	class TailState : IMonitorState
	{
		public void Accept(MessageMonitor monitor, byte one)
		{
			monitor.AddOne(one);
			if(one == monitor.tail[monitor.tailIdx])
			{
				monitor.tailIdx++;
				if(monitor.tailIdx < monitor.tail.Length) return;
				monitor.FinishPacking();
				monitor.State = new IdleState();
			}
			else
			{
				monitor.CancelPacking(messageMonitorEventArgs.CodeType.TAIL_MISSING);
				// After a mismatch the partial frame is reported as TAIL_MISSING, and a byte that
				// could begin a new head restarts matching with it.
				if(one == monitor.head[0])
				{
					monitor.StartPacking();
					monitor.State = new HeadState();
					monitor.State.Accept(monitor, one);
				} 
				else
				{
					monitor.State = new IdleState();
				}
			}
		}

	}
}
