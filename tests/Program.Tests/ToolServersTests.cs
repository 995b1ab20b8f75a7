/*
 * Runs jobs of the CyteRo tool library through Host.Program.Call against local servers from the
 * ToolServers namespace, a pyftpdlib FTP server, pseudo-terminal serial devices and a separate
 * Host.exe process, then asserts on the returned structs, on form contents and on the data files
 * those servers write. Each test instance makes a fresh temp folder the current directory, so
 * relative paths used by the library and the servers resolve inside it. Servers are started
 * through Started, which records their stop action, and settings are changed through Setting,
 * which records the first original value. Dispose stops everything, restores the settings and the
 * directory, and then deletes the folder. Drive runs a form's message loop with a timer that
 * closes message boxes and posts scripted steps.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CyteRo;
using ToolServers;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The tool DLL's jobs that need a server or a device, each run through the Host against its
    /// replacement (stubs/ToolServers, an FTP server from Debian's python3-pyftpdlib) or its
    /// stand-in (the pseudo-terminal display and scale, YkPosdll, Word, Excel); each test starts
    /// what it needs, with data it writes, in a folder of its own, and stops it.
    /// </summary>
    public class ToolServersTests : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so this holds the directory in
        /// effect before the constructor switches to the test folder.
        /// </summary>
        private readonly string oldFolder = Environment.CurrentDirectory;
        /// <summary>
        /// The "N" format gives 32 hex digits without dashes, so every test instance gets a folder
        /// name of its own.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "toolservers-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Filled by Started, the FTP test and the serial-device tests, and run by Dispose in the
        /// order they were added.
        /// </summary>
        private readonly List<Action> stops = new List<Action>();
        /// <summary>
        /// Holds only the first value seen for each setting name, so calling Setting several times
        /// for one name still restores the value from before the test.
        /// </summary>
        private readonly Dictionary<string, object> oldSettings = new Dictionary<string, object>();

        public ToolServersTests()
        {
            Directory.CreateDirectory(folder);
            // Servers, the library and child processes started from here, which inherit this
            // directory, write relative files such as attachments and logs into the test folder.
            Environment.CurrentDirectory = folder;
        }

        public void Dispose()
        {
            // Servers and processes are stopped before their data folder is removed.
            foreach (Action stop in stops) stop();
            // Writes the recorded originals back into the shared settings instance, so a later
            // test in the same process does not see this test's URLs.
            foreach (var s in oldSettings) Settings[s.Key] = s.Value;
            Environment.CurrentDirectory = oldFolder;
            // The recursive delete also removes subfolders that tests create, such as the FTP root
            // and the download folder.
            Directory.Delete(folder, true);
        }

        private string PathOf(string name) { return Path.Combine(folder, name); }

        private static ApplicationSettingsBase Settings
        {
            // The library's generated settings class is looked up by name in the assembly of
            // PelvalixTools, and its static Default property is read, so the test changes the same
            // instance the library reads its URLs from.
            get { return (ApplicationSettingsBase)typeof(PelvalixTools).Assembly.GetType("CyteRo.Properties.Settings").GetProperty("Default").GetValue(null); }
        }

        /// <summary>Points a setting of the tool DLL at this machine, as the host's .config file does.</summary>
        private void Setting(string name, string value)
        {
            // The original value is read before the first overwrite, so Dispose can put it back.
            if (!oldSettings.ContainsKey(name)) oldSettings[name] = Settings[name];
            Settings[name] = value;
        }

        private T Started<T>(T server, Action start, Action stop)
        {
            // The stop action is registered only after start returns, so a start that throws
            // leaves nothing to stop.
            start();
            stops.Add(stop);
            return server;
        }

        /// <summary>
        /// Returns the same object it was given, so callers can cast back to the concrete server
        /// type to read its Url.
        /// </summary>
        private HttpServer Http(HttpServer server) { return Started(server, server.Start, server.Stop); }

        private static ParamStruct Tools(string method, params string[] args)
        {
            // Calls a PelvalixTools method by name with string arguments; the cast throws if the
            // call returns anything other than a ParamStruct.
            return (ParamStruct)Host.Program.Call("CyteRo.PelvalixTools", method, args);
        }

        /// <summary>Calls methods on one object through the Host, as "+" joins them on its command line.</summary>
        private static object[] Chain(string className, params string[][] calls)
        {
            // Shared by every call through the ref argument, so the object the first call sets up
            // receives the later calls.
            object target = null;
            // Each inner array is a method name followed by its arguments; ToArray runs the calls
            // at once and in order, and the results keep that order. For example, SetURL, GetCount
            // gives { result of SetURL, result of GetCount }.
            return calls.Select(c => Host.Program.Call(className, c[0], c.Skip(1).ToArray(), ref target)).ToArray();
        }

        /// <summary>
        /// The invariant culture keeps digits and separators independent of the current culture.
        /// </summary>
        private static string Today(string format) { return DateTime.Now.ToString(format, CultureInfo.InvariantCulture); }

        /// <summary>
        /// Runs the open form named name until it closes: at each tick a message box that is up is
        /// closed (its text kept), else the next step runs; after the last step the form closes.
        /// </summary>
        private static List<string> Drive(string name, params Action<Form>[] steps)
        {
            List<string> boxes = new List<string>();
            // Single throws unless exactly one open form has this name, so the job must already
            // have shown the form.
            Form form = Application.OpenForms.Cast<Form>().Single(f => f.Name == name);
            int next = 0;
            bool busy = false;
            // A WinForms timer ticks on the UI thread only while a message loop runs, here the
            // loop started by Application.Run or a modal box's own loop.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // Message boxes are found by their runtime type name, and their text is read from
                // a private field by reflection.
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (box != null)
                {
                    boxes.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                    box.Close();
                    // Each tick handles at most one box, and no step runs while a box is still
                    // open.
                    return;
                }
                // Set while a posted step has not finished; ticks keep arriving during a box's
                // modal loop, so without this flag the next step could start before the current
                // one returns.
                if (busy) return;
                if (next < steps.Length)
                {
                    // Posted, not run here: a step that opens a message box must not hold the tick.
                    Action<Form> step = steps[next++];
                    busy = true;
                    form.BeginInvoke((Action)(() => { step(form); busy = false; }));
                    return;
                }
                // Reached only when no box is up and every step has run; stopping the timer first
                // prevents further ticks on a closed form.
                timer.Stop();
                form.Close();
            };
            timer.Start();
            // Blocks this thread until the form closes, driving the timer and the posted steps.
            Application.Run(form);
            timer.Dispose();
            // The texts of the boxes that were closed, in the order they appeared.
            return boxes;
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            // Searching with true includes controls nested in containers; Single throws if the
            // name matches none or several.
            return (T)form.Controls.Find(name, true).Single();
        }

        private UpdateService UpdateServer()
        {
            // Midnight of the current day, written as the date of both entries, so their dates
            // follow the day the test runs.
            string today = Today("yyyy-MM-dd") + "T00:00:00";
            // Three releases with ids 1 to 3, one entry tied to release 3 and marked as a request,
            // one tied to release 1, and two contacts that differ in language.
            File.WriteAllText(PathOf("update.xml"),
                "<UpdateService>" +
                "<Releases_tbl><id>1</id><Release>3.9</Release><Path>ftp://127.0.0.1/pos/3.9</Path><Date>2026-01-01T00:00:00</Date></Releases_tbl>" +
                "<Releases_tbl><id>2</id><Release>4.1</Release><Path>ftp://127.0.0.1/pos/4.1</Path><Date>2026-06-01T00:00:00</Date></Releases_tbl>" +
                "<Releases_tbl><id>3</id><Release>4.2</Release><Path>ftp://127.0.0.1/pos/4.2</Path><Date>2026-07-01T00:00:00</Date></Releases_tbl>" +
                "<BugsAndRequests_tbl><id>7</id><Release_id>3</Release_id><Title>Faster reports</Title><Description>Reports open at once</Description><date>" + today + "</date><ContainsReq>1</ContainsReq></BugsAndRequests_tbl>" +
                "<BugsAndRequests_tbl><id>8</id><Release_id>1</Release_id><Title>Old fix</Title><Description>Of 3.9</Description><date>" + today + "</date><ContainsReq>0</ContainsReq></BugsAndRequests_tbl>" +
                "<ContactUs_tbl><Lang>ar</Lang><Country>PS</Country><Name>Support</Name><Phone>022222222</Phone><Email>support@example.test</Email></ContactUs_tbl>" +
                "<ContactUs_tbl><Lang>en</Lang><Country>PS</Country><Name>Sales</Name><Phone>023333333</Phone></ContactUs_tbl>" +
                "</UpdateService>");
            // Port 0 is passed and the real address is read back from server.Url after start.
            UpdateService server = (UpdateService)Http(new UpdateService(0, PathOf("update.xml")));
            // The library's service proxy reads its address from this setting, so its calls reach
            // the local server.
            Setting("PelvalixIntegDll_UpdateService_Service1", server.Url);
            return server;
        }

        [Fact]
        public void UpgradeWritesTheNewReleasePathToLastVersion()
        {
            UpdateServer();
            // This file lives beside the running application, outside the test folder, so its old
            // content is saved and put back in the finally block.
            string lastVersion = Path.Combine(Application.StartupPath, "LastVersion.txt");
            string kept = File.Exists(lastVersion) ? File.ReadAllText(lastVersion) : null;
            // Only the middle line is expected to change: it becomes the path of the newest
            // release (4.2, id 3), while the first and last lines stay as written.
            File.WriteAllLines(lastVersion, new[] { "1", "old path", "end" });
            try
            {
                ParamStruct ret = (ParamStruct)Host.Program.Call("CyteRo.ContactUs", "UpgradeVersion", new[] { "H1", "ann", "0", "Pelvalix", "4" });
                Assert.True(ret.success);
                string shown = null;
                List<string> boxes = Drive("frmUpgrade",
                    f => shown = Find<TextBox>(f, "txtLastVersion").Text,
                    f => Find<Button>(f, "btnUpgrade").PerformClick());
                Assert.Equal("4", shown);
                Assert.Equal(new[] { "1", "ftp://127.0.0.1/pos/4.2", "end" }, File.ReadAllLines(lastVersion));
                // The box's text is expected to carry the version passed in, in the form "( 4 )".
                Assert.Contains(boxes, b => b.Contains("( 4 )"));
            }
            finally
            {
                if (kept == null) File.Delete(lastVersion); else File.WriteAllText(lastVersion, kept);
            }
        }

        [Fact]
        public void WhatsNewListsTheNewerEntriesOfTheRelease()
        {
            UpdateServer();
            Host.Program.Call("CyteRo.ContactUs", "WhatsNew", new[] { "H1", "ann", "0", "Pelvalix", "4.1" });
            string[] titles = null;
            Drive("frmAllUpdatesList", f => titles = Find<DataGridView>(f, "grdMain").Rows.Cast<DataGridViewRow>()
                .Where(r => !r.IsNewRow).Select(r => Convert.ToString(r.Cells[2].Value)).ToArray());
            // With version 4.1 passed, only the entry of release 4.2 is listed, and the entry of
            // release 3.9 is left out.
            Assert.Equal(new[] { "Faster reports" }, titles);
        }

        [Fact]
        public void ARequestSentIsListedInMyRequests()
        {
            UpdateServer();
            // The attachment the form sends; the server keeps a copy of it.
            File.WriteAllText(PathOf("log.txt"), "the attached log");
            Host.Program.Call("CyteRo.ContactUs", "SendNewRequest", new[] { "H1", "ann", "3", "Pelvalix", "4.1" });
            List<string> sent = Drive("frmFeedBack", f =>
            {
                Find<TextBox>(f, "txtTitle").Text = "Printer";
                Find<TextBox>(f, "txtNotes").Text = "The receipt printer stops";
                Find<TextBox>(f, "txtAttachment").Text = PathOf("log.txt");
                Find<Button>(f, "btnSend").PerformClick();
            });
            // On a fresh data file the first request gets id 1, and the confirmation box is
            // expected to end with it.
            Assert.Contains(sent, b => b.EndsWith(" 1"));
            // The server stores the attachment under attachments, prefixed by the request id, so
            // log.txt becomes 1_log.txt.
            Assert.Equal("the attached log", File.ReadAllText(PathOf("attachments/1_log.txt")));

            // Opens the request list for a client code, presses View to load it, and returns the
            // Title column of the grid.
            Func<string, string[]> myRequests = client =>
            {
                string[] titles = null;
                Host.Program.Call("CyteRo.ContactUs", "TraceMyRequests", new[] { client, "ann", "3", "Pelvalix", "4.1" });
                Drive("frmFeedBackList",
                    f => Find<Button>(f, "btnView").PerformClick(),
                    f => titles = Find<DataGridView>(f, "grdMain").Rows.Cast<DataGridViewRow>()
                        .Where(r => !r.IsNewRow).Select(r => Convert.ToString(r.Cells["Title"].Value)).ToArray());
                return titles;
            };
            Assert.Equal(new[] { "Printer" }, myRequests("H1"));
            // with no client code the list is not filtered by client
            Assert.Equal(new[] { "Printer" }, myRequests(""));
        }

        [Fact]
        public void ContactUsShowsTheContactsOfTheLanguageAndCountry()
        {
            UpdateServer();
            // Of the two contacts only one has language "ar" and country "PS", so the grid should
            // list just that one.
            Host.Program.Call("CyteRo.ContactUs", "CallContactUs", new[] { "ar", "PS", "" });
            string[] names = null;
            Drive("frmContactUs", f => names = Find<DataGridView>(f, "grdVendors").Rows.Cast<DataGridViewRow>()
                .Where(r => !r.IsNewRow).Select(r => Convert.ToString(r.Cells["Name"].Value)).ToArray());
            Assert.Equal(new[] { "Support" }, names);
        }

        [Fact]
        public void CrmRequestIsKeptCheckedAndCancelledOnce()
        {
            // One CrmApi instance serves both the request and the cancel endpoints, so both
            // settings get the same base URL.
            HttpServer crm = Http(new CrmApi(0, PathOf("crm.xml")));
            Setting("CrmApi", crm.BaseUrl);
            Setting("CrmCancelApi", crm.BaseUrl);
            ParamStruct sent = Tools("SendCRMRequest", "3", "77", "Ann Lee", "meter check");
            Assert.True(sent.success);
            // The first request on a fresh data file gets id 1, which the status and cancel calls
            // then use.
            Assert.Equal(1, sent.valueInt);
            Assert.Equal(CrmApi.Open, Tools("CheckRequestStatus", "1").valueInt);
            Assert.True(Tools("CancelCRMRequest", "1").success);
            // After the cancel, the same id reports the Cancelled status instead of Open.
            Assert.Equal(CrmApi.Cancelled, Tools("CheckRequestStatus", "1").valueInt);
            // The server's data file keeps the applicant name from the request.
            Assert.Contains("<ApplicantName>Ann Lee</ApplicantName>", File.ReadAllText(PathOf("crm.xml")));
        }

        [Fact]
        public void CrmRejectsARequestWithoutItsReason()
        {
            HttpServer crm = Http(new CrmApi(0, PathOf("crm.xml")));
            Setting("CrmApi", crm.BaseUrl);
            ParamStruct sent = Tools("SendCRMRequest", "3", "77", "Ann Lee", "");
            Assert.False(sent.success);
            // The server's error text is passed through valueStr unchanged.
            Assert.Equal("RequestReason is required", sent.valueStr);
        }

        private HttpServer SmsServer(int balance)
        {
            // One account with user, password, balance and one allowed sender; the balance is the
            // number of messages left.
            File.WriteAllText(PathOf("sms.xml"), "<Sms><Account><User>shop</User><Password>pw</Password><Balance>" + balance + "</Balance><Senders>Shop</Senders></Account></Sms>");
            return Http(new SmsGateway(0, PathOf("sms.xml")));
        }

        [Fact]
        public void SmsIsSentAndTakenFromTheBalance()
        {
            HttpServer sms = SmsServer(3);
            // The whole gateway URL is passed to the library as is; the server decodes %20 to
            // spaces before storing the text.
            Assert.True(Tools("SendSMS", sms.BaseUrl + "/send?user=shop&pass=pw&sender=Shop&to=0599123456&msg=Your%20order%20is%20ready").success);
            // One message was sent from a balance of 3, so 2 is left.
            Assert.Equal("2", Tools("CheckSMSBalance", sms.BaseUrl + "/balance?user=shop&pass=pw").valueStr);
            Assert.Contains("<Text>Your order is ready</Text>", File.ReadAllText(PathOf("sms.xml")));
        }

        [Fact]
        public void SmsBeyondTheBalanceFailsWithTheGatewaysReason()
        {
            HttpServer sms = SmsServer(0);
            ParamStruct ret = default(ParamStruct);
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
            // The failing send is expected to show a form that would block this thread; these
            // ticks run inside that form's modal loop and close every open form.
            timer.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Close(); };
            timer.Start();
            ret = Tools("SendSMS", sms.BaseUrl + "/send?user=shop&pass=pw&sender=Shop&to=0599123456&msg=hi");
            timer.Dispose();
            Assert.False(ret.success);
            // The gateway's own reason string comes back in valueStr.
            Assert.Equal("لا يوجد رصيد كافي", ret.valueStr);
        }

        [Fact]
        public void PosServiceSumsTheCustomersVouchersAndAnswersStock()
        {
            // Customer C1 has three vouchers: two inside the requested range (10.5 and 4.25, the
            // second late on the last day) and one of 100 after it; C2's 99 belongs to another
            // customer. The expected sum is 10.5 + 4.25 = 14.75, which also shows the end date
            // covers its whole day.
            File.WriteAllText(PathOf("pos.xml"), "<PosService>" +
                "<Voucher><CustomerCode>C1</CustomerCode><Date>2026-12-01T00:00:00</Date><Amount>10.5</Amount></Voucher>" +
                "<Voucher><CustomerCode>C1</CustomerCode><Date>2026-12-31T18:00:00</Date><Amount>4.25</Amount></Voucher>" +
                "<Voucher><CustomerCode>C1</CustomerCode><Date>2027-01-01T00:00:00</Date><Amount>100</Amount></Voucher>" +
                "<Voucher><CustomerCode>C2</CustomerCode><Date>2026-12-05T00:00:00</Date><Amount>99</Amount></Voucher>" +
                "<Stock><StockID>100</StockID><Qnty>12.5</Qnty></Stock></PosService>");
            PosService pos = (PosService)Http(new PosService(0, PathOf("pos.xml")));
            Setting("PelvalixIntegDll_PosOnlineWinService_PosService", pos.Url);
            ParamStruct total = Tools("GetCustomerTotalTransactions", "C1", "2026-12-01", "2026-12-31");
            Assert.True(total.success);
            // Compared with double.ToString under the current culture, so the test matches the
            // library's formatted string on any decimal separator.
            Assert.Equal(14.75.ToString(), total.valueStr);
            Assert.Equal(12.5.ToString(), Tools("GetStockQnty", "100").valueStr);
        }

        [Fact]
        public void ConsumptionIsReadByDateAndById()
        {
            // Placeholders: {0} is the subscriber id, also used in the account and meter numbers,
            // {1} is the name, and {2} is the month.
            string row = "<ROW><ABONE_ID>{0}</ABONE_ID><NAME>{1}</NAME><ILCE_ID>3</ILCE_ID><MONTH>{2}</MONTH><YEAR>2026</YEAR><PELVALIX_ABONE_NO>A{0}</PELVALIX_ABONE_NO>" +
                "<ABONE_TUR_T>home</ABONE_TUR_T><AD>{1}</AD><METER_ID>M{0}</METER_ID><MONTHDATE>2026-{2}-28</MONTHDATE><CONLIMIT1>10</CONLIMIT1><CONLIMIT2>5</CONLIMIT2>" +
                "<CONLIMIT3>0</CONLIMIT3><CONLIMIT4>0</CONLIMIT4><CONLIMIT5>0</CONLIMIT5><TARIFE_1_TUTAR>1.5</TARIFE_1_TUTAR><TARIFE_2_TUTAR>2.5</TARIFE_2_TUTAR>" +
                "<TARIFE_3_TUTAR>0</TARIFE_3_TUTAR><TARIFE_4_TUTAR>0</TARIFE_4_TUTAR><TARIFE_5_TUTAR>0</TARIFE_5_TUTAR><CONSUMPTION_M3>15</CONSUMPTION_M3>" +
                "<MAHALLE_ID>4</MAHALLE_ID><MAHALLENAME>Centre</MAHALLENAME></ROW>";
            // Two rows: id 17 in month 10 and id 18 in month 11.
            File.WriteAllText(PathOf("consumption.xml"), "<ROWSET>" + string.Format(row, 17, "Ann", 10) + string.Format(row, 18, "Bob", 11) + "</ROWSET>");
            ConsumptionApi api = (ConsumptionApi)Http(new ConsumptionApi(0, PathOf("consumption.xml")));
            // The by-date window covers month 11 only, so the count is 1, and Get(0) returns the
            // row with id 18.
            object[] byDate = Chain("CyteRo.ConsumptionAPI", new[] { "SetURL", api.Url }, new[] { "GetByDate", "2026-11-01", "2026-11-30", "5" },
                new[] { "GetCount" }, new[] { "Get", "0" });
            // Index 2 holds GetCount, since indexes 0 and 1 hold SetURL and GetByDate.
            Assert.Equal(1, byDate[2]);
            Consumption c = (Consumption)byDate[3];
            Assert.Equal("Bob", c.CustName);
            Assert.Equal(11, c.month);
            // The total equals the row's CONSUMPTION_M3 value of 15.
            Assert.Equal(15.0, c.total);
            // by id under a comma-decimal culture, which reads the service's dot decimals alike
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // In de-DE the dot is a group separator, so culture-based parsing would read "1.5" as
            // 15; getting 1.5 back shows the service's values are read as dot decimals.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                object[] byId = Chain("CyteRo.ConsumptionAPI", new[] { "SetURL", api.Url }, new[] { "GetById", "17", "5" }, new[] { "Get", "0" });
                Assert.Equal("Ann", ((Consumption)byId[2]).CustName);
                Assert.Equal(1.5, ((Consumption)byId[2]).Priceclass1);
            }
            finally
            {
                // Restored in finally so a failed assertion does not leave later tests running
                // under de-DE.
                Thread.CurrentThread.CurrentCulture = culture;
            }
            object[] none = Chain("CyteRo.ConsumptionAPI", new[] { "SetURL", api.Url }, new[] { "GetById", "99", "5" }, new[] { "HasError" });
            // An id that no row has makes HasError return true.
            Assert.Equal(true, none[2]);
        }

        private ReceiptSocket ReceiptServer()
        {
            // One token, which the server accepts and ties to POS id 42; any other token is
            // unknown to it.
            File.WriteAllText(PathOf("receipts.xml"), "<Receipts><Token><Token>tok-123</Token><PosId>42</PosId></Token></Receipts>");
            ReceiptSocket ws = new ReceiptSocket(0, PathOf("receipts.xml")) { DeliveryDelay = 200 };
            return Started(ws, ws.Start, ws.Stop);
        }

        private static object[] SendOrder(string url, string token)
        {
            // The order object created by CreateOrder and shared by every later call through ref.
            object target = null;
            // The URL and token of the receipt server are passed to CreateOrder along with the
            // other order settings.
            Host.Program.Call("CyteRo.Order", "CreateOrder", new[] { "paper", "1", url, "10", "10", token }, ref target);
            Host.Program.Call("CyteRo.Order", "SetOrderRequiredAttrs", new[] { "INV-1", "0", "ILS", "2026-12-14 10:00", "15", "15" }, ref target);
            Host.Program.Call("CyteRo.Order", "AddItem", new[] { "100", "5", "3", "15", "Bread", "0", "0", "0", "0" }, ref target);
            // Sending completes asynchronously, so IsFinished is polled afterwards.
            Host.Program.Call("CyteRo.Order", "SendOrder", new string[0], ref target);
            // Polls at most 100 times, 100 ms apart, about ten seconds in all, before the result
            // is read anyway.
            for (int i = 0; i < 100 && !(bool)Host.Program.Call("CyteRo.Order", "IsFinished", new string[0], ref target); i++)
                Thread.Sleep(100);
            // Returns the final IsFinished and IsSuccess results and the order object itself.
            return new[] { Host.Program.Call("CyteRo.Order", "IsFinished", new string[0], ref target),
                Host.Program.Call("CyteRo.Order", "IsSuccess", new string[0], ref target), target };
        }

        [Fact]
        public void DigitalReceiptIsSentAndDelivered()
        {
            ReceiptSocket ws = ReceiptServer();
            object[] r = SendOrder(ws.Url, "tok-123");
            Assert.Equal(true, r[0]);
            Assert.Equal(true, r[1]);
            // The order id is built from the POS id tied to the token (42) and a six-digit
            // sequence number starting at 1.
            Assert.Equal("ORD-42-000001", ((Order)r[2]).GetOrderId());
            Assert.Equal("R00000001", ((Order)r[2]).GetReceiptId());
            string data = File.ReadAllText(PathOf("receipts.xml"));
            Assert.Contains("<ExternalId>INV-1</ExternalId>", data);
            // The server marks the order as delivered in its data file after its delivery delay.
            Assert.Contains("<Delivered>", data);
        }

        [Fact]
        public void DigitalReceiptWithAnUnknownTokenFinishesUnsent()
        {
            ReceiptSocket ws = ReceiptServer();
            object[] r = SendOrder(ws.Url, "stolen");
            Assert.Equal(true, r[0]);
            // The order still finishes, but fails, and nothing is written for it.
            Assert.Equal(false, r[1]);
            Assert.DoesNotContain("<Order>", File.ReadAllText(PathOf("receipts.xml")));
        }

        [Fact]
        public void DateFromTheNetIsTodayInJerusalem()
        {
            HttpServer time = Http(new TimeServer(0));
            // The library reads the time service's URL from this file in the current folder.
            File.WriteAllText(PathOf("datetimeurl.txt"), time.BaseUrl + "/api/timezone/Asia/Jerusalem");
            // ExecMethod takes the method name and its arguments as a JSON object, here empty.
            ParamStructCommon ret = (ParamStructCommon)Host.Program.Call("CyteRo.PelvalixTools", "ExecMethod", new[] { "GetDateFromNet", "{}" });
            // The expected date is the current day in the Asia/Jerusalem zone, shown as
            // dd-MM-yyyy.
            DateTime there = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, TimeZoneInfo.FindSystemTimeZoneById("Asia/Jerusalem"));
            // The status text is shown as the assertion message if the call fails.
            Assert.True(ret.success, ret.status);
            Assert.Equal(there.ToString("dd-MM-yyyy", CultureInfo.InvariantCulture), ret.valueStr);
        }

        [Fact]
        public void FtpUploadsDownloadsDatesAndDeletes()
        {
            string root = PathOf("ftproot");
            Directory.CreateDirectory(root);
            File.WriteAllText(Path.Combine(root, "prices.txt"), "remote prices");
            // pyftpdlib needs an explicit port, so a free one is picked first.
            int port = HttpServer.FreePort();
            Process ftp = Process.Start(new ProcessStartInfo("/usr/bin/python3",
                "-m pyftpdlib -i 127.0.0.1 -p " + port + " -w -d " + root + " -u pos -P secret") { UseShellExecute = false, RedirectStandardError = true });
            stops.Add(() => { ftp.Kill(); ftp.WaitForExit(); });
            ftp.ErrorDataReceived += (s, e) => { };
            // The server's log goes to stderr; reading it asynchronously keeps the pipe drained so
            // the server does not block on a full pipe.
            ftp.BeginErrorReadLine();
            for (int i = 0; i < 50; i++)
                try { new TcpClient("127.0.0.1", port).Close(); break; } catch (SocketException) { Thread.Sleep(100); }
            string url = "ftp://127.0.0.1:" + port + "/";

            File.WriteAllText(PathOf("sales.txt"), "local sales");
            // The last argument selects the operation: "0" uploads the local file under the given
            // remote name.
            Assert.True(Tools("UploadFileToServer", url, "pos", "secret", "sales.txt", PathOf("sales.txt"), "0").success);
            Assert.Equal("local sales", File.ReadAllText(Path.Combine(root, "sales.txt")));

            Assert.True(Tools("FtpUploadTxt", "شامل note", url + "note.txt", "pos", "secret").success);
            Assert.Equal("شامل note", File.ReadAllText(Path.Combine(root, "note.txt")));

            // On Linux this library path is relative, so it resolves under the current test
            // folder, where the download is expected to land.
            Directory.CreateDirectory(PathOf("c:/posfiles/FTPFiles"));
            // Operation "1" downloads the remote file into that folder.
            Assert.True(Tools("UploadFileToServer", url, "pos", "secret", "prices.txt", "", "1").success);
            Assert.Equal("remote prices", File.ReadAllText(PathOf("c:/posfiles/FTPFiles/prices.txt")));

            // The result is 0 while the local file has just been written, and 1 once the local
            // file is set three days older.
            Assert.Equal(0, Tools("GetPelvalixDateFTP", url + "prices.txt", PathOf("sales.txt"), "pos", "secret").valueInt);
            File.SetLastWriteTime(PathOf("sales.txt"), DateTime.Now.AddDays(-3));
            Assert.Equal(1, Tools("GetPelvalixDateFTP", url + "prices.txt", PathOf("sales.txt"), "pos", "secret").valueInt);

            Assert.True(Tools("UploadFileToServer", url, "pos", "secret", "sales.txt", "", "2").success);
            // Operation "2" deletes the remote file.
            Assert.False(File.Exists(Path.Combine(root, "sales.txt")));
            // A wrong password makes the call fail.
            Assert.False(Tools("UploadFileToServer", url, "pos", "wrong", "prices.txt", "", "2").success);
        }

        /// <summary>
        /// Runs a job in Host.exe of its own, with the stand-in for the modem lines that a
        /// pseudo-terminal lacks (Mono's SerialPort sets DTR and RTS on open).
        /// </summary>
        private static string HostProcess(params string[] args)
        {
            // The folder of the built Host assembly, where Host.exe is run from.
            string dir = Path.GetDirectoryName(new Uri(typeof(Host.Program).Assembly.CodeBase).LocalPath);
            string root = dir;
            while (!File.Exists(Path.Combine(root, "Program.sln"))) root = Path.GetDirectoryName(root);
            // Every argument is wrapped in quotes, so arguments with spaces reach Host.exe whole.
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + Path.Combine(dir, "Host.exe") + "\" " + string.Join(" ", args.Select(a => "\"" + a + "\"")))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            // LD_PRELOAD loads this native library into the mono process before others, covering
            // the modem-line calls a pseudo-terminal does not support.
            info.EnvironmentVariables["LD_PRELOAD"] = Path.Combine(root, "stubs", "SerialLines", "bin", "libserial_lines.so");
            // MONO_IOMAP=all makes Mono match Windows-style paths case-insensitively and with
            // either slash.
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process p = Process.Start(info))
            {
                // Stdout is read asynchronously before waiting, so a full pipe cannot block the
                // child while this thread waits for its exit.
                System.Threading.Tasks.Task<string> output = p.StandardOutput.ReadToEndAsync();
                // A child that runs past 60 seconds is killed and the test fails with a timeout.
                if (!p.WaitForExit(60000)) { p.Kill(); throw new TimeoutException(); }
                return output.Result;
            }
        }

        [Fact]
        public void CustomerDisplayShowsTheTwoLinesAndIsCleared()
        {
            CustomerDisplay display = new CustomerDisplay { Quiet = true };
            display.Start();
            stops.Add(display.Stop);
            Assert.Contains("\"success\": true", HostProcess("CyteRo.PelvalixTools", "SendToCustomerDisplay", "Total 12.50", "Thank you", display.PortName, "1"));
            // Each display line is 20 characters, with the text padded by spaces to that width.
            Assert.Equal(new[] { "Total 12.50         ", "Thank you           " }, display.Lines);
            Assert.Contains("\"success\": true", HostProcess("CyteRo.PelvalixTools", "ClearCustomerDisplay", "Welcome", "", display.PortName));
            // An empty second line is cleared to 20 spaces.
            Assert.Equal(new[] { "Welcome             ", new string(' ', 20) }, display.Lines);
        }

        [Fact]
        public void ScaleAnswersTheWeightOnItsPan()
        {
            SerialScale scale = new SerialScale { Weight = 2.345 };
            scale.Start();
            stops.Add(scale.Stop);
            string output = HostProcess("CyteRo.WeighterDllClass", "GetWeigthFromWeigther", scale.PortName);
            // The weight comes back in the JSON output as the scale's raw reply, with its escaped
            // CR LF ending.
            Assert.Contains("\"weigth\": \"2.345 kg\\r\\n\"", output);
            Assert.Contains("\"status\": 0", output);
        }

        [Fact]
        public void ScaleLabelSetUpGetsTheItems()
        {
            string[] codes = null;
            // The job shows frmScale modally; the timer ticks inside that loop, reads the first
            // column of its grid and closes it.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Name == "frmScale");
                if (f == null) return;
                codes = f.Controls.OfType<DataGridView>().Single().Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[0].Value)).ToArray();
                f.Close();
            };
            timer.Start();
            // Two items are added to the shared Scale object before the setup form opens with
            // them.
            Chain("CyteRo.Scale", new[] { "AddItem", "100", "Bread", "kg", "5" }, new[] { "AddItem", "101", "Cheese", "kg", "30" }, new[] { "CallScallConfig", "1" });
            timer.Dispose();
            Assert.Equal(new[] { "100", "101" }, codes);
        }

        [Fact]
        public void CashDrawerGetsTheDrawerPulse()
        {
            // In a Host.exe of its own: the native library lies beside CyteRo.dll in the build output.
            HostProcess("CyteRo.WintecPrinter", "OpenCashDrawer");
            // The native library writes its calls to YkPosdll.log in the working directory the
            // child inherits, which is the test folder.
            Assert.Equal(new[] { "YkPosdll: open device, port 13, baud 0", "YkPosdll: send 1B 70 00 40 40 (cash drawer pulse)", "YkPosdll: close device" },
                File.ReadAllLines(PathOf("YkPosdll.log")));
        }

        [Fact]
        public void WordTemplatesAreFilledAndPrinted()
        {
            TextWriter error = Console.Error;
            StringWriter printed = new StringWriter();
            // The printed document is captured from standard error, where it is expected to
            // appear.
            Console.SetError(printed);
            try
            {
                File.WriteAllText(PathOf("letter.rtf"), @"{\rtf1\ansi Dear NAME, your order ORDERNO is ready. NAMES}");
                // Placeholders and values are lists split on "|"; NAME is replaced but NAMES is
                // left as is, so only whole words are replaced.
                Tools("ReplaceWordInMSWord", PathOf("letter.rtf"), "NAME|ORDERNO", "Ann|1234", " ");
                Assert.Contains(@"{\rtf1\ansi Dear Ann, your order 1234 is ready. NAMES}", printed.ToString());
                // the template keeps its placeholders for the next run
                Assert.Equal(@"{\rtf1\ansi Dear NAME, your order ORDERNO is ready. NAMES}", File.ReadAllText(PathOf("letter.rtf")));

                File.WriteAllText(PathOf("form.rtf"), @"{\rtf1\ansi {1} owes {2} ({1})}");
                // One string separated by semicolons: the template path, then "1", then the values
                // for {1} and {2}.
                ParamStruct ret = (ParamStruct)Host.Program.Call("CyteRo.PelvalixTools0003", "ReplaceMSWordTemplate", new[] { PathOf("form.rtf") + ";1;Bob;12.50" });
                Assert.True(ret.success);
                // Each placeholder is replaced everywhere it occurs, so {1} appears twice in the
                // output.
                Assert.Contains(@"{\rtf1\ansi Bob owes 12.50 (Bob)}", printed.ToString());
                Assert.Equal(@"{\rtf1\ansi {1} owes {2} ({1})}", File.ReadAllText(PathOf("form.rtf")));
            }
            finally
            {
                // Restored in finally so a failure does not leave standard error redirected for
                // later tests.
                Console.SetError(error);
            }
        }

        [Fact]
        public void ExcelExportSavesTheSheetsAndCells()
        {
            // The object CreateApp creates, shared by every later call through ref.
            object target = null;
            foreach (string[] call in new[] { new[] { "CreateApp", "1" }, new[] { "RenameSheet", "1", "Sales" }, new[] { "SetValue", "1", "1", "1", "Item" },
                new[] { "SetValue", "1", "2", "2", "12.50" }, new[] { "Save", PathOf("sales.xls") } })
                Host.Program.Call("CyteRo.ExcelOperations", call[0], call.Skip(1).ToArray(), ref target);
            // The saved file is spreadsheet XML, so it is read with LINQ to XML in that namespace.
            System.Xml.Linq.XNamespace ss = "urn:schemas-microsoft-com:office:spreadsheet";
            var book = System.Xml.Linq.XDocument.Load(PathOf("sales.xls"));
            // The renamed first sheet comes before a second sheet named Sheet1.
            Assert.Equal(new[] { "Sales", "Sheet1" }, book.Root.Elements(ss + "Worksheet").Select(w => (string)w.Attribute(ss + "Name")));
            var cells = book.Root.Element(ss + "Worksheet").Descendants(ss + "Cell")
                .Select(c => (string)c.Parent.Attribute(ss + "Index") + "," + (string)c.Attribute(ss + "Index") + "=" + c.Value.Trim());
            Assert.Equal(new[] { "1,1=Item", "2,2=12.50" }, cells);
        }
    }
}
