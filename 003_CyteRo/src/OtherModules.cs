// The entry points of the system's other modules that the tool DLL starts and that are not in
// this repository: each holds the member its caller uses and does what the caller and the names
// say, in the plainest form.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace DashBoardDLL
{
    public class Startup
    {
        /// <summary>
        /// Opens dashboard dashboardId of application appCode on the given database and waits
        /// until the user closes it.
        /// </summary>
        public static void StartApp(string Progpath, int appCode, int dashboardId, string ServerName, string DBName, string UserName, string Password)
        {
            using (Form frm = new Form())
            {
                frm.Text = "Dashboard " + dashboardId;
                frm.Name = "frmDashboard";
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.Size = new Size(480, 200);
                Label lbl = new Label();
                lbl.Dock = DockStyle.Fill;
                lbl.Text = string.Format("Application {0}, dashboard {1}\r\nDatabase {2} on {3}, user {4}\r\n{5}",
                    appCode, dashboardId, DBName, ServerName, UserName, Progpath);
                frm.Controls.Add(lbl);
                frm.ShowDialog();
            }
        }
    }
}

namespace ScaleDLL
{
    public class Initiator
    {
        /// <summary>
        /// Opens the scale-label set-up for scale scaleNo with the items (a JSON list of Code, Name,
        /// Unit, Price) and waits until the user closes it; only an admin may change it.
        /// </summary>
        public static void OpenScale(int scaleNo, bool isAdmin, string itemsJson, int labelFormat)
        {
            List<Dictionary<string, object>> items = JsonConvert.DeserializeObject<List<Dictionary<string, object>>>(itemsJson)
                ?? new List<Dictionary<string, object>>();
            using (Form frm = new Form())
            {
                frm.Text = "Scale " + scaleNo + " labels";
                frm.Name = "frmScale";
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.Size = new Size(520, 320);
                DataGridView grid = new DataGridView();
                grid.Dock = DockStyle.Fill;
                grid.ReadOnly = !isAdmin;
                grid.AllowUserToAddRows = false;
                foreach (string column in new[] { "Code", "Name", "Unit", "Price" })
                    grid.Columns.Add(column, column);
                foreach (Dictionary<string, object> item in items)
                {
                    object code, name, unit, price;
                    item.TryGetValue("Code", out code);
                    item.TryGetValue("Name", out name);
                    item.TryGetValue("Unit", out unit);
                    item.TryGetValue("Price", out price);
                    grid.Rows.Add(code, name, unit, price);
                }
                frm.Controls.Add(grid);
                frm.ShowDialog();
            }
        }
    }
}

namespace PinPadDLL
{
    /// <summary>The card payment (pin pad) module; its caller only creates it.</summary>
    public class Startup
    {
    }
}
