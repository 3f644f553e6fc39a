/*
 * Tests whether a packed frame carries a given key at a fixed offset. Null or too-short data never
 * matches, so the loop cannot read past the end.
 */
namespace DALLANO.SerialComm
{
	public class MessagePair
	{
		private byte[] key;
		private int offset;

		public MessagePair(byte[] key, int offset)
		{
			this.key= key;
			this.offset= offset;
		}

		public bool IsPair(byte[] data)
		{
			if(data == null || data.Length < key.Length + offset) return false;
			for(int i= 0; i < key.Length; i++)
				if(key[i] != data[i+offset]) return false;
			return true;
		}

	}

}
