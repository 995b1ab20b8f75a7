/*
 * Fetches consumption records from an HTTP endpoint as XML and keeps the latest result in memory
 * for indexed reading. GetByDate and GetById build a query URL from the shared base address. The
 * private Get then downloads the body through GetXml, and Parse turns each ROW element into a
 * Consumption. Any exception along that path is logged and becomes null, so the stored array is
 * either a whole result or null. Callers should check HasError or GetCount before calling
 * Get(int), and SetURL must run before the first query, since the base address starts empty.
 */
using System;
using System.Net;
using System.Xml.Linq;
using System.IO;
using System.Linq;
using System.Globalization;

namespace CyteRo
{
    public class ConsumptionAPI : IConsumptionAPI
    {
        /// <summary>
        /// Holds the result of the most recent query. Each GetByDate or GetById call replaces it,
        /// and it is null when that call failed or returned no rows.
        /// </summary>
        private Consumption[] consuptionArr;
        /// <summary>
        /// Static, so calling SetURL on any instance changes the base address used by every
        /// instance.
        /// </summary>
        private static string url = "";
        
        public ConsumptionAPI()
        {
        }
        public void SetURL(string _url)
        {
            url = _url;
        }

        /// <summary>
        /// The from and to values are appended to the query string as given, without URL encoding.
        /// The timeout is in seconds and is passed through to GetXml.
        /// </summary>
        public void GetByDate(string from, string to, int timeout)
        {
            string str;
            str = url + "?function=byDate&f=" + from + "&t=" + to;
            consuptionArr = Get(str, timeout);
        }

        /// <summary>
        /// On failure the stored array becomes null, which discards any earlier result.
        /// </summary>
        public void GetById(int id, int timeout)
        {
            string str;
            str = url + "?function=byID&id=" + id;
            consuptionArr = Get(str, timeout);
        }

        public int GetCount()
        {
            if (consuptionArr == null) return 0;
            else return consuptionArr.Length;
        }
        /// <summary>
        /// True both after a failed request and after a response with no rows, because Parse
        /// returns null for an empty body or an empty root.
        /// </summary>
        public bool HasError()
        {
            return (consuptionArr == null);
        }

        /// <summary>
        /// Throws when the last query failed (the array is null) or when index is outside
        /// 0..GetCount()-1.
        /// </summary>
        public Consumption Get(int index)
        {
            return consuptionArr[index];
        }

        /// <summary>
        /// Collapses every failure into one logged null: network errors, timeouts, malformed XML,
        /// and missing or non-numeric fields. As a result, one bad row discards the whole result.
        /// </summary>
        private Consumption[] Get(string url, int timeout)
        {
            try
            {
                Utility.WriteLog("Get start");
                string xml = GetXml(url, timeout);
                Consumption[] result = Parse(xml);
                Utility.WriteLog("Get end");
                return result;
            }
            catch (System.Exception ss) { Utility.WriteLog(ss.ToString()); return null; }
            
        }

        private string GetXml(string url, int timeout)
        {
            string html = string.Empty;
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            // Asks for GZip and hands back the already decompressed text.
            request.AutomaticDecompression = DecompressionMethods.GZip;
            // HttpWebRequest.Timeout is in milliseconds, so a timeout of 30 seconds becomes 30000.
            request.Timeout = timeout * 1000;
            // The using chain closes the reader, stream and response even if ReadToEnd throws. A
            // non-success status makes GetResponse throw WebException, which Get catches.
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (Stream stream = response.GetResponseStream())
            using (StreamReader reader = new StreamReader(stream))
            {
                html = reader.ReadToEnd();
            }
            return html;
        }

        /// <summary>
        /// Returns null rather than an empty array when the body is empty or the root has no child
        /// elements. Otherwise it maps every ROW element found at any depth.
        /// </summary>
        private Consumption[] Parse(string xml)
        {
            Utility.WriteLog("1");
            // Starts from an empty document so X is never null. The IsNullOrEmpty test below must
            // stay first, because an empty document has a null Root.
            XDocument X = new XDocument();
            if (!string.IsNullOrEmpty(xml))
            {
                X = XDocument.Parse(xml);
            }
            Utility.WriteLog("2");
            if (!string.IsNullOrEmpty(xml) && X.Root.Elements().Any())
            {
                Consumption[] result = X.Descendants("ROW").Select(
                   delegate(XElement row)
                   {
                       // Logs each absent field before the object is built. Logging does not stop
                       // the row, so a missing required element still throws at its .Value below
                       // and fails the whole Parse.
                       if (row.Element("ABONE_ID") == null) Utility.WriteLog("ABONE_ID is null");
                       if (row.Element("NAME") == null) Utility.WriteLog("NAME is null");
                       if (row.Element("ILCE_ID") == null) Utility.WriteLog("ILCE_ID is null");
                       if (row.Element("MONTH") == null) Utility.WriteLog("MONTH is null");
                       if (row.Element("YEAR") == null) Utility.WriteLog("YEAR is null");
                       if (row.Element("PELVALIX_ABONE_NO") == null) Utility.WriteLog("PELVALIX_ABONE_NO is null");
                       if (row.Element("ABONE_TUR_T") == null) Utility.WriteLog("ABONE_TUR_T is null");
                       if (row.Element("AD") == null) Utility.WriteLog("AD is null");
                       if (row.Element("METER_ID") == null) Utility.WriteLog("METER_ID is null");
                       if (row.Element("MONTHDATE") == null) Utility.WriteLog("MONTHDATE is null");
                       if (row.Element("CONLIMIT1") == null) Utility.WriteLog("CONLIMIT1 is null");
                       if (row.Element("CONLIMIT2") == null) Utility.WriteLog("CONLIMIT2 is null");
                       if (row.Element("CONLIMIT3") == null) Utility.WriteLog("CONLIMIT3 is null");
                       if (row.Element("CONLIMIT4") == null) Utility.WriteLog("CONLIMIT4 is null");
                       if (row.Element("CONLIMIT5") == null) Utility.WriteLog("CONLIMIT5 is null");
                       if (row.Element("TARIFE_1_TUTAR") == null) Utility.WriteLog("TARIFE_1_TUTAR is null");
                       if (row.Element("TARIFE_2_TUTAR") == null) Utility.WriteLog("TARIFE_2_TUTAR is null");
                       if (row.Element("TARIFE_3_TUTAR") == null) Utility.WriteLog("TARIFE_3_TUTAR is null");
                       if (row.Element("TARIFE_4_TUTAR") == null) Utility.WriteLog("TARIFE_4_TUTAR is null");
                       if (row.Element("TARIFE_5_TUTAR") == null) Utility.WriteLog("TARIFE_5_TUTAR is null");
                       if (row.Element("CONSUMPTION_M3") == null) Utility.WriteLog("CONSUMPTION_M3 is null");

                       // Numeric fields use the invariant culture, so "12.5" reads as 12.5 on any
                       // machine locale. METER_ID is the only optional field and becomes an empty
                       // string. MAHALLE_ID and MAHALLENAME are read without a prior log check.
                       return new Consumption
                       {
                           CustGuid = row.Element("ABONE_ID").Value,
                           CustName = row.Element("NAME").Value,
                           ILCE_ID = row.Element("ILCE_ID").Value,
                           month = int.Parse(row.Element("MONTH").Value),
                           year = int.Parse(row.Element("YEAR").Value),
                           PELVALIX_ABONE_NO = row.Element("PELVALIX_ABONE_NO").Value,
                           ABONE_TUR_T = row.Element("ABONE_TUR_T").Value,
                           AD = row.Element("AD").Value,
                           METER_ID = row.Element("METER_ID") == null ? "" : row.Element("METER_ID").Value,
                           MONTHDATE = row.Element("MONTHDATE").Value,
                           ConsumptionLevel1 = double.Parse(row.Element("CONLIMIT1").Value, CultureInfo.InvariantCulture),
                           ConsumptionLevel2 = double.Parse(row.Element("CONLIMIT2").Value, CultureInfo.InvariantCulture),
                           ConsumptionLevel3 = double.Parse(row.Element("CONLIMIT3").Value, CultureInfo.InvariantCulture),
                           ConsumptionLevel4 = double.Parse(row.Element("CONLIMIT4").Value, CultureInfo.InvariantCulture),
                           ConsumptionLevel5 = double.Parse(row.Element("CONLIMIT5").Value, CultureInfo.InvariantCulture),
                           Priceclass1 = double.Parse(row.Element("TARIFE_1_TUTAR").Value, CultureInfo.InvariantCulture),
                           Priceclass2 = double.Parse(row.Element("TARIFE_2_TUTAR").Value, CultureInfo.InvariantCulture),
                           Priceclass3 = double.Parse(row.Element("TARIFE_3_TUTAR").Value, CultureInfo.InvariantCulture),
                           Priceclass4 = double.Parse(row.Element("TARIFE_4_TUTAR").Value, CultureInfo.InvariantCulture),
                           Priceclass5 = double.Parse(row.Element("TARIFE_5_TUTAR").Value, CultureInfo.InvariantCulture),
                           total = double.Parse(row.Element("CONSUMPTION_M3").Value, CultureInfo.InvariantCulture),
                           MAHALLE_ID = row.Element("MAHALLE_ID").Value,
                           MAHALLE_NAME = row.Element("MAHALLENAME").Value
                       };
                   }).ToArray();
                return result;

            }
            // Reached for an empty body or an empty root, so callers see the same null as for a
            // failure.
            Utility.WriteLog("3");
            return null;
        }
    }
}
