/*
 * Sets up a new item or edits an existing one. Load fills the currency list, then either loads the
 * item named by selectedStock or proposes the next item id with the given barcode. On OK the
 * entries are checked. A new id must be unused, and the barcode must not belong to another item.
 * The stock row is then inserted or updated and the first units row updated or inserted, all in
 * one transaction. isNew decides between insert and update, and LoadStock turns it off when the
 * item exists. After a save, selectedStock holds the saved id for the caller.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace CashierDLL
{
    /// <summary>
    /// Defines an item from the cashier: its code, name, unit, barcode, sale price, currency and
    /// purchase price, written to stock and its first unit to units. With selectedStock set it
    /// opens that item and saves the changes to it.
    /// </summary>
    public partial class frmDefineItem : Form
    {
        /// <summary>
        /// Shared by Load, LoadStock, NextStockID and the Scalar and Execute helpers, and closed in
        /// FormClosed.
        /// </summary>
        OleDbConnection con = null;
        /// <summary>The item to open; after a save, the item saved.</summary>
        public string selectedStock = "";
        /// <summary>The barcode to start a new item with (an unknown barcode that was scanned).</summary>
        internal string Barcode = "";
        /// <summary>
        /// Stays true until LoadStock finds the item or a save succeeds. It controls whether the id
        /// is editable, whether a duplicate-id check runs, and whether OK inserts or updates.
        /// </summary>
        private bool isNew = true;

        public frmDefineItem()
        {
            InitializeComponent();
        }

        private void frmDefineItem_Load(object sender, EventArgs e)
        {
            try
            {
                this.Text = Utility.GetTextLang("تعريف صنف");
                lblStockID.Text = Utility.GetTextLang("رقم الصنف");
                lblName.Text = Utility.GetTextLang("اسم الصنف");
                lblUnit.Text = Utility.GetTextLang("الوحدة");
                lblBarcode.Text = Utility.GetTextLang("الباركود");
                lblPrice.Text = Utility.GetTextLang("سعر البيع");
                lblCurr.Text = Utility.GetTextLang("العملة");
                lblPurPrice.Text = Utility.GetTextLang("سعر الشراء");

                string connectionString = "Provider=PervasiveOLEDB;Data Source=" + Utility.DBName.Trim() + "; Location=" + Utility.ServerName.Trim() + ";User ID=<db-user>;Password=<db-password>";
                con = new OleDbConnection(connectionString);
                con.Open();

                comboCurr.Items.Clear();
                // Currencies are listed in Pos order and trimmed, so SelectCurr can match trimmed
                // text.
                using (OleDbCommand cmd = new OleDbCommand("select Curr from currency order by Pos", con))
                {
                    OleDbDataReader dr = cmd.ExecuteReader();
                    while (dr.Read())
                        comboCurr.Items.Add(dr[0].ToString().Trim());
                    dr.Close();
                }
                // Defaults to the cashier currency. A loaded item later replaces it with its own
                // currency.
                SelectCurr(frmCashier.CashierCurr);

                if (!string.IsNullOrEmpty(selectedStock))
                    LoadStock(selectedStock.Trim());
                // Still true when selectedStock is empty or not found. In that case a fresh id is
                // proposed rather than the requested one, and both prices start at 0.
                if (isNew)
                {
                    txtStockID.Text = NextStockID();
                    txtBarcode.Text = (Barcode ?? "").Trim();
                    txtPrice.Text = "0";
                    txtPurPrice.Text = "0";
                }
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
            finally
            {
                frmCashier.ApplyDialogTheme(this, pnlButtons, btnOk, btnCancel);
                // An existing item's id is locked because the update and the units rows are keyed
                // by it.
                txtStockID.ReadOnly = !isNew;
                ActiveControl = isNew ? (Control)txtStockID : txtName;
            }
        }


        private void SelectCurr(string curr)
        {
            // A currency not in the list falls back to the first entry. An empty list leaves the
            // selection unchanged.
            int i = comboCurr.Items.IndexOf((curr ?? "").Trim());
            if (comboCurr.Items.Count > 0)
                comboCurr.SelectedIndex = i >= 0 ? i : 0;
        }

        /// <summary>Fills the fields from an existing item; an unknown id leaves a new item.</summary>
        private void LoadStock(string stockID)
        {
            // Columns are read by position 0 to 5, so this select list and the dr indexes below
            // must stay in step.
            using (OleDbCommand cmd = new OleDbCommand("select StockID,Name,\"Unit 1\",UPrice1,SP_Curr1,\"B.Price\" from stock where StockID=?", con))
            {
                cmd.Parameters.AddWithValue("@stock", stockID);
                OleDbDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    isNew = false;
                    txtStockID.Text = dr[0].ToString().Trim();
                    txtName.Text = dr[1].ToString().Trim();
                    txtUnit.Text = dr[2].ToString().Trim();
                    txtPrice.Text = dr[3].ToString();
                    SelectCurr(dr[4].ToString());
                    txtPurPrice.Text = dr[5].ToString();
                }
                dr.Close();
            }
            // An unknown id leaves the form as a new item and skips the barcode lookup.
            if (isNew) return;
            // The first unit is the row with PelvalixUnit=0 and num=0, the same filter the save
            // uses. A missing row gives an empty barcode.
            using (OleDbCommand cmd = new OleDbCommand("select Barcode from units where Code=? and PelvalixUnit=0 and num=0", con))
            {
                cmd.Parameters.AddWithValue("@code", stockID);
                object barcode = cmd.ExecuteScalar();
                txtBarcode.Text = barcode == null ? "" : barcode.ToString().Trim();
            }
        }

        /// <summary>The highest item id plus one, or 00000001 for the first item.</summary>
        private string NextStockID()
        {
            using (OleDbCommand cmd = new OleDbCommand("select max(StockID) from stock", con))
            {
                object o = cmd.ExecuteScalar();
                // An empty stock table gives 00000001. Otherwise the highest id goes to
                // Utility.Inc_Code.
                if (o == null || o == DBNull.Value || o.ToString().Trim() == "")
                    return "00000001";
                return Utility.Inc_Code(o.ToString().Trim());
            }
        }

        /// <summary>
        /// OleDb binds parameters by position, not by name. The values must therefore come in the
        /// same order as the ? marks in sql. Execute below works the same way.
        /// </summary>
        private object Scalar(string sql, OleDbTransaction transaction, params object[] values)
        {
            using (OleDbCommand cmd = new OleDbCommand(sql, con))
            {
                cmd.Transaction = transaction;
                foreach (object v in values) cmd.Parameters.AddWithValue("?", v);
                return cmd.ExecuteScalar();
            }
        }

        private int Execute(string sql, OleDbTransaction transaction, params object[] values)
        {
            using (OleDbCommand cmd = new OleDbCommand(sql, con))
            {
                cmd.Transaction = transaction;
                foreach (object v in values) cmd.Parameters.AddWithValue("?", v);
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// A new item gets the one unit given here, with count 1 and this price and currency for
        /// every price class, no item discount, and lastUpdatedate 0, so the download from the
        /// server is not held back by it. An existing item changes its first price class.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            string stockID = txtStockID.Text.Trim();
            string name = txtName.Text.Trim();
            string barcode = txtBarcode.Text.Trim();
            string unit = txtUnit.Text.Trim();
            string curr = comboCurr.Text.Trim();
            double price = 0, purPrice = 0;
            // Id and name are required. Focus goes to the first one that is empty.
            if (stockID == "" || name == "")
            {
                MessageBox.Show(Utility.GetTextLang("يرجى ادخال رقم واسم الصنف"));
                (stockID == "" ? txtStockID : txtName).Focus();
                return;
            }
            // Both prices must parse and be zero or more. Focus goes to the sale price even when
            // only the purchase price is wrong.
            if (!double.TryParse(txtPrice.Text.Trim(), out price) || price < 0 ||
                !double.TryParse(txtPurPrice.Text.Trim(), out purPrice) || purPrice < 0)
            {
                MessageBox.Show(Utility.GetTextLang("يرجى ادخال سعر صحيح"));
                txtPrice.Focus();
                return;
            }
            OleDbTransaction transaction = null;
            try
            {
                if (con.State == ConnectionState.Closed) con.Open();
                transaction = con.BeginTransaction();
                // Only a new item checks for an existing id. An edit writes to its own id.
                if (isNew && Scalar("select StockID from stock where StockID=?", transaction, stockID) != null)
                {
                    transaction.Rollback();
                    transaction = null;
                    MessageBox.Show(Utility.GetTextLang("رقم الصنف موجود مسبقاً"));
                    txtStockID.Focus();
                    return;
                }
                if (barcode != "")
                {
                    // A barcode held by a different item blocks the save. For example, if it
                    // belongs to 00000007 while 00000012 is being saved, the message ends with
                    // 00000007. A barcode already on this item is allowed.
                    object owner = Scalar("select Code from units where Barcode=?", transaction, barcode);
                    if (owner != null && owner.ToString().Trim() != stockID)
                    {
                        transaction.Rollback();
                        transaction = null;
                        MessageBox.Show(Utility.GetTextLang("الباركود معرف لصنف آخر ") + owner.ToString().Trim());
                        txtBarcode.Focus();
                        return;
                    }
                }
                if (isNew)
                {
                    // Binds stockID, name and unit, then twelve copies of the price (SalePrice1-6
                    // and UPrice1-6), six of the currency and the purchase price. Units 2 to 6 are
                    // blank and counts 1 to 6 are 1.
                    Execute("insert into stock (StockID,Name,Father,Type,Discontinued,\"Unit 1\",\"Unit 2\",\"Unit 3\",\"Unit 4\",\"Unit 5\",\"Unit 6\"," +
                        "Count1,Count2,Count3,Count4,Count5,Count6,SalePrice1,SalePrice2,SalePrice3,SalePrice4,SalePrice5,SalePrice6," +
                        "UPrice1,UPrice2,UPrice3,UPrice4,UPrice5,UPrice6,SP_Curr1,SP_Curr2,SP_Curr3,SP_Curr4,SP_Curr5,SP_Curr6,\"B.Price\",haveDiscount,excludedDiscount,\"has expiry\"," +
                        "QntyType,PosPoints,PosPointsr,lastUpdatedate) values (?,?,'',0,0,?,'','','','',''," +
                        "1,1,1,1,1,1,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,0,0,0,0,0,0,0)",
                        transaction, stockID, name, unit, price, price, price, price, price, price, price, price, price, price, price, price,
                        curr, curr, curr, curr, curr, curr, purPrice);
                }
                else
                {
                    // Only the name, unit 1, class 1 prices, currency 1 and purchase price change.
                    // The other price classes keep their values.
                    Execute("update stock set Name=?,\"Unit 1\"=?,SalePrice1=?,UPrice1=?,SP_Curr1=?,\"B.Price\"=? where StockID=?",
                        transaction, name, unit, price, price, curr, purPrice, stockID);
                }
                // Updates the first unit in place. With no such row, a unit is inserted only if a
                // barcode was given. An existing first unit with a blank barcode field gets its
                // barcode set to empty.
                if (Execute("update units set Barcode=?,price=?,Curr=? where Code=? and PelvalixUnit=0 and num=0", transaction, barcode, price, curr, stockID) <= 0
                    && barcode != "")
                {
                    Execute("insert into units (Code,Barcode,price,Curr,PelvalixUnit,num) values (?,?,?,?,0,0)", transaction, stockID, barcode, price, curr);
                }
                transaction.Commit();
                transaction = null;
                // Lets the caller read which item was saved after the form closes.
                selectedStock = stockID;
                isNew = false;
                this.Close();
            }
            catch (Exception ex)
            {
                // Rolls back only a transaction that has not been committed or already rolled
                // back.
                if (transaction != null) transaction.Rollback();
                MessageBox.Show(Utility.GetTextLang("لم يتم حفظ الصنف يرجى مراجعة ملف الأخطاء"));
                Utility.WriteLog(ex.ToString());
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void txt_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter moves to the next control in tab order, and Escape closes the form without
            // saving.
            if (e.KeyCode == Keys.Return)
                this.SelectNextControl((Control)sender, true, true, true, true);
            else if (e.KeyCode == Keys.Escape)
                btnCancel_Click(null, null);
        }

        private void txtPrice_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Control characters such as Backspace pass through unchanged.
            if (char.IsControl(e.KeyChar)) return;
            // Only digits and a single dot are accepted. For example, with "12." already typed, a
            // second '.' is dropped.
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != '.')
                e.Handled = true;
            else if (e.KeyChar == '.' && ((TextBox)sender).Text.IndexOf('.') > -1)
                e.Handled = true;
        }

        private void frmDefineItem_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Releases the connection that Load opened.
            if (con != null) con.Close();
        }
    }
}
