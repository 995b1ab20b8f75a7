/*
 * Lets the user search one of several lookup tables and pick a row, with the table chosen by Type:
 * banks by default, branches of BankID for 1, active bank accounts in currency Curr for 2, users
 * for 3, and cash counts joined to their user for 4. The caller sets Type, BankID or Curr before
 * showing the form. Shown opens the OLE DB connection and runs Search, which loads a four-column
 * DataTable into gridBanks; the search button, or Enter or Down in either filter box, runs it
 * again. OK, a double-click or Enter in the grid sets isDone and copies the row into the public
 * fields; Cancel and Escape close with isDone false.
 */
#region Using directives

using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Globalization;

using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Drawing.Printing;
#endregion

namespace CashierDLL
{
    public partial class frmSearchBanks : Form
    {
        /// <summary>
        /// Opened in Shown and closed at the end of every Search, which reopens it when it finds it
        /// closed.
        /// </summary>
        OleDbConnection con = null;
        /// <summary>
        /// تحدد ما اذا كان الاستعلام قد تم انهاؤه او تمت الغاؤه
        /// </summary>
        public bool isDone =false ;
        /// <summary>
        /// For Type 2 this gets the row's AccBankID column; for every other type it gets the Code
        /// column.
        /// </summary>
        public string selectedBank = "";
        public string selectedBankName = "";
        public double CustDiscountPer = 0;
        /// <summary>
        /// Any value other than 1 to 4 falls through to the Banks query.
        /// </summary>
        public int Type = 0;
        /// <summary>
        /// Used only by the Type 1 query as the bank filter; null is bound as an empty string.
        /// </summary>
        public string BankID = "";
        public string SelectedBranchID = "";
        public string SelectedAccountNo = "";
        /// <summary>
        /// Used only by the Type 2 query as the currency filter; null is bound as an empty string.
        /// </summary>
        public string Curr = "";
        DataTable dtBanks = null;
        public frmSearchBanks()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The finally block applies the theme even if the reset fails.
        /// </summary>
        private void frmSearchBanks_Load(object sender, EventArgs e)
        {
            try
            {
                isDone = false;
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

        /// <summary>
        /// Starts from a fixed blue for the button strip and white button text. When
        /// frmCashier.DefaultColors is 0, it overrides these with colours unpacked from
        /// Utility.Colors. Entry 0 sets button text, entry 2 the button strip, and entry 1 the form
        /// and filter panel.
        /// </summary>
        private void ApplyTheme()
        {
            try
            {
                pnlButtons.BackColor = Color.FromArgb(69, 97, 157);
                btnOk.BackColor = Color.FromArgb(69, 97, 157);
                btnCancel.BackColor = Color.FromArgb(69, 97, 157);

                btnOk.ForeColor = Color.White;
                btnCancel.ForeColor = Color.White;
                if (frmCashier.DefaultColors == 0)
                {
                    // Each entry packs red in the lowest byte, green in the next and blue in the
                    // third; for example 0x00336699 gives red 153, green 102 and blue 51.
                    int cl = Convert.ToInt32(Utility.Colors[0]) & 0xFF;
                    int cg = (Convert.ToInt32(Utility.Colors[0]) >> 8) & 0xFF;
                    int cb = (Convert.ToInt32(Utility.Colors[0]) >> 16) & 0xFF;
                    btnOk.ForeColor = Color.FromArgb(cl, cg, cb);
                    btnCancel.ForeColor = Color.FromArgb(cl, cg, cb);
                    // Entries 2 and 1 apply only when above zero, so zero keeps the defaults set
                    // above.
                    if (Utility.Colors[2] > 0)
                    {
                        cl = Convert.ToInt32(Utility.Colors[2]) & 0xFF;
                        cg = (Convert.ToInt32(Utility.Colors[2]) >> 8) & 0xFF;
                        cb = (Convert.ToInt32(Utility.Colors[2]) >> 16) & 0xFF;
                        pnlButtons.BackColor = Color.FromArgb(cl, cg, cb);
                        btnOk.BackColor = Color.FromArgb(cl, cg, cb);
                        btnCancel.BackColor = Color.FromArgb(cl, cg, cb);

                    }
                    if (Utility.Colors[1] > 0)
                    {
                        cl = Convert.ToInt32(Utility.Colors[1]) & 0xFF;
                        cg = (Convert.ToInt32(Utility.Colors[1]) >> 8) & 0xFF;
                        cb = (Convert.ToInt32(Utility.Colors[1]) >> 16) & 0xFF;
                        this.BackColor = Color.FromArgb(cl, cg, cb);
                        pnlFilter.BackColor = Color.FromArgb(cl, cg, cb);

                    }
                }
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }
        /// <summary>
        /// The connection is opened here rather than in Load, so it opens after the form is
        /// visible. The window title changes in the finally block even if loading fails; types
        /// other than 3 and 4 keep the designer title.
        /// </summary>
        private void frmSearchBanks_Shown(object sender, EventArgs e)
        {
            try
            {
                string connectionString = "Provider=PervasiveOLEDB;Data Source=" + Utility.DBName.Trim() + "; Location=" + Utility.ServerName.Trim() + ";User ID=<db-user>;Password=<db-password>";

                con = new OleDbConnection(connectionString);
                con.Open();
                Search();
                GridBanksProp();
                txtName.Focus();
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
            finally
            {
                txtName.Focus();
                if (Type == 4)
                    this.Text = "بحث الورديات";
                else  if (Type == 3)
                    this.Text = "بحث المستخدمين"; 
            }
        }
        /// <summary>
        /// Looks columns up by name, so it only works once a table with Code, Name, AccBankID and
        /// AccBranchID is bound; until then the lookup throws and the catch logs it. For Type 4 the
        /// Name column holds the date, and AccBankID is shown as the user name.
        /// </summary>
        private void GridBanksProp()
        {
            try
            {
               
                gridBanks.Columns["Code"].Width = 120;
                gridBanks.Columns["Code"].ReadOnly = true;
                gridBanks.Columns["Code"].HeaderText = "الرقم"; 
                gridBanks.Columns["Name"].Width = 350;
                gridBanks.Columns["Name"].ReadOnly = true;
                gridBanks.Columns["Name"].HeaderText = "الإسم";
                if (Type == 4)
                {
                    gridBanks.Columns["Name"].Width = 150;
                    gridBanks.Columns["Name"].HeaderText = "التاريخ";
                }
                gridBanks.Columns["AccBankID"].ReadOnly = true;
                gridBanks.Columns["AccBankID"].Visible = false;
                gridBanks.Columns["AccBankID"].HeaderText = "رقم البنك";

                if (Type == 4)
                {
                    gridBanks.Columns["AccBankID"].Width = 250;
                    gridBanks.Columns["AccBankID"].HeaderText = "المستخدم";
                    gridBanks.Columns["AccBankID"].Visible = true;
                }
                gridBanks.Columns["AccBranchID"].ReadOnly = true;
                gridBanks.Columns["AccBranchID"].Visible = false;
                gridBanks.Columns["AccBranchID"].HeaderText = "رقم الفرع";

                GridProper.SetGridColor(gridBanks, false, false);
               
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }
        /// <summary>
        /// Builds the query for Type, binds the filters, and copies each result row into a new
        /// four-column table that replaces the grid's source.
        /// </summary>
        private void Search()
        {
            try
            {
                #region جلب الحسابات
                if (con.State == ConnectionState.Closed)
                    this.con.Open();
                string sNamesearch = txtName.Text.Trim();
                // Spaces become wildcards, so after wrapping below "al bank" becomes "%al%bank%":
                // both words, in that order, with anything between them.
                sNamesearch = sNamesearch.Replace(" ", "%");
                // Each query returns four columns that map by position to Code, Name, AccBankID
                // and AccBranchID; the '' and 0 columns fill slots a table doesn't use.
                String strSQl = "select code,name,'','' from Banks  where name like ? and Code like ?";
                if(Type==1)
                    strSQl = "select \"Branch ID\",name,'','' from Branches  where \"Bank ID\"=? and name like ? and \"Branch ID\" like ?";
                else
                if (Type == 2)
                    strSQl = "select Acnum as code,Notes1 as name,Bnk_code,Brn_code from bankaccs where stopped=0 and curr=?";
                else
                    if (Type == 3)
                    strSQl = "select Code,Name,ID,0   from Pusers where name like ? and Code like ?";
                else
                    if (Type == 4)
                    strSQl = "select c.Serial,c.Date,p.Name,0   from cshcount c inner join Pusers p on p.ID = c.user_id where p.name like ? and c.Serial like ?";
                using (OleDbCommand rbs = new OleDbCommand(strSQl, con))
                {
                    // OLE DB parameters bind by position, not by name, so they must be added in
                    // the order of the ? marks. For Type 1 that is bank, name, code; Type 2 binds
                    // only the currency and ignores both text boxes.
                    if (Type == 1)
                        rbs.Parameters.AddWithValue("@bank", BankID ?? "");
                    if (Type == 2)
                        rbs.Parameters.AddWithValue("@curr", Curr ?? "");
                    else
                    {
                        rbs.Parameters.AddWithValue("@name", "%" + sNamesearch + "%");
                        rbs.Parameters.AddWithValue("@code", "%" + txtCode.Text.Trim() + "%");
                    }
                    DataTable DataSource = new DataTable();
                    DataSource.Columns.Add("Code", typeof(System.String));
                    DataSource.Columns.Add("Name", typeof(System.String));
                    DataSource.Columns.Add("AccBankID", typeof(System.String));
                    DataSource.Columns.Add("AccBranchID", typeof(System.String));

                    // The empty table is bound first so GridBanksProp can find the columns; the
                    // settings are applied again after the rows load.
                    gridBanks.DataSource = DataSource;
                    GridBanksProp();
                    using (OleDbDataReader dr = rbs.ExecuteReader())
                    {
                    while (dr.Read())
                    {

                        DataRow dRow = DataSource.NewRow();
                        dRow["Code"] = (dr[0]?.ToString() ?? "").Trim();
                        dRow["Name"] = (dr[1]?.ToString() ?? "").Trim();
                        if (Type == 4)
                        {
                            // The date is parsed with the current culture and shown as
                            // day/month/year; a value that doesn't parse throws and is logged by
                            // the catch.
                            DateTime x = DateTime.Parse(dr[1].ToString());
                            dRow["Name"] = x.ToString("dd/MM/yyyy");
                        }
                        
                        dRow["AccBankID"] = (dr[2]?.ToString() ?? "").Trim();
                        dRow["AccBranchID"] = (dr[3]?.ToString() ?? "").Trim();
                        DataSource.Rows.Add(dRow);
                    }
                    dr.Close();
                    }
                    gridBanks.DataSource = DataSource;
                    dtBanks = DataSource;
                    // Closed after each search; the check at the top reopens it next time.
                    con.Close();
                    GridBanksProp();
                }
                #endregion
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
            finally
            {
                // The grid gets focus even when the search fails.
                gridBanks.Focus();
            }
        }
        private void button1_Click(object sender, EventArgs e)
        {
            Search();
        }

        /// <summary>
        /// Enter or Down reruns the search with the current filters and moves focus to the results.
        /// </summary>
        private void txtName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Down)
            {
                Search();
                gridBanks.Focus();
            }
           
        }

        private void txtCode_KeyDown(object sender, KeyEventArgs e)
        {
             if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Down)
            {
                 Search();
                 gridBanks.Focus();
            }
        }

        /// <summary>
        /// With no current row, nothing happens and the form stays open. Type 2 fills the account,
        /// bank and branch fields and leaves selectedBankName unchanged; other types fill the code
        /// and the name.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (gridBanks.CurrentRow == null)
                return;
            isDone = true; 
            if (Type == 2)
            {
                SelectedAccountNo = gridBanks.Rows[gridBanks.CurrentRow.Index].Cells["Code"].FormattedValue.ToString();
                selectedBank = gridBanks.Rows[gridBanks.CurrentRow.Index].Cells["AccBankID"].FormattedValue.ToString();
                SelectedBranchID = gridBanks.Rows[gridBanks.CurrentRow.Index].Cells["AccBranchID"].FormattedValue.ToString();
            }
            else
            {
                selectedBank = gridBanks.Rows[gridBanks.CurrentRow.Index].Cells["Code"].FormattedValue.ToString();
                selectedBankName = gridBanks.Rows[gridBanks.CurrentRow.Index].Cells["Name"].FormattedValue.ToString();
            }

            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            isDone = false;
            this.Close();
        }

        /// <summary>
        /// Clicks on the header row come with RowIndex -1 and are ignored.
        /// </summary>
        private void gridBanks_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            { }
            else
            {
                DoubleClick();
            }
        }

        /// <summary>
        /// The form's KeyPreview is set, so Escape reaches this handler whichever control has
        /// focus.
        /// </summary>
        private void frmSearchBanks_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                isDone = false;
                this.Close();
            }
        }
        /// <summary>
        /// Copies the current row the same way as the OK button and closes. It relies on CurrentRow
        /// being set by the grid event that calls it.
        /// </summary>
        private void DoubleClick()
        {
            isDone = true;
            if (Type == 2)
            {
                SelectedAccountNo = gridBanks.Rows[gridBanks.CurrentRow.Index].Cells["Code"].FormattedValue.ToString();
                selectedBank = gridBanks.Rows[gridBanks.CurrentRow.Index].Cells["AccBankID"].FormattedValue.ToString();
                SelectedBranchID = gridBanks.Rows[gridBanks.CurrentRow.Index].Cells["AccBranchID"].FormattedValue.ToString();
            }
            else
            {
                selectedBank = gridBanks.Rows[gridBanks.CurrentRow.Index].Cells["Code"].FormattedValue.ToString();
                selectedBankName = gridBanks.Rows[gridBanks.CurrentRow.Index].Cells["Name"].FormattedValue.ToString();
            }

            this.Close();
        }

        /// <summary>
        /// Enter selects the current row only when its Code cell is not empty.
        /// </summary>
        private void gridBanks_KeyDown(object sender, KeyEventArgs e)
        {
            if (gridBanks.CurrentRow == null)
                return;
            String selBankID = gridBanks.Rows[gridBanks.CurrentRow.Index].Cells["Code"].FormattedValue.ToString();
            if (e.KeyCode == Keys.Return && String.IsNullOrEmpty(selBankID) == false)
            {
                DoubleClick();
            }
        }

        /// <summary>
        /// Switches keyboard input to the Arabic (Saudi Arabia) layout each time the name box gets
        /// focus.
        /// </summary>
        private void txtName_Enter(object sender, EventArgs e)
        {
            CultureInfo ci = new CultureInfo("ar-sa");
            InputLanguage.CurrentInputLanguage = InputLanguage.FromCulture(ci);
        }
     }
}
