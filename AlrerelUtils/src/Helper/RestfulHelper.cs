/*
 * Fetches weather and air-quality JSON over HTTP through RestClient, re-indents JSON text, turns
 * JSON into typed weather or air objects, and reads one value out of JSON by a quote-separated
 * path of keys and bracketed array indices. The two weather calls build their endpoint from the
 * LEDSHOW_WEATHER_HOST environment variable or a fixed default, then pass the location ID with a
 * language query to MakeRequest; GetJson sends a GET to whatever URL the caller gives. The class
 * has no fields, and each call creates its own client or serializer, so the methods can be called
 * in any order. The parsing methods catch their exceptions and return an empty string or null
 * instead of throwing; ReadJsonForField also reports the exception message through its out
 * parameter.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Linq;
using Alrerel.Utils.Helper.HttpUtils;
using Microsoft.CSharp.RuntimeBinder;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Alrerel.Utils.Helper
{
    public class RestfulHelper
    {
        /// <summary>
        /// 返回JSON对象
        /// </summary>
        /// <param name="locationID"></param>
        /// <param name="lang"></param>
        /// <returns></returns>
        public Object GetWeather(string locationID, string lang = "zh-Hans")
        {
            // A fresh client per call means endpoint, method and content type set here never carry
            // over to another request.
            var client = new RestClient();
            // The environment variable, when set, replaces only the host part. The path ends in a
            // slash, so the location ID passed below follows it as the last path segment.
            client.EndPoint = (Environment.GetEnvironmentVariable("LEDSHOW_WEATHER_HOST") ?? "http://weather.example:8080") + "/weather-service/api/v1/weather/";
            client.ContentType = "application/json";
            client.Method = HttpVerb.GET;
            client.PostData = "{postData: value}";
            // The string handed to MakeRequest is the location ID followed by the language query.
            // For example, "abc" with lang "en" gives "abc?language=en". Both values are
            // concatenated as given, without escaping.
            return client.MakeRequest(locationID + "?language=" + lang);
        }

        /// <summary>
        /// Builds the request the same way as GetWeather, but with the air path segment and a
        /// string return type.
        /// </summary>
        public string GetAir(string locationID, string lang = "zh-Hans")
        {
            var client = new RestClient();
            client.EndPoint = (Environment.GetEnvironmentVariable("LEDSHOW_WEATHER_HOST") ?? "http://weather.example:8080") + "/weather-service/api/v1/air/";
            client.ContentType = "application/json";
            client.Method = HttpVerb.GET;
            client.PostData = "{postData: value}";
            return client.MakeRequest(locationID + "?language=" + lang);
        }

        /// <summary>
        /// Unlike the weather calls, this takes a complete URL from the caller and adds no host,
        /// path or query of its own.
        /// </summary>
        public Object GetJson(string url)
        {
            var client = new RestClient();
            client.EndPoint = url;
            client.ContentType = "application/json";
            client.Method = HttpVerb.GET;
            client.PostData = "{postData: value}";
            // MakeRequest gets no argument here, so the URL placed in EndPoint is the only thing
            // that describes the target.
            return client.MakeRequest();
        }

        /// <summary>
        /// 格式化json字符串
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public string FormatJsonString(string str) 
        {
            try
            {
                // Reading the text into a plain object and then serializing it again is what
                // produces the re-indented form. The content stays the same; only the whitespace
                // changes.
                var serializer = new JsonSerializer();
                var reader = new JsonTextReader(new StringReader(str));
                object parsed = serializer.Deserialize(reader);
                // A null result, as from the literal null, makes the method hand back the input
                // unchanged. An empty input therefore comes back as an empty string.
                if (parsed != null)
                {
                    StringWriter textWriter = new StringWriter();
                    // Each nesting level is indented by four spaces. For example, {"a":[1]} comes
                    // back over several lines, with "a" indented four spaces and 1 indented eight.
                    var jsonWriter = new JsonTextWriter(textWriter) { Formatting = Formatting.Indented, Indentation = 4, IndentChar = ' ' };
                    serializer.Serialize(jsonWriter, parsed);
                    return textWriter.ToString();
                }
                else
                {
                    return str;
                }
            }
            catch (Exception ex)
            {
                // Malformed JSON or a null input both end here. Because an empty input also yields
                // an empty string, callers can't tell failure from empty input by the result
                // alone.
                return "";
            }
        }

        public WeatherRootData ReadJsonToWeather(string jsonText) 
        {
            try
            {
                // Malformed text, a null argument or a shape the WeatherRootData type can't take
                // all throw inside the try. The text "null" also yields null, so callers must
                // null-check the result.
                return JsonConvert.DeserializeObject<WeatherRootData>(jsonText);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public AirRootData ReadJsonToAir(string jsonText)
        {
            try
            {
                // Follows the same rules as ReadJsonToWeather but for AirRootData: any
                // deserialization failure returns null.
                return JsonConvert.DeserializeObject<AirRootData>(jsonText);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Walks the JSON by the path in field and returns the value found. Nested objects and
        /// arrays come back as Json.NET tokens, and scalars as CLR values. On a handled error it
        /// returns the empty string and sets error; an unresolved path also returns the empty
        /// string, but leaves error empty.
        /// </summary>
        public object ReadJsonForField(string jsonText, string field,out string error) 
        {
            error = "";
            try
            {
                object value = "";
                // Pieces are separated by double-quote characters, and an array index is its own
                // piece in brackets. For example, daily"[1]"tempMax splits into daily, [1] and
                // tempMax. A field without quotes is a single top-level key, and keys[0] always
                // exists.
                var keys = field.Split('"');

                // The cast throws for any root other than a JSON object, for example a top-level
                // array. That exception lands in the catch, so only object roots get past this
                // line.
                JObject test = (JObject)JsonConvert.DeserializeObject(jsonText);
                // Top-level values arrive as Json.NET tokens for nested objects and arrays and as
                // CLR primitives for scalars. That is why the code below works through dynamic.
                var keyValues = JsonConvert.DeserializeObject<Dictionary<string, Object>>(jsonText);

                dynamic modelValue = null;
                int index = 0;
                string key = keys[index];
                // Only the top-level entry whose name equals the first piece is handled. The break
                // at the end of the matching branch stops the scan after that entry, whether or
                // not a value was found.
                foreach (var item in keyValues)
                {
                    if (index == keys.Count())
                        break;

                    if (key.Equals(item.Key))
                    {
                        dynamic itemValue = item.Value;
                        bool isLast = index >= keys.Count() - 1;
                        // A single-piece path, or a JSON null at the first level, returns that
                        // top-level value as it is.
                        if (isLast || itemValue == null)
                        {
                            value = itemValue;
                            break;
                        }
                        index++;
                        key = keys[index];
                        // A bracketed second piece treats the matched value as an array; any other
                        // piece treats it as an object and is handled in the else branch below.
                        if (key.Contains("["))
                        {
                            // Removes the brackets and parses the number. A non-numeric piece
                            // makes int.Parse throw FormatException, whose message becomes error
                            // in the catch.
                            int arrayIndex = int.Parse(key.Replace("[", "").Replace("]", ""));
                            // An index greater than the array's Count reports "index out" and
                            // returns the empty string, without reading the array.
                            if (arrayIndex > itemValue.Count)
                            {
                                error = "index out";
                                return "";
                            }
                            // When the array piece is the last key, the element at arrayIndex is
                            // returned.
                            isLast = index >= keys.Count() - 1;
                            if (isLast || itemValue == null)
                            {
                                value = itemValue[arrayIndex];
                                break;
                            }
                            index++;
                            key = keys[index];
                            // With pieces left after the index, every element is scanned, but the
                            // Path comparison below lets only the element at arrayIndex match.
                            for (int i = 0; i < itemValue.Count; i++)
                            {
                                dynamic element = itemValue[i];
                                if (key.Contains("["))
                                {
                                    for (int j = 0; j < element.Count; j++)
                                    {
                                        dynamic child = element[j];
                                        Console.WriteLine("item1CCC: " + child);
                                        foreach (dynamic prop in child)
                                        {
                                            dynamic propValue = prop.Value;
                                            Console.WriteLine("item1CCCC: " + propValue);
                                        }
                                    }
                                }
                                else
                                {
                                    foreach (dynamic prop in element)
                                    {
                                        dynamic propValue = prop.Value;
                                        // A property matches only when its Path equals "[" +
                                        // arrayIndex + "]." + key. For example, "[1].tempMax"
                                        // matches for the pieces [1] and tempMax, so properties of
                                        // other elements never match.
                                        if (prop.Path == "[" + arrayIndex + "]." + key)
                                        {
                                            isLast = index >= keys.Count() - 1;
                                            if (isLast || propValue == null)
                                                return propValue;
                                            index++;
                                            key = keys[index];
                                            // A second index piece picks an element from the
                                            // matched property's array. The piece after it names a
                                            // property of that element, found by comparing
                                            // property names.
                                            if (key.Contains("["))
                                            {
                                                arrayIndex = int.Parse(key.Replace("[", "").Replace("]", ""));
                                                // This bound is checked against propValue, which is
                                                // the array indexed below.
                                                if (arrayIndex > propValue.Count)
                                                {
                                                    error = "index out";
                                                    return "";
                                                }
                                                isLast = index >= keys.Count() - 1;
                                                if (isLast || propValue == null)
                                                {
                                                    value = propValue[arrayIndex];
                                                    break;
                                                }
                                                index++;
                                                key = keys[index];
                                                for (int k = 0; k < propValue.Count; k++)
                                                {
                                                    dynamic subItem = propValue[k];
                                                    if (k == arrayIndex)
                                                    {
                                                        foreach (dynamic subProp in subItem)
                                                        {
                                                            if (subProp.Name == key)
                                                            {
                                                                dynamic subValue = subProp.Value;
                                                                Console.WriteLine("item1CCCC: " + subValue);
                                                                isLast = index >= keys.Count() - 1;
                                                                if (isLast || propValue == null)
                                                                {
                                                                    value = subValue;
                                                                    break;
                                                                }
                                                                index++;
                                                                key = keys[index];
                                                            }
                                                        }
                                                        break;
                                                    }
                                                }
                                            }
                                            // Once the matching property has been handled, the
                                            // rest of this element's properties are skipped.
                                            break;
                                        }
                                        if (element.Key == key)
                                        {
                                            if (propValue.Key == key)
                                            {
                                                isLast = index >= keys.Count() - 1;
                                                if (isLast || propValue == null)
                                                {
                                                    value = propValue;
                                                    break;
                                                }
                                                index++;
                                                key = keys[index];
                                            }
                                        }
                                    }
                                }
                                if (element.Key == key)
                                {
                                    isLast = index >= keys.Count() - 1;
                                    if (isLast || element == null)
                                    {
                                        value = element.Value;
                                        break;
                                    }
                                    index++;
                                    key = keys[index];
                                    if (key.Contains("["))
                                    {
                                        // The bound here is checked against itemValue, the array
                                        // selected by the first index piece.
                                        arrayIndex = int.Parse(key.Replace("[", "").Replace("]", ""));
                                        if (arrayIndex > itemValue.Count)
                                        {
                                            error = "index out";
                                            return "";
                                        }
                                        isLast = index >= keys.Count() - 1;
                                        if (isLast || itemValue == null)
                                        {
                                            value = itemValue;
                                            break;
                                        }
                                        dynamic arrayItem = itemValue[arrayIndex];
                                        index++;
                                        key = keys[index];
                                        for (int m = 0; m < element.Count; m++)
                                        {
                                            dynamic child = element[m];
                                            Console.WriteLine("item1CCC: " + child);
                                            foreach (dynamic prop in child)
                                            {
                                                dynamic propValue = prop.Value;
                                                Console.WriteLine("item1CCCC: " + propValue);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // This is the object case: the property named by the second piece is
                            // looked up among the top-level value's properties.
                            foreach (dynamic prop in itemValue)
                            {
                                if (key.Contains("["))
                                {
                                    Console.WriteLine("modelValue: " + itemValue);
                                    int position = int.Parse(key.Replace("[", "").Replace("]", ""));
                                    if (position > itemValue.Count)
                                        return "";
                                    Console.WriteLine("arraymodelValue: " + itemValue[position]);
                                    modelValue = itemValue[position];
                                    isLast = index >= keys.Count() - 1;
                                    if (isLast || itemValue == null)
                                    {
                                        value = itemValue;
                                        break;
                                    }
                                    index++;
                                    key = keys[index];
                                }
                                else
                                {
                                    Console.WriteLine("modelKey: " + prop.Name);
                                    if (key.Equals(prop.Name))
                                    {
                                        // For example, now"wind"speed splits into three pieces.
                                        // The top-level entry now matches, the property wind is
                                        // found here, and the loop below then reads speed from it.
                                        modelValue = prop.Value;
                                        Console.WriteLine("modelValue: " + modelValue);
                                        isLast = index >= keys.Count() - 1;
                                        if (isLast || itemValue == null)
                                        {
                                            value = modelValue;
                                            break;
                                        }
                                        index++;
                                        key = keys[index];
                                        // The remaining pieces are read one object level at a time.
                                        while (modelValue != null)
                                        {
                                            // A missing key makes the string indexer yield null.
                                            // That value is stored if it is the last piece;
                                            // otherwise the while condition ends the loop with
                                            // value left unset.
                                            modelValue = modelValue[key];
                                            if (index >= keys.Count() - 1)
                                            {
                                                value = modelValue;
                                                break;
                                            }
                                            index++;
                                            key = keys[index];
                                        }
                                        break;
                                    }
                                }
                            }
                        }
                        // Control reaches here after the matching top-level entry has been
                        // handled. The scan then stops, so later entries with other names are
                        // never examined.
                        break;
                    }
                }
                // If nothing was assigned, value is still the empty string it started as, for
                // example when no top-level key equals the first piece. In that case error stays
                // empty.
                return value;
            }
            catch (Exception ex)
            {
                // Any exception ends here, such as a non-object root, a null field, a bad index
                // piece or a member the dynamic binder can't resolve. Its message is passed to the
                // caller through error and also written to the console.
                error = ex.Message;
                System.Console.WriteLine(ex.Message);
                return "";
            }
        }

    }
}
