/*
 * Shows a searchable list of main stock records from the mstock table and hands the chosen code
 * back through MainStock. The optional constructor points the static Utility server and database
 * at the caller's values before anything connects. When the form is shown it opens an ODBC
 * connection and runs Search. Every change to txtName or txtCode runs Search again, which reopens
 * the connection, filters both fields with LIKE, rebinds gridItems and closes the connection. OK
 * or a row double-click copies the row's Code into MainStock and closes; Cancel closes without
 * touching it.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Data.SqlClient;
using System.Web;
using System.Data.Odbc;

namespace CampaignsDLL
{
    public partial class frmSearchMainStock : Form
    {
        public frmSearchMainStock()
        {
            InitializeComponent();
        }
        /// <summary>Opened by the cashier (007): the search reads the cashier's server and database.</summary>
        public frmSearchMainStock(string serverName, string dbName) : this()
        {
            // These fields are static, so the values stay in effect for every later reader of
            // Utility.ServerName and Utility.DBName, not only for this dialog.
            Utility.ServerName = serverName;
            Utility.DBName = dbName;
        }
        /// <summary>
        /// Created in frmSearchMainStock_Shown and reused: Search closes it at the end of each run
        /// and reopens it at the start of the next.
        /// </summary>
        OdbcConnection con = null;
        /// <summary>
        /// Stays empty unless OK or a double-click picks a row, so an empty value after closing
        /// means nothing was chosen.
        /// </summary>
        public string MainStock = "";
       
        /// <summary>
        /// Takes the Code cell of the current row; with no rows CurrentCell is null and the click
        /// does nothing.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (gridItems.CurrentCell == null) return;
            // Appending an empty string turns a null cell value into empty text instead of
            // throwing.
            MainStock = gridItems.Rows[ gridItems.CurrentCell.RowIndex ].Cells["Code"].Value + "";
            Close();
        }
        private void FillGridItems()
        {
            try
            {
                DataTable dtItems = new DataTable();
                dtItems.Columns.Add("Code", typeof(String));
                dtItems.Columns.Add("Name", typeof(String));
                gridItems.DataSource = dtItems;
                GridItemsProp();
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }
        /// <summary>
        /// Sets widths, read-only state and Arabic headers on the bound Code and Name columns, so
        /// it must run after a table with those columns is bound; a missing column throws and is
        /// only logged.
        /// </summary>
        private void GridItemsProp()
        {
            try
            {
                gridItems.Columns["Code"].Width = 110;
                gridItems.Columns["Code"].ReadOnly = true;
                gridItems.Columns["Code"].HeaderText = "رقم المحزون";

                gridItems.Columns["Name"].Width = 350;
                gridItems.Columns["Name"].ReadOnly = true;
                gridItems.Columns["Name"].HeaderText = "اسم المخزون الرئيسي";

                GridProper.SetGridColor(gridItems, false, false);
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }

        /// <summary>
        /// Load applies only the theme; the data is read later, in frmSearchMainStock_Shown.
        /// </summary>
        private void frmSearchMainStock_Load(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
            finally
            {
                ApplyTheme();
            }
        }

        private void frmSearchMainStock_Shown(object sender, EventArgs e)
        {
            try
            {
                con = new OdbcConnection("DSN=" + Utility.DBName.Trim() + ";ServerName=" + Utility.ServerName.Trim() + ";uid=<db-user>;Pwd=<db-password>");

                // If Open fails, Search is skipped and the error is logged, so the grid stays
                // empty, but txtName still gets focus.
                con.Open();
                Search();
                if (Utility._systemLanguage == SystemLanguage.Arabic)
                    GridItemsProp();
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
            finally
            {
                txtName.Focus();
            }
        }

        /// <summary>
        /// POS gets green buttons with black text and the other recognised system gets blue with
        /// white; any other system keeps the designer colours.
        /// </summary>
        private void ApplyTheme()
        {
            try
            {
                if (Utility._system == SystemCode.POS)
                {
                    pnlButtons.BackColor = Color.FromArgb(52, 124, 23);
                    btnOk.BackColor = Color.FromArgb(52, 124, 23);
                    btnCancel.BackColor = Color.FromArgb(52, 124, 23);
                    btnOk.ForeColor = Color.Black;
                    btnCancel.ForeColor = Color.Black;
                }
                else if (Utility._system == SystemCode.PelvalixPro)
                {
                    pnlButtons.BackColor = Color.FromArgb(69, 97, 157);
                    btnOk.BackColor = Color.FromArgb(69, 97, 157);
                    btnCancel.BackColor = Color.FromArgb(69, 97, 157);
                    btnOk.ForeColor = Color.White;
                    btnCancel.ForeColor = Color.White;
                }
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }

        /// <summary>
        /// ODBC binds ? markers by position, so the name value must be added before the code value,
        /// and the @ names play no part. Typing 'ab ' in txtName gives the pattern '%ab%', and an
        /// empty box gives '%%', which matches every non-null value.
        /// </summary>
        private void Search()
        {
            try
            {
                if (con.State == ConnectionState.Closed) con.Open();
                string sql = ("select * from mstock where Name like ? and \"M.Stock Id\" like ? ");
                sql += " order by \"M.Stock Id\"";
                using (OdbcCommand cmd = new OdbcCommand(sql, con))
                {
                    cmd.Parameters.AddWithValue("@name", "%" + txtName.Text.Trim() + "%");
                    cmd.Parameters.AddWithValue("@code", "%" + txtCode.Text.Trim() + "%");
                    DataTable dtItems = new DataTable();
                    dtItems.Columns.Add("Code", typeof(String));
                    dtItems.Columns.Add("Name", typeof(String));
                    // An empty table is bound first so the columns exist for GridItemsProp; rows
                    // are then added to that same table.
                    gridItems.DataSource = dtItems;
                    GridItemsProp();
                    OdbcDataReader reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        DataRow drow = dtItems.NewRow();
                        // Null fields format as empty text, and surrounding spaces are trimmed
                        // from both values.
                        drow["Code"] = (String.Format("{0}", reader["M.Stock id"])).Trim();
                        drow["Name"] = (String.Format("{0}", reader["Name"])).Trim();
                        dtItems.Rows.Add(drow);
                    }
                    reader.Close();
                    gridItems.DataSource = dtItems;
                    con.Close();
                    GridItemsProp();
                }
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Each keystroke runs a full query against the database.
        /// </summary>
        private void txtName_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Search();
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }

        private void txtCode_TextAlignChanged(object sender, EventArgs e)
        {
            try
            {
                Search();
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }

        private void gridItems_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A header double-click reports row index -1 and is ignored.
            if (e.RowIndex < 0) return;
            MainStock = gridItems.Rows[e.RowIndex].Cells["Code"].Value + "";
            Close();
        }
    }
}
