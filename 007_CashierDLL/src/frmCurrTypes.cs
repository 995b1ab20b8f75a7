/*
 * Lets a cashier count one currency by denomination. The caller sets Curr and CurrName, shows the
 * form, and afterwards reads isDone and CurrAmount. On load, the denominations of that currency
 * are read from the currType table into an in-memory DataTable bound to the grid, with Count and
 * Amount starting at zero. Editing a Count cell multiplies it by the hidden denomination Value and
 * writes the product to Amount, while key handlers limit input to digits. OK sums every Amount
 * cell into CurrAmount and closes; Close leaves isDone false.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using Microsoft.Win32;
using System.Security.Principal;
using System.Data.OleDb;
using ZXing;
using Newtonsoft.Json;

namespace CashierDLL
{
    public partial class frmCurrTypes : Form
    {
        /// <summary>
        /// Opened only while the denominations are loaded, and closed again in that method's
        /// finally block.
        /// </summary>
        OleDbConnection con = null;
        /// <summary>
        /// Set by the caller before the form loads. Curr filters the query, and both values are
        /// shown in the disabled text boxes.
        /// </summary>
        public string Curr = "",CurrName="";
        
        /// <summary>
        /// Set when a cell edit begins, so that CellEndEdit recomputes Amount only after a real
        /// edit; it is cleared there.
        /// </summary>
        private bool _grid_list_cellEndEdit = false;
        /// <summary>
        /// Read by the caller after the form closes; it is true only when OK was pressed.
        /// </summary>
        public bool isDone = false;
        /// <summary>
        /// Total counted money. OK adds to the current value rather than resetting it, so the total
        /// starts from whatever the caller left here.
        /// </summary>
        public double CurrAmount = 0;

       
        public frmCurrTypes()
        {
            InitializeComponent();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            isDone = false;
            this.Close();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            isDone = true;
            // TryParse leaves qty at 0 for an empty or non-numeric cell, so such a row adds
            // nothing. For example, Amounts 150 and 40 add 190 to CurrAmount.
            double qty = 0;
            for (int i = 0; i < gridCurrTypes.RowCount; i++)
            {
                double.TryParse(gridCurrTypes.Rows[i].Cells["Amount"].FormattedValue.ToString(), out qty);
                CurrAmount = CurrAmount + qty;
            }
            this.Close();
        }

        private void frmCurrTypes_Load(object sender, EventArgs e)
        {
            try
            {
                frmcurrTypes_Shown();
                
            }
            catch (Exception Ex)
            {
                Utility.WriteLog(Ex.ToString());
            }
            finally
            {
                // Runs even if loading failed, so the theme is applied and the grid gets focus.
                // The cursor is placed on the Count cell of the first row only when at least one
                // row and two columns exist.
                ApplyTheme();
                gridCurrTypes.Focus();
                if (gridCurrTypes.RowCount > 0 && gridCurrTypes.ColumnCount > 1)
                    gridCurrTypes.CurrentCell = gridCurrTypes[1, 0];
            }
        }

        private void ApplyTheme()
        {
            try
            {
                pnlButtons.BackColor = Color.FromArgb(69, 97, 157);
                btnOk.BackColor = Color.FromArgb(69, 97, 157);
                btnCancel.BackColor = Color.FromArgb(69, 97, 157);

                btnOk.ForeColor = Color.White;
                btnCancel.ForeColor = Color.White;

                // Custom colors apply only when DefaultColors is 0; otherwise the fixed blue set
                // above stays.
                if (frmCashier.DefaultColors == 0)
                {
                    // Each entry packs a color with red in the low byte, green in the next byte
                    // and blue in the third. For example, 0x00FF8000 gives red 0, green 128 and
                    // blue 255.
                    int red = (Convert.ToInt32(Utility.Colors[0])) & 0xff;
                    int green = (Convert.ToInt32(Utility.Colors[0]) >> 8) & 0xff;
                    int blue = (Convert.ToInt32(Utility.Colors[0]) >> 16) & 0xff;
                    btnOk.ForeColor = Color.FromArgb(red, green, blue);
                    btnCancel.ForeColor= Color.FromArgb(red, green, blue);
                    // Entry 2 recolors the button strip and buttons, and entry 1 recolors the form
                    // and group box. Each is applied only when greater than zero, so a zero entry
                    // keeps the earlier color.
                    if (Utility.Colors[2] > 0)
                    {
                        red = (Convert.ToInt32(Utility.Colors[2])) & 0xff;
                        green = (Convert.ToInt32(Utility.Colors[2]) >> 8) & 0xff;
                        blue = (Convert.ToInt32(Utility.Colors[2]) >> 16) & 0xff;
                        pnlButtons.BackColor = Color.FromArgb(red, green, blue);
                        btnOk.BackColor= Color.FromArgb(red, green, blue);
                        btnCancel.BackColor= Color.FromArgb(red, green, blue);
                    }
                    if (Utility.Colors[1] > 0)
                    {
                        red = (Convert.ToInt32(Utility.Colors[1])) & 0xff;
                        green = (Convert.ToInt32(Utility.Colors[1]) >> 8) & 0xff;
                        blue = (Convert.ToInt32(Utility.Colors[1]) >> 16) & 0xff;
                        this.BackColor = Color.FromArgb(red, green, blue);
                        groupBox1.BackColor= Color.FromArgb(red, green, blue);
                        
                    }
                }
            }
            catch (Exception Ex)
            {
                Utility.WriteLog(Ex.ToString());
            }
        }

        
        private void frmcurrTypes_Shown()
        {
            try
            {
                // The database and server names come from Utility and are trimmed before being
                // placed in the provider string.
                string strConnect = "Provider=PervasiveOLEDB;Data Source=" + Utility.DBName.Trim() + "; Location=" + Utility.ServerName.Trim() + ";User ID=dbuser;Password=YOUR_DB_PASSWORD";
                con = new OleDbConnection(strConnect);
                con.Open();

                txtCurr.Text = Curr;
                txtCurrName.Text = CurrName;

                // Only rows of the requested currency whose pos is zero or more are listed. A null
                // Curr is sent as an empty string.
                string strSql = "select * from currType where Curr=? and pos >=0";
                using (OleDbCommand cmd = new OleDbCommand(strSql, con))
                {
                    cmd.Parameters.AddWithValue("@Curr", Curr ?? "");
                    OleDbDataReader dr = cmd.ExecuteReader();


                    // Count and Amount are entered by the cashier, while Value holds the
                    // denomination and stays hidden.
                    DataTable dtMain = new DataTable();
                    dtMain.Columns.Add("CurrType");
                    dtMain.Columns.Add("Count", typeof(int));
                    dtMain.Columns.Add("Value", typeof(double));
                    dtMain.Columns.Add("Amount", typeof(double));
                    // Binding generates the grid columns that gridCurrencyProp looks up by name.
                    // That method runs again after the rows are added and the table is rebound.
                    gridCurrTypes.DataSource = dtMain;

                    gridCurrencyProp();


                    while (dr.Read())
                    {
                        DataRow dr1 = dtMain.NewRow();

                        // Columns are read by position: the third is the denomination label and
                        // the fourth is its value. The value must convert to double, or the load
                        // stops and the error is logged.
                        dr1["CurrType"] = dr[2];
                        
                        dr1["Count"] = 0;
                        dr1["Value"] = Convert.ToDouble(dr[3]);
                        dr1["Amount"] = 0;
                        dtMain.Rows.Add(dr1);

                    }

                    dr.Close();
                    gridCurrTypes.DataSource = dtMain;

                    gridCurrencyProp();

                }
               

            }
            catch (Exception Ex)
            {

                Utility.WriteLog(Ex.ToString());
            }
            finally
            {
                // Also reached after a failed Open, since con is assigned before Open is called.
                if (con != null)
                    con.Close();
            }
        }

        private void gridCurrencyProp()
        {
            try
            {
                // Only Count and Amount are editable. Value is hidden, which leaves the label,
                // count and amount columns visible.
                gridCurrTypes.Columns["CurrType"].Width = 210;
                gridCurrTypes.Columns["CurrType"].ReadOnly = true;
                gridCurrTypes.Columns["CurrType"].HeaderText = "الفئة";

                gridCurrTypes.Columns["Count"].Width = 80;
                gridCurrTypes.Columns["Count"].ReadOnly = false;
                gridCurrTypes.Columns["Count"].HeaderText = "العدد";

                gridCurrTypes.Columns["Value"].Width = 80;
                gridCurrTypes.Columns["Value"].ReadOnly = true;
                gridCurrTypes.Columns["Value"].Visible = false;
                gridCurrTypes.Columns["Value"].HeaderText = "";

                gridCurrTypes.Columns["Amount"].Width = 100;
                gridCurrTypes.Columns["Amount"].ReadOnly = false;
                gridCurrTypes.Columns["Amount"].HeaderText = "المبلغ";

                GridProper.SetGridColor(gridCurrTypes, false, true);

            }
            catch (Exception Ex)
            {
                Utility.WriteLog(Ex.ToString());
            }
        }

        private void gridCurrTypes_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            _grid_list_cellEndEdit = true;
        }

        private void gridCurrTypes_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (_grid_list_cellEndEdit)
                {
                    _grid_list_cellEndEdit = false;

                    // Column index 1 is Count, the second column of the table. Edits in other
                    // columns change nothing here.
                    int whichCol = gridCurrTypes.CurrentCell.ColumnIndex;
                    
                    if (whichCol == 1)
                    {
                        
                        
                        // double.Parse throws on an empty Count cell; the catch logs it and Amount
                        // is left unchanged. For example, Count 3 with Value 50 writes 150 to
                        // Amount.
                        double Count = double.Parse(gridCurrTypes.Rows[gridCurrTypes.CurrentRow.Index].Cells["Count"].FormattedValue.ToString());
                        double price = double.Parse(gridCurrTypes.Rows[gridCurrTypes.CurrentRow.Index].Cells["Value"].FormattedValue.ToString());

                        double total = Count * price;

                        gridCurrTypes.Rows[gridCurrTypes.CurrentRow.Index].Cells["Amount"].Value = total.ToString();
                     
                    }
                   
                    
                }
            }
            catch (Exception Ex)
            {
                Utility.WriteLog(Ex.ToString());
            }
        }

        private void gridCurrTypes_KeyDown(object sender, KeyEventArgs e)
        {
            
            // Any key pressed while the last row is current moves focus to the OK button.
            if (gridCurrTypes.CurrentRow != null && gridCurrTypes.CurrentRow.Index == (gridCurrTypes.RowCount - 1))
            {
                btnOk.Focus();
            }
        }

        private void gridCurrTypes_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
                    try
                    {
                        
                    // Hooks Control_Press to the editing text box, so typed characters are
                    // filtered while a cell is being edited.
                    e.Control.KeyPress += new KeyPressEventHandler(Control_Press);

                    }
                    catch (Exception Ex)
                    {
                        Utility.WriteLog(Ex.ToString());
                    }
        }

       private void Control_Press(object sender, System.Windows.Forms.KeyPressEventArgs e)
        { 
            // Inside the editing box only digit keys and Backspace get through.
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != Convert.ToChar(8))
                e.Handled = true; 
         // In the Count column, once the box already holds four characters, any further character
         // other than whitespace, Backspace or Delete is blocked, which caps the count at four
         // digits.
         if (gridCurrTypes.CurrentCell.OwningColumn.Name == "Count")
        if (!Char.IsWhiteSpace(e.KeyChar) && (e.KeyChar != Convert.ToChar(8)) && (e.KeyChar != Convert.ToChar(Keys.Delete)) && ((sender as TextBox).Text.Length > 3))
            {
                e.Handled = true;
            }
        }

        private void gridCurrTypes_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Outside the edit box, printable characters, including the dot, are marked handled at
            // grid level. Control characters such as Enter, Tab and Backspace pass through.
            if (!Char.IsControl(e.KeyChar) || e.KeyChar == '.')
            {
                e.Handled = true;
            }
        }

        private void pnlButtons_Click(object sender, EventArgs e)
        {

        }
    }
}
