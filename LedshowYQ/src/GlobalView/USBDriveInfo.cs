/*
 * Holds one drive's name, file-system type, free space and total space as plain settable
 * properties. ToString renders "Name[Type]", and USBForm matches that text for NTFS and exFAT.
 */
using System;

namespace LedshowYQ.GlobalView
{
	public class USBDriveInfo
	{
		string _name;
		string _type;
		long _freeSpace;
		long _sumSpace;

		public string Name
		{
			get { return this._name; }
			set { this._name = value; }
		}

		public string Type
		{
			set { this._type = value; }
			get { return this._type; }
		}
		public long FreeSpace
		{
			set { this._freeSpace = value; }
			get { return this._freeSpace; }
		}
		public long SumSpace
		{
			get { return _sumSpace; }
			set { _sumSpace = value; }
		}

		public override string ToString()
		{
			return Name + "[" + Type + "]";
		}
	}
}
