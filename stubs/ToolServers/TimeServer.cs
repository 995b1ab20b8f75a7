// Replacement for the internet time service whose URL GetDateFromNet reads from datetimeurl.txt:
// GET /api/timezone/<Area>/<City> answers the current time in that zone as JSON (datetime with
// its UTC offset, day_of_year, abbreviation, ...), from this machine's clock and time-zone data.
using System;
using System.Globalization;
using System.Net;
using Newtonsoft.Json;

namespace ToolServers
{
    public class TimeServer : HttpServer
    {
        public TimeServer(int port) : base(port, ".") { }

        protected override Reply Handle(HttpListenerRequest request, string body)
        {
            const string prefix = "/api/timezone/";
            string path = request.Url.AbsolutePath;
            if (!path.StartsWith(prefix))
                return new Reply("{\"error\":\"unknown path\"}", "application/json", 404);
            string zone = path.Substring(prefix.Length).Trim('/');
            TimeZoneInfo tz;
            try { tz = TimeZoneInfo.FindSystemTimeZoneById(zone); }
            catch (Exception) { return new Reply("{\"error\":\"unknown location\"}", "application/json", 404); }
            DateTime utc = DateTime.UtcNow;
            DateTime local = TimeZoneInfo.ConvertTimeFromUtc(utc, tz);
            TimeSpan offset = tz.GetUtcOffset(utc);
            string sign = offset < TimeSpan.Zero ? "-" : "+";
            string off = sign + offset.Duration().ToString(@"hh\:mm");
            var answer = new
            {
                abbreviation = tz.IsDaylightSavingTime(utc) ? tz.DaylightName : tz.StandardName,
                datetime = local.ToString("yyyy-MM-ddTHH:mm:ss.ffffff", CultureInfo.InvariantCulture) + off,
                day_of_week = (int)local.DayOfWeek,
                day_of_year = local.DayOfYear,
                dst = tz.IsDaylightSavingTime(utc),
                timezone = zone,
                unixtime = (long)(utc - new DateTime(1970, 1, 1)).TotalSeconds,
                utc_datetime = utc.ToString("yyyy-MM-ddTHH:mm:ss.ffffff", CultureInfo.InvariantCulture) + "+00:00",
                utc_offset = off
            };
            return new Reply(JsonConvert.SerializeObject(answer), "application/json; charset=utf-8");
        }
    }
}
