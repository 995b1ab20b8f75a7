/*
 * Fetches consumption records over HTTP as XML and turns them into Consumption objects that
 * callers read by index. A caller sets the endpoint with SetURL, runs GetByDate or GetById, then
 * checks HasError, reads GetCount and calls Get(index). Both query methods append query-string
 * parameters to the shared url and download the body with GetXml. They convert it with Parse and
 * store the outcome in consuptionArr, replacing any earlier result. Any exception during download
 * or parsing is logged and leaves the result null, which HasError reports as an error.
 */
using System;
using System.Net;
using System.IO;
using System.Xml.Linq;
using System.Linq;
using System.Globalization;

namespace QuasaVo
{
    public class ConsumptionAPI : IConsumptionAPI
    {
        /// <summary>
        /// Result of the latest query, read by GetCount, HasError and Get(int). It is null before
        /// any query, after a failure, or when the reply held no rows.
        /// </summary>
        Consumption[] consuptionArr;
        /// <summary>
        /// Static, so one SetURL call changes the endpoint for every instance. It must be set
        /// before a query, because the query string is appended to it.
        /// </summary>
        static string url = "";

        public ConsumptionAPI()
        {
            
        }
        public void SetURL(string _url)
        {
            url = _url;
        }
        /// <summary>
        /// Gets the consumptions in specific period
        /// </summary>
        /// <param name="from">format : '2009-05-08 08:06:09' must be a string</param>
        /// <param name="to">format : '2009-05-08 08:06:09' must be a string</param>
        /// <param name="timeout">in seconds</param>
        public void GetByDate(string from, string to, int timeout)
        {
            // Values go into the query string as given, without encoding. For example, from
            // '2009-05-08 08:06:09' and to '2009-05-09 00:00:00' give
            // ?function=byDate&f=2009-05-08 08:06:09&t=2009-05-09 00:00:00 after the base url.
            string urlTemp = url
                + "?function=" + "byDate"
                + "&f=" + from
                + "&t=" + to;

            consuptionArr = Get(urlTemp, timeout);
        }
        /// <summary>
        /// Gets the consumptions of a specific subscriber
        /// </summary>
        /// <param name="id">The equivalent to the abone id</param>
        /// <param name="timeout">in seconds</param>
        public void GetById(int id, int timeout)
        {
            // For id 42 the request is the base url followed by ?function=byID&id=42.
            string urlTemp = url
                + "?function=" + "byID"
                + "&id=" + id;

            consuptionArr = Get(urlTemp, timeout);
        }

        public int GetCount()
        {
            // Returns 0 both when nothing has been queried and when the last query failed, so a
            // zero count alone does not tell the two apart; HasError does.
            if (consuptionArr == null)
            {
                return 0;
            }

            return consuptionArr.Length;
        }

        public bool HasError()
        {
            // True whenever the stored array is null. That includes a reply that parsed but had no
            // child elements under its root, since Parse returns null then.
            return consuptionArr == null;
        }

        public Consumption Get(int index)
        {
            // Has no bounds or null check. The index must be in 0..GetCount()-1 and HasError must
            // be false, otherwise the array access throws.
            return consuptionArr[index];
        }

        /// <summary>
        /// Wraps download and parse so that callers get either an array or null, never an
        /// exception; the exception text goes to the log. The url parameter hides the static field
        /// inside this method.
        /// </summary>
        private Consumption[] Get(string url, int timeout)
        {
            try
            {
                Utility.WriteLog("Get start");
                var xml = GetXml(url, timeout);

                var temp = Parse(xml);

                Utility.WriteLog("Get end");
                return temp;                
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
                return null;
            }


        }


        /// <summary>
        /// Performs a blocking GET and returns the whole body as text. The nested using blocks
        /// dispose the reader, stream and response in reverse order of creation.
        /// </summary>
        private string GetXml(string url, int timeout)
        {
            var xmlString = "";
            var req = (HttpWebRequest)WebRequest.Create(url);
            // Gzip replies are decompressed before reading, so ReadToEnd sees plain XML.
            req.AutomaticDecompression = DecompressionMethods.GZip;
            // The timeout is given in seconds but HttpWebRequest expects milliseconds, so 30
            // becomes 30000.
            req.Timeout = timeout * 1000;

            using (var response = (HttpWebResponse)req.GetResponse())
            {
                using (var stream = response.GetResponseStream())
                {
                    using (var reader = new StreamReader(stream))
                    {
                        xmlString = reader.ReadToEnd();
                    }
                }
            }
            return xmlString;
        }

        /// <summary>
        /// Builds one Consumption per ROW element, found at any depth by Descendants. An empty
        /// string skips parsing and yields null, as does a root without child elements. Malformed
        /// XML throws, and the caller turns that into null.
        /// </summary>
        private Consumption[] Parse(string xml)
        {
            Utility.WriteLog("1");
            XDocument doc = new XDocument();
            if (!string.IsNullOrEmpty(xml))
            {
                doc = XDocument.Parse(xml);
            }
            Utility.WriteLog("2");
            // The IsNullOrEmpty test comes first so that doc.Root, which is null for the empty
            // XDocument, is read only after a successful parse.
            if (!string.IsNullOrEmpty(xml) && doc.Root.Elements().Any())
            {
                return doc.Descendants("ROW")
                            .Select(d => {
                                          // Each missing element is logged by name before the
                                          // object is built, so the log shows which field caused
                                          // the exception the construction below then raises.
                                          if (d.Element("ABONE_ID") == null) { Utility.WriteLog("ABONE_ID is null"); }
                                          if (d.Element("NAME") == null) { Utility.WriteLog("NAME is null"); }
                                          if (d.Element("ILCE_ID") == null) { Utility.WriteLog("ILCE_ID is null"); }
                                          if (d.Element("MONTH") == null) { Utility.WriteLog("MONTH is null"); }
                                          if (d.Element("YEAR") == null) { Utility.WriteLog("YEAR is null"); }
                                          if (d.Element("PELVALIX_ABONE_NO") == null) { Utility.WriteLog("PELVALIX_ABONE_NO is null"); }
                                          if (d.Element("ABONE_TUR_T") == null) { Utility.WriteLog("ABONE_TUR_T is null"); }
                                          if (d.Element("AD") == null) { Utility.WriteLog("AD is null"); }
                                          if (d.Element("METER_ID") == null) { Utility.WriteLog("METER_ID is null"); }
                                          if (d.Element("MONTHDATE") == null) { Utility.WriteLog("MONTHDATE is null"); }
                                          if (d.Element("CONLIMIT1") == null) { Utility.WriteLog("CONLIMIT1 is null"); }
                                          if (d.Element("CONLIMIT2") == null) { Utility.WriteLog("CONLIMIT2 is null"); }
                                          if (d.Element("CONLIMIT3") == null) { Utility.WriteLog("CONLIMIT3 is null"); }
                                          if (d.Element("CONLIMIT4") == null) { Utility.WriteLog("CONLIMIT4 is null"); }
                                          if (d.Element("CONLIMIT5") == null) { Utility.WriteLog("CONLIMIT5 is null"); }
                                          if (d.Element("TARIFE_1_TUTAR") == null) { Utility.WriteLog("TARIFE_1_TUTAR is null"); }
                                          if (d.Element("TARIFE_2_TUTAR") == null) { Utility.WriteLog("TARIFE_2_TUTAR is null"); }
                                          if (d.Element("TARIFE_3_TUTAR") == null) { Utility.WriteLog("TARIFE_3_TUTAR is null"); }
                                          if (d.Element("TARIFE_4_TUTAR") == null) { Utility.WriteLog("TARIFE_4_TUTAR is null"); }
                                          if (d.Element("TARIFE_5_TUTAR") == null) { Utility.WriteLog("TARIFE_5_TUTAR is null"); }                                         
                                          if (d.Element("CONSUMPTION_M3") == null) { Utility.WriteLog("CONSUMPTION_M3 is null"); }
                                          

                                          // METER_ID falls back to an empty string; any other
                                          // missing element makes .Value throw, and the whole
                                          // Parse fails, so one bad row discards every row.
                                          // Numbers parse with the invariant culture, so '12.5' is
                                          // 12.5 on any locale; MONTH and YEAR must be integers.
                                          return new Consumption
                                            {
                                                CustGuid = d.Element("ABONE_ID").Value,
                                                CustName = d.Element("NAME").Value,
                                                ILCE_ID = d.Element("ILCE_ID").Value,
                                                month = Int32.Parse(d.Element("MONTH").Value),
                                                year = Int32.Parse(d.Element("YEAR").Value),
                                                PELVALIX_ABONE_NO = d.Element("PELVALIX_ABONE_NO").Value,
                                                ABONE_TUR_T = d.Element("ABONE_TUR_T").Value,
                                                AD = d.Element("AD").Value,
                                                METER_ID = d.Element("METER_ID") == null ? "" : d.Element("METER_ID").Value,
                                                MONTHDATE = d.Element("MONTHDATE").Value,
                                                ConsumptionLevel1 = Double.Parse(d.Element("CONLIMIT1").Value, CultureInfo.InvariantCulture),
                                                ConsumptionLevel2 = Double.Parse(d.Element("CONLIMIT2").Value, CultureInfo.InvariantCulture),
                                                ConsumptionLevel3 = Double.Parse(d.Element("CONLIMIT3").Value, CultureInfo.InvariantCulture),
                                                ConsumptionLevel4 = Double.Parse(d.Element("CONLIMIT4").Value, CultureInfo.InvariantCulture),
                                                ConsumptionLevel5 = Double.Parse(d.Element("CONLIMIT5").Value, CultureInfo.InvariantCulture),
                                                Priceclass1 = Double.Parse(d.Element("TARIFE_1_TUTAR").Value, CultureInfo.InvariantCulture),
                                                Priceclass2 = Double.Parse(d.Element("TARIFE_2_TUTAR").Value, CultureInfo.InvariantCulture),
                                                Priceclass3 = Double.Parse(d.Element("TARIFE_3_TUTAR").Value, CultureInfo.InvariantCulture),
                                                Priceclass4 = Double.Parse(d.Element("TARIFE_4_TUTAR").Value, CultureInfo.InvariantCulture),
                                                Priceclass5 = Double.Parse(d.Element("TARIFE_5_TUTAR").Value, CultureInfo.InvariantCulture),
                                                total = Double.Parse(d.Element("CONSUMPTION_M3").Value, CultureInfo.InvariantCulture),
                                                MAHALLE_ID = d.Element("MAHALLE_ID").Value,
                                                MAHALLE_NAME = d.Element("MAHALLENAME").Value
                                            };
                                       })
                .ToArray();
            }
            // Reached for empty input or a root with no children. The caller stores this null, so
            // HasError becomes true.
            Utility.WriteLog("3");
            return null;
        }
    }
}
