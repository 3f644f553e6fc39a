// Stand-in for the weather service that RestfulHelper asks (its host is set by LEDSHOW_WEATHER_HOST).
// Usage: WeatherServer.exe <data file> <port>
// The data file is a JSON object keyed by location: { "<location>": { "weather": {...}, "air": {...} } }.
// GET /weather-service/api/v1/weather/<location> and .../air/<location> answer that part of the
// location's entry; an unknown location or part gets 404. The language query is not used.
using System;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace WeatherServer
{
    static class Program
    {
        static void Main(string[] args)
        {
            JObject data = JObject.Parse(File.ReadAllText(args[0]));
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + args[1] + "/weather-service/api/v1/");
            listener.Start();
            Console.WriteLine("listening");
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                // the path ends in <part>/<location>
                string[] segments = context.Request.Url.AbsolutePath.TrimEnd('/').Split('/');
                string location = Uri.UnescapeDataString(segments[segments.Length - 1]);
                JToken reply = data[location]?[segments[segments.Length - 2]];
                byte[] body = Encoding.UTF8.GetBytes(reply == null ? "" : reply.ToString(Formatting.None));
                context.Response.StatusCode = reply == null ? 404 : 200;
                context.Response.ContentType = "application/json; charset=utf-8";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }
    }
}
