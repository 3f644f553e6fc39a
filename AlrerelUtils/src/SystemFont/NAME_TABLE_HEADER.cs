/*
 * Six-byte packed name table header giving record count and string storage offset.
 */
using System;
using System.Runtime.InteropServices;

namespace Alrerel.Utils.SystemFont
{
	[StructLayout(LayoutKind.Sequential, Pack=1)]
	internal struct NAME_TABLE_HEADER
	{
		public UInt16 uFSelector;
		public UInt16 uNRCount;
		public UInt16 uStorageOffset;
	}
}
