/*
 * Handles edits in the main form's two campaign item grids, plus sorting, key filtering and a few
 * buttons. When a Code cell is edited, the code is first looked up in the stock table as an
 * eight-character stock id padded with zeros. Failing that, it is looked up in the Units table as
 * a twenty-character barcode padded with spaces, and the row's name, unit, price, quantity and
 * discount columns are filled from the match. Edits to the quantity, discount amount, discount
 * percent or campaign price cells recompute the other discount columns of that row so the three
 * discount figures agree. Both edit handlers share the form's ODBC connection `con`, opening it
 * when closed and closing it after a lookup, and take the sale price column from comboPriceClass.
 * The remaining handlers sort a grid on a header click, restrict numeric cells to digits and dots,
 * and run close, copy, new-campaign, settings and timer actions.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Odbc;
using System.Windows.Forms;
using System.Globalization;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Linq;

namespace CampaignsDLL
{
    public partial class frmMain : Form
    {
        #region Grid Core Functions
        /// <summary>
        /// Runs after any gridData cell edit, but only when the grid is bound to a DataTable and
        /// _grid_list_cellEndEdit is set. A Code edit triggers the database lookup. After that, if
        /// the row's Code is not empty, the branch matching the current cell's column recomputes
        /// discounts. Because those branches test CurrentCell rather than e.ColumnIndex, a Code
        /// lookup that moved focus to column 10 can also run the branch for that column's name.
        /// </summary>
        private void gridData_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DataTable dt = gridData.DataSource as DataTable;
            if (dt == null) return;

            // resetRow and currentRow are written for every edit of a bound grid, before the
            // column or the _grid_list_cellEndEdit flag is checked.
            resetRow = true;
            currentRow = e.RowIndex;
            if (_grid_list_cellEndEdit)
            {
                int col = e.ColumnIndex;
                int row = e.RowIndex;
                // At end-edit the current cell is still the edited cell, so this tests the column
                // that was just edited.
                if (gridData.CurrentCell.OwningColumn.Name == "Code")
                {
                    try
                    {
                        // Focus is moved eight columns to the right of the Code cell before any
                        // lookup; the empty-code branch below then moves it back to column 2.
                        // This move takes the jump-back request (Windows raises SelectionChanged
                        // before the cell moves, Mono after: there it would move straight back).
                        resetRow = false;
                        gridData.CurrentCell = gridData[col + 8, row];
                        // The shared connection is opened only on demand, because other code may
                        // leave it open or closed. The lookup closes it again at the end.
                        if (con.State == ConnectionState.Closed)
                            con.Open();

                        // Concatenating with "" turns a null or DBNull cell into an empty string
                        // instead of throwing on ToString.
                        var Code = dt.Rows[row]["Code"] + "";

                        
                        Code = Code.Trim();
                        string barcode = Code;
                        int len = Code.Length;
                        var CurrRow = gridData.CurrentRow.Index;
                        // An empty code leaves the row unchanged, puts focus on column 2 and
                        // returns. This skips both CalculateRows and the discount branches.
                        if (Code.Trim() == "")
                        {
                            gridData.CurrentCell = gridData[2, CurrRow];
                            return;
                        }
                        
                        // Codes shorter than eight characters are left-padded with zeros: "123"
                        // becomes "00000123". Codes of eight or more characters are used as typed.
                        if (len < 8)
                        {
                            for (var j = 8; j > len; j--)
                                Code = "0" + Code;
                        }

                        

                        // Price class index 0 is mapped to 1, so the first and second entries both
                        // read column saleprice1, while index 3 reads saleprice3.
                        var iselected = comboPriceClass.SelectedIndex;
                        if (iselected == 0) iselected = 1;
                        var saleprice = "saleprice" + iselected;
                        // dr and dr2 are declared outside the barcode branch so that the cleanup
                        // after the lookup can reach dr.
                        OdbcDataReader dr = null, dr2 = null;
                        // The stock id is matched exactly with the padded code.
                        string sql = "select * from stock where stockid = ?";
                        using (OdbcCommand command = new OdbcCommand(sql, con))
                        {
                            command.Parameters.AddWithValue("@stockid", Code);
                            OdbcDataReader rdr = command.ExecuteReader();
                            if (rdr.Read())
                            {
                                // excludedDiscount is parsed as an integer, and 1 rejects the
                                // item. The code shows a message, clears the Code cell, closes the
                                // reader and connection, and returns before CalculateRows and any
                                // discount recalculation.
                                if (Int32.Parse(rdr["excludedDiscount"].ToString()) == 1)
                                {
                                    MessageBox.Show("صنف مستثنى من الخصم لا يمكن عمل حملة عليه ");
                                    gridData.Rows[row].Cells["Code"].Value = "";
                                    rdr.Close();
                                    con.Close();
                                    return;
                                }
                                if (dt == null) return;
                                // A stock-id match fills the row from the stock record: the base
                                // unit "Unit 1" with UnitID 0, the selected sale price, quantity 1
                                // and no discount. QntyPrice and QntyPriceCamp therefore both
                                // start equal to the unit price.
                                dt.Rows[row]["Code"] = rdr["stockid"];
                                dt.Rows[row]["Name"] = rdr["Name"].ToString().Trim();
                                dt.Rows[row]["Unit"] = rdr["Unit 1"].ToString().Trim();
                                dt.Rows[row]["UnitID"] = 0;
                                dt.Rows[row]["Price"] = rdr[saleprice];
                                dt.Rows[row]["Qnty"] = 1.0;
                                dt.Rows[row]["QntyPrice"] = rdr[saleprice];

                                dt.Rows[row]["DiscountAmount"] = 0;
                                dt.Rows[row]["DiscountPerc"] = 0;
                                dt.Rows[row]["QntyPriceCamp"] = rdr[saleprice];

                                // AcceptChanges commits every pending change in the table, not
                                // only this row. Afterwards, row states no longer show these
                                // values, or earlier edits, as modified.
                                dt.AcceptChanges();
                                gridData.DataSource = dt;

                               
                                // The Code column index plus 7 is stored in currentCell, and the
                                // edited position in iColumn and iRow, for use by other members of
                                // the form.
                                currentCell = col + 7;
                                iColumn = e.ColumnIndex;
                                iRow = e.RowIndex;

                                // Only a stock-id match moves focus, to column 10 of the edited
                                // row. The barcode path leaves the current cell where the earlier
                                // jump put it.
                                gridData.CurrentCell = gridData.Rows[iRow].Cells[10];
                                



                            }
                            else
                            {
                                // The barcode lookup uses the trimmed code as typed, not the
                                // zero-padded one, right-padded with spaces to twenty characters,
                                // because the parameter is compared for equality. For example,
                                // "ABC" becomes "ABC" followed by 17 spaces; codes of 20 or more
                                // characters are unchanged.
                                Code = barcode;
                                if (len < 20)
                                {
                                    for (var j = 20; j > len; j--)
                                        Code += " ";
                                }
                                OdbcCommand utComd = new OdbcCommand();
                                sql = "select * from Units where barcode = ?";
                                utComd.CommandText = sql;
                                utComd.Connection = con;
                                utComd.Parameters.AddWithValue("@barcode", Code);
                                DataTable dt2 = this.gridData.DataSource as DataTable;
                                dr = utComd.ExecuteReader();
                                // A Units match supplies, in its Code column, the stock id of the
                                // item it belongs to. That stock record provides the name, the
                                // unit names and the exclusion flag. If the stock id has no stock
                                // record, the row is left as it was.
                                if (dr.Read())
                                {

                                    OdbcCommand stComd = new OdbcCommand();
                                    sql = "select * from stock where stockid = ?";
                                    stComd.CommandText = sql;
                                    stComd.Connection = con;
                                    stComd.Parameters.AddWithValue("@stockid", dr["Code"].ToString().Trim());
                                    DataTable dt3 = this.gridData.DataSource as DataTable;
                                    dr2 = stComd.ExecuteReader();
                                    if (dr2.Read())
                                    {
                                        if (Int32.Parse(dr2["excludedDiscount"].ToString()) == 1)
                                        {
                                            MessageBox.Show("صنف مستثنى من الخصم لا يمكن عمل حملة عليه ");
                                            gridData.Rows[row].Cells["Code"].Value = "";
                                            dr2.Close();
                                            dr.Close();
                                            rdr.Close();
                                            con.Close();
                                            return;
                                        }
                                        DataRow dr1 = dt2.NewRow();
                                        dr1["#"] = dt2.Rows.Count + 1;
                                        dt3.Rows[row]["Code"] = dr2["stockid"];
                                        dt3.Rows[row]["Name"] = dr2["Name"].ToString().Trim();
                                        // PelvalixUnit is zero-based while the stock unit columns
                                        // are named from one, so a PelvalixUnit of 0 reads "Unit 1"
                                        // and 2 reads "Unit 3".
                                        var PelvalixUnit = Int32.Parse(dr["PelvalixUnit"].ToString());
                                        PelvalixUnit = PelvalixUnit + 1;
                                        var namePelvalixUnit = "Unit " + PelvalixUnit;
                                        dt3.Rows[row]["Unit"] = dr2[namePelvalixUnit].ToString().Trim();
                                        // UnitID keeps the zero-based PelvalixUnit value, matching
                                        // the 0 stored for a plain stock-id lookup, which always
                                        // uses "Unit 1".
                                        dt3.Rows[row]["UnitID"] = dr["PelvalixUnit"];
                                        // The price comes from the Units row, not from a saleprice
                                        // column, so comboPriceClass has no effect on barcode
                                        // lookups. A barcode for a larger unit carries that unit's
                                        // own price.
                                        dt3.Rows[row]["Price"] = dr["Price"];
                                        dt3.Rows[row]["Qnty"] = 1.0;
                                        dt3.Rows[row]["QntyPrice"] = dr["Price"];

                                        dt3.Rows[row]["DiscountAmount"] = 0;
                                        dt3.Rows[row]["DiscountPerc"] = 0;
                                        dt3.Rows[row]["QntyPriceCamp"] = dr["Price"];
                                        
                                       // dt2 and dt3 are the table the grid is already bound to,
                                       // so the writes above land directly in the grid's data. The
                                       // table is not committed with AcceptChanges on this path.
                                       gridData.DataSource = dt3;
                                        
                                    }
                                }
                                else
                                {
                                    // When neither a stock id nor a barcode matches, the cells are
                                    // blanked or zeroed through the grid rather than the
                                    // DataTable. The resulting empty Code makes the check after
                                    // the try block return before any discount branch.
                                    gridData.Rows[row].Cells["Code"].Value = "";
                                    gridData.Rows[row].Cells["Name"].Value = "";
                                    gridData.Rows[row].Cells["Unit"].Value = "";
                                    gridData.Rows[row].Cells["UnitID"].Value = "";
                                    gridData.Rows[row].Cells["Qnty"].Value = 0;
                                    gridData.Rows[row].Cells["QntyPrice"].Value = 0;
                                    gridData.Rows[row].Cells["QntyPriceCamp"].Value = 0;
                                    gridData.Rows[row].Cells["Price"].Value =0;
                                    gridData.Rows[row].Cells["DiscountPerc"].Value = 0;
                                    gridData.Rows[row].Cells["DiscountAmount"].Value = 0;
                                    gridData.Rows[row].Cells["Notes"].Value ="";
                                }
                            }
                        // CalculateRows runs after every lookup that was neither empty nor
                        // rejected as excluded, including the not-found case that blanked the row.
                        CalculateRows();

                            // Readers are closed before the connection. The connection is closed
                            // so that the next Code edit reopens it at the top of the lookup.
                            if (rdr != null && !rdr.IsClosed)
                                rdr.Close();

                            if (dr != null && !dr.IsClosed)
                                dr.Close();

                            if (con != null && con.State == ConnectionState.Open)
                                con.Close();
                        }
                    }

                    catch (Exception ex)
                    {
                        // Any failure in the lookup is logged and swallowed, such as a connection
                        // or SQL error, a missing column, or an unparsable excludedDiscount or
                        // PelvalixUnit. Execution then continues with the Code check below, using
                        // whatever the row holds.
                        Utility.WriteLog(ex.ToString());
                    }
                }

                // A row with an empty Code gets no discount recalculation, whatever column was
                // edited.
                var unitId = gridData.Rows[row].Cells["Code"].FormattedValue.ToString();
                if (unitId.Trim() == "") return;
                
                //-----------------------------------------

                if (gridData.CurrentCell.OwningColumn.Name == "Qnty")
                {
                    // A quantity edit sets QntyPrice to Qnty × Price while keeping the existing
                    // discount amount fixed. The campaign price becomes QntyPrice − DiscountAmount
                    // and the percent is recomputed. Example: quantity 3, price 10, discount 6
                    // gives QntyPrice 30, QntyPriceCamp 24 and DiscountPerc 20.
                    string iQty = gridData.Rows[row].Cells["Qnty"].FormattedValue.ToString();
                    string iPrice = gridData.Rows[row].Cells["Price"].FormattedValue.ToString();
                    // float.Parse(string) reads digits and separators by the current culture's
                    // number format.
                    gridData.Rows[row].Cells["QntyPrice"].Value = float.Parse(iQty) * float.Parse(iPrice); 
                    //--------------
                    string iDiscAmount = gridData.Rows[row].Cells["DiscountAmount"].FormattedValue.ToString();
                    float disc = 0;
                    if (iDiscAmount.Trim() != "")
                    {
                        disc = float.Parse(iDiscAmount.Trim());
                    }
                    // QntyPrice is read back after the write above, so the new line total is used
                    // for the discount figures.
                    string iQntyPrice = gridData.Rows[row].Cells["QntyPrice"].FormattedValue.ToString();
                    var aftDisc = float.Parse(iQntyPrice) - float.Parse(iDiscAmount);
                    var discPerc = float.Parse(iDiscAmount) / float.Parse(iQntyPrice) * 100;
                    gridData.Rows[row].Cells["DiscountPerc"].Value = discPerc;
                    gridData.Rows[row].Cells["QntyPriceCamp"].Value = aftDisc;
                }


                //----------------------------------
                if (gridData.CurrentCell.OwningColumn.Name == "DiscountAmount")
                {
                    // A DiscountAmount edit is refused when the unit price is zero, and when the
                    // amount exceeds the line total QntyPrice, not the unit price. Otherwise the
                    // campaign price is QntyPrice − amount and the percent is amount / QntyPrice ×
                    // 100. Example: QntyPrice 30 and amount 4.5 give QntyPriceCamp 25.5 and
                    // DiscountPerc 15.
                    string iPrice = gridData.Rows[row].Cells["Price"].FormattedValue.ToString();
                    string iDiscAmount = gridData.Rows[row].Cells["DiscountAmount"].FormattedValue.ToString();
                    string iQntyPrice = gridData.Rows[row].Cells["QntyPrice"].FormattedValue.ToString();
                    if (float.Parse(iPrice) == 0)
                    {
                        MessageBox.Show("سعر الصنف المدخل يساوي صفر لا يمكن ادخال خصم ");
                        gridData.Rows[row].Cells["DiscountAmount"].Value = "0";
                        return;
                    }
                    // After the zero-price check above, a negative price fails this test and only
                    // resets the amount to "0".
                    if (iPrice.Trim() != "" && float.Parse(iPrice) > 0)
                    {
                        if (iDiscAmount == "") iDiscAmount = "0";
                        if (float.Parse(iDiscAmount) > float.Parse(iQntyPrice))
                        {
                            MessageBox.Show("مبلغ الخصم المدخل اكبر من سعر الصنف الأصلي");
                            gridData.Rows[row].Cells["DiscountAmount"].Value = "0";
                            return;
                        }
                        var aftDisc = float.Parse(iQntyPrice) - float.Parse(iDiscAmount);
                        // Casting to decimal and rounding to three places away from zero turns
                        // 12.3455 into 12.346, where the default banker's rounding would give
                        // 12.346 only for an odd last digit.
                        decimal result1 = Math.Round((decimal)aftDisc, 3, MidpointRounding.AwayFromZero);
                        var discPerc = float.Parse(iDiscAmount) / float.Parse(iQntyPrice) * 100;
                        gridData.Rows[row].Cells["DiscountPerc"].Value = discPerc;
                        gridData.Rows[row].Cells["QntyPriceCamp"].Value = result1;
                        // The parsed amount is written back as a float, so the cell holds the same
                        // number the other figures were computed from.
                        float result = float.Parse(iDiscAmount);
                        gridData.Rows[row].Cells["DiscountAmount"].Value = result;

                    }
                    else
                    {
                        gridData.Rows[row].Cells["DiscountAmount"].Value ="0";

                    }
                    // DiscountType is set to 1 on every path through this branch that does not
                    // return early, including the negative-price reset.
                    DiscountType = 1;
                }
                //----------------------------------

                if (gridData.CurrentCell.OwningColumn.Name == "DiscountPerc")
                {
                    // A DiscountPerc edit is refused when the price is zero or the percent is
                    // above 100. An empty percent counts as 0. Otherwise the amount is QntyPrice ×
                    // percent / 100 and the campaign price is QntyPrice − amount, rounded to three
                    // places. Example: QntyPrice 40 at 12.5% gives amount 5 and QntyPriceCamp 35.
                    string iPrice = gridData.Rows[row].Cells["Price"].FormattedValue.ToString();
                    string iQntyPrice = gridData.Rows[row].Cells["QntyPrice"].FormattedValue.ToString();
                    string iDiscPerc = gridData.Rows[row].Cells["DiscountPerc"].FormattedValue.ToString();
                    string iQty = gridData.Rows[row].Cells["Qnty"].FormattedValue.ToString();
                    if (float.Parse(iPrice) == 0)
                    {
                        MessageBox.Show("سعر الصنف المدخل يساوي صفر لا يمكن ادخال خصم ");
                        gridData.Rows[row].Cells["DiscountPerc"].Value = "0";
                        return;
                    }
                    if (iDiscPerc == "") iDiscPerc = "0";
                    if (float.Parse(iDiscPerc) > 100)
                    {
                        MessageBox.Show("نسبة خصم الصنف المدخلة تتجاوز 100% لا يمكن الاستمرار");
                        gridData.Rows[row].Cells["DiscountPerc"].Value = "0";
                        return;
                    }
                    // When QntyPrice is empty, zero or negative, only the percent is reset to "0".
                    // The amount and campaign price keep their earlier values.
                    if (iQntyPrice.Trim() != ""  && float.Parse(iQntyPrice) > 0)
                    {
                        var afterDiscount = float.Parse(iQntyPrice) * float.Parse(iDiscPerc) / 100;
                        var aftDisc = float.Parse(iQntyPrice) - afterDiscount;
                        decimal result1 = Math.Round((decimal)aftDisc, 3, MidpointRounding.AwayFromZero);
                        // The amount is stored unrounded here. gridData2's handler rounds the
                        // amount to three places as well.
                        gridData.Rows[row].Cells["DiscountAmount"].Value = afterDiscount;
                        gridData.Rows[row].Cells["QntyPriceCamp"].Value = result1;
                        float result = float.Parse(iDiscPerc);
                        gridData.Rows[row].Cells["DiscountPerc"].Value = result;

                    }
                    else
                    {
                        gridData.Rows[row].Cells["DiscountPerc"].Value ="0";
                    }
                    DiscountType = 1;
                }
                //---------------------------------
                if (gridData.CurrentCell.OwningColumn.Name == "QntyPriceCamp")
                {
                    // A QntyPriceCamp edit is refused when the entered price exceeds the line
                    // total: the campaign price is reset to QntyPrice and both discount figures to
                    // "0". Otherwise the amount is QntyPrice − campaign price and the percent is
                    // amount / QntyPrice × 100. Example: QntyPrice 50 and campaign price 40 give
                    // amount 10 and percent 20.
                    string iPrice = gridData.Rows[row].Cells["Price"].FormattedValue.ToString();
                    string iQntyPrice = gridData.Rows[row].Cells["QntyPrice"].FormattedValue.ToString();
                    string iDiscPerc = gridData.Rows[row].Cells["DiscountPerc"].FormattedValue.ToString();
                    string iQntyPriceCamp = gridData.Rows[row].Cells["QntyPriceCamp"].FormattedValue.ToString();
                    string iQty = gridData.Rows[row].Cells["Qnty"].FormattedValue.ToString();
                    if (iQntyPriceCamp == "") iQntyPriceCamp = "0";
                    if (float.Parse(iQntyPriceCamp)> float.Parse(iQntyPrice))
                    {
                        MessageBox.Show("نسبة خصم الصنف المدخلة تتجاوز 100% لا يمكن الاستمرار");
                        gridData.Rows[row].Cells["QntyPriceCamp"].Value = float.Parse(iQntyPrice);
                        gridData.Rows[row].Cells["DiscountAmount"].Value = "0";
                        gridData.Rows[row].Cells["DiscountPerc"].Value ="0";
                        return;
                    }

                    // An empty entry was turned into "0" above, so this branch fails only for a
                    // negative campaign price, which zeroes all three discount cells.
                    if (iQntyPriceCamp.Trim() != "" && float.Parse(iQntyPriceCamp) >= 0)
                    {
                        var afterDiscount = float.Parse(iQntyPrice) - float.Parse(iQntyPriceCamp);
                        gridData.Rows[row].Cells["DiscountAmount"].Value = afterDiscount;
                        //------------------
                        var discountPerc = afterDiscount / float.Parse(iQntyPrice) * 100;
                        gridData.Rows[row].Cells["DiscountPerc"].Value = discountPerc;
                        //------------------
                        float discpay = float.Parse(iQntyPriceCamp);
                        // Only the campaign price is rounded to three places. The amount and
                        // percent derived from it are stored unrounded.
                        decimal result1 = Math.Round((decimal)discpay, 3, MidpointRounding.AwayFromZero);
                        gridData.Rows[row].Cells["QntyPriceCamp"].Value = result1;
                        
                       

                    }
                    else
                    {
                        gridData.Rows[row].Cells["QntyPriceCamp"].Value ="0";
                        gridData.Rows[row].Cells["DiscountAmount"].Value ="0";
                        gridData.Rows[row].Cells["DiscountPerc"].Value ="0";
                    }
                    DiscountType = 1;
                }
            }
        }

        /// <summary>
        /// Applies the same lookup and discount rules to gridData2, with these differences. There
        /// is no _grid_list_cellEndEdit gate or resetRow update, and no AcceptChanges after a stock
        /// match. Focus moves one column right after either kind of match. The code is not trimmed.
        /// The quantity branch handles discounts differently.
        /// </summary>
        private void gridData2_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // The row and column come from the current cell, which at end-edit is still the edited
            // cell, rather than from the event arguments.
            var col = this.gridData2.CurrentCell.ColumnIndex;
            var row = this.gridData2.CurrentRow.Index;
            if (this.gridData2.CurrentCell.OwningColumn.Name == "Code")
            {
                try
                {




                    if (con.State == ConnectionState.Closed)
                        con.Open();

                    // The code is not trimmed here. Leading and trailing spaces count toward the
                    // eight- and twenty-character padding and stay in both lookups.
                    var Code = this.gridData2.Rows[row].Cells["Code"].FormattedValue.ToString();

                   

                    string barcode = Code;
                    int len = Code.Length;
                    var CurrRow = this.gridData2.CurrentRow.Index;
                    // An empty code returns before any lookup, leaving the row unchanged and
                    // skipping the discount branches.
                    if (Code.Trim() == "") return;


 
                    if (len < 8)
                    {
                        for (var j = 8; j > len; j--)
                            Code = "0" + Code;
                    }


                    var iselected = comboPriceClass.SelectedIndex;
                    if (iselected == 0) iselected = 1;
                    var saleprice = "saleprice" + iselected;
                    OdbcDataReader dr = null, dr2 = null;
                    string sql = "select * from stock where stockid = ?";
                    using (OdbcCommand command = new OdbcCommand(sql, con))
                    {
                        command.Parameters.AddWithValue("@stockid", Code);
                        DataTable dt = this.gridData2.DataSource as DataTable;
                        OdbcDataReader rdr = command.ExecuteReader();
                        if (rdr.Read())
                        {
                            if (Int32.Parse(rdr["excludedDiscount"].ToString())==1)
                            {
                                MessageBox.Show("صنف مستثنى من الخصم لا يمكن عمل حملة عليه ");
                                gridData2.Rows[row].Cells["Code"].Value = "";
                                rdr.Close();
                                con.Close();
                                return;
                            }
                            DataRow dr1 = dt.NewRow();
                            dr1["#"] = dt.Rows.Count + 1;
                            dt.Rows[row]["Code"] = rdr["stockid"];
                            dt.Rows[row]["Name"] = rdr["Name"].ToString().Trim();
                            dt.Rows[row]["Unit"] = rdr["Unit 1"].ToString().Trim();
                            dt.Rows[row]["UnitID"] = 0;
                            dt.Rows[row]["Price"] = rdr[saleprice];
                            dt.Rows[row]["Qnty"] = 1.0;
                            dt.Rows[row]["QntyPrice"] = rdr[saleprice];

                            dt.Rows[row]["DiscountAmount"] = 0;
                            dt.Rows[row]["DiscountPerc"] = 0;
                            dt.Rows[row]["QntyPriceCamp"] = rdr[saleprice];

                            gridData2.DataSource = dt;
                            // After a stock-id match focus moves one column to the right of the
                            // edited cell.
                            this.gridData2.CurrentCell = this.gridData2[this.gridData2.CurrentCell.ColumnIndex + 1, this.gridData2.CurrentRow.Index];
                        }
                        else
                        {
                            Code = barcode;
                            if (len < 20)
                            {
                                for (var j = 20; j > len; j--)
                                    Code += " ";
                            }

                            OdbcCommand utComd = new OdbcCommand();
                            sql = "select * from Units where barcode = ?";
                            utComd.CommandText = sql;
                            utComd.Connection = con;
                            utComd.Parameters.AddWithValue("@barcode", Code);
                            DataTable dt2 = this.gridData2.DataSource as DataTable;
                            dr = utComd.ExecuteReader();
                            if (dr.Read())
                            {

                                OdbcCommand stComd = new OdbcCommand();
                                sql = "select * from stock where stockid = ?";
                                stComd.CommandText = sql;
                                stComd.Connection = con;
                                stComd.Parameters.AddWithValue("@stockid", dr["Code"].ToString().Trim());
                                DataTable dt3 = this.gridData2.DataSource as DataTable;
                                dr2 = stComd.ExecuteReader();
                                if (dr2.Read())
                                {
                                    if (Int32.Parse(dr2["excludedDiscount"].ToString()) == 1)
                                    {
                                        MessageBox.Show("صنف مستثنى من الخصم لا يمكن عمل حملة عليه ");
                                        gridData2.Rows[row].Cells["Code"].Value = "";
                                        dr2.Close();
                                        dr.Close();
                                        rdr.Close();
                                        con.Close();
                                        return;
                                    }

                                    DataRow dr1 = dt2.NewRow();
                                    dr1["#"] = dt2.Rows.Count + 1;
                                    dt3.Rows[row]["Code"] = dr2["stockid"];
                                    dt3.Rows[row]["Name"] = dr2["Name"].ToString().Trim();
                                    var PelvalixUnit = Int32.Parse(dr["PelvalixUnit"].ToString());
                                    PelvalixUnit = PelvalixUnit + 1;
                                    var namePelvalixUnit = "Unit " + PelvalixUnit;
                                    dt3.Rows[row]["Unit"] = dr2[namePelvalixUnit].ToString().Trim();
                                        
                                    dt3.Rows[row]["UnitID"] = dr["PelvalixUnit"];
                                    dt3.Rows[row]["Price"] = dr["Price"];
                                    dt3.Rows[row]["Qnty"] = 1.0;
                                    dt3.Rows[row]["QntyPrice"] = dr["Price"];

                                    dt3.Rows[row]["DiscountAmount"] = 0;
                                    dt3.Rows[row]["DiscountPerc"] = 0;
                                    dt3.Rows[row]["QntyPriceCamp"] = dr["Price"];
                                    gridData2.DataSource = dt3;
                                    this.gridData2.CurrentCell = this.gridData2[this.gridData2.CurrentCell.ColumnIndex + 1, this.gridData2.CurrentRow.Index];
                                }
                            }
                            else
                            {
                                gridData2.Rows[row].Cells["Code"].Value = "";
                                gridData2.Rows[row].Cells["Name"].Value = "";
                                gridData2.Rows[row].Cells["Unit"].Value = "";
                                gridData2.Rows[row].Cells["UnitID"].Value = "";
                                gridData2.Rows[row].Cells["Qnty"].Value = 0;
                                gridData2.Rows[row].Cells["QntyPrice"].Value = 0;
                                gridData2.Rows[row].Cells["QntyPriceCamp"].Value = 0;
                                gridData2.Rows[row].Cells["Price"].Value = 0;
                                gridData2.Rows[row].Cells["DiscountPerc"].Value = 0;
                                gridData2.Rows[row].Cells["DiscountAmount"].Value = 0;
                                gridData2.Rows[row].Cells["Notes"].Value = "";
                                // Assigning the current cell to itself keeps focus on the
                                // now-empty Code cell after a failed lookup.
                                this.gridData2.CurrentCell = this.gridData2[this.gridData2.CurrentCell.ColumnIndex  , this.gridData2.CurrentRow.Index];
                            }

                        }
                        
                        // This cleanup runs only when the lookup finished without an exception.
                        // The connection is closed so the next Code edit reopens it.
                        CalculateRows();

                        rdr.Close();
                        if (dr != null)
                            dr.Close();
                        if (dr2 != null)
                            dr2.Close();
                        con.Close();
                    }
                }
                catch (Exception ex)
                {
                    Utility.WriteLog(ex.ToString());
                }
            }

            // As in gridData, a row without a Code gets no discount recalculation.
            var unitId = this.gridData2.Rows[row].Cells["Code"].FormattedValue.ToString();
            if (unitId.Trim() == "") return;

            //-----------------------------------------

            if (this.gridData2.CurrentCell.OwningColumn.Name == "Qnty")
            {
                // A quantity edit here sets both QntyPrice and QntyPriceCamp to Qnty × Price. The
                // campaign price therefore equals the undiscounted line total, while
                // DiscountAmount and DiscountPerc keep their earlier values until a discount cell
                // is edited again.
                string iQty = this.gridData2.Rows[row].Cells["Qnty"].FormattedValue.ToString();
                string iPrice = this.gridData2.Rows[row].Cells["Price"].FormattedValue.ToString();
                this.gridData2.Rows[row].Cells["QntyPrice"].Value = float.Parse(iQty) * float.Parse(iPrice);
                this.gridData2.Rows[row].Cells["QntyPriceCamp"].Value = float.Parse(iQty) * float.Parse(iPrice);
            }


            //----------------------------------
            if (this.gridData2.CurrentCell.OwningColumn.Name == "DiscountAmount")
            {
                // The rules match gridData's amount branch. The percent and campaign price are
                // written as current-culture strings without rounding, and the amount itself is
                // not rewritten.
                string iPrice = this.gridData2.Rows[row].Cells["Price"].FormattedValue.ToString();
                string iDiscAmount = this.gridData2.Rows[row].Cells["DiscountAmount"].FormattedValue.ToString();
                string iQntyPrice = this.gridData2.Rows[row].Cells["QntyPrice"].FormattedValue.ToString();

                if (float.Parse(iPrice) == 0)
                {
                    MessageBox.Show("سعر الصنف المدخل يساوي صفر لا يمكن ادخال خصم ");
                    gridData2.Rows[row].Cells["DiscountAmount"].Value = "0";
                    return;
                }
                if (iPrice.Trim() != "" && float.Parse(iPrice) > 0)
                {
                    if (iDiscAmount == "") iDiscAmount = "0";
                    if (float.Parse(iDiscAmount) > float.Parse(iQntyPrice))
                    {
                        MessageBox.Show("مبلغ الخصم المدخل اكبر من سعر الصنف الأصلي");
                        gridData2.Rows[row].Cells["DiscountAmount"].Value = "0";
                        return;
                    }
                    // Example: QntyPrice 20 and amount 5 give DiscountPerc "25" and QntyPriceCamp
                    // "15".
                    var aftDisc = float.Parse(iQntyPrice) - float.Parse(iDiscAmount);

                    var discPerc = float.Parse(iDiscAmount) / float.Parse(iQntyPrice) * 100;
                    gridData2.Rows[row].Cells["DiscountPerc"].Value = discPerc.ToString();
                    gridData2.Rows[row].Cells["QntyPriceCamp"].Value = aftDisc.ToString();
                }
                else
                {
                    gridData2.Rows[row].Cells["DiscountAmount"].Value ="0";

                }
                DiscountType = 1;
            }
            //----------------------------------

            if (this.gridData2.CurrentCell.OwningColumn.Name == "DiscountPerc")
            {
                // The checks match gridData's percent branch. Here both the amount and the
                // campaign price are rounded to three places away from zero, and the percent cell
                // is left as typed. Example: QntyPrice 7 at 15% gives amount 1.05 and
                // QntyPriceCamp 5.95.
                string iPrice = this.gridData2.Rows[row].Cells["Price"].FormattedValue.ToString();
                string iQntyPrice = this.gridData2.Rows[row].Cells["QntyPrice"].FormattedValue.ToString();
                string iDiscPerc = this.gridData2.Rows[row].Cells["DiscountPerc"].FormattedValue.ToString();
                string iQty = this.gridData2.Rows[row].Cells["Qnty"].FormattedValue.ToString();
                if (float.Parse(iPrice) == 0)
                {
                    MessageBox.Show("سعر الصنف المدخل يساوي صفر لا يمكن ادخال خصم ");
                    this.gridData2.Rows[row].Cells["DiscountPerc"].Value = "0";
                    return;
                }
                if (iDiscPerc == "") iDiscPerc = "0";
                if (float.Parse(iDiscPerc) > 100)
                {
                    MessageBox.Show("نسبة خصم الصنف المدخلة تتجاوز 100% لا يمكن الاستمرار");
                    this.gridData2.Rows[row].Cells["DiscountPerc"].Value = "0";
                    return;
                }
                if (iQntyPrice.Trim() != "" && float.Parse(iQntyPrice) > 0)
                {
                    var afterDiscount = float.Parse(iQntyPrice) * float.Parse(iDiscPerc) / 100;
                    decimal result = Math.Round((decimal)afterDiscount, 3, MidpointRounding.AwayFromZero);

                    var aftDisc = float.Parse(iQntyPrice) - afterDiscount;
                    decimal result1 = Math.Round((decimal)aftDisc, 3, MidpointRounding.AwayFromZero);

                    this.gridData2.Rows[row].Cells["DiscountAmount"].Value = result;
                    this.gridData2.Rows[row].Cells["QntyPriceCamp"].Value = result1;

                }
                else
                {
                    this.gridData2.Rows[row].Cells["DiscountPerc"].Value ="0";
                }
                DiscountType = 1;
            }
            //---------------------------------
            if (this.gridData2.CurrentCell.OwningColumn.Name == "QntyPriceCamp")
            {
                // A campaign price above the line total is reset to QntyPrice with both discounts
                // zeroed, and that path leaves DiscountType unchanged. Otherwise the amount and
                // percent are derived as strings, and the entered campaign price is kept
                // unrounded.
                string iPrice = this.gridData2.Rows[row].Cells["Price"].FormattedValue.ToString();
                string iQntyPrice = this.gridData2.Rows[row].Cells["QntyPrice"].FormattedValue.ToString();
                string iDiscPerc = this.gridData2.Rows[row].Cells["DiscountPerc"].FormattedValue.ToString();
                string iQntyPriceCamp = this.gridData2.Rows[row].Cells["QntyPriceCamp"].FormattedValue.ToString();
                string iQty = this.gridData2.Rows[row].Cells["Qnty"].FormattedValue.ToString();
                if (iQntyPriceCamp == "") iQntyPriceCamp = "0";

                if (float.Parse(iQntyPriceCamp)> float.Parse(iQntyPrice))
                {
                    MessageBox.Show("نسبة خصم الصنف المدخلة تتجاوز 100% لا يمكن الاستمرار");
                    this.gridData2.Rows[row].Cells["QntyPriceCamp"].Value = float.Parse(iQntyPrice);
                    this.gridData2.Rows[row].Cells["DiscountAmount"].Value = "0";
                    this.gridData2.Rows[row].Cells["DiscountPerc"].Value = "0";
                }
                else {

                    if (iQntyPriceCamp.Trim() != "" && float.Parse(iQntyPriceCamp) >= 0)
                    {
                        var afterDiscount = float.Parse(iQntyPrice) - float.Parse(iQntyPriceCamp);
                        this.gridData2.Rows[row].Cells["DiscountAmount"].Value = afterDiscount.ToString();
                        //------------------
                        var discountPerc = afterDiscount / float.Parse(iQntyPrice) * 100;
                        this.gridData2.Rows[row].Cells["DiscountPerc"].Value = discountPerc.ToString();

                    }
                    else
                    {
                        this.gridData2.Rows[row].Cells["QntyPriceCamp"].Value = "0";

                        this.gridData2.Rows[row].Cells["DiscountAmount"].Value ="0";
                        this.gridData2.Rows[row].Cells["DiscountPerc"].Value ="0";
                    }
                    DiscountType = 1;
                }
            }

        }


        #endregion
        /// <summary>
        /// Sorts gridData by the clicked column, alternating direction on each click. The column
        /// name is read by making row 0's cell in e.ColumnIndex current. Any exception, such as an
        /// invalid index or an empty grid, is logged and leaves sortAsc unchanged.
        /// </summary>
        private void gridData_RowHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                gridData.CurrentCell = gridData[e.ColumnIndex, 0];

                string name = gridData.CurrentCell.OwningColumn.Name;

                if (sortAsc)
                {

                    gridData.Sort(gridData.Columns[name], ListSortDirection.Ascending);
                }
                else
                    gridData.Sort(gridData.Columns[name], ListSortDirection.Descending);

                // The flag flips only after a successful sort, so the next click reverses the
                // direction just used.
                sortAsc = !sortAsc;
                
            }
            catch (Exception ex)
            {

                Utility.WriteLog(ex.ToString());
            }
            
        }
        /// <summary>
        /// Same toggle-sort as gridData's handler, for gridData2, with its own direction flag
        /// sortAsc2, so the two grids alternate independently.
        /// </summary>
        private void gridData2_RowHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                gridData2.CurrentCell = gridData2[e.ColumnIndex, 0];

                string name = gridData2.CurrentCell.OwningColumn.Name;

                if (sortAsc2)
                {

                    gridData2.Sort(gridData2.Columns[name], ListSortDirection.Ascending);
                }
                else
                    gridData2.Sort(gridData2.Columns[name], ListSortDirection.Descending);

                sortAsc2 = !sortAsc2;
                
            }
            catch (Exception ex)
            {

                Utility.WriteLog(ex.ToString());
            }
            
        }

        //-=-=-=-=-=-=-=-=-=-=-=-=-=-=
        //---------------Grid bar Item`s Events------------
        //-=-=-=-=-=-=-=-=-=-=-=-=-=-=
        #region mnuClose
        private void mnuClose_Click(object sender, EventArgs e)
        {
            // A non-empty CampaignsCode clears ChangeFlag, so the unsaved-change prompt is
            // skipped. Otherwise a set ChangeFlag asks whether to continue, and No cancels the
            // close.
            if (CampaignsCode.Trim() != "")
                ChangeFlag = false;

            if (ChangeFlag)
            {
                if (MessageBox.Show("تم التعديل على السجل هل تريد الاستمرار؟", "إدارة الحملات", MessageBoxButtons.YesNo) == DialogResult.No)
                    return;
            }

            // A second confirmation follows, with No as the default button, before the form
            // closes.
            if (MessageBox.Show(Utility.GetTextLang("هل أنت متأكد من الخروج؟"), Utility.GetTextLang("الحملات"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, MessageBoxOptions.RightAlign) == DialogResult.No)
                return;

          
            Close();
        }
        #endregion
        #region btnRetainer
        private void btnAdd_Click(object sender, EventArgs e)
        {

        }
        #endregion

        private void btnDeviceManager_Click(object sender, EventArgs e)
        {
           
        }
        #region btnCopy
        /// <summary>
        /// Copy operations    
        /// </summary>
        private void btnCopy_Click(object sender, EventArgs e)
        {
            try
            {
                // Copy needs a campaign code. The code is read before new_campaigns runs, so
                // whatever that call does to the text box, DisplayCampaign receives the value that
                // was typed.
                string Code = this.txtCampCode.Text.Trim();
                if (Code == "")
                {
                    return;
                }

                new_campaigns();
                DisplayCampaign(Code, 1);
                // ChangeFlag marks the copy as unsaved, and operation is set to 0 after the
                // campaign has been displayed.
                ChangeFlag = true;
                operation = 0;
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }

        }
        #endregion
        private void gridData_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
           
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            new_campaigns();
        }

        private void timerImportOnLoad_Tick(object sender, EventArgs e)
        {
            try
            {
                // With loadCounter starting at zero, the first tick reaches 1, resets the counter
                // and stops the timer, so it fires once each time it is enabled.
                loadCounter++;
                if (loadCounter >= 1)
                {
                    loadCounter = 0;
                    timerImportOnLoad.Enabled = false;
                    timerImportOnLoad.Stop();
                }

            }
            catch (Exception ex)
            {

                Utility.WriteLog(ex.ToString());
            }          

        }

        private void btnSettings_Click(object sender, EventArgs e)
        {
            // Opens the connection settings form modally. Nothing is read back from it here.
            frmPelvalixConnSet frmSettings = new frmPelvalixConnSet();
            frmSettings.ShowDialog();
        }

        private void gridData_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // DataGridView reuses editing controls across cells. Removing the handler before
            // adding it keeps a reused combo box from firing combo_SelectedIndexChanged more than
            // once per change.
            ComboBox comboBox = e.Control as ComboBox;
            if (comboBox != null)
            {
                comboBox.SelectedIndexChanged -= combo_SelectedIndexChanged;
                comboBox.SelectedIndexChanged += combo_SelectedIndexChanged;
            }

            try
            {
                // Delegate removal compares target and method, so a newly created handler removes
                // the earlier one. KeyPress is always detached and attached again only for the
                // four numeric columns, so a reused text box does not keep the filter in text
                // columns.
                e.Control.KeyPress -= new KeyPressEventHandler(Control_Press);
                if (gridData.CurrentCell.OwningColumn.Name == "Qnty" ||
                   gridData.CurrentCell.OwningColumn.Name == "DiscountAmount" ||
                   gridData.CurrentCell.OwningColumn.Name == "DiscountPerc"||
                   gridData.CurrentCell.OwningColumn.Name == "QntyPriceCamp")
                    e.Control.KeyPress += new KeyPressEventHandler(Control_Press);
                
            }
            catch (Exception ex)
            {

                Utility.WriteLog(ex.ToString());
            }
        }

        private void Control_Press(object sender, KeyPressEventArgs e)
        {
           
            // Control keys such as Backspace, digits and '.' pass, and everything else is
            // swallowed, including '-' and ','. Negative values and comma decimals cannot be
            // typed. char.IsDigit also accepts other Unicode decimal digits, such as Arabic-Indic
            // ones.
            if (!char.IsControl(e.KeyChar)
                && !char.IsDigit(e.KeyChar)
                && e.KeyChar != '.')
            {
                e.Handled = true;
            }

        }

        private void combo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected value is written as text into the current gridData row's Unit cell only
            // when it parses as an integer. A non-numeric or null value leaves the cell unchanged.
            ComboBox comboBox = sender as ComboBox;
            if (comboBox != null && comboBox.SelectedValue != null)
            {
                int selectedValue = -1;
                if (int.TryParse(comboBox.SelectedValue + "", out selectedValue))
                    gridData.CurrentRow.Cells["Unit"].Value = selectedValue + "";
            }
        }


        private void btnSearchNext_Click(object sender, EventArgs e)
        {
            try
            {

            }
            catch (Exception ex)
            {

                Utility.WriteLog(ex.ToString());
            }
        }

        private void txtSearch_MouseEnter(object sender, EventArgs e)
        {
            try
            {
                // Entering the search box switches the keyboard layout to Arabic (Jordan) when the
                // system language is Arabic, and to US English otherwise. Any failure to switch is
                // logged.
                if (Utility._systemLanguage == SystemLanguage.Arabic)
                    InputLanguage.CurrentInputLanguage = InputLanguage.FromCulture(CultureInfo.GetCultureInfo("ar-JO"));
                else
                    InputLanguage.CurrentInputLanguage = InputLanguage.FromCulture(CultureInfo.GetCultureInfo("en-US"));

            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }

        private void txtSearch_KeyDown(object sender, KeyEventArgs e)
        {
        }



    }
}
