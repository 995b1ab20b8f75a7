/*
 * Builds a read-only table of things awaiting the cashier from the station's database and shows it
 * in a grid. Load only localises the title and sets colours. Shown opens the connection and then
 * calls LoadNotifications, which runs each count through Count and binds the rows. FormClosed
 * closes that connection, so every query depends on the order Shown then LoadNotifications.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;

namespace CashierDLL
{
    /// <summary>
    /// The cashier's notifications: what waits for the cashier in the station's database - the
    /// parked invoices, the invoices not yet sent to the central server, and the shift open
    /// since an earlier day.
    /// </summary>
    public partial class frmNotification : Form
    {
        /// <summary>
        /// Shared by Shown, Count, LoadNotifications and FormClosed; it stays null if the
        /// connection object cannot be created.
        /// </summary>
        OleDbConnection con = null;

        public frmNotification()
        {
            InitializeComponent();
        }

        private void frmNotification_Load(object sender, EventArgs e)
        {
            this.Text = Utility.GetTextLang("التنبيهات");
            pnlButtons.BackColor = Color.FromArgb(69, 97, 157);
            btnCancel.BackColor = Color.FromArgb(69, 97, 157);
            btnCancel.ForeColor = Color.White;
            // The fixed blue set above stays unless DefaultColors is 0 and a positive third colour
            // exists. For example, 0x9D6145 unpacks to red 69, green 97 and blue 157.
            if (frmCashier.DefaultColors == 0 && Utility.Colors[2] > 0)
            {
                // Colour values are packed with red in the low byte, then green, then blue.
                int cl = Convert.ToInt32(Utility.Colors[2]) & 0xFF;
                int cg = (Convert.ToInt32(Utility.Colors[2]) >> 8) & 0xFF;
                int cb = (Convert.ToInt32(Utility.Colors[2]) >> 16) & 0xFF;
                pnlButtons.BackColor = Color.FromArgb(cl, cg, cb);
                btnCancel.BackColor = Color.FromArgb(cl, cg, cb);
            }
        }

        private void frmNotification_Shown(object sender, EventArgs e)
        {
            try
            {
                // Any failure here, whether opening or querying, is only logged, and the grid is
                // left empty.
                string connectionString = "Provider=PervasiveOLEDB;Data Source=" + Utility.DBName.Trim() + "; Location=" + Utility.ServerName.Trim() + ";User ID=<db-user>;Password=<db-password>";
                con = new OleDbConnection(connectionString);
                con.Open();
                LoadNotifications();
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }

        /// <summary>
        /// Returns 0 when the scalar is null, DBNull or not an integer, so a failed parse reads as
        /// "nothing to report".
        /// </summary>
        private int Count(string sql)
        {
            using (OleDbCommand cmd = new OleDbCommand(sql, con))
            {
                object o = cmd.ExecuteScalar();
                int n = 0;
                if (o != null && o != DBNull.Value) int.TryParse(o.ToString(), out n);
                return n;
            }
        }

        private void LoadNotifications()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Notification", typeof(string));
            dt.Columns.Add("Count", typeof(int));

            int freezed = Count("select count(*) from cashpage where isfreezedInv=1");
            if (freezed > 0)
                dt.Rows.Add(Utility.GetTextLang("فواتير معلقة"), freezed);

            // An export_date of 1990-01-01 marks an invoice not yet sent to the server.
            int notSent = Count("select count(*) from cashpage where export_date='1990-01-01' and isfreezedInv=0");
            if (notSent > 0)
                dt.Rows.Add(Utility.GetTextLang("فواتير لم ترسل الى الجهاز الرئيسي"), notSent);

            // Looks up the unclosed shift row for the current shift serial. The Count column then
            // holds days open: a shift opened three days before today shows 3. A shift opened
            // today adds no row.
            using (OleDbCommand cmd = new OleDbCommand("select date from cshcount where serial=? and closed=0", con))
            {
                cmd.Parameters.AddWithValue("@serial", frmCashier.ShiftSerial);
                object o = cmd.ExecuteScalar();
                DateTime from;
                if (o != null && DateTime.TryParse(o.ToString(), out from) && from.Date < DateTime.Today)
                    dt.Rows.Add(Utility.GetTextLang("الوردية مفتوحة منذ ") + from.ToString("dd/MM/yyyy"), (DateTime.Today - from.Date).Days);
            }

            // A single placeholder row with count 0 keeps the grid from showing blank.
            if (dt.Rows.Count == 0)
                dt.Rows.Add(Utility.GetTextLang("لا يوجد تنبيهات"), 0);
            gridNotifications.DataSource = dt;
            gridNotifications.Columns["Notification"].HeaderText = Utility.GetTextLang("التنبيه");
            gridNotifications.Columns["Notification"].Width = 330;
            gridNotifications.Columns["Count"].HeaderText = Utility.GetTextLang("العدد");
            gridNotifications.Columns["Count"].Width = 80;
            GridProper.SetGridColor(gridNotifications, false, true);
            gridNotifications.ClearSelection();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void frmNotification_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                this.Close();
        }

        /// <summary>
        /// The connection is null only when its creation threw in Shown.
        /// </summary>
        private void frmNotification_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (con != null) con.Close();
        }
    }
}
