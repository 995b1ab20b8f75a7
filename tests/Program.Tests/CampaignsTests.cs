using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Program.Tests
{
    // Forms of tests running in parallel would share Application.OpenForms: every test class
    // that opens forms belongs to this one collection, so they run one after the other.
    [Collection("WinForms")]
    public class CampaignsTests
    {
        // Runs action once a second on this thread's message loop until it returns true (at most
        // 30 ticks); afterwards every form still open is closed, so no dialog can hang the test.
        static Timer Every(Func<bool> action)
        {
            int ticks = 0;
            var timer = new Timer { Interval = 1000 };
            timer.Tick += (s, e) =>
            {
                if (action() || ++ticks > 30)
                {
                    timer.Stop();
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Close();
                }
            };
            timer.Start();
            return timer;
        }

        static Form OpenForm(string typeName) =>
            Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == typeName);

        static IEnumerable<Control> All(Control c) =>
            c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));

        [Fact]
        public void StartApp_OpensManagerWithEveryControl_AndWithoutDatabaseShowsConnectionError()
        {
            Form manager = null;
            string message = null;
            List<string> missing = null;
            Point grid2Type4 = Point.Empty, grid2Type3 = Point.Empty;
            var timer = Every(() =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name.Contains("MessageBox"));
                if (box == null) return false;
                manager = OpenForm("frmMain");
                message = string.Join(" ", All(box).Select(c => c.Text)) + " " + box.Text
                    + (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(box);
                // Every control frmMain declares is created and placed on the form.
                var placed = new HashSet<Control>(All(manager));
                placed.UnionWith(All(manager).Select(c => c.ContextMenuStrip).Where(m => m != null));
                missing = manager.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                    .Where(f => typeof(Control).IsAssignableFrom(f.FieldType))
                    .Where(f => !(f.GetValue(manager) is Control c) || !placed.Contains(c))
                    .Select(f => f.Name).ToList();
                // The campaign type buttons are wired: type 4 stacks both grids, type 3 moves the
                // second grid up in place of the first.
                var controls = manager.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                    .ToDictionary(f => f.Name, f => f.GetValue(manager));
                ((RadioButton)controls["radioButton4"]).Checked = true;
                grid2Type4 = ((Control)controls["gridData2"]).Location;
                ((RadioButton)controls["radioButton3"]).Checked = true;
                grid2Type3 = ((Control)controls["gridData2"]).Location;
                box.Close();
                return true;
            });
            // No database: no ODBC data source of that name, and no folder the POS database
            // replacement could create one in.
            string folder = Environment.GetEnvironmentVariable("POS_DB_FOLDER");
            Environment.SetEnvironmentVariable("POS_DB_FOLDER", "/dev/null/no_database");
            try { CampaignsDLL.Startup.StartApp("", 2, "localhost", "no_such_dsn"); }
            finally { Environment.SetEnvironmentVariable("POS_DB_FOLDER", folder); }
            timer.Dispose();

            Assert.NotNull(manager);
            Assert.Empty(missing);
            Assert.Equal(new Point(0, 586), grid2Type4);
            Assert.Equal(new Point(0, 295), grid2Type3);
            Assert.Contains("لم تتم عملية الاتصال بقاعدة البيانات", message);
            Assert.True(manager.IsDisposed || !manager.Visible);
        }

        [Fact]
        public void SearchMainStock_WithoutDatabase_OpensEmptyAndPicksNothing()
        {
            using (var form = new CampaignsDLL.frmSearchMainStock())
            using (Every(() => true))
            {
                form.ShowDialog();
                Assert.Equal("", form.MainStock);
            }
        }
    }
}
