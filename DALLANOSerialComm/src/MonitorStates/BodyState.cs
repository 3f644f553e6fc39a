/*
 * Collects body bytes until either a possible tail or a new frame start appears.
 */
namespace DALLANO.SerialComm.MonitorStates 
{
	class BodyState : IMonitorState
	{
		public void Accept(MessageMonitor monitor, byte one)
		{
			// The first head byte inside a body ends the current frame as TAIL_MISSING, with that
			// byte included in the reported data, then restarts head matching with it.
			if(one == monitor.head[0])
			{
				monitor.AddOne(one);
				monitor.CancelPacking(messageMonitorEventArgs.CodeType.TAIL_MISSING);
				monitor.StartPacking();
				monitor.State= new HeadState();
				monitor.State.Accept(monitor, one);
			}
			else
			{
				if(one == monitor.tail[0])
				{
					monitor.State= new TailState();
					monitor.State.Accept(monitor, one);
				}
				else
				{
					monitor.AddOne(one);
				}
			}
		}

	}
}
