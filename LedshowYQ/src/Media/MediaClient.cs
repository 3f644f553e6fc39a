/*
 * Builds ONVIF media requests as XML elements, sends them as raw WCF messages over the IMedia
 * channel and reads the reply body back as XML. GetProfiles and GetStreamUri each build a request
 * element in the media namespace and pass it to Call. Call wraps the element in a Message using
 * the binding's message version, sends it, turns a fault reply into an exception and loads the
 * body. The profile and URI fields read from replies are in the schema namespace.
 */
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Xml.Linq;

namespace LedshowYQ.Media
{
    /// <summary>
    /// ONVIF 媒体服务 (摄像机/NVR 的 /onvif/Media)：取配置文件列表与取码流地址。
    /// </summary>
    [ServiceContract(Namespace = MediaClient.Wsdl)]
    public interface IMedia
    {
        /// <summary>
        /// ReplyAction "*" accepts any reply action, so the reply is not checked against an
        /// expected action.
        /// </summary>
        [OperationContract(Action = MediaClient.Wsdl + "/GetProfiles", ReplyAction = "*")]
        Message GetProfiles(Message request);

        [OperationContract(Action = MediaClient.Wsdl + "/GetStreamUri", ReplyAction = "*")]
        Message GetStreamUri(Message request);
    }

    public class Profile
    {
        public string token;
        public string Name;
    }

    public class MediaUri
    {
        public string Uri;
    }

    public class StreamSetup
    {
        public string Stream = "RTP-Unicast";
        public string Protocol = "RTSP";
    }

    public class MediaClient : ClientBase<IMedia>
    {
        public const string Wsdl = "http://www.onvif.org/ver10/media/wsdl";
        private static readonly XNamespace wsdl = Wsdl;
        private static readonly XNamespace schema = "http://www.onvif.org/ver10/schema";

        public MediaClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress)
        {
        }

        public Profile[] GetProfiles()
        {
            XElement body = Call("GetProfiles", new XElement(wsdl + "GetProfiles"));
            // Reads only direct Profiles children of the reply body; a missing token attribute or
            // Name element gives null rather than an exception.
            return body.Elements(wsdl + "Profiles")
                .Select(p => new Profile { token = (string)p.Attribute("token"), Name = (string)p.Element(schema + "Name") })
                .ToArray();
        }

        /// <summary>setup 为 null 时按 RTP 单播、RTSP 传输请求。</summary>
        public MediaUri GetStreamUri(StreamSetup setup, string profileToken)
        {
            setup = setup ?? new StreamSetup();
            XElement body = Call("GetStreamUri", new XElement(wsdl + "GetStreamUri",
                new XElement(wsdl + "StreamSetup",
                    new XElement(schema + "Stream", setup.Stream),
                    new XElement(schema + "Transport", new XElement(schema + "Protocol", setup.Protocol))),
                new XElement(wsdl + "ProfileToken", profileToken)));
            // Takes the first Uri element at any depth in the reply; when there is none, Uri is
            // null.
            return new MediaUri { Uri = (string)body.Descendants(schema + "Uri").FirstOrDefault() };
        }

        private XElement Call(string operation, XElement request)
        {
            Message message = Message.CreateMessage(Endpoint.Binding.MessageVersion, Wsdl + "/" + operation, request.CreateReader());
            // Any operation name other than GetProfiles is sent as GetStreamUri.
            Message reply = operation == "GetProfiles" ? Channel.GetProfiles(message) : Channel.GetStreamUri(message);
            if (reply.IsFault)
            {
                // int.MaxValue lets the whole fault be read.
                throw new FaultException(MessageFault.CreateFault(reply, int.MaxValue), reply.Headers.Action);
            }
            return XElement.Load(reply.GetReaderAtBodyContents());
        }
    }
}
