/*
 * Shows one item's stock record and a grid of its units, using ItemNo as the key. Load sets the
 * translated captions and the colours. Shown opens an OleDb connection built from Utility's
 * database and server names, then calls LoadItem. LoadItem first reads the stock row into the text
 * boxes and a units table, then fetches one barcode per unit row. The connection stays in con
 * until FormClosed closes it, and any exception while opening or loading is only logged.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;

namespace CashierDLL
{
    /// <summary>
    /// One item's details: code, name, main stock, currency (of the first price class), discount,
    /// and each of its units with its count, price and barcode.
    /// </summary>
    public partial class frmItemDetails : Form
    {
        /// <summary>
        /// Set in Shown and shared by LoadItem and FormClosed. It stays null until Shown runs, and
        /// FormClosed closes it only if it was created.
        /// </summary>
        OleDbConnection con = null;
        /// <summary>
        /// Must be set before the form is shown. It is trimmed, with null treated as empty, and
        /// matched against both stock.StockID and units.Code.
        /// </summary>
        public string ItemNo = "";

        public frmItemDetails()
        {
            InitializeComponent();
        }

        private void frmItemDetails_Load(object sender, EventArgs e)
        {
            this.Text = Utility.GetTextLang("تفاصيل الصنف");
            lblStockID.Text = Utility.GetTextLang("رقم الصنف");
            lblName.Text = Utility.GetTextLang("اسم الصنف");
            lblFather.Text = Utility.GetTextLang("المخزون الرئيسي");
            lblCurr.Text = Utility.GetTextLang("العملة");
            lblDiscount.Text = Utility.GetTextLang("الخصم");
            pnlButtons.BackColor = Color.FromArgb(69, 97, 157);
            btnCancel.BackColor = Color.FromArgb(69, 97, 157);
            btnCancel.ForeColor = Color.White;
        }

        /// <summary>
        /// A failure here writes to Utility.WriteLog and shows no message, so the fields simply
        /// stay blank.
        /// </summary>
        private void frmItemDetails_Shown(object sender, EventArgs e)
        {
            try
            {
                string connectionString = "Provider=PervasiveOLEDB;Data Source=" + Utility.DBName.Trim() + "; Location=" + Utility.ServerName.Trim() + ";User ID=<db-user>;Password=<db-password>";
                con = new OleDbConnection(connectionString);
                con.Open();
                LoadItem();
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }

        /// <summary>
        /// Unit n (1..6) is "Unit n" with Count n and UPrice n; its barcode is the first units row
        /// with PelvalixUnit n-1. Units after the first without a name are not listed.
        /// </summary>
        private void LoadItem()
        {
            // UnitNo holds the zero-based unit index that the barcode query uses as PelvalixUnit.
            // It is hidden once the grid is bound.
            DataTable dt = new DataTable();
            dt.Columns.Add("Unit", typeof(string));
            dt.Columns.Add("Count", typeof(string));
            dt.Columns.Add("Price", typeof(string));
            dt.Columns.Add("Barcode", typeof(string));
            dt.Columns.Add("UnitNo", typeof(int));
            using (OleDbCommand cmd = new OleDbCommand("select * from stock where StockID=?", con))
            {
                // OleDb binds ? placeholders by position, not by name, so the parameters must be
                // added in the order they appear in the query.
                cmd.Parameters.AddWithValue("@stock", (ItemNo ?? "").Trim());
                OleDbDataReader dr = cmd.ExecuteReader();
                // If no stock row matches, the text boxes keep their old text and dt stays empty,
                // so the grid shows no rows.
                if (dr.Read())
                {
                    txtStockID.Text = dr["StockID"].ToString().Trim();
                    txtName.Text = dr["Name"].ToString().Trim();
                    txtFather.Text = dr["Father"].ToString().Trim();
                    txtCurr.Text = dr["SP_Curr1"].ToString().Trim();
                    int excluded = 0;
                    // A null or non-numeric value leaves excluded at 0, so the raw haveDiscount
                    // value is shown.
                    int.TryParse(dr["excludedDiscount"].ToString(), out excluded);
                    txtDiscount.Text = excluded == 1 ? Utility.GetTextLang("مستثنى من الخصم") : dr["haveDiscount"].ToString();
                    for (int i = 1; i <= 6; i++)
                    {
                        // The unit column name has a space ("Unit 1") but Count1 and UPrice1 do
                        // not. Example: units "PC", "", "BOX" give two rows, with UnitNo 0 and 2.
                        string unit = dr["Unit " + i].ToString().Trim();
                        if (unit == "" && i > 1) continue;
                        dt.Rows.Add(unit, dr["Count" + i].ToString(), dr["UPrice" + i].ToString(), "", i - 1);
                    }
                }
                dr.Close();
            }
            // Runs after dr is closed, so only one command is active on con at a time.
            foreach (DataRow row in dt.Rows)
            {
                using (OleDbCommand cmd = new OleDbCommand("select Barcode from units where Code=? and PelvalixUnit=?", con))
                {
                    cmd.Parameters.AddWithValue("@code", (ItemNo ?? "").Trim());
                    cmd.Parameters.AddWithValue("@unit", row["UnitNo"]);
                    // ExecuteScalar gives null when no units row matches, and the barcode becomes
                    // "". If several rows match, the first row's value is used.
                    object barcode = cmd.ExecuteScalar();
                    row["Barcode"] = barcode == null ? "" : barcode.ToString().Trim();
                }
            }
            // The grid creates its columns from dt when it is bound, so the header and visibility
            // settings must come after this line.
            gridUnits.DataSource = dt;
            gridUnits.Columns["Unit"].HeaderText = Utility.GetTextLang("الوحدة");
            gridUnits.Columns["Count"].HeaderText = Utility.GetTextLang("العدد");
            gridUnits.Columns["Price"].HeaderText = Utility.GetTextLang("السعر");
            gridUnits.Columns["Barcode"].HeaderText = Utility.GetTextLang("الباركود");
            gridUnits.Columns["UnitNo"].Visible = false;
            GridProper.SetGridColor(gridUnits, true, true);
            gridUnits.ClearSelection();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void frmItemDetails_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                this.Close();
        }

        /// <summary>
        /// con.Close releases the connection opened in Shown.
        /// </summary>
        private void frmItemDetails_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (con != null) con.Close();
        }
    }
}
