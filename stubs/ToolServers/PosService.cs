// Replacement for the POS online web service (PosOnlineWinService.PosService, SOAP 1.1) that
// the tool DLL asks for a customer's voucher total over a period and an item's stock quantity.
// It answers from its own data file: vouchers (customer, date, amount) and stock (item, quantity).
using System;
using System.Data;
using System.Globalization;
using System.Linq;

namespace ToolServers
{
    public class PosService : SoapServer
    {
        private readonly DataStore store;

        public PosService(int port, string dataFile) : base(port, dataFile)
        {
            store = new DataStore(DataFile, Schema);
        }

        public string Url { get { return BaseUrl + "/PosService.asmx"; } }

        public static DataSet Schema()
        {
            DataSet ds = new DataSet("PosService");
            ds.Tables.Add(DataStore.Table("Voucher", "CustomerCode", "Date:date", "Amount:double"));
            ds.Tables.Add(DataStore.Table("Stock", "StockID", "Qnty:double"));
            return ds;
        }

        private static readonly string[] DateFormats = { "yyyy-MM-dd", "dd/MM/yyyy", "dd-MM-yyyy", "yyyy/MM/dd", "d/M/yyyy", "yyyy-MM-ddTHH:mm:ss" };

        private static DateTime ParseDate(string text)
        {
            return DateTime.ParseExact(text.Trim(), DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None);
        }

        protected override object Invoke(SoapCall call)
        {
            DataSet ds = store.Load();
            switch (call.Operation)
            {
                case "GetVouchersSumForCustomer":
                    {
                        string customer = call.Text("customerCode", 0);
                        DateTime from = ParseDate(call.Text("fromDate", 1)).Date;
                        DateTime to = ParseDate(call.Text("toDate", 2)).Date.AddDays(1);
                        return ds.Tables["Voucher"].Rows.Cast<DataRow>()
                            .Where(r => Convert.ToString(r["CustomerCode"]) == customer)
                            .Where(r => (DateTime)r["Date"] >= from && (DateTime)r["Date"] < to)
                            .Sum(r => (double)r["Amount"]);
                    }
                case "GetStockQnty":
                    {
                        string id = call.Text("StockID", 0);
                        DataRow row = ds.Tables["Stock"].Rows.Cast<DataRow>().FirstOrDefault(r => Convert.ToString(r["StockID"]) == id);
                        return row == null ? 0.0 : (double)row["Qnty"];
                    }
                default:
                    throw new MissingMethodException("PosService has no operation " + call.Operation);
            }
        }
    }
}
