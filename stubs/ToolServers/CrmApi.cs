// Replacement for the CRM HTTP JSON API that the tool DLL files support requests with
// (api/Utilities/UtilityRequest, CheckRequestStatus, CancelRequest). It keeps every request it
// is sent in its data file, with a status: 1 open, 2 done, 3 cancelled.
using System;
using System.Data;
using System.Linq;
using System.Net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ToolServers
{
    public class CrmApi : HttpServer
    {
        public const int Open = 1, Done = 2, Cancelled = 3;
        private readonly DataStore store;

        public CrmApi(int port, string dataFile) : base(port, dataFile)
        {
            store = new DataStore(DataFile, Schema);
        }

        public static DataSet Schema()
        {
            DataSet ds = new DataSet("Crm");
            ds.Tables.Add(DataStore.Table("Request", "Id:int", "UtilityId:int", "HaspId:int", "ApplicantName", "RequestReason", "Status:int", "Created:date"));
            return ds;
        }

        private static Reply Json(object o, int status = 200)
        {
            return new Reply(JsonConvert.SerializeObject(o), "application/json; charset=utf-8", status);
        }

        private static Reply Result(bool ok, int id, string reason)
        {
            return Json(new { Successful = ok, Id = id, FailureReason = reason });
        }

        protected override Reply Handle(HttpListenerRequest request, string body)
        {
            string path = request.Url.AbsolutePath.TrimEnd('/').ToLowerInvariant();
            DataTable requests = store.Load().Tables["Request"];
            int id;
            switch (path)
            {
                case "/api/utilities/utilityrequest":
                    {
                        if (request.HttpMethod != "POST") return new Reply("POST only", status: 405);
                        JObject o = string.IsNullOrWhiteSpace(body) ? new JObject() : JObject.Parse(body);
                        int utility = (int?)o["UtilityId"] ?? 0, hasp = (int?)o["HaspId"] ?? 0;
                        string applicant = (string)o["ApplicantName"], reason = (string)o["RequestReason"];
                        if (utility <= 0) return Result(false, 0, "UtilityId is required");
                        if (hasp <= 0) return Result(false, 0, "HaspId is required");
                        if (string.IsNullOrWhiteSpace(applicant)) return Result(false, 0, "ApplicantName is required");
                        if (string.IsNullOrWhiteSpace(reason)) return Result(false, 0, "RequestReason is required");
                        id = store.NextId("Request", "Id");
                        requests.Rows.Add(id, utility, hasp, applicant, reason, Open, DateTime.Now);
                        store.Save();
                        return Result(true, id, null);
                    }
                case "/api/utilities/checkrequeststatus":
                    {
                        DataRow row = Find(requests, request.QueryString["RequestId"], out id);
                        if (row == null) return Json(new { message = "no request " + id }, 404);
                        return Json(new { RequestId = id, Status = (int)row["Status"] });
                    }
                case "/api/utilities/cancelrequest":
                    {
                        if (request.HttpMethod != "POST") return new Reply("POST only", status: 405);
                        DataRow row = Find(requests, request.QueryString["RequestId"], out id);
                        if (row == null) return Result(false, id, "no request " + id);
                        if ((int)row["Status"] != Open) return Result(false, id, "request " + id + " is not open");
                        row["Status"] = Cancelled;
                        store.Save();
                        return Result(true, id, null);
                    }
                default:
                    return new Reply("not found", status: 404);
            }
        }

        private static DataRow Find(DataTable requests, string text, out int id)
        {
            int.TryParse(text, out id);
            int key = id;
            return requests.Rows.Cast<DataRow>().FirstOrDefault(r => (int)r["Id"] == key);
        }
    }
}
