using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The campaign manager (005) and the cashier (007) on the POS database replacement: each test
    /// makes its own database in a temporary folder (POS_DB_FOLDER) with the rows it needs.
    /// </summary>
    public class PosDatabaseTests : IDisposable
    {
        private const string Server = "127.0.0.1";
        private const string Db = "pos";
        private readonly string folder;
        private readonly List<string> messages = new List<string>();

        public PosDatabaseTests()
        {
            folder = Path.Combine(Path.GetTempPath(), "posdb-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("POS_DB_FOLDER", folder);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("POS_DB_FOLDER", null);
            try { Directory.Delete(folder, true); } catch (IOException) { }
        }

        // Rows every campaign test needs: two price classes, one store, two items (one with a
        // second unit reached by its barcode) and an earlier campaign.
        private static readonly string[] CampaignRows =
        {
            "insert into multifl (TypeFile, Pos, Names) values (81, 1, 'Retail'), (81, 2, 'Wholesale'), (52, 1, 'Main store')",
            "insert into stock (StockID, Name, \"Unit 1\", \"Unit 2\", SalePrice1, UPrice1, UPrice2, excludedDiscount) values " +
                "('00000101', 'Apple', 'Piece', 'Box', 2.5, 2.5, 24, 0), ('00000102', 'Pear', 'Piece', '', 3, 3, 0, 0)",
            "insert into units (Code, Barcode, Price, PelvalixUnit, Num) values ('00000101', '6290000000017', 24, 1, 1)",
            "insert into camptbl (id, Code, Name, StartDate, EndDate, TimeType, FromTime, ToTime, StopDate, StopTime, StopUserID, Type, PriceClass, Store, MaxCampaigns) " +
                "values (1, 'T0000004', 'Old', '2020-01-01', '2020-01-31', 0, '00:00:00', '23:59:59', '1990-01-01', '00:00:00', -1, 0, 1, 0, 0)",
            "insert into campitem values (1, 'T0000004', '00000102', 0, 3, 0, 10, 1, '', 0, '')",
        };

        [Fact]
        public void ManagerOpensWithNextCodeStoresAndPriceClasses()
        {
            Fill(CampaignRows);
            string code = null;
            string[] classes = null, stores = null;
            RunManager("", form =>
            {
                code = Get<TextBox>(form, "txtCampCode").Text;
                classes = Get<ComboBox>(form, "comboPriceClass").Items.Cast<object>().Select(o => o.ToString()).ToArray();
                stores = Get<ComboBox>(form, "comboStore").Items.Cast<object>().Select(o => o.ToString()).ToArray();
            });
            Assert.Equal("T0000005", code);
            Assert.Equal(new[] { "الكل", "Retail", "Wholesale" }, classes);
            Assert.Equal(new[] { "الكل", "Main store" }, stores);
        }

        // ---- helpers ----

        /// <summary>Creates the database as the replacement does and runs the statements on it.</summary>
        private void Fill(params string[] statements)
        {
            Type db = typeof(CampaignsDLL.Startup).Assembly.GetType("Pervasive.PosDatabase", true);
            using (var con = (DbConnection)db.GetMethod("Open").Invoke(null, new object[] { Server, Db }))
            {
                foreach (string sql in statements)
                    using (DbCommand cmd = con.CreateCommand())
                    {
                        cmd.CommandText = sql;
                        cmd.ExecuteNonQuery();
                    }
            }
        }

        private List<object[]> Rows(string sql)
        {
            Type db = typeof(CampaignsDLL.Startup).Assembly.GetType("Pervasive.PosDatabase", true);
            var rows = new List<object[]>();
            using (var con = (DbConnection)db.GetMethod("Open").Invoke(null, new object[] { Server, Db }))
            using (DbCommand cmd = con.CreateCommand())
            {
                cmd.CommandText = sql;
                using (DbDataReader r = cmd.ExecuteReader())
                    while (r.Read())
                    {
                        var row = new object[r.FieldCount];
                        r.GetValues(row);
                        rows.Add(row);
                    }
            }
            return rows;
        }

        /// <summary>
        /// Opens the campaign manager as the host does; act runs on it once it is shown. Message
        /// boxes are answered Yes/OK and their texts kept in messages; the manager is closed after.
        /// </summary>
        private void RunManager(string campaignCode, Action<Form> act)
        {
            RunForm("frmMain", act, () => CampaignsDLL.Startup.StartApp(campaignCode, 2, Server, Db));
        }

        private void RunForm(string formName, Action<Form> act, Action start)
        {
            var timer = new Timer { Interval = 200 };
            bool started = false, done = false;
            Exception failure = null;
            timer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToArray())
                {
                    messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                    box.DialogResult = DialogResult.Yes;
                    box.Close();
                }
                if (started) return;
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == formName);
                if (form == null) return;
                started = true;
                try { act(form); }
                catch (Exception x) { failure = x; }
                done = true;
                foreach (Form f in Application.OpenForms.Cast<Form>().Reverse().ToArray())
                    f.Close();
            };
            timer.Start();
            try { start(); }
            finally { timer.Dispose(); }
            if (failure != null) throw new Exception("in " + formName + ": " + failure.Message + " (messages: " + string.Join(" | ", messages) + ")", failure);
            Assert.True(done, formName + " did not open (messages: " + string.Join(" | ", messages) + ")");
        }

        private static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        private static void Set(object owner, string field, object value)
        {
            owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).SetValue(owner, value);
        }

        private static object Call(object owner, string method, params object[] args)
        {
            try
            {
                return owner.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(owner, args);
            }
            catch (TargetInvocationException x) { throw x.InnerException; }
        }
    }
}
