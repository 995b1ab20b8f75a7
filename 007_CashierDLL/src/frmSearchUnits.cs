/*
 * Shows up to six selling units of one stock item and returns the unit the user picks through
 * public fields. The host sets Stock and then shows the form. frmSearchUnits_Load is wired to both
 * Load and Shown, so it runs twice: it reads the item's unit, count and price columns over OleDb
 * into a four-column table, binds that table to the grid, and then applies colors and language. OK
 * or a double-click copies the current row into unitID, unitName, unitRels and unitPrice, sets
 * isDone and closes. The fields stay at their defaults when the user exits without choosing.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;

namespace CashierDLL
{
    public partial class frmSearchUnits : Form
    {
        /// <summary>
        /// Becomes true only when a row with a non-blank unit name is accepted. Callers should
        /// check it before reading the unit fields.
        /// </summary>
        public bool isDone = false;
        /// <summary>
        /// Input: the stockID to look up. Blank or whitespace loads nothing, and the grid stays
        /// without columns.
        /// </summary>
        public string Stock = "";
        public string unitName = "";
        /// <summary>
        /// Zero-based slot index of the chosen unit, "0" to "5", taken from the grid cell's
        /// formatted text.
        /// </summary>
        public string unitID = "";
        public string unitRels = "";
        public string unitPrice = "";

        public frmSearchUnits()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Errors from loading are logged and swallowed. Theme and language are still applied in
        /// finally, so the buttons get styled even when the query fails.
        /// </summary>
        private void frmSearchUnits_Load(object sender, EventArgs e)
        {
            try
            {
                frmSearchUnits_Shown();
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
        /// Blank Stock returns before any DataSource is set. In that case gridUnitsPropEng, called
        /// later by SetLanguage in English mode, hits missing columns, and that error is logged.
        /// </summary>
        private void frmSearchUnits_Shown()
        {
            try
            {
                if (Stock.Trim() == "")
                    return;

                OleDbConnection conn = null;
                string connectionString = "Provider=PervasiveOLEDB;Data Source=" + Utility.DBName.Trim() 
                        + "; Location=" + Utility.ServerName.Trim()
                        + ";User ID=<db-user>;Password=<db-password>";
            
            conn = new System.Data.OleDb.OleDbConnection(connectionString); 
            conn.Open();

            // The stock row stores its units as six numbered column groups (count, name and unit
            // price). They become six grid rows.
            string sSQLGet = "select Count1,Count2,Count3,Count4,Count5,Count6"
                            + ",\"unit 1\",\"unit 2\",\"unit 3\",\"unit 4\",\"unit 5\",\"unit 6\""
                            + ",UPrice1,UPrice2,UPrice3,UPrice4,UPrice5,UPrice6"
                            + " from stock where stockID = ?";
            using (OleDbCommand cmdGet = new OleDbCommand(sSQLGet, conn))
            {
                // OleDb binds "?" by position, and the parameter name is not used. Only the stockID
                // equal to the text matches.
                cmdGet.Parameters.AddWithValue("@stockID", Stock.Trim());

                // Binding the empty table before the query creates the grid columns, so the first
                // gridUnitsProp call finds them by name.
                DataTable dt = new DataTable();
                dt.Columns.Add("UnitID");
                dt.Columns.Add("Unit");
                dt.Columns.Add("Rels");
                dt.Columns.Add("Price", System.Type.GetType("System.Double"));
                gridUnits.DataSource = dt;
                    gridUnitsProp();

                OleDbDataReader dataread = cmdGet.ExecuteReader();
                // At most one row is read. When it exists, all six slots become rows, blank ones
                // included, and btnOk_Click later rejects the blank ones. No match leaves the grid
                // empty.
                if (dataread.Read())
                    for (int X = 1; X <= 6; X++)
                    {
                        DataRow row = dt.NewRow();

                        // Example: X = 3 reads "Unit 3", "Count3" and "UPrice3" into a row whose
                        // UnitID is "2".
                        string unitNo = "Unit " + X.ToString();
                        string countNo = "Count" + X.ToString();
                        string uPrice = "UPrice" + X.ToString();

                        row["UnitID"] = ( X-1).ToString().Trim();
                        row["Unit"] = (dataread[unitNo]?.ToString() ?? "").Trim();
                        row["Rels"] = (dataread[countNo]?.ToString() ?? "").Trim();
                        string priceText = (dataread[uPrice]?.ToString() ?? "").Trim();
                        // An empty price becomes DBNull, so the cell shows blank. Other text is
                        // converted by the Double column, and text that is not a number throws,
                        // which is caught and logged.
                        row["Price"] = priceText == "" ? (object)DBNull.Value : priceText;

                        dt.Rows.Add(row);
                    }

                dataread.Close();

                gridUnits.DataSource = dt;
                conn.Close();

                gridUnitsProp();
            }
            // Arabic mode applies the Arabic column layout once more. In English mode, SetLanguage
            // replaces it with gridUnitsPropEng.
            if (Utility._systemLanguage == SystemLanguage.Arabic)
                gridUnitsProp();
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
            finally
            {
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Uses the row that has the focus (CurrentRow), not the selected rows. A blank unit name
        /// clears unitID and keeps the form open, so an empty slot can't be returned.
        /// gridUnits_DoubleClick repeats the same steps.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
           if (gridUnits.CurrentRow == null)
               return;
           unitID = gridUnits.Rows[gridUnits.CurrentRow.Index].Cells["UnitID"].FormattedValue.ToString();
           unitName = gridUnits.Rows[gridUnits.CurrentRow.Index].Cells["Unit"].FormattedValue.ToString();
           if (unitName.Trim() == "")
           {
               unitID = "";
               return;
           }

            unitRels = gridUnits.Rows[gridUnits.CurrentRow.Index].Cells["Rels"].FormattedValue.ToString();
            unitPrice = gridUnits.Rows[gridUnits.CurrentRow.Index].Cells["Price"].FormattedValue.ToString();
            // Set only after all four fields are filled, so a caller that sees isDone can read
            // them all.
            isDone = true;
            Close();
        }

        /// <summary>
        /// Sets a fixed blue with white text first. When frmCashier.DefaultColors is 0, it replaces
        /// these with the configured colors.
        /// </summary>
        private void ApplyTheme()
        {
            try
            {
                pnlButtons.BackColor = System.Drawing.Color.FromArgb(69, 97, 157);
                btnOk.BackColor = System.Drawing.Color.FromArgb(69, 97, 157);
                btnCancel.BackColor = System.Drawing.Color.FromArgb(69, 97, 157);
                btnOk.ForeColor = Color.White;
                btnCancel.ForeColor = Color.White;

                if (frmCashier.DefaultColors == 0)
                {

                    // Utility.Colors values are unpacked with red in the low byte. Example:
                    // 0x00FF8000 gives R=0x00, G=0x80, B=0xFF, that is RGB(0,128,255).
                    int Color1 = Convert.ToInt32(Utility.Colors[0]) & 0xff;
                    int Color2 = ((Convert.ToInt32(Utility.Colors[0])) >> 8) & 0xff;
                    int Color3 = ((Convert.ToInt32(Utility.Colors[0])) >> 16) & 0xff;

                    btnOk.ForeColor = Color.FromArgb(Color1, Color2, Color3);
                    btnCancel.ForeColor = Color.FromArgb(Color1, Color2, Color3);

                    // A background color is applied only when Colors[2] is positive. Otherwise the
                    // fixed blue stays while the text color still changes.
                    if (Utility.Colors[2] > 0)
                    {
                        Color1 = Convert.ToInt32(Utility.Colors[2]) & 0xff;
                        Color2 = ((Convert.ToInt32(Utility.Colors[2])) >> 8) & 0xff;
                        Color3 = ((Convert.ToInt32(Utility.Colors[2])) >> 16) & 0xff;

                        pnlButtons.BackColor = Color.FromArgb(Color1, Color2, Color3);
                        btnOk.BackColor = Color.FromArgb(Color1, Color2, Color3);
                        btnCancel.BackColor = Color.FromArgb(Color1, Color2, Color3);
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }

        /// <summary>
        /// Only English changes anything: captions become English, the menu and grid switch to
        /// left-to-right, and the narrower English column widths are applied. Arabic keeps the
        /// Designer's text and right-to-left layout.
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
                    gridUnits.RightToLeft = RightToLeft.No;
                    gridUnitsPropEng();
                }
            }
            catch(Exception ex)
            {
               Utility.WriteLog(ex.ToString());
            }
        }

        /// <summary>
        /// Looks up columns by the names the DataTable created, so it must run after binding.
        /// Before that, the lookup throws and the error is logged. UnitID stays hidden but is still
        /// read on selection.
        /// </summary>
        private void gridUnitsProp()
        {
            try
            {
                gridUnits.Columns["UnitID"].Width = 50;
                gridUnits.Columns["UnitID"].ReadOnly = true;
                gridUnits.Columns["UnitID"].Visible = false;
                gridUnits.Columns["UnitID"].HeaderText = "##";

                gridUnits.Columns["Unit"].Width = 190;
                gridUnits.Columns["Unit"].ReadOnly = true;
                gridUnits.Columns["Unit"].HeaderText = "الوحدة";

                gridUnits.Columns["Rels"].Width = 140;
                gridUnits.Columns["Rels"].ReadOnly = true;
                gridUnits.Columns["Rels"].HeaderText = "العلاقة بالرئيسية";

                gridUnits.Columns["Price"].Width = 120;
                gridUnits.Columns["Price"].ReadOnly = true;
                gridUnits.Columns["Price"].HeaderText= "سعر الوحدة";
                
                GridProper.SetGridColor(gridUnits, false,false);
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }

        /// <summary>
        /// Same column setup as gridUnitsProp with narrower widths for the left-to-right layout.
        /// Like gridUnitsProp, it ends by applying GridProper's grid colors.
        /// </summary>
        private void gridUnitsPropEng()
        {
            try
            {
                gridUnits.Columns["UnitID"].Width = 50;
                gridUnits.Columns["UnitID"].ReadOnly = false;
                gridUnits.Columns["UnitID"].Visible = false;
                gridUnits.Columns["UnitID"].HeaderText = "##";

                gridUnits.Columns["Unit"].Width = 70;
                gridUnits.Columns["Unit"].ReadOnly = true;
                gridUnits.Columns["Unit"].HeaderText = "الوحدة";

                gridUnits.Columns["Rels"].Width = 100;
                gridUnits.Columns["Rels"].ReadOnly = true;
                gridUnits.Columns["Rels"].HeaderText = "العلاقة بالرئيسية";

                gridUnits.Columns["Price"].Width = 100;
                gridUnits.Columns["Price"].ReadOnly = true;
                gridUnits.Columns["Price"].HeaderText = "سعر الوحدة";
                GridProper.SetGridColor(gridUnits, false, false);

            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }

        /// <summary>
        /// Double-click accepts the current row with the same checks and results as the OK button.
        /// </summary>
        private void gridUnits_DoubleClick(object sender, EventArgs e)
        {
            if (gridUnits.CurrentRow == null)
                return;
            unitID = gridUnits.Rows[gridUnits.CurrentRow.Index].Cells["UnitID"].FormattedValue.ToString();
            unitName = gridUnits.Rows[gridUnits.CurrentRow.Index].Cells["Unit"].FormattedValue.ToString();
            if (unitName.Trim() == "")
            {
                unitID = "";
                return;
            }

            unitRels = gridUnits.Rows[gridUnits.CurrentRow.Index].Cells["Rels"].FormattedValue.ToString();
            unitPrice = gridUnits.Rows[gridUnits.CurrentRow.Index].Cells["Price"].FormattedValue.ToString();
            isDone = true;
            Close();
        }

        private void mnuGrid_Opening(object sender, CancelEventArgs e)
        {

        }

        private void toolStripSelectAll_Click(object sender, EventArgs e)
        {

        }

        private void toolStripUnSelectAll_Click(object sender, EventArgs e)
        {

        }

        private void toolStripInvertSelection_Click(object sender, EventArgs e)
        {

        }

        private void gridUnits_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void pnlButtons_Click(object sender, EventArgs e)
        {

        }
    }
}
