/*
 * Ignores bytes until the first head byte arrives, then starts a new frame and re-feeds that byte
 * to head matching.
 */
namespace DALLANO.SerialComm.MonitorStates 
{
	class IdleState: IMonitorState
	{
		public void Accept(MessageMonitor monitor, byte one)
		{
			if(one != monitor.head[0]) return;
			monitor.StartPacking();
			monitor.State = new HeadState();
			monitor.State.Accept(monitor, one);
		}
	}
}
