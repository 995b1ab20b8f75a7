/*
 * Grid-editing handlers for the cashier sale grid. The main flow runs when an edit ends. A barcode
 * is resolved against the units and stock tables, the row is filled with unit, price and quantity,
 * or its quantity is added to an earlier row with the same barcode. Quantity edits are checked
 * against batch discounts and stock for the row's expiry date, and discount edits against the
 * item's allowed discount. CellBeginEdit and MouseDown arm the _grid_list_cellEndEdit flag, and
 * CellBeginEdit saves the old barcode, quantity and discount so rejected edits can be put back.
 * Key-press handlers limit what can be typed in numeric and barcode cells.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Resources;
using ZXing;
using ZXing.QrCode;
using ZXing.QrCode.Internal;
using CampaignsDLL;
using SendEmailDLL;

namespace CashierDLL
{
    public partial class frmCashier : Form
    {
        #region Grid functions
/// <summary>
/// Runs only when CellBeginEdit or MouseDown has armed _grid_list_cellEndEdit, and clears the flag
/// at once, so one edit is processed once. It then checks the current column name against Barcode,
/// Qnty and Discount in turn, as separate ifs. The outer catch swallows every exception with no
/// log, so a failure in the Qnty or Discount branch just leaves the row as it stands.
/// </summary>
private void gridData_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {

                int row = e.RowIndex;

                // The grid must be bound to a DataTable, because the barcode branch writes to dt
                // rows and adds rows to it. Any other data source or none ends the handler here.
                DataTable dt = gridData.DataSource as DataTable;
                if (dt == null)
                    return;

                if (_grid_list_cellEndEdit)
                {
                    // The shared changed flag is set before the empty-row check below. An edit
                    // that ends up doing nothing still marks the form as changed.
                    changed = true;
                    _grid_list_cellEndEdit = false;

                    string code = gridData.Rows[row].Cells["StockID"].FormattedValue.ToString();
                    string barcode = gridData.Rows[row].Cells["Barcode"].FormattedValue.ToString();
                    // A row with neither a stock id nor a barcode is left alone, for example when
                    // the blank trailing row is entered and left without typing.
                    if (string.IsNullOrEmpty(barcode) && String.IsNullOrEmpty(code.Trim()))
                        return;

                    if (gridData.CurrentCell.OwningColumn.Name == "Barcode")
                        try
                        {
                            // The shared connection is opened on demand and left open for the
                            // later commands in this handler.
                            if (con.State == System.Data.ConnectionState.Closed)
                                con.Open();

                            // The barcode is read from the bound DataTable row rather than the
                            // cell. A null value becomes an empty string before it is trimmed and
                            // upper-cased.
                            string find = dt.Rows[row]["Barcode"]?.ToString() ?? "";
                            // Remove empty characters, spaces, new lines, or tabs from the start and end, and convert to uppercase
                            find = find.Trim().ToUpper();


                            int len = find.Length;
                            int ind = gridData.CurrentRow.Index;
                            // An empty scan moves focus to column index 2 of the same row. Because
                            // this return is inside the try, the finally block still runs
                            // RecalculateBatch.
                            if (find.Trim() == "")
                            {
                                gridData.CurrentCell = gridData[2, ind];
                                return;
                            }

                            // Pads the barcode with trailing spaces to exactly 20 characters, so
                            // "ABC123" becomes "ABC123" plus 14 spaces before the query compares
                            // it. A value of 20 or more characters is left as it is.
                            if (len < 20)
                            {
                                for (int i = 20; i > len; i--)
                                    find += " ";
                            }

                            // One query returns the unit row for the barcode joined to its stock
                            // item. It also returns all six unit names, counts, sale prices and
                            // unit prices, so the code below can pick columns by the unit index in
                            // PelvalixUnit.
                            String sql = "select u.Code,u.Barcode,u.price,u.Curr,u.PelvalixUnit" +
                                ",s.stockid,s.Father as Father,s.Name,s.havediscount,s.excludeddiscount,s.\"unit 1\",s.\"unit 2\",s.\"unit 3\",s.\"unit 4\",s.\"unit 5\",s.\"unit 6\"" +
                                ",s.Count1,s.Count2,s.Count3,s.Count4,s.Count5,s.Count6,s.SalePrice1,s.SalePrice2,s.SalePrice3,s.SalePrice4,s.SalePrice5,s.SalePrice6" +
                                ",s.UPrice1,s.UPrice2,s.UPrice3,s.UPrice4,s.UPrice5,s.UPrice6,s.\"has expiry\" " +
                                "from units u inner join stock s on s.stockid=u.Code  where u.Barcode = ?";
                            using (OleDbCommand cmd11 = new OleDbCommand(sql, con))
                            {
                                // OleDb binds parameters by position to the ? marker, so the
                                // "@Barcode" name is only a label.
                                cmd11.Parameters.AddWithValue("@Barcode", find);
                                System.Data.OleDb.OleDbDataReader dr1 = cmd11.ExecuteReader();
                                // Exact barcode match. The unit comes from PelvalixUnit (0..5),
                                // which selects the columns "unit 1".."unit 6", uprice1..6 and
                                // count1..5.
                                if (dr1.Read())
                                {
                                    if (dt == null) return;
                                    // CheckExpiryDate gets the stock code, the unit index and the
                                    // current row index before anything is written. A false result
                                    // leaves the row untouched. Even so, the finally block
                                    // recalculates the batch.
                                    if (!CheckExpiryDate(dr1["Code"].ToString().Trim(), int.Parse(dr1["PelvalixUnit"].ToString()), ind)) return;
                                    // The stock item's Father value is checked for permission. On
                                    // failure the barcode cell is blanked, a message says the user
                                    // has no permission on the main stock, and the edit stops.
                                    if (!checkMainStockPerm(dr1["Father"].ToString().Trim()))
                                    {
                                        gridData.Rows[row].Cells["Barcode"].Value = "";
                                        MessageBox.Show("ليس لديك صلاحية على المخزون الرئيسي");
                                        return;
                                    }
                                    int preRowIndex = 0;
                                    // preRowIndex receives the last earlier row with the same
                                    // padded barcode. getPreviousQnty is the summed quantity of
                                    // all such rows, or 0 when there is none.
                                    double getPreviousQnty = GetPreviousQnty(find, row, ref preRowIndex);
                                    gridData.RowHeadersVisible = false;
                                    // A fresh row is filled when no earlier row has this barcode,
                                    // or when rowExpiryDate is not "1990-01-01". That date is the
                                    // one this file treats as "no expiry date" (see nullDate
                                    // below). Otherwise the scan is merged into the earlier row's
                                    // quantity.
                                    if (getPreviousQnty == 0 || rowExpiryDate != "1990-01-01")
                                    {
                                        dt.Rows[row]["Barcode"] = dr1["Barcode"];
                                        string ur = dr1["PelvalixUnit"].ToString();
                                        // Unit indexes 0 to 5 map to the columns "Unit 1" to "Unit
                                        // 6". Any other value leaves the Unit cell as it was.
                                        switch (Convert.ToInt32(ur))
                                        {
                                            case 0:
                                                dt.Rows[row]["Unit"] = dr1["Unit 1"].ToString().Trim();
                                                break;

                                            case 1:
                                                dt.Rows[row]["Unit"] = dr1["Unit 2"].ToString().Trim();
                                                break;

                                            case 2:
                                                dt.Rows[row]["Unit"] = dr1["Unit 3"].ToString().Trim();
                                                break;

                                            case 3:
                                                dt.Rows[row]["Unit"] = dr1["Unit 4"].ToString().Trim();
                                                break;

                                            case 4:
                                                dt.Rows[row]["Unit"] = dr1["Unit 5"].ToString().Trim();
                                                break;

                                            case 5:
                                                dt.Rows[row]["Unit"] = dr1["Unit 6"].ToString().Trim();
                                                break;
                                        }

                                        string itemName = dr1["Name"].ToString().Trim();
                                        // For a unit other than the base unit (PelvalixUnit > 0),
                                        // the unit name is appended after a backslash, e.g.
                                        // "Milk\Box".
                                        if (int.Parse(dr1["PelvalixUnit"].ToString()) > 0)
                                        {
                                            itemName += ('\\' + dt.Rows[row]["Unit"]?.ToString());
                                        }
                                        dt.Rows[row]["Name"] = itemName;
                                        dt.Rows[row]["UnitID"] = dr1["PelvalixUnit"];
                                        double price = 0;
                                        // With priceClass 0, the price is the unit's own uprice
                                        // column: PelvalixUnit 1 reads "uprice2". Otherwise
                                        // salepriceN is used, with N = priceClass + 1, and
                                        // multiplied by the unit's count column. For example,
                                        // priceClass 2 and PelvalixUnit 1 give saleprice3 times
                                        // count2, so 1.5 × 12 = 18. Convert_toCash_curr applies
                                        // the row's Curr before the count multiplication.
                                        if (priceClass == 0)
                                        {
                                            int number = int.Parse(dr1["PelvalixUnit"].ToString()) + 1;
                                            String result = "uprice" + number.ToString();
                                            price = Convert_toCash_curr(double.Parse(dr1[result].ToString()), dr1["Curr"].ToString());
                                        }
                                        else
                                        {
                                            int number = priceClass + 1;
                                            String result = "saleprice" + number.ToString();
                                            price = Convert_toCash_curr(double.Parse(dr1[result].ToString()), dr1["Curr"].ToString());
                                            int counts = int.Parse(dr1["PelvalixUnit"].ToString()) + 1;
                                            result = "count" + counts.ToString();
                                            price *= int.Parse(dr1[result].ToString());
                                        }
                                        dt.Rows[row]["Price"] = price;
                                        // The amount uses rowExpiryDateQnty, the same field
                                        // written to Qnty below. A quantity of 2 at price 18 gives
                                        // an Amount of 36.
                                        dt.Rows[row]["Amount"] = price * rowExpiryDateQnty;
                                        // A price of zero or below shows a message that the item
                                        // has no price and cannot be chosen. The row's grid cells
                                        // are then reset to empty or zero and the edit is
                                        // abandoned. Barcode, Name and others were already written
                                        // to dt above, so this reset overwrites them through the
                                        // cells.
                                        if (price <= 0)
                                        {
                                            MessageBox.Show("السعر غير محدد للصنف لا يمكن اختياره");
                                            gridData.Rows[row].Cells["Barcode"].Value = "";
                                            gridData.Rows[row].Cells["Name"].Value = "";
                                            gridData.Rows[row].Cells["Unit"].Value = "";
                                          gridData.Rows[row].Cells["UnitID"].Value = 0;
                                            gridData.Rows[row].Cells["Qnty"].Value = 0;
                                            gridData.Rows[row].Cells["Amount"].Value = 0;
                                            gridData.Rows[row].Cells["Price"].Value = 0;
                                            gridData.Rows[row].Cells["Discount"].Value = 0;
                                            gridData.Rows[row].Cells["CampDiscount"].Value = 0;
                                            gridData.Rows[row].Cells["StockID"].Value = "";
                                           gridData.Rows[row].Cells["Campaign"].Value = "";
                                            gridData.Rows[row].Cells["HaveDiscount"].Value = "";
                                           gridData.Rows[row].Cells["ExcludedDiscount"].Value = "";
                                           gridData.Rows[row].Cells["ExpiryDate"].Value = "";
                                            return;
                                        }
                                        dt.Rows[row]["Qnty"] = rowExpiryDateQnty;
                                        dt.Rows[row]["Discount"] = 0;
                                        dt.Rows[row]["CampDiscount"] = 0;
                                        dt.Rows[row]["StockID"] = dr1["Code"];
                                        dt.Rows[row]["Campaign"] = "";
                                        dt.Rows[row]["HaveDiscount"] = dr1["HaveDiscount"];
                                        dt.Rows[row]["ExcludedDiscount"] = dr1["ExcludedDiscount"];
                                        dt.Rows[row]["ExpiryDate"] = rowExpiryDate;
                                        // Rebinding the same table refreshes the grid with the
                                        // values just written.
                                        gridData.DataSource = dt;
                                        // A blank row is appended only when checkLastRow reports
                                        // false and this scan was not a merge candidate. Its "#"
                                        // is the current row count + 1, so with 3 rows the new one
                                        // is numbered 4. AcceptChanges then commits the table's
                                        // pending row states.
                                        if (!checkLastRow())
                                        {
                                            if (getPreviousQnty == 0)
                                            {
                                                DataRow newrw = dt.NewRow();
                                                newrw["#"] = dt.Rows.Count + 1;
                                                dt.Rows.Add(newrw);
                                                dt.AcceptChanges();
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Merge path: the earlier row's quantity becomes its
                                        // summed quantity plus rowExpiryDateQnty, for example 3 +
                                        // 1 = 4. Only the barcode cell of the row being edited is
                                        // cleared, so it can be reused for the next scan.
                                        dt.Rows[preRowIndex]["Qnty"] = rowExpiryDateQnty + getPreviousQnty;
                                        gridData.Rows[row].Cells["Barcode"].Value = "";
                                       gridData.DataSource = dt;
                                    }
                                    dr1.Close();
                                }
                                else
                                {
                                    // No exact barcode match: the scan is tried as a weighed-item
                                    // barcode. The first 7 characters identify the item, and
                                    // characters 7 to 11 carry the quantity.
                                    if (find.Trim() != "")
                                    {
                                        // find is at least 20 characters after padding, so taking
                                        // 7 characters is always possible. The 7-character key is
                                        // padded back to 20 characters to match the same
                                        // comparison width as the exact lookup.
                                        String find3 = find.Substring(0, 7);
                                        for (int i = find3.Length; i < 20; i++)
                                        {
                                            find3 += " ";
                                        }
                                        sql = "select u.Code,u.Barcode,u.price,u.Curr,u.PelvalixUnit,s.stockid,s.Name,s.Father as Father,s.haveDiscount,s.excludedDiscount" +
                                "" +
                                ",s.\"unit 1\",s.\"unit 2\",s.\"unit 3\",s.\"unit 4\",s.\"unit 5\",s.\"unit 6\",s.SalePrice1,s.SalePrice2,s.SalePrice3,s.SalePrice4,s.SalePrice5" +
                                ",s.SalePrice6,s.UPrice1,s.UPrice2,s.UPrice3,s.UPrice4,s.UPrice5,s.UPrice6 " +
                                "from units u inner join stock s on s.stockid=u.Code  where s.calibrated=1 and u.Barcode = ?";

                                        using (OleDbCommand cmd3 = new OleDbCommand(sql, con))
                                        {
                                            cmd3.Parameters.AddWithValue("@Barcode", find3);
                                            System.Data.OleDb.OleDbDataReader dr3 = cmd3.ExecuteReader();
                                            // The weighed lookup only counts when the SCALE_M
                                            // module exists. Without the module, or without a
                                            // calibrated match, control goes to the barcode error
                                            // dialog below.
                                            if (Utility.ModuleExists(Utility.SCALE_M) && dr3.Read())
                                            {

                                                if (dt == null) return;
                                                if (!CheckExpiryDate(dr3["Code"].ToString().Trim(), int.Parse(dr3["PelvalixUnit"].ToString()), row)) return;
                                                if (!checkMainStockPerm(dr3["Father"].ToString().Trim()))
                                                {
                                                    gridData.Rows[row].Cells["Barcode"].Value = "";
                                                    MessageBox.Show("ليس لديك صلاحية على المخزون الرئيسي");
                                                    return;
                                                }
                                                int preRowIndex = 0;
                                                double getPreviousQnty = GetPreviousQnty(find, row, ref preRowIndex);
                                                gridData.RowHeadersVisible = false;
                                                // Same choice as the exact path. A new row is filled
                                                // when there is no earlier row with the full scanned
                                                // barcode, or when an expiry date other than
                                                // "1990-01-01" is set.
                                                if (getPreviousQnty == 0 || rowExpiryDate != "1990-01-01")
                                                {
                                                    dt.Rows[row]["Barcode"] = dr3["Barcode"];
                                                    string ur = dr3["PelvalixUnit"].ToString();
                                                    switch (Convert.ToInt32(ur))
                                                    {
                                                        case 0:
                                                            dt.Rows[row]["Unit"] = dr3["Unit 1"].ToString().Trim();
                                                            break;

                                                        case 1:
                                                            dt.Rows[row]["Unit"] = dr3["Unit 2"].ToString().Trim();
                                                            break;

                                                        case 2:
                                                            dt.Rows[row]["Unit"] = dr3["Unit 3"].ToString().Trim();
                                                            break;

                                                        case 3:
                                                            dt.Rows[row]["Unit"] = dr3["Unit 4"].ToString().Trim();
                                                            break;

                                                        case 4:
                                                            dt.Rows[row]["Unit"] = dr3["Unit 5"].ToString().Trim();
                                                            break;

                                                        case 5:
                                                            dt.Rows[row]["Unit"] = dr3["Unit 6"].ToString().Trim();
                                                            break;
                                                    }

                                                    string itemName = dr3["Name"].ToString().Trim();

                                                    if (int.Parse(dr3["PelvalixUnit"].ToString()) > 0)
                                                    {
                                                        itemName += ('\\' + dt.Rows[row]["Unit"]?.ToString());
                                                    }
                                                    dt.Rows[row]["Name"] = itemName;
                                                    dt.Rows[row]["UnitID"] = dr3["PelvalixUnit"];
                                                    double price = 0;
                                                    // Same price choice as the exact path, except that
                                                    // the sale-price branch here is not multiplied by a
                                                    // unit count.
                                                    if (priceClass == 0)
                                                    {
                                                        int number = int.Parse(dr3["PelvalixUnit"].ToString()) + 1;
                                                        String result = "uprice" + number.ToString();
                                                        price = Convert_toCash_curr(double.Parse(dr3[result].ToString()), dr3["Curr"].ToString());
                                                    }
                                                    else
                                                    {
                                                        int number = priceClass + 1;
                                                        String result = "saleprice" + number.ToString();
                                                        price = Convert_toCash_curr(double.Parse(dr3[result].ToString()), dr3["Curr"].ToString());

                                                    }
                                                    dt.Rows[row]["Price"] = price;
                                                    // Amount is first set to the unit price alone. The
                                                    // weighed quantity parsed below is written to Qnty
                                                    // but is not multiplied in here.
                                                    dt.Rows[row]["Amount"] = price;
                                                    if (price <= 0)
                                                    {
                                                        MessageBox.Show("السعر غير محدد للصنف لا يمكن اختياره");
                                                        gridData.Rows[row].Cells["Barcode"].Value = "";
                                                        gridData.Rows[row].Cells["Name"].Value = "";
                                                        gridData.Rows[row].Cells["Unit"].Value = "";
                                                        gridData.Rows[row].Cells["UnitID"].Value = 0;
                                                        gridData.Rows[row].Cells["Qnty"].Value = 0;
                                                        gridData.Rows[row].Cells["Amount"].Value = 0;
                                                        gridData.Rows[row].Cells["Price"].Value = 0;
                                                        gridData.Rows[row].Cells["Discount"].Value = 0;
                                                        gridData.Rows[row].Cells["CampDiscount"].Value = 0;
                                                        gridData.Rows[row].Cells["StockID"].Value = "";
                                                        gridData.Rows[row].Cells["Campaign"].Value = "";
                                                        gridData.Rows[row].Cells["HaveDiscount"].Value = "";
                                                        gridData.Rows[row].Cells["ExcludedDiscount"].Value = "";
                                                        gridData.Rows[row].Cells["ExpiryDate"].Value = "";
                                                        return;
                                                    }
                                                    // The quantity is characters 7 to 11 read as
                                                    // thousandths: "01500" gives 1500 / 1000 = 1.5. If
                                                    // the text does not parse, TryParse sets qnty to 0,
                                                    // so the starting value of 1 does not survive.
                                                    double qnty = 1;
                                                    String tempQ = find.Substring(7, 5);

                                                    double.TryParse(tempQ, out qnty);
                                                    qnty /= 1000.0;
                                                    dt.Rows[row]["Qnty"] = qnty;
                                                    dt.Rows[row]["Discount"] = 0;
                                                    dt.Rows[row]["CampDiscount"] = 0;
                                                    dt.Rows[row]["StockID"] = dr3["Code"];
                                                    dt.Rows[row]["Campaign"] = "";
                                                    dt.Rows[row]["HaveDiscount"] = dr3["HaveDiscount"];
                                                    dt.Rows[row]["ExcludedDiscount"] = dr3["ExcludedDiscount"];
                                                    dt.Rows[row]["ExpiryDate"] = rowExpiryDate;
                                                    gridData.DataSource = dt;
                                                    // In this path a blank row is appended whenever
                                                    // checkLastRow is false, with no check on
                                                    // getPreviousQnty.
                                                    if (!checkLastRow())
                                                    {
                                                        DataRow newrw = dt.NewRow();
                                                        newrw["#"] = dt.Rows.Count + 1;
                                                        dt.Rows.Add(newrw);
                                                        dt.AcceptChanges();
                                                    }
                                                }
                                                else
                                                {

                                                    // Merge path for weighed items. The parsed weight,
                                                    // for example 0.75, is added to the earlier row's
                                                    // quantity and the current barcode cell is cleared.
                                                    double qnty = 1;
                                                    String tempQ = find.Substring(7, 5);
                                                    double.TryParse(tempQ, out qnty);
                                                    qnty /= 1000.0;
                                                    dt.Rows[preRowIndex]["Qnty"] = qnty + getPreviousQnty;
                                                    gridData.Rows[row].Cells["Barcode"].Value = "";
                                                    gridData.DataSource = dt;
                                                }
                                                dr3.Close();
                                            }

                                            else
                                            {
                                                // Unknown barcode: the error dialog shows the padded
                                                // scan. The cell is then restored to the barcode
                                                // saved in CellBeginEdit, and focus returns to
                                                // column index 2.
                                                frmBarcodeError c = new frmBarcodeError();
                                                c.Barcode = find;
                                                c.ShowDialog();

                                                gridData.Rows[row].Cells["Barcode"].Value = (object)this.oldBarcode;
                                                gridData.CurrentCell = gridData[2, gridData.CurrentRow.Index];

                                                return;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        gridData.Rows[row].Cells["Barcode"].Value = "";
                                        gridData.Rows[row].Cells["Name"].Value = "";
                                        gridData.Rows[row].Cells["Unit"].Value = "";
                                        gridData.Rows[row].Cells["UnitID"].Value = 0;
                                        gridData.Rows[row].Cells["Qnty"].Value = 0;
                                        gridData.Rows[row].Cells["Amount"].Value = 0;
                                        gridData.Rows[row].Cells["Price"].Value = 0;
                                        gridData.Rows[row].Cells["Discount"].Value = 0;
                                        gridData.Rows[row].Cells["CampDiscount"].Value = 0;
                                        gridData.Rows[row].Cells["StockID"].Value = "";
                                        gridData.Rows[row].Cells["Campaign"].Value = "";
                                        gridData.Rows[row].Cells["HaveDiscount"].Value = "";
                                        gridData.Rows[row].Cells["ExcludedDiscount"].Value = "";
                                    }
                                }

                                // When the row had a barcode before this edit and it differs from
                                // the StockID read at the start, a POS log record is written. Its
                                // first argument is 20, followed by the row and a text naming the
                                // old and new values.
                                if (!String.IsNullOrEmpty(oldBarcode) && code != oldBarcode)
                                {
                                    string s = "تغيير الصنف من باركود " + oldBarcode;
                                    s += "الى باركود " + code;
                                    AddPosLogRecord(20, row, s);
                                }
                                // The reader may still be open on paths that never reached
                                // dr1.Close(), such as the weighed-barcode fallback. Here it is
                                // closed before the command is disposed.
                                if (dr1 != null)
                                    if (!dr1.IsClosed)
                                        dr1.Close();
                            }
                        }
                        catch (Exception ex)
                        {
                            // Lookup failures are logged and the handler goes on to the other
                            // column checks.
                            Utility.WriteLog(ex.ToString());
                        }
                        finally
                        {
                            // The batch is recalculated after every barcode edit: success, early
                            // return or exception.
                            RecalculateBatch();
                        }
                    if (gridData.CurrentCell.OwningColumn.Name == "Qnty")
                    {

                        string cur_qnt = gridData.Rows[gridData.CurrentRow.Index].Cells["Qnty"].FormattedValue.ToString();
                        int val = 0;
                        double items_discount = 0;
                        double item_price = 0;
                        double discount = 0;
                        double item_qnty = 0;
                        // RowCount - 1 leaves out the grid's last row. Every other row whose
                        // ExcludedDiscount parses to 0, or fails to parse and so becomes 0, adds
                        // quantity × price − line discount to the discount-eligible total.
                        for (int i = 0; i < gridData.RowCount - 1; i++)
                        {
                            int.TryParse(gridData.Rows[i].Cells["ExcludedDiscount"].Value.ToString(), out val);
                            if (val == 0)
                            {
                                double.TryParse(gridData.Rows[i].Cells["Price"].Value.ToString(), out item_price);
                                double.TryParse(gridData.Rows[i].Cells["Discount"].Value.ToString(), out discount);
                                double.TryParse(gridData.Rows[i].Cells["Qnty"].Value.ToString(), out item_qnty);
                                items_discount += (item_qnty * item_price - discount);
                            }

                        }
                        // If the eligible total drops below the combined batch and customer
                        // discounts, both are reset to zero. For example, eligible 40 against 30 +
                        // 15 = 45 clears both.
                        if (items_discount < batchDiscountAmount + CustomerDiscAmount)
                        {
                            batchDiscountAmount = CustomerDiscAmount = 0;
                        }
                      
                        // An empty quantity is treated as 1 and written back to the cell as "1.0".
                        if (String.IsNullOrEmpty(cur_qnt))
                        {
                            cur_qnt = "1";
                            gridData.Rows[row].Cells["Qnty"].Value = "1.0";
                        }
                        // Text longer than 12 characters is rejected with a message and replaced
                        // by 1.
                        if (cur_qnt.Length > 12)
                        {
                            MessageBox.Show("الكمية المدخلة خاطئة");
                            gridData.Rows[row].Cells["Qnty"].Value = "1.0";
                            cur_qnt = "1";
                        }

                        DateTime nullDate = new DateTime(1990, 1, 1);
                        // The row's ExpiryDate text must match one of ExpiryDateFormats. A parse
                        // failure throws to the outer catch, so Amount is not recomputed for that
                        // edit.
                        DateTime RowExpireDate = DateTime.ParseExact(gridData.Rows[e.RowIndex].Cells["ExpiryDate"].FormattedValue.ToString(), ExpiryDateFormats, CultureInfo.CurrentCulture, DateTimeStyles.None);
                        // The stock check runs only for rows with a real expiry date, meaning
                        // later than 1990-01-01.
                        if (RowExpireDate > nullDate)
                        {
                            string code1 = gridData.Rows[gridData.CurrentRow.Index].Cells["StockID"].FormattedValue.ToString();
                            // checkExpiryQnty gets the store, the date as yyyy-MM-dd and the row
                            // index. Its result is divided below by the stock count column for the
                            // row's unit before it is compared with the typed quantity.
                            double getQnty = checkExpiryQnty(code, CashierStore, RowExpireDate.ToString("yyyy-MM-dd"), gridData.CurrentRow.Index);
                            double QntyToSell = Double.Parse(gridData.Rows[gridData.CurrentRow.Index].Cells["Qnty"].FormattedValue.ToString());
                            int unitOrder = Int32.Parse(gridData.Rows[gridData.CurrentRow.Index].Cells["UnitID"].FormattedValue.ToString());
                            unitOrder++;
                            // The UnitID index is one less than the column suffix: UnitID 1
                            // selects "count2".
                            string unitValue = "count" + unitOrder.ToString();
                            string getCal = "select " + unitValue + " from  stock where stockID=?";
                            OleDbCommand cmdGetval = new OleDbCommand(getCal, con);
                            cmdGetval.Parameters.AddWithValue("@StockID", code1);
                            int userUnit = 1;
                            object resultUnitValue = cmdGetval.ExecuteScalar();
                            // When the query returns no row, the divisor stays 1. For example, 24
                            // available with a count of 12 gives 2. Typing 3 would then restore
                            // oldQnty and show a message that the quantity is not available for
                            // that expiry date.
                            if (resultUnitValue != null)
                            {
                                userUnit = System.Convert.ToInt32(resultUnitValue);
                            }
                            getQnty = getQnty / userUnit;
                            if (QntyToSell > getQnty)
                            {
                                gridData.Rows[e.RowIndex].Cells["Qnty"].Value = this.oldQnty;
                                cur_qnt = this.oldQnty.ToString() ?? "";
                                MessageBox.Show("الكمية المدخلة غير متوفرة بتاريخ الصلاحية المحدد");
                            }
                        }
                        string price = gridData.Rows[gridData.CurrentRow.Index].Cells["Price"].FormattedValue.ToString();
                        string discount0 = gridData.Rows[gridData.CurrentRow.Index].Cells["Discount"].FormattedValue.ToString();
                        // Amount = quantity × price − line discount, computed in float from the
                        // cell text. For example, 2.5 × 4 − 1 = 9.
                        gridData.Rows[row].Cells["Amount"].Value = (float.Parse(cur_qnt) * float.Parse(price)) - float.Parse(discount0);
                        gridData.DataSource = dt;
                        RecalculateBatch();
                    }

                    if (gridData.CurrentCell.OwningColumn.Name == "Discount")
                    {
                        string cur_qnt = gridData.Rows[gridData.CurrentRow.Index].Cells["Qnty"].FormattedValue.ToString();
                        string price = gridData.Rows[gridData.CurrentRow.Index].Cells["Price"].FormattedValue.ToString();
                        string discount = gridData.Rows[gridData.CurrentRow.Index].Cells["Discount"].FormattedValue.ToString();
                        // An empty discount counts as 0 and is written back as "0.0".
                        if (String.IsNullOrEmpty(discount))
                        {
                            discount = "0";
                            gridData.Rows[row].Cells["Discount"].Value = "0.0";
                        }
                        gridData.Rows[row].Cells["Amount"].Value = (float.Parse(cur_qnt) * float.Parse(price)) - float.Parse(discount);

                        float itemQnty = 1;
                        float Price = 0;
                        float campDiscount = 0;
                        float.TryParse(gridData.Rows[e.RowIndex].Cells["Qnty"].FormattedValue.ToString(), out itemQnty);
                        float.TryParse(gridData.Rows[e.RowIndex].Cells["Price"].FormattedValue.ToString(), out Price);
                        float.TryParse(gridData.Rows[e.RowIndex].Cells["CampDiscount"].FormattedValue.ToString(), out campDiscount);

                        // This amount also subtracts the campaign discount. It is used only for
                        // the final "discount exceeds amount" check.
                        float amount = itemQnty * Price - float.Parse(discount) - campDiscount;

                        double HavDiscount = 0;

                        string haveDiscount = gridData.Rows[e.RowIndex].Cells["HaveDiscount"].FormattedValue.ToString();
                        double.TryParse(haveDiscount, out HavDiscount);
                        // A HaveDiscount of 0 restores the previous discount with a message that
                        // the item's discount rate is zero. The checks below still run on the
                        // typed value.
                        if (HavDiscount == 0)
                        {
                            MessageBox.Show("نسبة الخصم على الصنف صفر لا يمكن ادخال خصم");
                            gridData.Rows[e.RowIndex].Cells["Discount"].Value = this.oldDiscount;
                        }
                        // A negative HaveDiscount becomes a fixed amount per unit: −30 gives 3. A
                        // positive one becomes a fraction of the price: 50 at price 20 gives 50 /
                        // 1000 × 20 = 1.
                        if (HavDiscount < 0)
                            HavDiscount = HavDiscount / -10;
                        else if (HavDiscount > 0)
                        {
                         HavDiscount = HavDiscount / 1000;
                            HavDiscount *= Price;
                        }

                        string excludedDiscount = gridData.Rows[gridData.CurrentRow.Index].Cells["ExcludedDiscount"].FormattedValue.ToString();
                        // The checks run in order: excluded item, then over the allowed discount,
                        // then a negative amount. For example, an allowance of 1 per unit at
                        // quantity 3 with a campaign discount of 0.5 caps the line discount at
                        // 2.5, so 3 is rejected and the old value is restored.
                        if (float.Parse(discount) > 0 && Int32.Parse(excludedDiscount) == 1)
                        {
                            MessageBox.Show("صنف مستثنى من الخصم لا يمكن ادخال خصم عليه");
                            gridData.Rows[e.RowIndex].Cells["Discount"].Value = 0.0;
                        }
                        else if (float.Parse(discount) > ((HavDiscount * itemQnty) - campDiscount))
                        {
                            string msg = "مبلغ الخصم المدخل اكبر من مبلغ الخصم المسموح على الصنف";
                            MessageBox.Show(msg);
                            gridData.Rows[e.RowIndex].Cells["Discount"].Value = this.oldDiscount;
                        }
                        else if (amount < 0)
                        {
                            MessageBox.Show("الخصم اكبر من المبلغ لا يمكن الاستمرار");
                            gridData.Rows[e.RowIndex].Cells["Discount"].Value = this.oldDiscount;
                        }
                      
                        // The grid is refreshed, so restored discount values show before the batch
                        // totals are recalculated.
                        gridData.Refresh();
                        RecalculateBatch();

                    }
                }
            }
            catch (Exception)
            {

            }

        }

        /// <summary>
        /// Sums the Qnty of rows before index whose formatted Barcode equals the given barcode,
        /// skipping an empty or all-space barcode. rowIndex is left at the last matching row. With
        /// matches in rows 0 and 2 holding 1 and 2, it returns 3 with rowIndex 2. It returns 0
        /// without scanning when sumItems is 1 or less. On an exception it logs and returns 0, even
        /// if rowIndex was already moved.
        /// </summary>
        private double GetPreviousQnty(string barcode, int index, ref int rowIndex)
        {
            try
            {
                double result = 0;
                if (sumItems <= 1)
                    return 0;

                string barcodeLocal = "";
                double Qnty = 0;
                for (int i = 0; i < index; i++)
                {
                    barcodeLocal = gridData.Rows[i].Cells["Barcode"].FormattedValue.ToString();
                    if (barcodeLocal == barcode && !String.IsNullOrEmpty(barcode) && !barcode.Equals("                    "))
                    {
                        Double.TryParse(gridData.Rows[i].Cells["Qnty"].Value.ToString(), out Qnty);
                        result += Qnty;
                        rowIndex = i;
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
                return 0;
            }
        }

        private void gridData_CellLeave(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Arms the end-edit flag and saves the row's barcode, quantity and discount, which the
        /// end-edit code restores when a value is rejected. Unparsable numbers are saved as 0. The
        /// input language is switched to en-US for typing in the cell.
        /// </summary>
        private void gridData_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            _grid_list_cellEndEdit = true;

            oldBarcode = gridData.Rows[e.RowIndex].Cells["Barcode"].FormattedValue.ToString();
            Double.TryParse(gridData.Rows[e.RowIndex].Cells["Qnty"].FormattedValue.ToString(), out oldQnty);
            Double.TryParse(gridData.Rows[e.RowIndex].Cells["Discount"].FormattedValue.ToString(), out oldDiscount);

            CultureInfo x
                 = new CultureInfo("en-us");
            InputLanguage.CurrentInputLanguage = InputLanguage.FromCulture(x);
        }

        /// <summary>
        /// A mouse press also arms the end-edit flag, so the next CellEndEdit is processed.
        /// </summary>
        private void gridData_MouseDown(object sender, MouseEventArgs e)
        {
            _grid_list_cellEndEdit = true;

        }

        /// <summary>
        /// Validates columns 9 and 10 only for rows that have a stock id. Column 9 must parse and
        /// be greater than zero. If it does not parse, the value is also treated as 0, which shows
        /// a message that the quantity must be greater than zero. Column 10 treats unparsable input
        /// as 0 and only cancels negative values.
        /// </summary>
        private void gridData_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {

            if (e.ColumnIndex == 9 || e.ColumnIndex == 10)
            {
                string code = gridData.Rows[gridData.CurrentRow.Index].Cells["StockID"].FormattedValue.ToString();

                if (code.Trim() == "")
                    return;
                float newFloattempValue = 0;

                if (e.ColumnIndex == 9 && !float.TryParse(Convert.ToString(e.FormattedValue), out newFloattempValue))
                {
                    e.Cancel = true;
                }
                if (e.ColumnIndex == 10 && !float.TryParse(Convert.ToString(e.FormattedValue), out newFloattempValue))
                {
                    newFloattempValue = 0;
                }

                if (code.Trim() != "" && e.ColumnIndex == 9)
                {
                    if (newFloattempValue <= 0)
                    {
                        MessageBox.Show("يجب ادخال كمية اكبر من صفر");
                        e.Cancel = true;
                        return;
                    }

                    float price = 0;
                    float discount = 0;

                    float campDiscount = 0;
                    float.TryParse(gridData.Rows[e.RowIndex].Cells["Price"].FormattedValue.ToString(), out price);
                    float.TryParse(gridData.Rows[e.RowIndex].Cells["Discount"].FormattedValue.ToString(), out discount);
                    float.TryParse(gridData.Rows[e.RowIndex].Cells["CampDiscount"].FormattedValue.ToString(), out campDiscount);
                    // If the new quantity would make the line negative after its discounts, the
                    // line discount is reset to 0 and Amount becomes quantity × price. For
                    // example, quantity 1 at price 2 with a discount of 5 gives Amount 2.
                    float amount = newFloattempValue * price - discount - campDiscount;
                    if (amount < 0)
                    {
                        gridData.Rows[e.RowIndex].Cells["Discount"].Value = 0.0;
                        gridData.Rows[e.RowIndex].Cells["Amount"].Value = newFloattempValue * price;
                    }
                }

                if (code.Trim() != "" && e.ColumnIndex == 10)
                {
                    if (newFloattempValue < 0)
                    {
                        e.Cancel = true;

                    }
                }
            }
        }
        /// <summary>
        /// For rows with a stock id, only control keys, digits and '.' get through, and a second
        /// '.' is rejected. Rows without a stock id accept any key.
        /// </summary>
        private void gridData_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                string code = gridData.Rows[gridData.CurrentRow.Index].Cells["StockID"].FormattedValue.ToString();
                if (string.IsNullOrEmpty(code))
                    return;

                if (!char.IsControl(e.KeyChar)
                && !char.IsDigit(e.KeyChar)
                && (e.KeyChar != '.'))
                {

                    e.Handled = true;
                }
                if (e.KeyChar == '.' && (sender as TextBox).Text.IndexOf('.') > -1)
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {

                Utility.WriteLog(ex.ToString());
            }
        }

        /// <summary>
        /// Each time an editing control is shown, the input language is set to en-US. A unit combo
        /// box gets its selection handler removed and added again, so it fires once even when the
        /// grid reuses the same control. Qnty, Discount and Barcode editors get Control_Press for
        /// key filtering.
        /// </summary>
        private void gridData_EditingControlShowing_1(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            CultureInfo x
                = new CultureInfo("en-us");
            InputLanguage.CurrentInputLanguage = InputLanguage.FromCulture(x);

            ComboBox comboBoxUnit = e.Control as ComboBox;
            if (comboBoxUnit != null)
            {
                comboBoxUnit.SelectedIndexChanged -= new EventHandler(combo_SelectedIndexChanged);
                comboBoxUnit.SelectedIndexChanged += new EventHandler(combo_SelectedIndexChanged);
            }
            try
            {
                if (gridData.CurrentCell.OwningColumn.Name == "Qnty" ||
                    gridData.CurrentCell.OwningColumn.Name == "Discount"
                     || gridData.CurrentCell.OwningColumn.Name == "Barcode")
                    e.Control.KeyPress += new KeyPressEventHandler(Control_Press);
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }

        }

        /// <summary>
        /// Non-barcode cells accept only control keys, digits and '.'. A barcode cell stops
        /// printable, non-backspace, non-delete keys once it holds 20 characters, the same width
        /// the lookup pads to.
        /// </summary>
        private void Control_Press(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (gridData.CurrentCell.OwningColumn.Name != "Barcode" && !char.IsControl(e.KeyChar)
               && !char.IsDigit(e.KeyChar)
               && (e.KeyChar != '.'))
                {
                    e.Handled = true;
                }
                if (gridData.CurrentCell.OwningColumn.Name == "Barcode" && !char.IsWhiteSpace(e.KeyChar)
                    && e.KeyChar != System.Convert.ToChar(8) && e.KeyChar != System.Convert.ToChar(System.Windows.Forms.Keys.Delete)
                    && (sender as TextBox).Text.Length > 19)
                {
                    e.Handled = true;
                }

                string code = gridData.Rows[gridData.CurrentRow.Index].Cells["StockID"].FormattedValue.ToString();
                // Changing the barcode of a filled row that is not the grid's last row is blocked
                // unless Utility.GetAccess(246, 1) allows it.
                if (!string.IsNullOrEmpty(code) && gridData.CurrentCell.OwningColumn.Name == "Barcode" && gridData.CurrentRow.Index != gridData.Rows.Count - 1 && !Utility.GetAccess(246, 1))
                    e.Handled = true;
                // A '.' in Qnty is allowed only when the item's QntyType is something other than
                // 1. When the query returns no row, Count stays 1 and the decimal point is
                // blocked.
                if (gridData.CurrentCell.OwningColumn.Name == "Qnty" && e.KeyChar == '.')
                {
                    string getSQL = "select QntyType from  stock where stockID=?";
                    OleDbCommand cmdGetSQL = new OleDbCommand(getSQL, con);
                    cmdGetSQL.Parameters.AddWithValue("@StockID", code);
                    int Count = 1;
                    object result = cmdGetSQL.ExecuteScalar();
                    if (result != null)
                    {
                        Count = System.Convert.ToInt32(result);
                    }
                    if (Count == 1)
                    {
                        e.Handled = true;

                    }
                }
            }
            catch (Exception ex)
            {

                Utility.WriteLog(ex.ToString());
            }
        }

        /// <summary>
        /// Writes the selected value, when it parses as an integer, into the current row's Unit
        /// cell as text. A null selection or non-numeric value changes nothing.
        /// </summary>
        private void combo_SelectedIndexChanged(object sender, System.EventArgs e)
        {

            ComboBox cmb = sender as ComboBox;
            if (cmb != null && cmb.SelectedValue != null)
            {
                int iSelected = -1;
                if (int.TryParse(cmb.SelectedValue?.ToString() ?? "", out iSelected))
                    gridData.CurrentRow.Cells["Unit"].Value = iSelected.ToString() ?? "";
            }
        }


        /// <summary>
        /// Column index 10 takes no keys unless Utility.GetAccess(232, 0) allows it. Columns other
        /// than index 2 accept only control keys, digits and one '.'.
        /// </summary>
        private void Column1_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (gridData.CurrentCell.ColumnIndex == 10 && !Utility.GetAccess(232, 0))
                {
                    e.Handled = true;
                    return;
                }
                if (gridData.CurrentCell.ColumnIndex != 2 && !char.IsControl(e.KeyChar)
                    && !char.IsDigit(e.KeyChar)
                    && (e.KeyChar != '.'))
                {

                    e.Handled = true;
                    return;
                }

                if (e.KeyChar == '.' && (sender as TextBox).Text.IndexOf('.') > -1)
                {
                    e.Handled = true;
                    return;
                }
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());

            }
        }
        private void gridData_MouseUp(object sender, MouseEventArgs e)
        {

        }

        private void gridData_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Hides the stock panel and the search panel, and clears the search text, before saving.
        /// FromF1 is true only while PaymentDetails or SaveBatch(true) runs.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (MStockpnl.Visible)
                MStockpnl.Visible = false;

            if (panel8.Visible)
            {
                panel8.Visible = false;
                txtSearch.Text = "";
            }

            FromF1 = true;
            // The payment details step is used when Utility.GetAccess(400, 1) allows it and
            // transType is not 2. Otherwise the batch is saved directly.
            if (Utility.GetAccess(400, 1) && transType != 2)
            {
                PaymentDetails();
            }
            else
                SaveBatch(true);
            FromF1 = false;
        }

        #endregion Grid functions
    }
}
