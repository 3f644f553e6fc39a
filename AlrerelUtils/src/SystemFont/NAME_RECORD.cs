/*
 * Holds one font name-table record as six 16-bit fields, packed with no padding to 12 bytes.
 */
using System;
using System.Runtime.InteropServices;

namespace Alrerel.Utils.SystemFont
{
	[StructLayout(LayoutKind.Sequential, Pack=1)]
	internal struct NAME_RECORD
	{
		public UInt16 uPlatformID;
		public UInt16 uEncodingID;
		public UInt16 uLanguageID;
		public UInt16 uNameID;
		public UInt16 uStringLength;
		public UInt16 uStringOffset;
	}
}
