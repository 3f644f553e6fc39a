/*
 * Adds a WS-Security UsernameToken header to every request sent by a WCF client endpoint that
 * carries this behavior. ApplyClientBehavior registers the same instance as a message inspector.
 * BeforeSendRequest then builds a new SecurityHeader for each outgoing message from the stored
 * username and password. That header computes its nonce, Created time and digest once, in its
 * constructor, and writes them when WCF serializes the message. Replies pass through unchanged.
 */
using System;
using System.Security.Cryptography;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Text;
using System.Xml;

namespace LedshowYQ.Utils
{
    /// <summary>
    /// 给 ONVIF 请求加上 WS-Security UsernameToken 头 (密码摘要 = Base64(SHA1(nonce + created + password)))。
    /// </summary>
    public class PasswordDigestBehavior : IEndpointBehavior, IClientMessageInspector
    {
        private const string Wsse = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd";
        private const string Wsu = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd";
        private const string TokenProfile = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-username-token-profile-1.0";
        private readonly string username;
        private readonly string password;

        public PasswordDigestBehavior(string username, string password)
        {
            this.username = username;
            this.password = password;
        }

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            // Without this registration BeforeSendRequest is never called, and requests go out
            // with no security header.
            clientRuntime.MessageInspectors.Add(this);
        }

        public object BeforeSendRequest(ref Message request, IClientChannel channel)
        {
            // A new header for each request gives every message its own nonce and Created time.
            request.Headers.Add(new SecurityHeader(username, password));
            return null;
        }

        public void AfterReceiveReply(ref Message reply, object correlationState)
        {
        }

        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
        }

        public void Validate(ServiceEndpoint endpoint)
        {
        }

        private class SecurityHeader : MessageHeader
        {
            private readonly string username;
            private readonly string digest;
            private readonly string nonce;
            private readonly string created;

            public SecurityHeader(string username, string password)
            {
                this.username = username;
                byte[] nonceBytes = new byte[16];
                using (RandomNumberGenerator random = RandomNumberGenerator.Create())
                {
                    random.GetBytes(nonceBytes);
                }
                created = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fffZ");
                // A null password is hashed as zero bytes instead of throwing.
                byte[] createdBytes = Encoding.UTF8.GetBytes(created), passwordBytes = Encoding.UTF8.GetBytes(password ?? "");
                byte[] all = new byte[nonceBytes.Length + createdBytes.Length + passwordBytes.Length];
                nonceBytes.CopyTo(all, 0);
                createdBytes.CopyTo(all, nonceBytes.Length);
                // The nonce fills bytes 0 to 15, Created follows, and the password comes last. For
                // example, a 24-byte Created and the password "abc" give a 43-byte array in which
                // the password starts at byte 40.
                passwordBytes.CopyTo(all, nonceBytes.Length + createdBytes.Length);
                using (SHA1 sha1 = SHA1.Create())
                {
                    // SHA-1 gives 20 bytes, which Base64 writes as a 28-character digest.
                    digest = Convert.ToBase64String(sha1.ComputeHash(all));
                }
                // The raw 16 bytes went into the hash. Only their Base64 form, 24 characters, is
                // sent in the Nonce element.
                nonce = Convert.ToBase64String(nonceBytes);
            }

            public override string Name { get { return "Security"; } }
            /// <summary>
            /// WCF writes the Security element itself from Name and Namespace.
            /// OnWriteHeaderContents supplies only what goes inside it.
            /// </summary>
            public override string Namespace { get { return Wsse; } }

            protected override void OnWriteHeaderContents(XmlDictionaryWriter writer, MessageVersion messageVersion)
            {
                writer.WriteStartElement("UsernameToken", Wsse);
                writer.WriteElementString("Username", Wsse, username);
                writer.WriteStartElement("Password", Wsse);
                // Type has no namespace prefix. Its value tells the receiver that the password
                // element holds a digest.
                writer.WriteAttributeString("Type", TokenProfile + "#PasswordDigest");
                writer.WriteString(digest);
                writer.WriteEndElement();
                writer.WriteStartElement("Nonce", Wsse);
                writer.WriteAttributeString("EncodingType", "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-soap-message-security-1.0#Base64Binary");
                writer.WriteString(nonce);
                writer.WriteEndElement();
                writer.WriteElementString("Created", Wsu, created);
                writer.WriteEndElement();
            }
        }
    }
}
