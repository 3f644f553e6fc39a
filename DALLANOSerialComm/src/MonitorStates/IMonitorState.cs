/*
 * Each state handles one incoming byte and may replace monitor.State.
 */
namespace DALLANO.SerialComm.MonitorStates 
{
	public interface IMonitorState 
	{
		void Accept(MessageMonitor monitor, byte one);
	}
}
