/*
 * Validates a controller packet: it must begin with 'D','P' and carry an XOR checksum and its
 * two's complement in bytes 14 and 15.
 */
namespace Alrerel.Utils
{
	public class ControllerIdUtils
	{
		private static byte ExclusiveOR( byte[] data )
		        {
		            byte r = data[0];
		            for ( int i = 1; i < data.Length - 2; i++ ) r ^= data[i];
		            return r;
		        }
    		public static bool Check( byte[] data )
        {
        	//当前封包为上位机发送的
            if (data[0] != 'D' 
            			//当前封包符合此控制器
            			|| data[1] != 'P' ) return false;
            //异或数据
            byte r = ExclusiveOR(data);
            // E.g. r of 0x05 needs byte 15 to be 0xFB.
            return r == data[14] && (byte)(~r + 1) == data[15];
        }
	}
}
