/*
 * Encrypts an id inside fixed six-character markers and escapes '=' and '/' as '=a' and '=b';
 * Decrypt reverses both steps.
 */
using System;
using DALLANO.Encryption;

namespace Alrerel.Utils
{
	public class DESUtils
	{
		static DESEncryption DES = new DESEncryption(true);
		public static string Encrypt(string id)
		{
			return DES.Encrypt("PREFIX" + id + "SUFFIX").Replace("=", "=a").Replace("/", "=b");
		}

		public static string Decrypt(string id)
		{
			id = id.Replace("=b", "/");
			id = id.Replace("=a", "=");
			
			string x = DES.DecryptToString(id);
			
			// Drops the six-character prefix and suffix that Encrypt added.
			return x.Substring(6, x.Length - 12);
		}
	}
}
