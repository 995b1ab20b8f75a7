/*
 * Runs a modal item search for the cashier over an OLE DB connection, listing stock items in
 * gridItems and the units of the current item in gridUnits, and hands picked items back through
 * the public listOfItems, objItem and isDone fields. Load must run first: it fills the selection
 * arrays so that Search can trim every slot. Shown then opens the shared connection, runs the
 * first capped search and sets focus, and FormClosed closes the connection. Search builds one of
 * two queries, by name words or by unit barcode, both limited to items whose group grants the
 * current user's permission bit, and converts each price into the cashier currency through
 * Convert_toCash_curr. Ticking the Select column records items in eight parallel arrays that
 * btnOk_Click turns into Item objects, while a double-click or Return on a row picks one item, or
 * one unit, and closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data;
using System.Diagnostics;
using CampaignsDLL;

namespace CashierDLL
{
    public partial class frmSearchItems : Form
    {
        
        /// <summary>
        /// Most recent Item built by btnOk_Click, DoubleClick or DoubleClickUnits. Each of them
        /// also appends it to listOfItems, so after a multi-select this holds only the last one.
        /// </summary>
        public Item objItem;
        /// <summary>
        /// Set by Search to the same table object that is bound to gridItems.
        /// </summary>
        DataTable dtItems = null;
        /// <summary>
        /// Set by gridItems_RowEnter to the same table object that is bound to gridUnits.
        /// </summary>
        DataTable dtUnits = null;
        /// <summary>
        /// Output for the caller: every confirmed pick appends here, and nothing in this class
        /// clears it.
        /// </summary>
        public List<Item> listOfItems = new List<Item>();
        /// <summary>
        /// Becomes true as soon as any Item is built, so it stays false when the form closes
        /// through btnCancel_Click or Escape without a pick.
        /// </summary>
        public bool isDone = false;
        /// <summary>
        /// Selects which price column set is read: class N reads SalePriceN with its currency
        /// sp_currN. Class 1 is special in the barcode and unit queries, where the price comes from
        /// the per-unit UPrice column instead. The name branch of Search turns 0 into 1 before
        /// reading rows.
        /// </summary>
        public int PriceClass = 1;
        /// <summary>
        /// A value other than 0 also lets DoubleClick and DoubleClickUnits accept a row whose price
        /// is zero or negative.
        /// </summary>
        public int FromAddItem = 0; // if 1 hide select column
        /// <summary>
        /// Opened once in frmSearchItems_Shown and shared by every query here, including the rate
        /// lookups. Search and txtMainStock_Leave reopen it if they find it closed, and FormClosed
        /// closes it.
        /// </summary>
        OleDbConnection con = null;
        /// <summary>
        /// True only for the first search from frmSearchItems_Shown. While it is set, Search stops
        /// after 61 rows even when a name is typed. Editing the code, clicking the search button or
        /// a qualifying name key-up clears it.
        /// </summary>
        bool FromOnInit = false;

        /// <summary>
        /// Eight parallel arrays with one slot per ticked item, where index i in each array
        /// describes the same item. Slots 0 to SelectedCounter - 1 are live and the rest hold empty
        /// values. Capacity is fixed at 2048 and the arrays never grow. frmSearchItems_Load fills
        /// six of them, so the two discount arrays start as nulls, which btnOk_Click maps to empty
        /// strings.
        /// </summary>
        string[] selectedItems  = new string[2048];
        string[] selectedItemsName = new string[2048];
        string[] selectedItemsUnit = new string[2048];
        int[] selectedItemsUnitID= new int[2048];
        double[] selectedItemsPrice = new double[2048];
        string[] selectedItemsBarcode= new string[2048];
        string[] selectedItemsHaveDiscount = new string[2048];
        string[] selectedItemsExcludedDiscount = new string[2048];

        /// <summary>
        /// Count of live slots, which is also the index where gridItems_CellClick writes the next
        /// ticked item.
        /// </summary>
        int SelectedCounter = 0;
        /// <summary>
        /// Set to 1 while a context-menu handler replays gridItems_CellClick for every row. It
        /// shortens the duplicate scan in the tick branch of that handler.
        /// </summary>
        int fromEvent = 0;

        /// <summary>
        /// The designer lays the form out right to left; the English setting flips the whole form
        /// to left to right before it is shown.
        /// </summary>
        public frmSearchItems()
        {
            InitializeComponent();
            if (Utility._systemLanguage == SystemLanguage.English)
            {
                this.RightToLeft = RightToLeft.No;
                RightToLeftLayout = false;
            }
        }
        /// <summary>
        /// Runs before frmSearchItems_Shown, so the arrays hold empty strings before the first
        /// Search calls Trim on each slot, which a null slot would fail. Theme and language are
        /// applied in finally, so they still apply if the loop throws.
        /// </summary>
        private void frmSearchItems_Load(object sender, EventArgs e)
        {
            try
            {
                for (int i = 0; i < 2048; i++)
                {
                    selectedItems[i] = "";
                    selectedItemsName[i] = "";
                    selectedItemsPrice[i] = 0.0;
                    selectedItemsUnit[i] = "";
                    selectedItemsUnitID[i] = 0;
                    selectedItemsBarcode[i] = "";
                }
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
            finally
            {
                ApplyTheme();
                SetLanguage();
            }
        }
        /// <summary>
        /// Opens the connection once the form is on screen, then runs an unfiltered search with
        /// FromOnInit set, so at most 61 rows load. Utility.CursorPos picks the first focused box:
        /// 0 for name, 1 for code, 2 for barcode, while any other value leaves focus where the form
        /// put it. Focus is set in finally, so it happens even if the connection fails.
        /// </summary>
        private void frmSearchItems_Shown(object sender, EventArgs e)
        {
            try
            {
                // Server and database names come from Utility and are trimmed before they go into
                // the OLE DB connection string.
                String strCon = "Provider=PervasiveOLEDB;Data Source=" + Utility.DBName.Trim() + "; Location="
                                            + Utility.ServerName.Trim() + ";User ID=Pelvalix;Password=YOUR_DB_PASSWORD";


                con = new OleDbConnection(strCon);
                con.Open();
                FromOnInit = true;
                Search(0);
                GridItemsProp();
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
            finally
            {
                if (Utility.CursorPos == 0)
                    txtName.Focus();
                else if (Utility.CursorPos == 1)
                    txtCode.Focus();
                else if (Utility.CursorPos == 2)
                    txtBarcode.Focus();
            }  
        }
        /// <summary>
        /// KeyPreview is set on the form, so these keys reach it before the focused control. Return
        /// moves to the next control in tab order, Escape closes without a pick, and F5 runs
        /// Search(1), which lifts the 61-row cap.
        /// </summary>
        private void frmSearchItems_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                SelectNextControl(this.ActiveControl, true, true, true, true);
            else if (e.KeyCode == Keys.Escape)
                this.Close();
            else if (e.KeyCode == Keys.F5)
                Search(1);
            else if (e.KeyCode == Keys.Right)
            {
                // Right steps barcode, price, name, code and Left steps back the other way. Each
                // chain stops at its end, and arrows in other controls change nothing here.
                if (this.ActiveControl == txtBarcode) this.ActiveControl = txtPrice;
                else if (this.ActiveControl == txtPrice) this.ActiveControl = txtName;
                else if (this.ActiveControl == txtName) this.ActiveControl = txtCode;
            }

            else if (e.KeyCode == Keys.Left)
            {
                if (this.ActiveControl == txtCode) this.ActiveControl = txtName;
                else if (this.ActiveControl == txtName) this.ActiveControl = txtPrice;
                else if (this.ActiveControl == txtPrice) this.ActiveControl = txtBarcode;
            }
        }

        /// <summary>
        /// con is null only if frmSearchItems_Shown failed before creating it.
        /// </summary>
        private void frmSearchItems_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (con != null) con.Close();
        }

        /// <summary>
        /// Turns every live selection slot into a new Item, in slot order. For example, with
        /// SelectedCounter 2, two Items are appended and objItem ends as the second. With nothing
        /// ticked it falls back to DoubleClickUnits, which picks the current row of gridUnits. That
        /// method catches its own errors, so the form still closes if no unit row is current.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                for (int i = 0; i < SelectedCounter; i++)
                {
                    objItem = new Item();
                    isDone = true;
                    objItem.Code = selectedItems[i] ?? "";
                    objItem.Name = selectedItemsName[i] ?? "";
                    objItem.Unit = selectedItemsUnit[i] ?? "";
                    objItem.UnitID = selectedItemsUnitID[i];
                    objItem.Price = selectedItemsPrice[i];
                    objItem.Barcode = selectedItemsBarcode[i] ?? "";
                    objItem.HaveDiscount = selectedItemsHaveDiscount[i] ?? "";
                    objItem.ExcludedDiscount = selectedItemsExcludedDiscount[i] ?? "";
                    listOfItems.Add(objItem);
                }

                if (SelectedCounter == 0)
                {
                    DoubleClickUnits();
                }
                
                Close();
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }
        /// <summary>
        /// Closes without touching listOfItems or isDone.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
        private void gridDevices_DoubleClick(object sender, EventArgs e)
        {

        }
        private void txtName_TextChanged(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }
        /// <summary>
        /// Each row is preset to false because gridItems_CellClick toggles the Select value. The
        /// replayed click then flips it to true and records the row. Rows priced at zero or below
        /// show a message each and stay unticked.
        /// </summary>
        private void toolStripSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                for (int i = 0; i < gridItems.RowCount; i++)
                {
                    gridItems.Rows[i].Cells["Select"].Value = false;

                    fromEvent = 1;
                    DataGridViewCellEventArgs x = new DataGridViewCellEventArgs(0, i);
                    gridItems_CellClick(sender, x);
                }
                fromEvent = 0;
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }
        /// <summary>
        /// Mirror of toolStripSelectAll_Click: the preset true is toggled to false by the replayed
        /// click, which removes the row's code from the selection arrays.
        /// </summary>
        private void toolStripUnSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                for (int i = 0; i < gridItems.RowCount; i++)
                {
                    gridItems.Rows[i].Cells["Select"].Value = true;

                    fromEvent = 1;
                    DataGridViewCellEventArgs x = new DataGridViewCellEventArgs(0, i);
                    gridItems_CellClick(sender, x);
                }
                fromEvent = 0;
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }
        /// <summary>
        /// The current value is written back unchanged, so the toggle in gridItems_CellClick
        /// inverts it. A null or unparsable cell reads as false and therefore ends up ticked.
        /// </summary>
        private void toolStripInvertSelection_Click(object sender, EventArgs e)
        {
            try
            {
                bool iss = false;
                for (int i = 0; i < gridItems.RowCount; i++)
                {
                    Boolean.TryParse(gridItems.Rows[i].Cells["Select"].Value?.ToString() ?? "", out iss);

                    if (iss)
                        gridItems.Rows[i].Cells["Select"].Value = true;
                    else
                        gridItems.Rows[i].Cells["Select"].Value = false;

                    fromEvent = 1;
                    DataGridViewCellEventArgs x = new DataGridViewCellEventArgs(0, i);
                    gridItems_CellClick(sender, x);
                }
                fromEvent = 0;
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }

        #region Grid
        private void FillGridItems()
        {

            try
            {
                DataTable dt = new DataTable();
                dt.Columns.Add("Select", typeof(bool));
                dt.Columns.Add("Code", typeof(String));
                dt.Columns.Add("Name", typeof(String));
                dt.Columns.Add("Unit", typeof(String));
                dt.Columns.Add("Price", typeof(Double));
                dt.Columns.Add("HaveDiscount", typeof(String));
                dt.Columns.Add("ExcludedDiscount", typeof(String));
                gridItems.DataSource = dt;
                GridItemsProp();

            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }
        /// <summary>
        /// Column setup is lost whenever DataSource is replaced, because the grid regenerates its
        /// columns from the new table, so Search calls this after each bind. Select is the only
        /// editable column. The two discount columns are hidden but still carry values read into
        /// Item. A missing column name throws; the catch logs it and the remaining settings are
        /// skipped.
        /// </summary>
        private void GridItemsProp()
        {
            try
            {
                gridItems.Columns["Select"].Width = 50;
                gridItems.Columns["Select"].ReadOnly = false;
                gridItems.Columns["Select"].HeaderText = "اختر";
                if (FromAddItem == 1)
                    gridItems.Columns["Select"].Visible = false;
                gridItems.Columns["Code"].Width = 100;
                gridItems.Columns["Code"].ReadOnly = true;
                gridItems.Columns["Code"].HeaderText = "رقم الصنف";
                gridItems.Columns["Name"].Width = 330;
                gridItems.Columns["Name"].ReadOnly = true;
                gridItems.Columns["Name"].HeaderText = "اسم الصنف";
                gridItems.Columns["Unit"].Width = 60;
                gridItems.Columns["Unit"].ReadOnly = true;
                gridItems.Columns["Unit"].HeaderText = "الوحدة";
                gridItems.Columns["Price"].Width = 60;
                gridItems.Columns["Price"].ReadOnly = true;
                gridItems.Columns["Price"].HeaderText = "السعر";
                gridItems.Columns["Barcode"].Width = 170;
                gridItems.Columns["Barcode"].ReadOnly = true;
                gridItems.Columns["Barcode"].HeaderText = "الباركود";
                gridItems.Columns["HaveDiscount"].ReadOnly = true;
                gridItems.Columns["HaveDiscount"].Visible=false;
                gridItems.Columns["HaveDiscount"].HeaderText = "HaveDiscount";
                gridItems.Columns["ExcludedDiscount"].ReadOnly = true;
                gridItems.Columns["ExcludedDiscount"].Visible=false;
                gridItems.Columns["ExcludedDiscount"].HeaderText = "ExcludedDiscount";
                GridProper.SetGridColor(gridItems, false, false);
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }
        private void FillUnitsItems()
        {

            try
            {
                DataTable dt = new DataTable();
                dt.Columns.Add("Unit", typeof(String));
                dt.Columns.Add("UnitRels", typeof(String));
                dt.Columns.Add("Barcode", typeof(String));
                dt.Columns.Add("Price", typeof(Double));
                gridUnits.DataSource = dt;
                GridUnitsProp();

            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }

        /// <summary>
        /// Same role for gridUnits, called after each bind in gridItems_RowEnter. UnitID stays
        /// hidden, and DoubleClickUnits reads it to fill Item.UnitID.
        /// </summary>
        private void GridUnitsProp()
        {
            try
            {
                gridUnits.Columns["Unit"].Width = 150;
                gridUnits.Columns["Unit"].ReadOnly = true;
                gridUnits.Columns["Unit"].HeaderText = "الوحدة";
                gridUnits.Columns["UnitRel"].Width = 150;
                gridUnits.Columns["UnitRel"].ReadOnly = true;
                gridUnits.Columns["UnitRel"].HeaderText = "العلاقة بالرئيسية";
                gridUnits.Columns["Barcode"].Width = 300;
                gridUnits.Columns["Barcode"].ReadOnly = true;
                gridUnits.Columns["Barcode"].HeaderText = "الباركود";
                gridUnits.Columns["Price"].Width = 150;
                gridUnits.Columns["Price"].ReadOnly = true;
                gridUnits.Columns["Price"].HeaderText = "سعر الوحدة";
                gridUnits.Columns["UnitID"].Width = 150;
                gridUnits.Columns["UnitID"].ReadOnly = true;
                gridUnits.Columns["UnitID"].Visible = false;
                gridUnits.Columns["UnitID"].HeaderText = "UnitID";
                
                GridProper.SetGridColor(gridUnits, false, false);
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }
        /// <summary>
        /// English headers and widths for the first five item columns; SetLanguage calls it.
        /// </summary>
        private void GridItemsPropEng()
        {
            try
            {
                gridItems.Columns["Select"].Width = 50;
                gridItems.Columns["Select"].ReadOnly = false;
                gridItems.Columns["Select"].HeaderText = "Select";
                gridItems.Columns["Code"].Width = 100;
                gridItems.Columns["Code"].ReadOnly = true;
                gridItems.Columns["Code"].HeaderText = "Barcode";
                gridItems.Columns["Name"].Width = 200;
                gridItems.Columns["Name"].ReadOnly = true;
                gridItems.Columns["Name"].HeaderText = "Item Name";
                gridItems.Columns["Unit"].Width = 60;
                gridItems.Columns["Unit"].ReadOnly = true;
                gridItems.Columns["Unit"].HeaderText = "Unit";
                gridItems.Columns["Price"].Width = 60;
                gridItems.Columns["Price"].ReadOnly = true;
                gridItems.Columns["Price"].HeaderText = "Unit Price";
                
                GridProper.SetGridColor(gridItems, false, false);
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }

        #endregion

        #region Theme And Language
        /// <summary>
        /// Starts from fixed blue colours. Then, when frmCashier.DefaultColors is 0, it takes
        /// custom colours from Utility.Colors: entry 2 for the button bar and both buttons, entry 1
        /// for the filter panel. Each entry packs red in the low byte, green in the next and blue
        /// in the third, so 0x00FF8040 gives R 64, G 128, B 255. An entry of 0 or below keeps the
        /// fixed colour.
        /// </summary>
        private void ApplyTheme()
        {
            try
            {
                pnlButtons.BackColor = System.Drawing.Color.FromArgb(69, 97, 157);
                btnOk.BackColor = System.Drawing.Color.FromArgb(69, 97, 157);
                btnCancel.BackColor = System.Drawing.Color.FromArgb(69, 97, 157);
                btnOk.ForeColor = System.Drawing.Color.White;
                btnCancel.ForeColor = System.Drawing.Color.White;
                if (frmCashier.DefaultColors == 0)
                {
                    if (Utility.Colors[2] > 0)
                    {
                        int R = Convert.ToInt32(Utility.Colors[2]) & 0xFF;
                        int G = (Convert.ToInt32(Utility.Colors[2]) >> 8) & 0xFF;
                        int B = (Convert.ToInt32(Utility.Colors[2]) >> 16) & 0xFF;
                        pnlButtons.BackColor = System.Drawing.Color.FromArgb(R, G, B);
                        btnOk.BackColor = System.Drawing.Color.FromArgb(R, G, B);
                        btnCancel.BackColor = System.Drawing.Color.FromArgb(R, G, B);
                    }
                    if (Utility.Colors[1] > 0)
                    {
                        int R = Convert.ToInt32(Utility.Colors[1]) & 0xFF;
                        int G = (Convert.ToInt32(Utility.Colors[1]) >> 8) & 0xFF;
                        int B = (Convert.ToInt32(Utility.Colors[1]) >> 16) & 0xFF;
                        pnlFilter.BackColor = System.Drawing.Color.FromArgb(R, G, B);
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }
        /// <summary>
        /// Only English changes anything here; with any other language the designer's Arabic texts
        /// stay.
        /// </summary>
        private void SetLanguage()
        {
            try
            {
                if (Utility._systemLanguage == SystemLanguage.English)
                {
                    this.Text = "Items Search";
                    btnOk.Text = "&OK";
                    btnCancel.Text = "&Exit";
                    toolStripSelectAll.Text = "&Select All";
                    toolStripUnSelectAll.Text = "&Deselect All";
                    toolStripInvertSelection.Text = "&Invert Selection";
                    mnuGrid.RightToLeft = RightToLeft.No;
                    gridItems.RightToLeft = RightToLeft.No;
                    GridItemsPropEng();
                }
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }

        #endregion

        private void gridItems_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
        }
        private void gridItems_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }
        private void pnlButtons_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// A header double-click has RowIndex -1 and is ignored. Otherwise DoubleClick picks the
        /// grid's current row, which the clicked row has already become.
        /// </summary>
        private void gridItems_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;

            this.DoubleClick();
        }

        /// <summary>
        /// Handles clicks on the Select column, which is column 0 because every item table adds it
        /// first. It refuses rows priced at zero or below; otherwise it flips the tick and adds the
        /// item to, or removes it from, the selection arrays. EditedFormattedValue is read because
        /// a checkbox the user just clicked may not have committed to Value yet.
        /// </summary>
        private void gridItems_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex == 0)
            {
                DataGridViewRow row = gridItems.Rows[e.RowIndex];

                double price = 0;

                double.TryParse(gridItems.Rows[e.RowIndex].Cells["Price"].Value.ToString(), out price);

                // A price that fails to parse counts as 0 and is refused the same way, and the row
                // is forced back to unticked.
                if (price <= 0)
                {
                    MessageBox.Show("سعر الصنف المختار غير محدد لن يتم اضافته");
                    row.Cells["Select"].Value = Convert.ToBoolean(0);
                }
                else {
                    string temp =gridItems.Rows[e.RowIndex].Cells["Barcode"].Value?.ToString() ?? "";
                    int ID = -1;
                    row.Cells["Select"].Value = !System.Convert.ToBoolean(row.Cells["Select"].EditedFormattedValue);
                    string iCode = System.Convert.ToString(row.Cells["Code"].Value);
                    string iName = System.Convert.ToString(row.Cells["Name"].Value);
                    string iUnit = System.Convert.ToString(row.Cells["Unit"].Value);
                    double iPrice = System.Convert.ToDouble(row.Cells["Price"].Value);
                    string iBarcode = System.Convert.ToString(row.Cells["Barcode"].Value);
                    string iHaveDiscount = System.Convert.ToString(row.Cells["HaveDiscount"].Value);
                    string iExcludedDiscount = System.Convert.ToString(row.Cells["ExcludedDiscount"].Value);

                    // Ticked: scan for the code so the same item is never stored twice. From a
                    // menu replay the scan stops once i passes the grid row count, so it checks
                    // the first Rows.Count + 1 slots; from a real click it checks all 2048.
                    if (System.Convert.ToBoolean(row.Cells["Select"].Value))
                    {
                        for (int i = 0; i < selectedItems.Length; i++)
                        {
                            if (i > gridItems.Rows.Count && fromEvent == 1)
                            {
                                break;
                            }
                            if (iCode == selectedItems[i])
                            {
                                ID = i;
                                break;
                            }
                        }
                        // Not found, so the item is appended at SelectedCounter. For example, with
                        // three items stored the new one goes to slot 3 and the count becomes 4.
                        // UnitID 0 means the first unit.
                        if (ID < 0)
                        {
                            selectedItems[SelectedCounter] = iCode;
                            selectedItemsName[SelectedCounter] = iName;
                            selectedItemsUnit[SelectedCounter] = iUnit;
                            selectedItemsUnitID[SelectedCounter] = 0;
                            selectedItemsPrice[SelectedCounter] = iPrice;
                            selectedItemsBarcode[SelectedCounter] = iBarcode;
                            selectedItemsHaveDiscount[SelectedCounter] = iHaveDiscount;
                            selectedItemsExcludedDiscount[SelectedCounter] = iExcludedDiscount;
                            SelectedCounter++;
                        }    

                    }
                    else
                    {
                        // Unticked: the scan covers only slots below the grid row count, and it
                        // returns without removing anything if the code is not found there. For
                        // example, with 5 rows shown it checks slots 0 to 4.
                        for (int i = 0; i < selectedItems.Length; i++)
                        {
                            if (i >= gridItems.Rows.Count)
                            {
                                return;
                            }
                            if (iCode == selectedItems[i])
                            {
                                ID = i;
                                break;
                            }
                        }
                        // For example, removing slot 1 of 4 live slots moves slot 3 into slot 1,
                        // clears slot 3 and leaves the count at 3.
                        if (ID >= 0)
                        {
                            // The last live slot moves into the found one, so slots 0 to
                            // SelectedCounter - 1 stay live; the last slot is then cleared.
                            SelectedCounter--;
                            selectedItems[ID] = selectedItems[SelectedCounter];
                            selectedItemsName[ID] = selectedItemsName[SelectedCounter];
                            selectedItemsUnit[ID] = selectedItemsUnit[SelectedCounter];
                            selectedItemsUnitID[ID] = selectedItemsUnitID[SelectedCounter];
                            selectedItemsPrice[ID] = selectedItemsPrice[SelectedCounter];
                            selectedItemsBarcode[ID] = selectedItemsBarcode[SelectedCounter];
                            selectedItemsHaveDiscount[ID] = selectedItemsHaveDiscount[SelectedCounter];
                            selectedItemsExcludedDiscount[ID] = selectedItemsExcludedDiscount[SelectedCounter];
                            selectedItems[SelectedCounter] = "";
                            selectedItemsName[SelectedCounter] = "";
                            selectedItemsUnit[SelectedCounter] = "";
                            selectedItemsUnitID[SelectedCounter] = 0;
                            selectedItemsPrice[SelectedCounter] = 0;
                            selectedItemsBarcode[SelectedCounter] = "";
                            selectedItemsHaveDiscount[SelectedCounter] = "";
                            selectedItemsExcludedDiscount[SelectedCounter] = "";
                        }

                    }
                
                }

               

            }
        }

        /// <summary>
        /// Any edit to the code box ends the initial-search state, so later searches are capped
        /// only when the name box is empty.
        /// </summary>
        private void txtCode_TextChanged(object sender, EventArgs e)
        {
            try
            {
                FromOnInit = false;
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }
        /// <summary>
        /// Rejects every character that takes more than one UTF-8 byte, so only characters 0 to 127
        /// can be typed into the group code.
        /// </summary>
        private void txtMainStock_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (System.Text.Encoding.UTF8.GetByteCount(new char[] { e.KeyChar }) > 1)
                e.Handled = true;
        }
        /// <summary>
        /// Switches the keyboard layout to US English while the group code box has focus.
        /// </summary>
        private void txtMainStock_Enter(object sender, EventArgs e)
        {
            System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("en-US");
            System.Windows.Forms.InputLanguage.CurrentInputLanguage = System.Windows.Forms.InputLanguage.FromCulture(culture);
        }
        /// <summary>
        /// Normalises the typed group code through Utility.adjustCode to width 8, and a result
        /// shorter than 8 clears both group boxes. Otherwise it looks up the group with a contains
        /// match on the code and shows the first row's Name. It clears both boxes when no row is
        /// visible to this user. btnClose_Click calls it directly with null arguments, which it
        /// never reads.
        /// </summary>
        private void txtMainStock_Leave(object sender, EventArgs e)
        {
            try
            {

                string MainStock = txtMainStock.Text;
                MainStock = Utility.adjustCode(MainStock, 8);
                if (MainStock.Length < 8)
                {
                    txtMainName.Text = "";
                    txtMainStock.Text = "";
                    return;
                }
                txtMainStock.Text = MainStock;
                if (con.State == System.Data.ConnectionState.Closed)
                    con.Open();
                // The group must be visible to this user through either mask. As in Search, the
                // permissions2 test shifts UserId by 31.
                string sql1 = "select * from Mstock where \"M.Stock ID\" like ? and (power(2," + (Utility.UserId).ToString() + ") & permissions1=power(2," + (Utility.UserId).ToString() + ") or power(2," + (Utility.UserId - 31).ToString() + ") & permissions2=power(2," + (Utility.UserId - 31).ToString() + "))";
                using (OleDbCommand cmd = new OleDbCommand(sql1, con))
                {
                    cmd.Parameters.AddWithValue("mainstock", "%" + txtMainStock.Text.Trim() + "%");
                    OleDbDataReader oleDbDataReader = cmd.ExecuteReader();
                    if (oleDbDataReader.Read())
                        txtMainName.Text = (oleDbDataReader["Name"]?.ToString() ?? "");
                    else
                    {
                        txtMainName.Text = "";
                        txtMainStock.Text = "";
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }

        #region Search
        /// <summary>
        /// True when the text holds at least one ASCII Latin letter. Search then wraps the name
        /// column in UCASE so that the upper-cased input matches regardless of case.
        /// </summary>
        public static bool HasEnglishCharacter(string input)
        {
            Regex regex = new Regex("[a-zA-Z]");
            return regex.IsMatch(input);
        }

        /// <summary>
        /// Rebuilds gridItems from the database. An empty barcode box runs the name query over
        /// stock; any barcode text runs the unit query over units joined to stock. DisplayAll 1,
        /// passed by F5, lifts the 61-row cap of the name query. Every exception ends in the catch
        /// and is only logged, and rows already added stay in the grid.
        /// </summary>
        private void Search(int DisplayAll = 0)
        {
            try
            {
                int indx = 0;

                // Any text in the barcode box, spaces included, selects the barcode query.
                string barcode = txtBarcode.Text;
                if (!string.IsNullOrEmpty(barcode))
                    indx = 1;


                // Reopens the shared connection if something closed it after frmSearchItems_Shown.
                if (con.State == System.Data.ConnectionState.Closed)
                    con.Open();

                int counter = 0;
                string itemname = txtName.Text.Trim();
                // The language test runs on the trimmed text before it is upper-cased.
                bool iseng = HasEnglishCharacter(itemname);
                itemname = itemname.ToUpper();
                List<OleDbParameter> parameters = new List<OleDbParameter>();
                #region Search Items

                if (indx == 0)
                {
                    String sql = "";
                    // Items with no group (Father empty or eight spaces) always show; others show
                    // only if the group's permission mask has this user's bit. Users below 31 are
                    // tested against permissions1 at bit UserId, and users 31 to 62 against
                    // permissions2 at bit UserId - 31. For example, user 33 needs bit 2, value 4,
                    // in permissions2. Rows with Discontinued 2 or Type 6 or more are left out.
                    if (Utility.UserId < 31)
                        sql = "select s.StockID,s.Name as Name,s.\"Unit 1\",s.\"Unit 2\",s.\"Unit 3\",s.\"Unit 4\",s.\"Unit 5\",s.\"Unit 6\",s.SalePrice1,s.SalePrice2,s.SalePrice3,s.SalePrice4,s.SalePrice5,s.SalePrice6,sp_curr1,sp_curr2,sp_curr3,sp_curr4,sp_curr5,sp_curr6,count1,count2,count3,count4,count5,count6,s.Barcode,s.HaveDiscount,s.ExcludedDiscount from stock s left join mstock m on s.Father=m.\"M.stock ID\" where  s.Discontinued<>2 and s.Type <6 and (s.Father='' or s.Father='        '  or power(2," + (Utility.UserId).ToString() + ") & m.permissions1=power(2," + (Utility.UserId).ToString() + ")) ";
                    else if (Utility.UserId < 63)
                        sql = "select s.StockID,s.Name as Name,s.\"Unit 1\",s.\"Unit 2\",s.\"Unit 3\",s.\"Unit 4\",s.\"Unit 5\",s.\"Unit 6\",s.SalePrice1,s.SalePrice2,s.SalePrice3,s.SalePrice4,s.SalePrice5,s.SalePrice6,sp_curr1,sp_curr2,sp_curr3,sp_curr4,sp_curr5,sp_curr6,count1,count2,count3,count4,count5,count6,s.Barcode,s.HaveDiscount,s.ExcludedDiscount from stock s left join mstock m on s.Father=m.\"M.stock ID\" where  s.Discontinued<>2 and s.Type <6 and (s.Father='' or s.Father='        ' or power(2," + (Utility.UserId-31).ToString() + ") & m.permissions2=power(2," + (Utility.UserId-31).ToString() + ")) ";

                    // Name words are matched separately, each anywhere in the name and in any
                    // order. The first three words get their own LIKE, and the rest are joined
                    // with a trailing space into a fourth. For example, RED TEA BOX 500 gives
                    // %RED%, %TEA%, %BOX% and %500 %. With fewer words the spare patterns are %%
                    // and match any name.
                    string[] myname= itemname.Split( ' ');
                    string myname1 = "";
                    string myname2 = "";
                    string myname3 = "";
                    string morenames = "";


                    if (!string.IsNullOrEmpty(itemname))
                    {
                       
                        for (int i = 0; i < myname.Length; i++)
                        {
                            if (i == 0)
                                myname1 = myname[0];
                            else if (i == 1)
                                myname2 = myname[1];
                            else if (i == 2)
                                myname3 = myname[2];
                            else
                                morenames = morenames + myname[i] + " ";
                        }

                        if (iseng)
                            sql = sql + " and UCASE(s.Name) like ? and UCASE(s.Name) like ? and UCASE(s.Name) like ? and UCASE(s.Name) like ?";
                        else
                            sql = sql + " and (s.Name) like ? and (s.Name) like ? and (s.Name) like ? and (s.Name) like ?";
                        // OLE DB binds ? placeholders by position, so each parameter must be added
                        // in the same order as its clause is appended.
                        parameters.Add(new OleDbParameter("name1", "%" + myname1 + "%"));
                        parameters.Add(new OleDbParameter("name2", "%" + myname2 + "%"));
                        parameters.Add(new OleDbParameter("name3", "%" + myname3 + "%"));
                        parameters.Add(new OleDbParameter("morenames", "%" + morenames + "%"));
                    }

                    if (!string.IsNullOrEmpty(txtCode.Text.Trim()))
                    {
                        sql = sql + "  and s.StockID like ? ";
                        parameters.Add(new OleDbParameter("code", "%" + txtCode.Text.Trim() + "%"));
                    }
                    if (!string.IsNullOrEmpty(txtMainStock.Text.Trim()))
                    {
                        sql = sql + "  and s.Father like ? ";
                        parameters.Add(new OleDbParameter("father", "%" + txtMainStock.Text.Trim() + "%"));
                    }
                    // The price filter is an exact match on the SalePrice column of the current
                    // class; text that fails to parse becomes 0.
                    if (!string.IsNullOrEmpty(txtPrice.Text.Trim()))
                    {
                        string img1 = "SalePrice" + this.PriceClass.ToString();
                        Double price = 0;
                        Double.TryParse(txtPrice.Text, out price);
                        sql = sql + "  and s." + img1 + " = " + price.ToString() + "";
                    }

                    sql = sql + " order by s.stockid";

                    using (OleDbCommand cmd = new OleDbCommand(sql, con))
                    {
                        cmd.Parameters.AddRange(parameters.ToArray());
                        DataTable dt = new DataTable();
                        // Select is added first so it becomes column 0, the column
                        // gridItems_CellClick listens to. The empty table is bound before the
                        // query runs, so the grid shows its columns even if the query fails.
                        dt.Columns.Add("Select", typeof(bool));
                        dt.Columns.Add("Code", typeof(String));
                        dt.Columns.Add("Name", typeof(String));
                        dt.Columns.Add("Unit", typeof(String));
                        dt.Columns.Add("Price", typeof(Double));
                        dt.Columns.Add("Barcode", typeof(String));
                        dt.Columns.Add("HaveDiscount", typeof(String));
                        dt.Columns.Add("ExcludedDiscount", typeof(String));
                        int ID = -1;
                        gridItems.DataSource = dt;
                        GridItemsProp();
                        OleDbDataReader oleDbDataReader = cmd.ExecuteReader();
                        // A PriceClass of 0 is treated as 1 from here on, and the change sticks
                        // for later searches.
                        if (this.PriceClass == 0)
                            this.PriceClass = 1;

                        string pcls = "SalePrice" + this.PriceClass.ToString();
                        while (oleDbDataReader.Read())
                        {
                            // Row cap: unless DisplayAll is 1, a search in the initial state or
                            // with an empty name stops once 61 rows are in. counter is checked
                            // before each row is added, so rows at counts 0 to 60 are kept.
                            if (DisplayAll == 0 && ((FromOnInit || (itemname == "") || (itemname == null)) && counter > 60))
                            {
                                break;
                            }
                            DataRow dr = dt.NewRow();
                            ID = -1;
                            dr["Code"] = (oleDbDataReader["StockID"]?.ToString() ?? "").Trim();
                            // Rows already in the selection arrays come back ticked, so ticks
                            // survive a new search. Each row scans all 2048 slots, relying on Load
                            // having replaced nulls with empty strings.
                            int maxsel = selectedItems.Length;
                            for (int i = 0; i < maxsel; i++)
                            {
                                if (((oleDbDataReader["StockID"]?.ToString() ?? "").Trim() == selectedItems[i].Trim()))
                                {
                                    ID = i;
                                    break;
                                }
                            }
                            if (ID >= 0)
                                dr["Select"] = 1;
                            else
                                dr["Select"] = 0;
                            dr["Name"] = (oleDbDataReader["Name"]?.ToString() ?? "").Trim();
                            dr["Unit"] = (oleDbDataReader["Unit 1"]?.ToString() ?? "").Trim();
                            double a = 0;
                            // Both branches read SalePriceN with sp_currN, where N is 1 for class
                            // 1. The amount is converted to the cashier currency. An empty or
                            // non-numeric price makes double.Parse throw, which ends the search.
                            if (this.PriceClass == 1)
                            {
                                a = Convert_toCash_curr(double.Parse(oleDbDataReader[pcls].ToString()), oleDbDataReader["sp_curr1"].ToString());

                            }
                            else
                            {
                                string pcls1 = "SalePrice" + this.PriceClass.ToString();
                                string pcls2 = "sp_curr" + this.PriceClass.ToString();
                                a = Convert_toCash_curr(double.Parse(oleDbDataReader[pcls1].ToString()), oleDbDataReader[pcls2].ToString());
                                string pcls3 = "count" + this.PriceClass.ToString();
                            }

                            dr["Price"] = a;

                            dr["Barcode"] = (oleDbDataReader["Barcode"]?.ToString() ?? "").Trim();
                            dr["HaveDiscount"] = (oleDbDataReader["HaveDiscount"]?.ToString() ?? "").Trim();
                            dr["ExcludedDiscount"] = (oleDbDataReader["ExcludedDiscount"]?.ToString() ?? "").Trim();
                            dt.Rows.Add(dr);

                            counter++;

                        }
                        oleDbDataReader.Close();
                        gridItems.DataSource = dt;
                        dtItems = dt;
                        GridItemsProp();

                    }
                }  
               
            #endregion

                else if (indx == 1)
                {
                    // A barcode of only spaces picks this branch but stops here, before the grid
                    // is rebound, so the earlier results stay.
                    if (string.IsNullOrEmpty(txtBarcode.Text.Trim()))
                        return;

                    string img = "SalePrice" + this.PriceClass.ToString();
                    string sql = "";
                    // Same visibility rule as the name query, applied to stock rows reached
                    // through their units.
                    if (Utility.UserId < 31)
                        sql = "select u.*,s.StockID,s.Name as Name,s.\"Unit 1\",s.\"Unit 2\",s.\"Unit 3\",s.\"Unit 4\",s.\"Unit 5\",s.\"Unit 6\",s.SalePrice1,s.SalePrice2,s.SalePrice3,s.SalePrice4,s.SalePrice5,s.SalePrice6,s.UPrice1,s.UPrice2,s.UPrice3,s.UPrice4,s.UPrice5,s.UPrice6,s.SP_Curr1,s.SP_Curr2,s.SP_Curr3,s.SP_Curr4,s.SP_Curr5,s.SP_Curr6,s.Barcode,s.HaveDiscount,s.ExcludedDiscount from units u inner join stock s on s.StockID=u.Code left join mstock m on s.Father=m.\"M.stock ID\" where s.Discontinued<>2 and s.Type <6 and (s.Father='' or s.Father='        '  or power(2," + (Utility.UserId).ToString() + ") & m.permissions1=power(2," + (Utility.UserId).ToString() + ") )";
                    else if (Utility.UserId < 63)
                        sql = "select u.*,s.StockID,s.Name as Name,s.\"Unit 1\",s.\"Unit 2\",s.\"Unit 3\",s.\"Unit 4\",s.\"Unit 5\",s.\"Unit 6\",s.SalePrice1,s.SalePrice2,s.SalePrice3,s.SalePrice4,s.SalePrice5,s.SalePrice6,s.UPrice1,s.UPrice2,s.UPrice3,s.UPrice4,s.UPrice5,s.UPrice6,s.SP_Curr1,s.SP_Curr2,s.SP_Curr3,s.SP_Curr4,s.SP_Curr5,s.SP_Curr6,s.Barcode,s.HaveDiscount,s.ExcludedDiscount from units u inner join stock s on s.StockID=u.Code left join mstock m on s.Father=m.\"M.stock ID\" where s.Discontinued<>2 and s.Type <6 and (s.Father='' or s.Father='        '  or power(2," + (Utility.UserId - 31).ToString() + ") & m.permissions2=power(2," + (Utility.UserId - 31).ToString() + "))";

                    // Here the whole name is one LIKE pattern, so its words must appear together
                    // and in this order.
                    if (!string.IsNullOrEmpty(itemname))
                    {
                        if (iseng)
                            sql = sql + " and UCASE(s.Name) like ?";
                        else
                            sql = sql + " and (s.Name) like ?";
                        parameters.Add(new OleDbParameter("name", "%" + itemname + "%"));
                    }

                    if (!string.IsNullOrEmpty(txtCode.Text.Trim()))
                    {
                        sql = sql + "  and s.StockID like ? ";
                        parameters.Add(new OleDbParameter("code", "%" + txtCode.Text.Trim() + "%"));
                    }
                    if (!string.IsNullOrEmpty(txtMainStock.Text.Trim()))
                    {
                        sql = sql + "  and s.father like ? ";
                        parameters.Add(new OleDbParameter("father", "%" + txtMainStock.Text.Trim() + "%"));
                    }
                    if (!string.IsNullOrEmpty(barcode))
                    {
                        // Contains match on the unit barcode, so a partial barcode can find
                        // several units of several items.
                        sql = sql + "  and u.barcode like ? ";
                        parameters.Add(new OleDbParameter("barcode", "%" + barcode + "%"));
                    }

                    if (!string.IsNullOrEmpty(txtPrice.Text.Trim()))
                    {

                        Double price = 0;
                        Double.TryParse(txtPrice.Text, out price);
                        sql = sql + "  and s." + img + " = " + price.ToString() + "";
                       
                    }

                    sql = sql + " order by s.stockid";

                    // The finished statement is written to the log before it runs.
                    Utility.WriteLog(sql);



                    using (OleDbCommand cmd = new OleDbCommand(sql, con))
                    {
                        cmd.Parameters.AddRange(parameters.ToArray());
                        DataTable dt = new DataTable();
                        dt.Columns.Add("Select", typeof(bool));
                        dt.Columns.Add("Code", typeof(String));
                        dt.Columns.Add("Name", typeof(String));
                        dt.Columns.Add("Unit", typeof(String));
                        dt.Columns.Add("Price", typeof(Double));
                        dt.Columns.Add("Barcode", typeof(String));
                        dt.Columns.Add("HaveDiscount", typeof(String));
                        dt.Columns.Add("ExcludedDiscount", typeof(String));
                        gridItems.DataSource = dt;
                        GridItemsProp();
                        int exist = 0;
                        OleDbDataReader oleDbDataReader = cmd.ExecuteReader();
                        // The query returns one row per matching unit, so an item can come back
                        // several times; only its first unit row is kept, and this branch has no
                        // row cap. The check walks the gridItems rows, which mirror dt because dt
                        // is the bound table.
                        while (oleDbDataReader.Read())
                        {
                            exist = 0;
                            for (int i = 0; i < dt.Rows.Count; i++)
                            {
                                if (oleDbDataReader["stockID"].ToString() == gridItems.Rows[i].Cells["Code"].Value.ToString())
                                {
                                    exist = 1;
                                    break;
                                }
                            }
                            if (exist == 1)
                            {
                                //Found a code duplicate row
                            }
                            else
                            {
                                
                                DataRow dr = dt.NewRow();
                                dr["Code"] = (oleDbDataReader["stockID"]?.ToString() ?? "").Trim();
                                dr["Name"] = (oleDbDataReader["Name"]?.ToString() ?? "").Trim();
                                dr["Unit"] = (oleDbDataReader["Unit 1"]?.ToString() ?? "").Trim();
                                double a = 0;

                                if (this.PriceClass == 1)
                                {
                                    // PelvalixUnit is zero-based, so adding 1 picks the price column
                                    // for that unit. For example, PelvalixUnit 2 reads UPrice3. The
                                    // currency comes from the unit row's Curr column.
                                    int xx = int.Parse(oleDbDataReader["PelvalixUnit"].ToString()) + 1;
                                    string pcls1 = "uprice"+xx.ToString();
                                    a = Convert_toCash_curr(double.Parse(oleDbDataReader[pcls1].ToString()), oleDbDataReader["Curr"].ToString());

                                }
                                else
                                {
                                    // Other classes ignore the unit and read SalePriceN with
                                    // sp_currN, which is the same price for every unit of the
                                    // item.
                                    int xx = this.PriceClass ;
                                    string pcls = "saleprice" + xx.ToString();
                                    a = Convert_toCash_curr(double.Parse(oleDbDataReader[pcls].ToString()), oleDbDataReader["sp_curr" + xx.ToString()].ToString());
                                    int xx1 = int.Parse(oleDbDataReader["PelvalixUnit"].ToString()) + 1;
                                    string pcls3 = "count" + xx1.ToString();
                                }

                                dr["Price"] = a;
                                dr["Barcode"] = (oleDbDataReader["Barcode"]?.ToString() ?? "").Trim();
                                dr["HaveDiscount"] = (oleDbDataReader["HaveDiscount"]?.ToString() ?? "").Trim();
                                dr["ExcludedDiscount"] = (oleDbDataReader["ExcludedDiscount"]?.ToString() ?? "").Trim();
                                dt.Rows.Add(dr);
                                
                            }

                        }
                        oleDbDataReader.Close();
                        gridItems.DataSource = dt;
                        dtItems = dt;
                        GridItemsProp();

                    }
                }
                
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }
        /// <summary>
        /// Converts an amount from curr into frmCashier.CashierCurr, taking the newest Rate for a
        /// currency from rates. The arithmetic treats a rate as base-currency units per one unit of
        /// that currency. With no rates row the rate stays 1, while a row that fails to parse gives
        /// 0. Each call runs up to two queries, and Search calls it for every grid row.
        /// </summary>
        private double Convert_toCash_curr(double amount, string curr)
        {
            double rate = 1;
            // Same currency: the amount is returned with no lookup.
            if (frmCashier.CashierCurr == curr) return amount;
            else if (frmCashier.CashierCurr == frmCashier.Base_Curr)
            {
                // The cashier works in the base currency, so the amount is multiplied by the item
                // currency's rate. For example, 10 at rate 1500 gives 15000.
                string sql = "select Rate from rates where currency=? order by date desc";
                using (OleDbCommand cmd = new OleDbCommand(sql, con))
                {
                    cmd.Parameters.AddWithValue("currency", curr ?? "");
                    OleDbDataReader oleDbDataReader = cmd.ExecuteReader();
                    if (oleDbDataReader.Read())
                    {
                        Double.TryParse(oleDbDataReader[0].ToString(), out rate);

                    }
                    oleDbDataReader.Close();
                }
                return amount * rate;
            }
            else if (curr == frmCashier.Base_Curr)
            {
                // The item is priced in the base currency, so the amount is divided by the cashier
                // currency's rate; 15000 at rate 1500 gives 10.
                string sql = "select Rate from rates where currency=? order by date desc";
                using (OleDbCommand cmd = new OleDbCommand(sql, con))
                {
                    cmd.Parameters.AddWithValue("currency", frmCashier.CashierCurr ?? "");
                    OleDbDataReader oleDbDataReader = cmd.ExecuteReader();
                    if (oleDbDataReader.Read())
                    {
                        Double.TryParse(oleDbDataReader[0].ToString(), out rate);

                    }
                    oleDbDataReader.Close();
                }
                return amount / rate;
            }
            else
            {
                // Neither side is the base currency, so the conversion goes through base: multiply
                // by the item rate, then divide by the cashier rate. For example, 10 at item rate
                // 1600 with cashier rate 1500 gives about 10.67.
                string sql = "select Rate from rates where currency=? order by date desc";
                using (OleDbCommand cmd = new OleDbCommand(sql, con))
                {
                    cmd.Parameters.AddWithValue("currency", curr ?? "");
                    OleDbDataReader oleDbDataReader = cmd.ExecuteReader();
                    if (oleDbDataReader.Read())
                    {
                        Double.TryParse(oleDbDataReader[0].ToString(), out rate);

                    }
                    oleDbDataReader.Close();
                }
                amount = amount * rate;
                sql = "select Rate from rates where currency=? order by date desc";
                using (OleDbCommand cmd = new OleDbCommand(sql, con))
                {
                    cmd.Parameters.AddWithValue("currency", frmCashier.CashierCurr ?? "");
                    OleDbDataReader oleDbDataReader = cmd.ExecuteReader();
                    if (oleDbDataReader.Read())
                    {
                        Double.TryParse(oleDbDataReader[0].ToString(), out rate);

                    }
                    oleDbDataReader.Close();
                }
                return amount / rate;

            }

        }
        #endregion

        /// <summary>
        /// The search button clears the initial-search state and runs the capped search; only F5
        /// lifts the cap.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            FromOnInit = false;
            Search(0); 
        }

        private void txtName_KeyPress(object sender, KeyPressEventArgs e)
        {
            
        }

        /// <summary>
        /// Live search: it runs once the trimmed name is longer than 3 characters, or on Return or
        /// Space at any length. Backspace never searches, so deleting text keeps the current rows.
        /// For example, typing ab then Space searches for AB.
        /// </summary>
        private void txtName_KeyUp(object sender, KeyEventArgs e)
        {
            if (string.IsNullOrEmpty(txtName.Text.Trim()))
                return;
            if (txtName.Text.Trim().Length > 3 || e.KeyCode == Keys.Return || e.KeyCode == Keys.Space)
            {
                FromOnInit = false;
                if (e.KeyCode == Keys.Back && !string.IsNullOrEmpty(txtName.Text.Trim()))
                    return;
                Search(0); 
            }
        }

        /// <summary>
        /// Opens the group picker modally, copies its chosen code, then runs the check in
        /// txtMainStock_Leave, which fills the group name or clears both boxes.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            frmSearchMainStock frmSearchMainStock = new frmSearchMainStock(Utility.ServerName, Utility.DBName);
            frmSearchMainStock.ShowDialog();
            txtMainStock.Text = frmSearchMainStock.MainStock;
            txtMainStock_Leave(null, null);
        }

        private void txtCode_KeyUp(object sender, KeyEventArgs e)
        {
            
        }

        /// <summary>
        /// Return moves to the name box, and it searches when a code is typed.
        /// </summary>
        private void txtCode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                txtName.Focus();
                if (!string.IsNullOrEmpty(txtCode.Text))
                    Search(0);

            }
        }

        /// <summary>
        /// Return searches when a name is typed and moves on to the barcode box; Down moves into
        /// the result grid.
        /// </summary>
        private void txtName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (!string.IsNullOrEmpty(txtName.Text))
                {
                    Search(0);
                    
                }
                txtBarcode.Focus();

            }
            if (e.KeyCode == Keys.Down)
            {
                gridItems.Focus();
            }
        }

        private void mnuGrid_Opening(object sender, CancelEventArgs e)
        {

        }

        private void txtMainStock_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtMainName_TextChanged(object sender, EventArgs e)
        {

        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        private void pnlFilter_Click(object sender, EventArgs e)
        {

        }

        private void gridItems_RowLeave(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Reloads gridUnits for each row entered in gridItems, which keeps the units grid in step
        /// with the item that DoubleClickUnits combines it with. The pattern has only a leading
        /// wildcard, so units whose Code ends with the row's code also match. Units come back
        /// ordered by shamelunit, then num.
        /// </summary>
        private void gridItems_RowEnter(object sender, DataGridViewCellEventArgs e)
        {

            try
            {
                string Code = gridItems.Rows[e.RowIndex].Cells["Code"].FormattedValue.ToString();


                string sql = @"select u.*,s.""unit 1"",s.""unit 2"",s.""unit 3"",s.""unit 4"",s.""unit 5"",s.""Unit 1"",s.SalePrice1,s.SalePrice2,s.SalePrice3,s.SalePrice4,s.SalePrice5,s.SalePrice6,s.UPrice1,s.UPrice2,s.UPrice3,s.UPrice4,s.UPrice5,s.UPrice6,s.""unit 6"",s.Count1,s.Count2,s.Count3,s.Count4,s.Count5,s.Count6,s.SP_Curr1,s.SP_Curr2,s.SP_Curr3,s.SP_Curr4,s.SP_Curr5,s.SP_Curr6 from Units u  inner join stock s on s.StockID=u.Code where u.Code like ? order by u.shamelunit,u.num ";
                Debug.Print(sql);
                using (OleDbCommand cmd = new OleDbCommand(sql, con))
                {
                    cmd.Parameters.AddWithValue("code", "%" + Code);
                    DataTable dt = new DataTable();
                    dt.Columns.Add("Unit", typeof(String));
                    dt.Columns.Add("UnitRel", typeof(String));
                    dt.Columns.Add("Barcode", typeof(String));
                    dt.Columns.Add("Price", typeof(Double));
                    dt.Columns.Add("UnitID", typeof(int));
                    gridUnits.DataSource = dt;
                    GridUnitsProp();
                    OleDbDataReader oleDbDataReader = cmd.ExecuteReader();
                    string pcls = "SalePrice" + this.PriceClass.ToString();

                    while (oleDbDataReader.Read()) {
                        
                        // PelvalixUnit goes from zero-based to one-based here. It then names the
                        // columns "unit N" and "CountN". For example, PelvalixUnit 1 reads "unit 2"
                        // and Count2.
                        int PelvalixUnit = int.Parse((oleDbDataReader["PelvalixUnit"]?.ToString() ?? "").Trim());
                        PelvalixUnit++;
                        string unit = "unit " + PelvalixUnit.ToString();
                        string UnitRel = "Count" + PelvalixUnit.ToString();
                        DataRow dr = dt.NewRow();
                        dr["Unit"] = (oleDbDataReader[unit]?.ToString() ?? "").Trim();
                        dr["UnitRel"] = (oleDbDataReader[UnitRel]?.ToString() ?? "").Trim();
                        dr["Barcode"] = (oleDbDataReader["Barcode"]?.ToString() ?? "").Trim();
                        double a = 0;

                        // Class 1 reads UPriceN of this unit with the unit row's curr. Other
                        // classes read SalePriceK with sp_currK and, for any unit past the first,
                        // multiply by CountK, where K is the price class. For example, class 3
                        // with SalePrice3 4 and Count3 12 gives 48 on the second unit.
                        if (this.PriceClass == 1)
                        {
                            int xx = int.Parse(oleDbDataReader["PelvalixUnit"].ToString()) + 1;
                            string pcls1 = "uprice" + xx.ToString();
                            a = Convert_toCash_curr(double.Parse(oleDbDataReader[pcls1].ToString()), oleDbDataReader["curr"].ToString());

                        }
                        else
                        {
                            string pcls1 = "SalePrice" + this.PriceClass.ToString();
                            string pcls2 = "sp_curr" + this.PriceClass.ToString();
                            a = Convert_toCash_curr(double.Parse(oleDbDataReader[pcls1].ToString()), oleDbDataReader[pcls2].ToString());
                            string pcls3 = "count" + this.PriceClass.ToString();
                            if (PelvalixUnit > 1)
                                a *= int.Parse(oleDbDataReader[pcls3].ToString());
                        }

                        dr["Price"] = a;
                        
                        // UnitID keeps the raw zero-based PelvalixUnit. DoubleClickUnits casts this
                        // cell straight to int.
                        dr["UnitID"] = (oleDbDataReader["PelvalixUnit"]?.ToString() ?? "").Trim();
                        dt.Rows.Add(dr);

                    }
                    oleDbDataReader.Close();
                    gridUnits.DataSource = dt;
                    dtUnits = dt;
                }
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }


        /// <summary>
        /// A header double-click is ignored. The form closes after DoubleClickUnits even when that
        /// method refused a zero price and added nothing.
        /// </summary>
        private void gridUnits_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;

            this.DoubleClickUnits();
            this.Close();
         }

        /// <summary>
        /// Builds one Item that mixes both grids: code, name and discount flags come from the
        /// current gridItems row; unit, UnitID, price and barcode come from the current gridUnits
        /// row. This works only because gridItems_RowEnter loads gridUnits for that item. A price
        /// of zero or less is refused unless FromAddItem is set, and a missing current row throws
        /// into the catch, which logs it.
        /// </summary>
        private void DoubleClickUnits()
        {
            try
            {
                double price = 0;

                // An empty price cell parses to 0 and is refused like a missing price.
                double.TryParse(gridUnits.Rows[gridUnits.CurrentRow.Index].Cells["Price"].Value.ToString(), out price);

                if (price <= 0 && this.FromAddItem == 0)
                {
                    MessageBox.Show("سعر الصنف المختار غير محدد لا يمكن اختياره");
                    return;
                }
                string temp = gridUnits.Rows[gridUnits.CurrentRow.Index].Cells["Barcode"].Value?.ToString() ?? "";
                objItem = new Item();
                isDone = true;
                objItem.Code = gridItems.Rows[gridItems.CurrentRow.Index].Cells["Code"].Value?.ToString() ?? "";
                objItem.Name = gridItems.Rows[gridItems.CurrentRow.Index].Cells["Name"].Value?.ToString() ?? "";
                objItem.Unit = gridUnits.Rows[gridUnits.CurrentRow.Index].Cells["Unit"].Value?.ToString() ?? "";
                // UnitID is an int column and Price a double column, so these unboxing casts match
                // the stored types.
                objItem.UnitID = (int)gridUnits.Rows[gridUnits.CurrentRow.Index].Cells["UnitID"].Value;
                objItem.Price = (double)gridUnits.Rows[gridUnits.CurrentRow.Index].Cells["Price"].Value;
                objItem.Barcode = gridUnits.Rows[gridUnits.CurrentRow.Index].Cells["Barcode"].Value?.ToString() ?? "";
                objItem.HaveDiscount = gridItems.Rows[gridItems.CurrentRow.Index].Cells["HaveDiscount"].Value?.ToString() ?? "";
                objItem.ExcludedDiscount = gridItems.Rows[gridItems.CurrentRow.Index].Cells["ExcludedDiscount"].Value?.ToString() ?? "";
                listOfItems.Add(objItem);
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }

        /// <summary>
        /// Single pick from gridItems alone, always with UnitID 0 (the first unit) and the item's
        /// listed price. On success it closes the form itself; a refused zero price shows a message
        /// and leaves the form open.
        /// </summary>
        private void DoubleClick()
        {
            try
            {
                double price = 0;

                double.TryParse(gridItems.Rows[gridItems.CurrentRow.Index].Cells["Price"].Value.ToString(), out price);
                if (price <= 0 && this.FromAddItem == 0)
                {
                    MessageBox.Show("سعر الصنف المختار غير محدد لا يمكن اختياره");
                    return;
                }
                string temp = gridItems.Rows[gridItems.CurrentRow.Index].Cells["Barcode"].Value?.ToString() ?? "";
                objItem = new Item();
                isDone = true;
                objItem.Code = gridItems.Rows[gridItems.CurrentRow.Index].Cells["Code"].Value?.ToString() ?? "";
                objItem.Name = gridItems.Rows[gridItems.CurrentRow.Index].Cells["Name"].Value?.ToString() ?? "";
                objItem.Unit = gridItems.Rows[gridItems.CurrentRow.Index].Cells["Unit"].Value?.ToString() ?? "";
                objItem.UnitID = 0;
                objItem.Price = (double)gridItems.Rows[gridItems.CurrentRow.Index].Cells["Price"].Value;
                objItem.Barcode = gridItems.Rows[gridItems.CurrentRow.Index].Cells["Barcode"].Value?.ToString() ?? "";
                objItem.HaveDiscount = gridItems.Rows[gridItems.CurrentRow.Index].Cells["HaveDiscount"].Value?.ToString() ?? "";
                objItem.ExcludedDiscount = gridItems.Rows[gridItems.CurrentRow.Index].Cells["ExcludedDiscount"].Value?.ToString() ?? "";
                listOfItems.Add(objItem);
               this.Close();
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }

        /// <summary>
        /// The code and barcode boxes switch the keyboard to US English, and the name box switches
        /// it to the Arabic (Saudi Arabia) culture.
        /// </summary>
        private void txtCode_Enter(object sender, EventArgs e)
        {
            System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("en-US");
            System.Windows.Forms.InputLanguage.CurrentInputLanguage = System.Windows.Forms.InputLanguage.FromCulture(culture);
        }

        private void txtName_Enter(object sender, EventArgs e)
        {
            System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("ar-sa");
            System.Windows.Forms.InputLanguage.CurrentInputLanguage = System.Windows.Forms.InputLanguage.FromCulture(culture);
        }


        /// <summary>
        /// Leaving the barcode box always searches; with the box empty, that is the name query.
        /// </summary>
        private void txtBarcode_Leave(object sender, EventArgs e)
        {
            Search(0); 
        }

        private void txtBarcode_Enter(object sender, EventArgs e)
        {
            System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("en-US");
            System.Windows.Forms.InputLanguage.CurrentInputLanguage = System.Windows.Forms.InputLanguage.FromCulture(culture); 
        }



        /// <summary>
        /// Return runs the search and moves into the grid, where another Return picks the current
        /// row.
        /// </summary>
        private void txtBarcode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return )
            {
                Search(0);
                gridItems.Focus();
                
            }
        }

        /// <summary>
        /// Return on a row with a code picks it through DoubleClick; an empty grid has no current
        /// row and is ignored.
        /// </summary>
        private void gridItems_KeyDown(object sender, KeyEventArgs e)
        {
            if (gridItems.CurrentRow == null)
                return;
            string Code = gridItems.Rows[gridItems.CurrentRow.Index].Cells["Code"].FormattedValue.ToString();
            if (e.KeyCode == Keys.Return && !string.IsNullOrEmpty(Code)) 
                DoubleClick();
        }

        /// <summary>
        /// Return with a price typed runs the search and moves into the grid.
        /// </summary>
        private void txtPrice_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && !string.IsNullOrEmpty(txtPrice.Text))
            {
                Search(0);
                gridItems.Focus();
            }
        }

        private void txtPrice_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Allows digits, control keys such as Backspace, and the point, and drops every other
            // character. For example, 12.5 can be typed but a second point cannot.
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && (e.KeyChar != '.'))
            {
                e.Handled = true;
            }
            // only allow one decimal point
            if (e.KeyChar == '.' && (sender as TextBox).Text.IndexOf('.') > -1)
            {
                e.Handled = true;
            }
        }
    }
}
