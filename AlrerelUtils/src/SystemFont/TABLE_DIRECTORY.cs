/*
 * Holds one font table directory entry: four tag characters plus that table's checksum, offset and
 * length.
 */
using System;
using System.Runtime.InteropServices;

namespace Alrerel.Utils.SystemFont
{
	[StructLayout(LayoutKind.Sequential, Pack=1)]
	internal struct TABLE_DIRECTORY
	{
		public Char szTag1;
		public Char szTag2;
		public Char szTag3;
		public Char szTag4;
		public UInt32 uCheckSum;
		public UInt32 uOffset;
		public UInt32 uLength;
	}
}
