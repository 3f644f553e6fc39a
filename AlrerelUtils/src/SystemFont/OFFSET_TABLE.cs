using System;
using System.Runtime.InteropServices;

namespace Alrerel.Utils.SystemFont
{
	/// <summary>
	/// The 12-byte offset table at the start of a TrueType file. Every field is big-endian and must
	/// be byte-swapped before use. Keeping Pack=1 keeps the fields at 2-byte steps with no gaps.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack=1)]
	internal struct OFFSET_TABLE
	{
	    //Fixed, the standard type is 1.0
	    public UInt16				uMajorVersion;
	    /// <summary>
	    /// Together with uMajorVersion, this forms the 32-bit version, read as two halves.
	    /// </summary>
	    public UInt16				uMinorVersion;

	    // NumOfTables, the number of tables, including the required tables below.
	    public UInt16			    uNumOfTables;

	    // The tables are saved in alphabetical order in the font, the required tables and values. The Microsoft TrueType rasterizer (release 1.5 and newer) requires that these tables are present in the font (if you use a different rasterizer, your milage may vary without these tables):
	    //*    'cmap'
	    //*    'glyf'
	    //*    'head'
	    //*    'hhea'
	    //*    'hmtx'
	    //*    'loca'
	    //*    'maxp'
	    //*    'name'
	    //*    'post'

	    // searchRange Maximum power of 2 less than or equal to NumOfTables, times 16 ((2**floor(log2(NumOfTables))) * 16)
	    public UInt16				uSearchRange;
	    //entrySelector Log2 of the maximum power of 2 less than or equal to numTables (log2(searchRange/16), which is equal to floor(log2(NumOfTables)))
	    public UInt16				uEntrySelector;
	    //rangeShift NumOfTables times 16, minus searchRange ((NumOfTables * 16) - searchRange)
	    public UInt16			    uRangeShift;
	}
}
