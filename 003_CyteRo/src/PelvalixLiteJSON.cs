/*
 * Static helpers for JSON serialization through DataContractJsonSerializer and for turning
 * millisecond Unix timestamps into local DateTime values.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;


namespace CyteRo
{
    public class PelvalixLiteJSON
    {
        //Serialize the data to json

        public static string SerializeJason(Type t, object data)
        {
            try
            {
                // The type t has to be one the data-contract serializer accepts. Any failure
                // returns "" instead of throwing, so an empty result means serialization failed.
                DataContractJsonSerializer serializer = new DataContractJsonSerializer(t);
                MemoryStream stream = new MemoryStream();
                serializer.WriteObject(stream, data);
                string jsonString = Encoding.UTF8.GetString(stream.ToArray(), 0, (int)stream.Length);
                stream.Close();
                return jsonString;
            }
            catch
            {
                return "";
            }

        }

        /// <summary>
        /// Adds epochTime milliseconds to 1970-01-01 UTC, then converts to local time; 86400000,
        /// for example, gives 1970-01-02 00:00 UTC in local time. The single value -2208902401000
        /// is instead parsed from "1/1/1900" using the current culture.
        /// </summary>
        public static DateTime FromUnixEpoch(Int64 epochTime)
        {
            if (epochTime == -2208902401000)
                return DateTime.Parse("1/1/1900");
            else
            {
                DateTime Jan1st1970 = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                DateTime LocalDateTime = Jan1st1970.AddMilliseconds(epochTime).ToLocalTime();
                return LocalDateTime;
            }
        }

    }

}
