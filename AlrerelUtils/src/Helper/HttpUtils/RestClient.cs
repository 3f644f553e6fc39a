/*
 * Wraps a single synchronous HTTP call around HttpWebRequest. The caller configures endpoint,
 * verb, content type and body through the properties or constructors, then calls MakeRequest.
 * MakeRequest builds the request, writes a UTF-8 body for POST or PUT, reads the whole response as
 * a string, and throws for any status other than 200.
 */
using System;
using System.Text;
using System.IO;
using System.Net;

namespace Alrerel.Utils.Helper.HttpUtils
{
    public class RestClient
    {
        public string EndPoint { get; set; }
        public HttpVerb Method { get; set; }
        public string ContentType { get; set; }
        public string PostData { get; set; }

        /// <summary>
        /// Every constructor defaults to GET, "text/xml" and an empty body, so a request sends no
        /// body unless PostData is set and the verb is POST or PUT.
        /// </summary>
        public RestClient()
        {
            EndPoint = "";
            Method = HttpVerb.GET;
            ContentType = "text/xml";
            PostData = "";
        }
        public RestClient(string endpoint)
        {
            EndPoint = endpoint;
            Method = HttpVerb.GET;
            ContentType = "text/xml";
            PostData = "";
        }
        public RestClient(string endpoint, HttpVerb method)
        {
            EndPoint = endpoint;
            Method = method;
            ContentType = "text/xml";
            PostData = "";
        }

        public RestClient(string endpoint, HttpVerb method, string postData)
        {
            EndPoint = endpoint;
            Method = method;
            ContentType = "text/xml";
            PostData = postData;
        }

        /// <summary>
        /// Same as passing an empty parameter string, so the request goes to EndPoint unchanged.
        /// </summary>
        public string MakeRequest()
        {
            return MakeRequest("");
        }
        /// <summary>
        /// parameters is appended to EndPoint with no separator added, so it must carry its own "?"
        /// or "/" (for example, EndPoint "/items" plus "?id=5" gives "/items?id=5").
        /// </summary>
        public string MakeRequest(string parameters)
        {
            var request = (HttpWebRequest)WebRequest.Create(EndPoint + parameters);

            request.Method = Method.ToString();
            // Left at zero for every verb except a POST or PUT with a non-empty PostData, which
            // overwrite it below.
            request.ContentLength = 0;
            request.ContentType = ContentType;

            if (!string.IsNullOrEmpty(PostData) && Method == HttpVerb.POST)
            {
                var encoding = new UTF8Encoding();
                var bytes = encoding.GetBytes(PostData);
                // The length is the UTF-8 byte count, not the character count, so "é" counts as 2.
                request.ContentLength = bytes.Length;

                using (var writeStream = request.GetRequestStream())
                    {
                        writeStream.Write(bytes, 0, bytes.Length);
                    }
            }
            // Repeats the POST branch for PUT; for any other verb PostData is ignored.
            if (!string.IsNullOrEmpty(PostData) && Method == HttpVerb.PUT)
            {
                var encoding = new UTF8Encoding();
                var bytes = encoding.GetBytes(PostData);
                request.ContentLength = bytes.Length;
                using (var writeStream = request.GetRequestStream())
                    {
                        writeStream.Write(bytes, 0, bytes.Length);
                    }
            }
            // For 4xx and 5xx statuses HttpWebRequest.GetResponse throws a WebException itself, so
            // the check below only catches other success codes such as 201 or 204.
            using (var response = (HttpWebResponse)request.GetResponse())
            {
                var responseValue = string.Empty;

                if (response.StatusCode != HttpStatusCode.OK)
                {
                    var message = String.Format("Request failed. Received HTTP {0}", response.StatusCode);
                    throw new ApplicationException(message);
                }

                // grab the response
                using (var responseStream = response.GetResponseStream())
                {
                    // With no response stream the method returns an empty string instead of
                    // throwing.
                    if (responseStream != null)
                        using (var reader = new StreamReader(responseStream))
                        {
                            responseValue = reader.ReadToEnd();
                        }
                }

                return responseValue;
            }
        }
    }
}
