using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The cashier (007) started as the host starts it. The login tests run on the POS database
    /// replacement, in a database of their own (POS_DB_FOLDER) with the rows they need.
    /// </summary>
    public class CashierTests : IDisposable
    {
        // What the host passes: the user settings, the users' rights and the POS stations.
        private const string UserConfig = "[{\"UserID\":1,\"Option\":44,\"Value\":\"0\"}]";
        private const string UsersAccess = "[{\"UserID\":1,\"Access\":10,\"Value\":1}]";
        private const string Stations = "[{\"Pos\":1,\"Dungle\":0,\"Name\":\"POS 1\",\"DataPath\":\"data\",\"DataBase\":\"pos\",\"ServerName\":\"127.0.0.1\",\"User1\":1,\"User2\":0,\"ComputerName\":\"\"}]";
        private readonly string folder;

        public CashierTests()
        {
            folder = Path.Combine(Path.GetTempPath(), "cashier-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "data"));
            Environment.SetEnvironmentVariable("POS_DB_FOLDER", folder);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("POS_DB_FOLDER", null);
            try { Directory.Delete(folder, true); } catch (IOException) { }
        }

        [Fact]
        public void StartAppOpensTheLoginWithTheStations()
        {
            string[] stations = null;
            RunStartApp(form =>
            {
                stations = ((ComboBox)Find(form, "cmbPosStation")).Items.Cast<object>().Select(o => o.ToString()).ToArray();
            });
            Assert.Equal(new[] { "POS 1" }, stations);
        }

        [Fact]
        public void RightPasswordOpensTheCashier()
        {
            AddUser(1, "cashier", "1234");
            AddStationAndShift();
            string invoice = null, amountHeader = null;
            List<string> opened = RunStartApp(form => LogIn(form, "cashier", "1234"), forms =>
            {
                Form cashier = forms.First(f => f.GetType().Name == "frmCashier");
                invoice = Find(cashier, "btnBatch").Text;
                amountHeader = ((DataGridView)Find(cashier, "gridData")).Columns["Amount"].HeaderText;
            });
            Assert.Contains("frmCashier", opened);
            // The station's voucher book and the open shift have loaded: the first invoice number.
            Assert.EndsWith("A0000001", invoice);
            // The invoice grid is set up to its last column.
            Assert.Equal("مبلغ", amountHeader);
        }

        [Fact]
        public void WrongPasswordIsRefused()
        {
            AddUser(1, "cashier", "1234");
            string message = null;
            List<string> opened = RunStartApp(form => LogIn(form, "cashier", "4321"),
                forms => message = Find(forms.First(f => f.GetType().Name == "frmLoginCahier"), "lblMessage").Text);
            Assert.DoesNotContain("frmCashier", opened);
            Assert.NotEqual("", message);
        }

        private static void LogIn(Form login, string user, string password)
        {
            Find(login, "txtUserName").Text = user;
            Find(login, "txtPassword").Text = password;
            // Clicked after the timer's handler returns, so that the timer goes on ticking while
            // the windows that the login opens are shown.
            login.BeginInvoke((Action)(() => ((Button)Find(login, "btnOk")).PerformClick()));
        }

        /// <summary>
        /// Starts the cashier as the host does; act runs on the login window once it is shown,
        /// then seen on the windows open after it, before every window is closed. Returns their names.
        /// </summary>
        private List<string> RunStartApp(Action<Form> act, Action<Form[]> seen = null)
        {
            var opened = new List<string>();
            Timer timer = new Timer { Interval = 200 };
            bool done = false;
            timer.Tick += (s, e) =>
            {
                if (!done)
                {
                    Form login = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "frmLoginCahier");
                    if (login == null) return;
                    done = true;
                    act(login);
                    return;
                }
                Form[] forms = Application.OpenForms.Cast<Form>().Reverse().ToArray();
                if (seen != null && opened.Count == 0)
                    seen(forms);
                opened.AddRange(forms.Select(f => f.GetType().Name));
                foreach (Form f in forms)
                    f.Close();
            };
            timer.Start();
            Host.Program.Call("CashierDLL.Startup", "StartApp", new[] { "", "", folder, "0", UserConfig, UsersAccess, Stations, "", "" });
            timer.Dispose();
            Assert.True(done);
            return opened;
        }

        /// <summary>A Pusers row; the password is stored as Utility.Encode_Password stores it (SHA-256 of UTF-16, hex).</summary>
        private static void AddUser(int id, string name, string password)
        {
            string hash = string.Concat(new SHA256Managed().ComputeHash(Encoding.Unicode.GetBytes(password)).Select(b => b.ToString("x2")));
            Execute("insert into pusers (ID, Code, Name, Password, AdminAccess, IsITUser, AllowChangePass) values (" +
                id + ", '" + id + "', '" + name + "', '" + hash + "', 0, 0, 1)");
        }

        /// <summary>
        /// The station (posstat: 59 columns read by position; data folder "data", voucher book "A")
        /// and an open shift of user 1 on that book, so that the cashier screen loads.
        /// </summary>
        private static void AddStationAndShift()
        {
            string[] station = Enumerable.Repeat("0", 59).ToArray();
            station[0] = "1";
            station[1] = "'POS 1'";
            station[2] = "'data'";
            station[4] = station[5] = station[25] = station[26] = "''";
            station[13] = "1";
            station[35] = "'A'";
            Execute("insert into posstat values (" + string.Join(",", station) + ")",
                "insert into cshcount (Serial, ID, User_id, Book, Date, Start_bal, Store, F_time, Closed) values (1, 1, 1, 'A', '" +
                DateTime.Today.ToString("yyyy-MM-dd") + "', 0, 1, '08:00:00', 0)");
        }

        private static void Execute(params string[] statements)
        {
            Type db = typeof(CashierDLL.Startup).Assembly.GetType("Pervasive.PosDatabase", true);
            using (var con = (DbConnection)db.GetMethod("Open").Invoke(null, new object[] { "127.0.0.1", "pos" }))
                foreach (string sql in statements)
                    using (DbCommand cmd = con.CreateCommand())
                    {
                        cmd.CommandText = sql;
                        cmd.ExecuteNonQuery();
                    }
        }

        private static Control Find(Form form, string name)
        {
            return form.Controls.Find(name, true).Single();
        }
    }
}
