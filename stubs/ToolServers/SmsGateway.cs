// Replacement for the SMS gateway whose URLs the tool DLL's callers pass to SendSMS and
// CheckSMSBalance. GET /send?user=&pass=&sender=&to=&msg= sends (keeps) a message and answers
// 1001 on success, or the gateway's error codes: 1000 balance too low, 2000 wrong user or
// password, 4000 a required field missing, 5000 mobile number not supported, 6000 sender name
// not on the account. GET /balance?user=&pass= answers the account's balance. Each message costs
// one unit per part (160 characters, or 70 when it holds non-Latin text).
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;

namespace ToolServers
{
    public class SmsGateway : HttpServer
    {
        private readonly DataStore store;

        public SmsGateway(int port, string dataFile) : base(port, dataFile)
        {
            store = new DataStore(DataFile, Schema);
        }

        public static DataSet Schema()
        {
            DataSet ds = new DataSet("Sms");
            ds.Tables.Add(DataStore.Table("Account", "User", "Password", "Balance:int", "Senders"));
            ds.Tables.Add(DataStore.Table("Message", "Id:int", "User", "Sender", "To", "Text", "Parts:int", "Sent:date"));
            return ds;
        }

        public static int Parts(string text)
        {
            int size = text.Any(c => c > 127) ? 70 : 160;
            return Math.Max(1, (text.Length + size - 1) / size);
        }

        protected override Reply Handle(HttpListenerRequest request, string body)
        {
            string path = request.Url.AbsolutePath.TrimEnd('/').ToLowerInvariant();
            var q = request.QueryString;
            DataSet ds = store.Load();
            if (path != "/send" && path != "/balance") return new Reply("not found", status: 404);
            if (string.IsNullOrEmpty(q["user"]) || string.IsNullOrEmpty(q["pass"])) return new Reply("4000");
            DataRow account = ds.Tables["Account"].Rows.Cast<DataRow>()
                .FirstOrDefault(r => Convert.ToString(r["User"]) == q["user"] && Convert.ToString(r["Password"]) == q["pass"]);
            if (account == null) return new Reply("2000");
            int balance = (int)account["Balance"];
            if (path == "/balance") return new Reply(balance.ToString(CultureInfo.InvariantCulture));

            string sender = q["sender"], to = q["to"], text = q["msg"];
            if (string.IsNullOrEmpty(sender) || string.IsNullOrEmpty(to) || string.IsNullOrEmpty(text)) return new Reply("4000");
            string[] numbers = to.Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
            if (numbers.Any(n => !Regex.IsMatch(n.Trim(), @"^\+?\d{9,15}$"))) return new Reply("5000");
            if (!Convert.ToString(account["Senders"]).Split(';').Contains(sender)) return new Reply("6000");
            int cost = Parts(text) * numbers.Length;
            if (cost > balance) return new Reply("1000");
            account["Balance"] = balance - cost;
            int id = store.NextId("Message", "Id");
            foreach (string n in numbers)
                ds.Tables["Message"].Rows.Add(id++, q["user"], sender, n.Trim(), text, Parts(text), DateTime.Now);
            store.Save();
            return new Reply("1001");
        }
    }
}
