/*
 * With Pack = 1 the struct takes 2+2+1+4 = 9 bytes and has no padding.
 */
namespace LedshowCommand {

	using System;
	using System.Runtime.InteropServices;

	//命令应答(ack)：状态、错误码、处理状态、命令时间戳；与控制卡库的打包结构一致(1字节对齐)
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct return_type {
		public short r_status;
		public short r_error;
		public byte r_cmd_pcs_stat;
		public UInt32 r_timerid;
	}
}
