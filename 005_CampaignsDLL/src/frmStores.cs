/*
 * Shows the stores from multifl TypeFile 52 with a checkbox per row. Rows are pre-checked from the
 * Stores bit mask when the form is shown. OK rebuilds the mask from the checked rows and sets
 * isDone. The connection lives only inside the Shown handler.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.Odbc;

namespace CampaignsDLL
{
    /// <summary>
    /// Picks the stores a campaign applies to. Stores is a bit mask, bit 2^Pos for each store of
    /// multifl TypeFile 52 (as the cashier tests it); 0 means every store.
    /// </summary>
    internal partial class frmStores : Form
    {
        public frmStores()
        {
            InitializeComponent();
            if (Utility._systemLanguage == SystemLanguage.English)
            {
                this.RightToLeft = RightToLeft.No;
                this.RightToLeftLayout = false;
            }
        }

        /// <summary>
        /// Held as double, but read and written as a long mask.
        /// </summary>
        public double Stores = 0;
        public bool isDone = false;

        private void frmStores_Shown(object sender, EventArgs e)
        {
            OdbcConnection con = null;
            try
            {
                SetLanguage();
                DataTable dt = new DataTable();
                dt.Columns.Add("Select", typeof(Boolean));
                dt.Columns.Add("Pos", typeof(int));
                dt.Columns.Add("Name", typeof(String));
                gridStores.DataSource = dt;
                GridStoresProp();
                con = new OdbcConnection("DSN=" + Utility.DBName.Trim() + ";ServerName=" + Utility.ServerName.Trim() + ";uid=DB_USER;Pwd=DB_PASSWORD");
                con.Open();
                // For example, a mask of 10 (binary 1010) pre-checks Pos 1 and Pos 3.
                long mask = (long)Stores;
                using (OdbcCommand cmd = new OdbcCommand("select Pos,Names from multifl where TypeFile=52 order by Pos", con))
                {
                    OdbcDataReader reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        // A non-numeric Pos throws. The exception is logged, and the rows read
                        // before it stay in the grid.
                        int pos = int.Parse(reader["Pos"].ToString());
                        // For example, Pos 0 gives bit 1 and Pos 3 gives bit 8.
                        long bit = (long)Math.Pow(2, pos);
                        DataRow dr = dt.NewRow();
                        dr["Select"] = (mask & bit) == bit;
                        dr["Pos"] = pos;
                        dr["Name"] = reader["Names"].ToString().Trim();
                        dt.Rows.Add(dr);
                    }
                    reader.Close();
                }
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
            finally
            {
                // Closed here whether the load succeeded or failed, because this form keeps no
                // open connection.
                if (con != null) con.Close();
            }
        }

        private void GridStoresProp()
        {
            gridStores.Columns["Select"].Width = 50;
            gridStores.Columns["Select"].HeaderText = Utility._systemLanguage == SystemLanguage.English ? "Select" : "اختر";
            gridStores.Columns["Pos"].Width = 60;
            gridStores.Columns["Pos"].ReadOnly = true;
            gridStores.Columns["Pos"].HeaderText = Utility._systemLanguage == SystemLanguage.English ? "No." : "الرقم";
            gridStores.Columns["Name"].Width = 220;
            gridStores.Columns["Name"].ReadOnly = true;
            gridStores.Columns["Name"].HeaderText = Utility._systemLanguage == SystemLanguage.English ? "Store" : "المخزن";
            GridProper.SetGridColor(gridStores, false, false);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Commits a checkbox still being edited so it is counted.
            gridStores.EndEdit();
            long mask = 0;
            foreach (DataGridViewRow row in gridStores.Rows)
            {
                if (row.Cells["Select"].Value is bool && (bool)row.Cells["Select"].Value)
                    mask |= (long)Math.Pow(2, (int)row.Cells["Pos"].Value);
            }
            // With nothing checked, the mask is 0, which the class comment reads as every store.
            Stores = mask;
            isDone = true;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void SetLanguage()
        {
            if (Utility._systemLanguage == SystemLanguage.English)
            {
                this.Text = "Stores";
                btnOk.Text = "&OK";
                btnCancel.Text = "&Exit";
            }
        }
    }
}
