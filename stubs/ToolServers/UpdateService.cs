// Replacement for the update web service (Service1.asmx, SOAP 1.1, binding Service1Soap) that
// the tool DLL's upgrade, what's-new, contact-us and feedback forms call. It serves the
// operations those forms call, from its own data file (see README: releases with their
// download paths, what's new per release, feedback requests, contact details).
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;

namespace ToolServers
{
    public class UpdateService : SoapServer
    {
        private readonly DataStore store;

        public UpdateService(int port, string dataFile) : base(port, dataFile)
        {
            store = new DataStore(DataFile, Schema);
        }

        public string Url { get { return BaseUrl + "/Service1.asmx"; } }

        public static DataSet Schema()
        {
            DataSet ds = new DataSet("UpdateService");
            ds.Tables.Add(DataStore.Table("Releases_tbl", "id:int", "Release", "Path", "Date:date"));
            ds.Tables.Add(DataStore.Table("BugsAndRequests_tbl", "id:int", "Release_id:int", "Title", "Description", "date:date", "ContainsReq:int"));
            ds.Tables.Add(DataStore.Table("FeedBacks_tbl", "ID:int", "UserName", "Client", "UserID:int", "Date:date", "Notes", "Title",
                "Attachment_id", "ProductName", "Release", "ElnonoNotes", "LastNotified:date"));
            ds.Tables.Add(DataStore.Table("ContactUs_tbl", "Lang", "Country", "Name", "Phone", "Mobile", "Email", "Address", "WebSite"));
            return ds;
        }

        protected override object Invoke(SoapCall call)
        {
            switch (call.Operation)
            {
                case "GetMaxVersionToPelvalixLite":
                    return MaxVersion();
                case "GetVersionPath":
                    return VersionPath(call.Text("_upgradeToVersion", 1));
                case "GetAllWhatsNew":
                    return WhatsNew(call.Text("where", 0));
                case "GetFeedBacks":
                    return FeedBacks(call.Text("where", 0));
                case "AddFeedBack":
                    return AddFeedBack(call);
                case "GetContactUs":
                    return ContactUs(call.Text("Lang", 0), call.Text("country", 1));
                default:
                    throw new MissingMethodException("Service1 has no operation " + call.Operation);
            }
        }

        private static int Major(string release)
        {
            int major;
            return !string.IsNullOrEmpty(release) && int.TryParse(release.Substring(0, 1), out major) ? major : 0;
        }

        /// <summary>The highest major version among the releases (0 with none).</summary>
        private int MaxVersion()
        {
            return store.Load().Tables["Releases_tbl"].Rows.Cast<DataRow>().Select(r => Major(Convert.ToString(r["Release"]))).DefaultIfEmpty(0).Max();
        }

        /// <summary>"path|id" of the newest release of the same major version as the one asked for; "" with none.</summary>
        private string VersionPath(string release)
        {
            DataRow row = store.Load().Tables["Releases_tbl"].Rows.Cast<DataRow>()
                .Where(r => Major(Convert.ToString(r["Release"])) == Major(release))
                .OrderByDescending(r => Convert.ToString(r["Release"]), StringComparer.Ordinal).FirstOrDefault();
            return row == null ? "" : row["Path"] + "|" + row["id"];
        }

        /// <summary>The what's-new entries that the caller's WHERE text selects, as XML rows; "0" with none.</summary>
        private string WhatsNew(string where)
        {
            DataTable t = store.Query(
                "BugsAndRequests_tbl.id AS id, Title, Description, Releases_tbl.Release AS S_Release, BugsAndRequests_tbl.date AS Date, ContainsReq",
                "BugsAndRequests_tbl JOIN Releases_tbl ON BugsAndRequests_tbl.Release_id = Releases_tbl.id",
                where + " ORDER BY Releases_tbl.Release, BugsAndRequests_tbl.id", "row");
            if (t.Rows.Count == 0) return "0";
            StringBuilder sb = new StringBuilder();
            using (XmlWriter w = XmlWriter.Create(sb, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                w.WriteStartElement("WhatsNew");
                foreach (DataRow r in t.Rows)
                {
                    w.WriteStartElement("row");
                    foreach (DataColumn c in t.Columns)
                        w.WriteAttributeString(c.ColumnName, Convert.ToString(r[c], CultureInfo.InvariantCulture));
                    w.WriteEndElement();
                }
                w.WriteEndElement();
            }
            return sb.ToString();
        }

        /// <summary>The feedback requests that the caller's WHERE text selects, as DataSet XML; "0" with none.</summary>
        private string FeedBacks(string where)
        {
            DataTable t = store.Query("ID, UserName, Client, UserID, Date, Notes, Title, Attachment_id, ProductName, Release",
                "FeedBacks_tbl", where + " ORDER BY ID", "FeedBacks");
            if (t.Rows.Count == 0) return "0";
            DataSet ds = new DataSet("NewDataSet");
            ds.Tables.Add(t);
            return ds.GetXml();
        }

        /// <summary>Keeps a new feedback request (its attachment beside the data file) and returns its ID.</summary>
        private string AddFeedBack(SoapCall call)
        {
            DataTable t = store.Load().Tables["FeedBacks_tbl"];
            int id = store.NextId("FeedBacks_tbl", "ID");
            string attachment = call.Text("attachmnet", 7);
            string fileName = call.Text("FileName", 8);
            string attachmentId = "";
            if (!string.IsNullOrEmpty(attachment) && !string.IsNullOrEmpty(fileName))
            {
                attachmentId = id + "_" + Path.GetFileName(fileName);
                string folder = Path.Combine(Path.GetDirectoryName(DataFile), "attachments");
                Directory.CreateDirectory(folder);
                File.WriteAllBytes(Path.Combine(folder, attachmentId), Convert.FromBase64String(attachment));
            }
            string date = call.Text("dateTime", 4);
            string notified = call.Text("lastNotified", 12);
            t.Rows.Add(id, call.Text("UserName", 1), call.Text("Client", 2), call.Int("userID", 3),
                string.IsNullOrEmpty(date) ? DateTime.Now : XmlConvert.ToDateTime(date, XmlDateTimeSerializationMode.Unspecified),
                call.Text("Notes", 5), call.Text("title", 6), attachmentId, call.Text("productName", 10), call.Text("Release", 11),
                call.Text("elnonoNotes", 9),
                string.IsNullOrEmpty(notified) ? (object)DBNull.Value : XmlConvert.ToDateTime(notified, XmlDateTimeSerializationMode.Unspecified));
            store.Save();
            return id.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>The contact rows for a language and a country.</summary>
        private DataTable ContactUs(string lang, string country)
        {
            DataTable all = store.Load().Tables["ContactUs_tbl"];
            DataTable t = all.Clone();
            t.TableName = "ContactUs";
            foreach (DataRow r in all.Rows)
                if (string.Equals(Convert.ToString(r["Lang"]), lang, StringComparison.OrdinalIgnoreCase)
                    && string.Equals(Convert.ToString(r["Country"]), country, StringComparison.OrdinalIgnoreCase))
                    t.ImportRow(r);
            return t;
        }
    }
}
