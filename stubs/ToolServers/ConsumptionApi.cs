// Replacement for the water-consumption XML API that ConsumptionAPI reads (the URL the caller
// passes to SetURL): ?function=byDate&f=<from>&t=<to> answers the rows whose MONTHDATE lies in
// the period, ?function=byID&id=<n> the rows of subscriber ABONE_ID n, as <ROWSET><ROW>...</ROW>.
// Its data file is itself a ROWSET of ROW elements with the fields the API returns.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml.Linq;

namespace ToolServers
{
    public class ConsumptionApi : HttpServer
    {
        public ConsumptionApi(int port, string dataFile) : base(port, dataFile) { }

        public string Url { get { return BaseUrl + "/consumption"; } }

        private static readonly string[] DateFormats = { "yyyy-MM-dd", "dd.MM.yyyy", "dd/MM/yyyy", "yyyyMMdd", "dd-MM-yyyy" };

        private static DateTime? ParseDate(string text)
        {
            DateTime d;
            return text != null && DateTime.TryParseExact(text.Trim(), DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out d) ? d : (DateTime?)null;
        }

        protected override Reply Handle(HttpListenerRequest request, string body)
        {
            var q = request.QueryString;
            XElement data = File.Exists(DataFile) ? XElement.Load(DataFile) : new XElement("ROWSET");
            var rows = data.Elements("ROW");
            switch (q["function"])
            {
                case "byDate":
                    {
                        DateTime? from = ParseDate(q["f"]), to = ParseDate(q["t"]);
                        if (from == null || to == null) return new Reply("<ERROR>f and t must be dates (yyyy-MM-dd or dd.MM.yyyy)</ERROR>", "text/xml; charset=utf-8", 400);
                        rows = rows.Where(r =>
                        {
                            DateTime? d = ParseDate((string)r.Element("MONTHDATE"));
                            return d != null && d >= from && d <= to;
                        });
                        break;
                    }
                case "byID":
                    rows = rows.Where(r => ((string)r.Element("ABONE_ID") ?? "").Trim() == (q["id"] ?? "").Trim());
                    break;
                default:
                    return new Reply("<ERROR>function must be byDate or byID</ERROR>", "text/xml; charset=utf-8", 400);
            }
            return new Reply(new XElement("ROWSET", rows).ToString(), "text/xml; charset=utf-8");
        }
    }
}
