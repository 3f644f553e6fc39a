using System;
using System.Security.Cryptography;
using System.Text;

namespace DALLANO.Encryption
{
    /// <summary>
    /// DES (CBC, PKCS7) over text, giving Base64. The key and IV are made for each instance and
    /// never leave it, so a text is decrypted by the instance that encrypted it.
    /// </summary>
    public class DESEncryption
    {
        readonly DESCryptoServiceProvider des = new DESCryptoServiceProvider();
        readonly Encoding encoding;

        /// <param name="unicode">true: the text is taken as UTF-16, false: as UTF-8</param>
        public DESEncryption(bool unicode)
        {
            encoding = unicode ? Encoding.Unicode : Encoding.UTF8;
        }

        public string Encrypt(string text)
        {
            byte[] data = encoding.GetBytes(text);
            return Convert.ToBase64String(Transform(des.CreateEncryptor(), data));
        }

        public string DecryptToString(string base64)
        {
            byte[] data = Convert.FromBase64String(base64);
            return encoding.GetString(Transform(des.CreateDecryptor(), data));
        }

        static byte[] Transform(ICryptoTransform transform, byte[] data)
        {
            using (transform)
                return transform.TransformFinalBlock(data, 0, data.Length);
        }
    }
}
