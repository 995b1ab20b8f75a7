/*
 * Lists the six unit slots of one stock item and returns the one the user picks. The caller sets
 * Stock before showing the form. frmSearchUnits_Load, wired to both Load and Shown, reads the
 * matching stock row over ODBC and turns its numbered Unit, Count and UPrice columns into six grid
 * rows, then applies the theme and language. OK or a double-click copies the chosen row into
 * unitID, unitName, unitRels and unitPrice, sets isDone and closes, but only when the unit name is
 * not empty. Cancel closes with isDone still false.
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
    public partial class frmSearchUnits : Form
    {
        public frmSearchUnits()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Not used by any code shown in this form.
        /// </summary>
        /// <summary>
        /// isDone is the caller's only sign of a real choice; it stays false when the dialog is
        /// cancelled or an empty unit is picked.
        /// </summary>
        public bool isDone = false;
        /// <summary>
        /// Must be set before the form loads; a blank or whitespace value skips the query and
        /// leaves the grid unbound, so OK and double-click find no row.
        /// </summary>
        public string Stock = "";
        /// <summary>
        /// unitName, unitID, unitRels and unitPrice receive the picked row's formatted cell text.
        /// </summary>
        public string unitName = "";
        public string unitID = "";
        public string unitRels = "";
        public string unitPrice = "";

        /// <summary>
        /// The designer wires this handler to both Load and Shown, so the query, theme and language
        /// steps each run twice when the form opens.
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
        private void frmSearchUnits_Shown()
        {
            try
            {
                if (Stock.Trim() == "") return;
                OdbcConnection con = null;
                // Each load opens its own connection, which is closed again once the rows are
                // read.
                con = new OdbcConnection("DSN=" + Utility.DBName.Trim() + ";ServerName=" + Utility.ServerName.Trim() + ";uid=<db-user>;Pwd=<db-password>");
                con.Open();
                string sql = "select * from stock where stockID = ?";
                using (OdbcCommand cmd = new OdbcCommand(sql, con))
                {
                    // The stock code is matched exactly, so only the requested item is read.
                    cmd.Parameters.AddWithValue("@stock", Stock.Trim());
                    DataTable dtItems = new DataTable();
                    dtItems.Columns.Add("UnitID");
                    dtItems.Columns.Add("Unit");
                    dtItems.Columns.Add("Rels");
                    dtItems.Columns.Add("Price", typeof(double));
                    gridUnits.DataSource = dtItems;
                    gridUnitsProp();
                    OdbcDataReader reader = cmd.ExecuteReader();
                    // Only the first matching row is read; with no match the grid shows the bound
                    // but empty table.
                    if (reader.Read())
                    {
                        // Each pass reads one slot: for i = 1 it reads 'Unit 1', 'Count1' and
                        // 'UPrice1' and stores UnitID '0'. All six rows are added even when a
                        // slot's unit name is empty.
                        for (int i = 1; i <= 6; i++)
                        {
                            DataRow drow = dtItems.NewRow();
                            string unit = "Unit " + i + "";
                            string count = "Count" + i + "";
                            string price = "UPrice" + i + "";
                            drow["UnitID"] = (String.Format("{0}", i - 1)).Trim();
                            drow["Unit"] = (String.Format("{0}", reader[unit])).Trim();
                            drow["Rels"] = (String.Format("{0}", reader[count])).Trim();
                            // The price text goes into a double column; an empty price is stored
                            // as no value.
                            string priceText = (String.Format("{0}", reader[price])).Trim();
                            // A non-numeric price cannot go into the double column, so it throws,
                            // which ends the load at that row and logs the error.
                            drow["Price"] = priceText == "" ? (object)DBNull.Value : priceText;

                            dtItems.Rows.Add(drow);
                        }
                    }
                    reader.Close();
                    gridUnits.DataSource = dtItems;
                    con.Close();
                    gridUnitsProp();
                }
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
            Close();
        }

       

        private void btnOk_Click(object sender, EventArgs e)
        {
            // CurrentRow is null when the grid has no rows, so nothing is picked then.
            if (gridUnits.CurrentRow == null) return;
            // FormattedValue turns the hidden zero-based UnitID into text, for example '2' for the
            // third slot.
            unitID = gridUnits.Rows[gridUnits.CurrentRow.Index].Cells["UnitID"].FormattedValue.ToString();
            unitName = gridUnits.Rows[gridUnits.CurrentRow.Index].Cells["Unit"].FormattedValue.ToString();
            // An empty slot clears unitID and leaves the dialog open with isDone false; unitRels
            // and unitPrice keep their earlier values.
            if (unitName.Trim() == "")
            {
                unitID = "";
            }
            else
            {
                unitRels = gridUnits.Rows[gridUnits.CurrentRow.Index].Cells["Rels"].FormattedValue.ToString();
                // Price comes back as the grid's formatted text of the double, and as empty text
                // when the slot had no price.
                unitPrice = gridUnits.Rows[gridUnits.CurrentRow.Index].Cells["Price"].FormattedValue.ToString();
                isDone = true;
                Close();
            }
        }

        /// <summary>
        /// Same colour rules as the main stock search: POS gets green with black text, the other
        /// recognised system gets blue with white, and any other system is left unchanged.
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
        /// Only English changes anything: it sets English captions, switches the menu and grid to
        /// left-to-right and applies the English column widths. Any other language keeps the
        /// designer's Arabic texts.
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
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }

        /// <summary>
        /// Binds an empty table whose columns (Select, Code, Name, Unit, Price) differ from the
        /// UnitID, Unit, Rels and Price set that gridUnitsProp formats.
        /// </summary>
        private void FillgridUnits()
        {
            try
            {
                DataTable dtItems = new DataTable();
                dtItems.Columns.Add("Select", typeof(Boolean));
                dtItems.Columns.Add("Code");
                dtItems.Columns.Add("Name");
                dtItems.Columns.Add("Unit");
                dtItems.Columns.Add("Price", typeof(double));
                gridUnits.DataSource = dtItems;
                gridUnitsProp();
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }
        /// <summary>
        /// Needs the UnitID, Unit, Rels and Price columns from frmSearchUnits_Shown to be bound. It
        /// hides UnitID, makes all four read-only and sets Arabic headers. A missing column throws
        /// and is only logged.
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
                gridUnits.Columns["Price"].HeaderText = "سعر الوحدة";

                GridProper.SetGridColor(gridUnits, false, false);
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }
        /// <summary>
        /// English layout with narrower Unit, Rels and Price columns; UnitID stays hidden.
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

        private void gridUnits_DoubleClick(object sender, EventArgs e)
        {
            // Double-click acts on the grid's current row, not on the exact spot clicked, and
            // follows the same empty-unit rule as OK.
            if (gridUnits.CurrentRow == null) return;
            unitID = gridUnits.Rows[gridUnits.CurrentRow.Index].Cells["UnitID"].FormattedValue.ToString();
            unitName = gridUnits.Rows[gridUnits.CurrentRow.Index].Cells["Unit"].FormattedValue.ToString();
            if (unitName.Trim() == "")
            {
                unitID = "";
            }
            else
            {
                unitRels = gridUnits.Rows[gridUnits.CurrentRow.Index].Cells["Rels"].FormattedValue.ToString();
                unitPrice = gridUnits.Rows[gridUnits.CurrentRow.Index].Cells["Price"].FormattedValue.ToString();
                isDone = true;
                Close();
            }
        }
    }
}
