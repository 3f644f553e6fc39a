namespace DALLANO.LED
{
	/// <summary>How a controller is addressed in a packet: by its sequence id or by its bar code.</summary>
	public static class PacketResolve
	{
		public enum BarCodeMode : short
		{
			CM_USING_BAR_CODE = 1,
			CM_USING_SEQ_ID = 2,
		}
	}

	/// <summary>Program lock modes of the controller (8 releases a lock).</summary>
	public static class ISP
	{
		public enum ProgramLockMode
		{
			M_UNLOCK = 8,
		}
	}
}
