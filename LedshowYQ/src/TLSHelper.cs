using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using log4net;

namespace LedshowYQ
{
    /// <summary>
    /// TLS 证书业务：从授权证书文件（*.lscert，带密码的 PKCS#12）导出公共证书（PEM）与私钥（PEM，PKCS#1），
    /// 校验证书密码，用证书私钥签名（SHA256，PKCS#1 v1.5，Base64）。
    /// </summary>
    public class TLSHelper
    {
        private static readonly ILog logger = LogManager.GetLogger(typeof(TLSHelper));

        /// <summary>
        /// 导出公共证书到 cerFile，并带回证书的有效期。
        /// </summary>
        public void ExportToCerFile(string certFile, string cerFile, string certPwd, ref DateTime notBefore, ref DateTime notAfter)
        {
            try
            {
                X509Certificate2 cert = new X509Certificate2(certFile, certPwd, X509KeyStorageFlags.Exportable);
                notBefore = cert.NotBefore;
                notAfter = cert.NotAfter;
                OnWritePem(cerFile, "CERTIFICATE", cert.Export(X509ContentType.Cert));
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("ExportToCerFile >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 导出证书私钥到 keyFile。
        /// </summary>
        public void ExportPrivateKey(string certFile, string keyFile, string certPwd)
        {
            try
            {
                X509Certificate2 cert = new X509Certificate2(certFile, certPwd, X509KeyStorageFlags.Exportable);
                RSAParameters p = cert.GetRSAPrivateKey().ExportParameters(true);
                byte[] der = OnDerSequence(new byte[][] { OnDerInteger(new byte[] { 0 }), OnDerInteger(p.Modulus), OnDerInteger(p.Exponent),
                    OnDerInteger(p.D), OnDerInteger(p.P), OnDerInteger(p.Q), OnDerInteger(p.DP), OnDerInteger(p.DQ), OnDerInteger(p.InverseQ) });
                OnWritePem(keyFile, "RSA PRIVATE KEY", der);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("ExportPrivateKey >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 用密码打开证书文件；文件或密码不对，或证书不带私钥时返回 null。
        /// </summary>
        public X509Certificate2 OnVerifyPrivateKeyPwd(string certFile, string certPwd)
        {
            try
            {
                X509Certificate2 cert = new X509Certificate2(certFile, certPwd, X509KeyStorageFlags.Exportable);
                return cert.HasPrivateKey ? cert : null;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnVerifyPrivateKeyPwd >> ERROR>{0:s}", ex.Message);
                return null;
            }
        }

        /// <summary>
        /// 用证书私钥签名数据，签名以 Base64 带回。
        /// </summary>
        public bool OnSignatureFormatter(X509Certificate2 privateKey, byte[] data, out string signData)
        {
            signData = "";
            try
            {
                byte[] sign = privateKey.GetRSAPrivateKey().SignData(data, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                signData = Convert.ToBase64String(sign);
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnSignatureFormatter >> ERROR>{0:s}", ex.Message);
                return false;
            }
        }

        private static void OnWritePem(string file, string label, byte[] der)
        {
            StringBuilder pem = new StringBuilder();
            pem.Append("-----BEGIN ").Append(label).Append("-----\n");
            pem.Append(Convert.ToBase64String(der, Base64FormattingOptions.InsertLineBreaks).Replace("\r\n", "\n")).Append('\n');
            pem.Append("-----END ").Append(label).Append("-----\n");
            File.WriteAllText(file, pem.ToString(), Encoding.ASCII);
        }

        private static byte[] OnDerInteger(byte[] value)
        {
            int start = 0;
            while (start < value.Length - 1 && value[start] == 0)
            {
                start++;
            }
            List<byte> content = new List<byte>();
            if ((value[start] & 0x80) != 0)
            {
                content.Add(0);
            }
            for (int i = start; i < value.Length; i++)
            {
                content.Add(value[i]);
            }
            return OnDerTag(0x02, content.ToArray());
        }

        private static byte[] OnDerSequence(byte[][] items)
        {
            List<byte> content = new List<byte>();
            foreach (byte[] item in items)
            {
                content.AddRange(item);
            }
            return OnDerTag(0x30, content.ToArray());
        }

        private static byte[] OnDerTag(byte tag, byte[] content)
        {
            List<byte> der = new List<byte> { tag };
            if (content.Length < 0x80)
            {
                der.Add((byte)content.Length);
            }
            else
            {
                byte[] len = BitConverter.GetBytes(content.Length);
                int n = content.Length > 0xFFFF ? (content.Length > 0xFFFFFF ? 4 : 3) : (content.Length > 0xFF ? 2 : 1);
                der.Add((byte)(0x80 | n));
                for (int i = n - 1; i >= 0; i--)
                {
                    der.Add(len[i]);
                }
            }
            der.AddRange(content);
            return der.ToArray();
        }
    }
}
