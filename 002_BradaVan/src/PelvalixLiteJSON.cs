/*
 * Converts objects to and from JSON with DataContractJsonSerializer and turns failures into an
 * empty string or null instead of exceptions. Deserialization also rewrites each array element
 * whose text holds a /Date(...)/ token into a local DateTime through FromUnixEpoch.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.Serialization.Json;
using System.IO;

namespace BradaVan
{
    public class PelvalixLiteJSON
    {
        public static string SerializeJason(Type t, object data)
        {
            try
            {
                DataContractJsonSerializer Reload = new DataContractJsonSerializer(t);
                MemoryStream mem = new MemoryStream();
                Reload.WriteObject(mem, data);
                string JsonSchema = Encoding.UTF8.GetString(mem.ToArray(), 0, (int)mem.Length);
                mem.Close();
                return JsonSchema;
            }
            catch
            {
                return "";
            }
        }
        public static object DeserializeJason(string jsonData, Type t)
        {
            try
            {
                var serializer = new System.Web.Script.Serialization.JavaScriptSerializer { MaxJsonLength = Int32.MaxValue };
                serializer.RegisterConverters(new[] { new ChecksReader.DynamicJsonConverter() });
                serializer.Deserialize(jsonData, typeof(object));
                DataContractJsonSerializer serializer2 = new DataContractJsonSerializer(t);
                MemoryStream ms = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(jsonData));
                object b = serializer2.ReadObject(ms);
                ms.Close();
                // Date rewriting happens only when the top-level result is exactly an object
                // array. Any other result is returned as read.
                if (b.GetType() == typeof(Object[]))
                {
                    Object[] t2 = (Object[])b;
                    for (int i = 0; i < t2.Length; i++)
                    {
                        string v = null;
                        if (t2[i].ToString().Contains("Date("))
                        {
                            v = t2[i].ToString().Replace("/Date(", "");
                            v = v.Replace(")/", "");
                            // Drops a trailing time-zone offset. The search starts at index 1 so
                            // that a leading minus sign is kept. Example: "/Date(1000+0200)/"
                            // becomes "1000+0200", then "1000".
                            int offsetIndex = v.IndexOfAny(new[] { '+', '-' }, 1);
                            if (offsetIndex > 0) v = v.Substring(0, offsetIndex);
                            DateTime s = FromUnixEpoch(long.Parse(v));
                            // Re-parsing the short date string keeps only the date part, using the
                            // current culture.
                            s = DateTime.Parse(s.ToShortDateString());
                            t2[i] = s;
                        }

                    }
                }
                return b;
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public static DateTime FromUnixEpoch(long epochTime)
        {
            // This one exact millisecond value is returned as 1/1/1900, parsed in the current
            // culture, instead of being converted.
            if (epochTime == -2208902401000)
            {
                return DateTime.Parse("1/1/1900");
            }
            // Other values count milliseconds from the Unix epoch in UTC and are then converted to
            // local time. For example, 86400000 gives 2 January 1970 UTC.
            DateTime date = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            DateTime converted = date.AddMilliseconds(epochTime).ToLocalTime();
            return converted;
        }
  
    }
}
