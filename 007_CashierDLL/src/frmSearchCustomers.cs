using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace CashierDLL
{
    /// <summary>
    /// Picks a customer (Type 0) or a salesman (Type 4). The caller reads the choice only when
    /// isDone is true.
    /// </summary>
    public partial class frmSearchCustomers : Form
    {
        OleDbConnection con = null;
        /// <summary>
        /// تحدد ما اذا كان الاستعلام قد تم انهاؤه او تمت الغاؤه
        /// </summary>
        public bool isDone = false;
        public int Type = 0;
        public string selectedCust = "";
        public string selectedCustName = "";
        public int PriceClass = 0;
        public double CustDiscountPer = 0;

        public frmSearchCustomers()
        {
            InitializeComponent();
        }

        private void frmSearchCustomers_Load(object sender, EventArgs e)
        {
            // This is reset on every load, so a reused instance starts with no choice.
            isDone = false;
            if (Type == 4)
                this.Text = Utility.GetTextLang("بحث المندوبين");
            else
                this.Text = Utility.GetTextLang("بحث الزبائن");
            ApplyTheme();
        }

        private void ApplyTheme()
        {
            frmCashier.ApplyDialogTheme(this, pnlButtons, btnOk, btnCancel, pnlFilter);
        }

        private void frmSearchCustomers_Shown(object sender, EventArgs e)
        {
            try
            {
                string connectionString = "Provider=PervasiveOLEDB;Data Source=" + Utility.DBName.Trim() + "; Location=" + Utility.ServerName.Trim() + ";User ID=<db-user>;Password=<db-password>";
                con = new OleDbConnection(connectionString);
                con.Open();
                Search();
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
            finally
            {
                // Focus still goes to the name box when the connection or the first search fails.
                txtName.Focus();
            }
        }

        private void GridCustomersProp()
        {
            try
            {
                gridCustomers.Columns["Code"].Width = 110;
                gridCustomers.Columns["Code"].HeaderText = Utility.GetTextLang("الرقم");
                gridCustomers.Columns["Name"].Width = 280;
                gridCustomers.Columns["Name"].HeaderText = Utility.GetTextLang("الإسم");
                gridCustomers.Columns["PriceClass"].Width = 80;
                gridCustomers.Columns["PriceClass"].HeaderText = Utility.GetTextLang("فئة السعر");
                gridCustomers.Columns["Discount"].Width = 80;
                gridCustomers.Columns["Discount"].HeaderText = Utility.GetTextLang("نسبة الخصم");
                // A salesman has no price class or discount.
                gridCustomers.Columns["PriceClass"].Visible = Type != 4;
                gridCustomers.Columns["Discount"].Visible = Type != 4;
                for (int i = 0; i < gridCustomers.Columns.Count; i++)
                    gridCustomers.Columns[i].ReadOnly = true;
                GridProper.SetGridColor(gridCustomers, false, false);
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }

        /// <summary>
        /// Lists the customers (or salesmen for Type 4) whose name and code hold what the two
        /// boxes hold. Spaces in the name become wildcards, so "al sh" finds "al shami".
        /// </summary>
        private void Search()
        {
            try
            {
                // Search also runs from the button and the boxes, and it reopens the connection if
                // the first open failed.
                if (con.State == ConnectionState.Closed)
                    con.Open();
                // Spaces become wildcards and the text is wrapped in them, so "al sh" gives
                // "%al%sh%". An empty box gives "%%", which lists every row.
                string sName = "%" + txtName.Text.Trim().Replace(" ", "%") + "%";
                string sCode = "%" + txtCode.Text.Trim() + "%";
                string strSQl = "select c.Code,c.Com_name,c.\"Price class\",csi.Discount from customer c left join csinfo csi on c.Code=csi.Code" +
                    " where c.Com_name like ? and c.Code like ? order by c.Code";
                if (Type == 4)
                    strSQl = "select ManID,Name,0,0 from salesmen where Name like ? and ManID like ? order by ManID";

                DataTable dt = new DataTable();
                dt.Columns.Add("Code", typeof(string));
                dt.Columns.Add("Name", typeof(string));
                dt.Columns.Add("PriceClass", typeof(int));
                dt.Columns.Add("Discount", typeof(double));
                using (OleDbCommand cmd = new OleDbCommand(strSQl, con))
                {
                    // OleDb binds "?" placeholders by position and ignores these names, so the
                    // name must be added before the code.
                    cmd.Parameters.AddWithValue("@name", sName);
                    cmd.Parameters.AddWithValue("@code", sCode);
                    OleDbDataReader dr = cmd.ExecuteReader();
                    while (dr.Read())
                    {
                        DataRow row = dt.NewRow();
                        row["Code"] = dr[0].ToString().Trim();
                        row["Name"] = dr[1].ToString().Trim();
                        int pc = 0;
                        // The left join gives a null price class or discount when csinfo has no
                        // row. TryParse then fails and leaves 0.
                        int.TryParse(dr[2].ToString(), out pc);
                        row["PriceClass"] = pc;
                        double disc = 0;
                        double.TryParse(dr[3].ToString(), out disc);
                        row["Discount"] = disc;
                        dt.Rows.Add(row);
                    }
                    dr.Close();
                }
                gridCustomers.DataSource = dt;
                // The columns exist only after the DataSource is bound, so this must follow it.
                GridCustomersProp();
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }

        /// <summary>
        /// Hands the current row back to the caller and closes. Nothing happens without a row.
        /// </summary>
        private void SelectCurrent()
        {
            if (gridCustomers.CurrentRow == null)
                return;
            DataGridViewRow row = gridCustomers.CurrentRow;
            selectedCust = row.Cells["Code"].FormattedValue.ToString();
            selectedCustName = row.Cells["Name"].FormattedValue.ToString();
            // On a failed parse TryParse writes 0 into PriceClass, so a value left from an earlier
            // pick is never kept.
            int.TryParse(row.Cells["PriceClass"].Value?.ToString(), out PriceClass);
            double.TryParse(row.Cells["Discount"].Value?.ToString(), out CustDiscountPer);
            isDone = true;
            this.Close();
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            Search();
            gridCustomers.Focus();
        }

        private void txtFilter_KeyDown(object sender, KeyEventArgs e)
        {
            // Down also runs the search, so the user can move from the boxes straight into the
            // results.
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Down)
            {
                Search();
                gridCustomers.Focus();
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            SelectCurrent();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The caller reads false here as nothing chosen.
            isDone = false;
            this.Close();
        }

        private void gridCustomers_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A row index of -1 is the header.
            if (e.RowIndex >= 0)
                SelectCurrent();
        }

        private void gridCustomers_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // This keeps the grid from also acting on Enter and moving to the next row.
                e.Handled = true;
                SelectCurrent();
            }
        }

        private void frmSearchCustomers_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set, so Escape closes the form from any control.
            if (e.KeyCode == Keys.Escape)
            {
                isDone = false;
                this.Close();
            }
        }

        private void frmSearchCustomers_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (con != null) con.Close();
        }
    }
}
