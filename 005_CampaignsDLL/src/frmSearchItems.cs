/*
 * Lists stock items for picking on an ODBC connection that is opened when the form is shown and
 * closed when it closes. Each keystroke in either filter box rebuilds the grid through Search,
 * which filters on code and name with substring matching and prices each row from the sale price
 * column of PriceClass. OK returns the checked rows, or the current row if none are checked. A
 * double click returns just that row. The caller reads listOfItems only when isDone is true.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.Odbc;

namespace CampaignsDLL
{
    /// <summary>
    /// Item search of the campaign manager (F11 and the browse cell of both grids): lists stock
    /// items by code and name on the part's ODBC connection; the checked rows, or the current row,
    /// come back in listOfItems with isDone set.
    /// </summary>
    internal partial class frmSearchItems : Form
    {
        public frmSearchItems()
        {
            InitializeComponent();
            if (Utility._systemLanguage == SystemLanguage.English)
            {
                this.RightToLeft = RightToLeft.No;
                this.RightToLeftLayout = false;
            }
        }

        /// <summary>
        /// Filled only by OK or a double click.
        /// </summary>
        internal List<Item> listOfItems = new List<Item>();
        /// <summary>
        /// False after Exit, Escape, or OK on an empty grid.
        /// </summary>
        public bool isDone = false;
        /// <summary>
        /// The price class index of the campaign; 0 (all) reads the first class, as frmMain does.
        /// </summary>
        public int PriceClass = 1;
        /// <summary>
        /// Opened in the Shown handler and closed in FormClosed. It stays null before the form is
        /// shown, so Search called earlier returns at its null check.
        /// </summary>
        OdbcConnection con = null;

        /// <summary>
        /// The connection is opened only now, after the theme and language are applied, and the
        /// first Search lists every item. Failures are only logged, and the finally block still
        /// puts focus on the name box.
        /// </summary>
        private void frmSearchItems_Shown(object sender, EventArgs e)
        {
            try
            {
                ApplyTheme();
                SetLanguage();
                con = new OdbcConnection("DSN=" + Utility.DBName.Trim() + ";ServerName=" + Utility.ServerName.Trim() + ";uid=DB_USER;Pwd=DB_PASSWORD");
                con.Open();
                Search();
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
        /// Each call binds a new table, so row checks are lost whenever a filter box changes. The
        /// table is bound and its columns are set up before the connection check, so the grid shows
        /// empty columns if no connection is open.
        /// </summary>
        private void Search()
        {
            try
            {
                DataTable dtItems = new DataTable();
                dtItems.Columns.Add("Select", typeof(Boolean));
                dtItems.Columns.Add("Code", typeof(String));
                dtItems.Columns.Add("Name", typeof(String));
                dtItems.Columns.Add("Unit", typeof(String));
                dtItems.Columns.Add("Price", typeof(double));
                gridItems.DataSource = dtItems;
                GridItemsProp();
                if (con == null) return;
                if (con.State == ConnectionState.Closed) con.Open();
                // For example, PriceClass 3 reads column saleprice3, and any value of 0 or less
                // reads saleprice1.
                int iselected = PriceClass;
                if (iselected <= 0) iselected = 1;
                string saleprice = "saleprice" + iselected;
                // ODBC matches the ? markers by position, not by name, so the code parameter must
                // be added before the name parameter.
                string sql = "select * from stock where stockid like ? and Name like ? order by stockid";
                using (OdbcCommand cmd = new OdbcCommand(sql, con))
                {
                    // Each filter is wrapped in %, so an empty box matches every non-null value
                    // and "12" matches "A120".
                    cmd.Parameters.AddWithValue("@code", "%" + txtCode.Text.Trim() + "%");
                    cmd.Parameters.AddWithValue("@name", "%" + txtName.Text.Trim() + "%");
                    OdbcDataReader reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        DataRow drow = dtItems.NewRow();
                        drow["Select"] = false;
                        drow["Code"] = (String.Format("{0}", reader["stockid"])).Trim();
                        drow["Name"] = (String.Format("{0}", reader["Name"])).Trim();
                        // The unit comes from the stock column named "Unit 1", with its space.
                        drow["Unit"] = (String.Format("{0}", reader["Unit 1"])).Trim();
                        double price = 0;
                        // A null or non-numeric price leaves price at 0.
                        double.TryParse(String.Format("{0}", reader[saleprice]), out price);
                        drow["Price"] = price;
                        dtItems.Rows.Add(drow);
                    }
                    reader.Close();
                }
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }

        /// <summary>
        /// Column names must match those added in Search. The Arabic headers set here are not
        /// changed by SetLanguage.
        /// </summary>
        private void GridItemsProp()
        {
            try
            {
                gridItems.Columns["Select"].Width = 50;
                gridItems.Columns["Select"].ReadOnly = false;
                gridItems.Columns["Select"].HeaderText = "اختر";
                gridItems.Columns["Code"].Width = 110;
                gridItems.Columns["Code"].ReadOnly = true;
                gridItems.Columns["Code"].HeaderText = "رقم الصنف";
                gridItems.Columns["Name"].Width = 300;
                gridItems.Columns["Name"].ReadOnly = true;
                gridItems.Columns["Name"].HeaderText = "اسم الصنف";
                gridItems.Columns["Unit"].Width = 80;
                gridItems.Columns["Unit"].ReadOnly = true;
                gridItems.Columns["Unit"].HeaderText = "الوحدة";
                gridItems.Columns["Price"].Width = 80;
                gridItems.Columns["Price"].ReadOnly = true;
                gridItems.Columns["Price"].HeaderText = "السعر";
                GridProper.SetGridColor(gridItems, false, false);
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }

        /// <summary>
        /// Appending "" turns null cell values into text, and an unparsable price becomes 0.
        /// </summary>
        private Item RowItem(DataGridViewRow row)
        {
            Item item = new Item();
            item.Code = row.Cells["Code"].Value + "";
            item.Name = row.Cells["Name"].Value + "";
            item.Unit = row.Cells["Unit"].Value + "";
            double price = 0;
            double.TryParse(row.Cells["Price"].Value + "", out price);
            item.Price = price;
            return item;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // EndEdit commits a checkbox still being edited, so the box clicked last is
                // counted.
                gridItems.EndEdit();
                foreach (DataGridViewRow row in gridItems.Rows)
                {
                    // Cells that are not bool, such as unset values, count as unchecked.
                    if (row.Cells["Select"].Value is bool && (bool)row.Cells["Select"].Value)
                        listOfItems.Add(RowItem(row));
                }
                // Nothing checked: the current row is the choice.
                if (listOfItems.Count == 0 && gridItems.CurrentRow != null)
                    listOfItems.Add(RowItem(gridItems.CurrentRow));
                // For example, an empty grid adds nothing, so isDone is false.
                isDone = listOfItems.Count > 0;
                Close();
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

        private void gridItems_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A row index of -1 is the header row, so it is ignored.
            if (e.RowIndex < 0) return;
            // A double click replaces any earlier choice with this single row.
            listOfItems.Clear();
            listOfItems.Add(RowItem(gridItems.Rows[e.RowIndex]));
            isDone = true;
            Close();
        }

        /// <summary>
        /// Both filter boxes share this handler, so the query runs again on every change.
        /// </summary>
        private void txtFilter_TextChanged(object sender, EventArgs e)
        {
            Search();
        }

        private void toolStripSelectAll_Click(object sender, EventArgs e)
        {
            SetSelect(row => true);
        }

        private void toolStripUnSelectAll_Click(object sender, EventArgs e)
        {
            SetSelect(row => false);
        }

        private void toolStripInvertSelection_Click(object sender, EventArgs e)
        {
            // A cell that is not true, including an unset one, becomes checked.
            SetSelect(row => !(row.Cells["Select"].Value is bool && (bool)row.Cells["Select"].Value));
        }

        private void SetSelect(Func<DataGridViewRow, bool> value)
        {
            // Without EndEdit, a pending edit in the current cell could overwrite the value set
            // below.
            gridItems.EndEdit();
            foreach (DataGridViewRow row in gridItems.Rows)
                row.Cells["Select"].Value = value(row);
        }

        private void frmSearchItems_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                this.Close();
        }

        private void frmSearchItems_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (con != null) con.Close();
        }

        /// <summary>
        /// Only the POS and PelvalixPro systems recolour the button strip and buttons. Other
        /// systems keep the designer colours.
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

        private void SetLanguage()
        {
            if (Utility._systemLanguage == SystemLanguage.English)
            {
                this.Text = "Items Search";
                btnOk.Text = "&OK";
                btnCancel.Text = "&Exit";
                lblCode.Text = "Code";
                lblName.Text = "Name";
                toolStripSelectAll.Text = "&Select All";
                toolStripUnSelectAll.Text = "&Deselect All";
                toolStripInvertSelection.Text = "&Invert Selection";
                mnuGrid.RightToLeft = RightToLeft.No;
                gridItems.RightToLeft = RightToLeft.No;
            }
        }
    }
}
