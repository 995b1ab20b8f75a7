/*
 * Handles keyboard work on the cashier sales grid: arrow and Enter navigation, adding blank entry
 * rows, the F10/F11 item search that fills or merges rows, and deleting the current row. The grid
 * is bound to a DataTable whose last row is treated as the blank entry row, so loops stop at
 * RowCount - 1 and a new row is added only once the last row holds a StockID. CheckExpiryDate runs
 * before each searched item is written and leaves its results in the shared fields
 * rowExpiryDateQnty and rowExpiryDate, which the search branch then reads. Deleting and adding
 * rows both set the changed flag and finish with RecalculateBatch.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Globalization;
using System.Data.OleDb;
using System.Net.Mail;
using SendEmailDLL;
using System.Drawing.Printing;
using CampaignsDLL;
using Newtonsoft.Json;
using System.Media;

namespace CashierDLL
{
    public partial class frmCashier : Form
    {
        #region Edit row functions
        /// <summary>
        /// Decides the quantity and expiry date for an item about to go into row index, storing
        /// them in rowExpiryDateQnty and rowExpiryDate rather than returning them. It returns false
        /// when the expiry dialog is cancelled or any step throws, and the caller then skips the
        /// item.
        /// </summary>
        private bool CheckExpiryDate(string StockId,int UnitId, int index)
        {
            try
            {
                // The shared connection may have been left closed by other code, so it is opened
                // only when needed.
                if (con.State == ConnectionState.Closed)
                    con.Open();
                // The quantity starts from the target row's current Qnty. A blank new row parses
                // to 0, which becomes 1, so a freshly searched item defaults to one unit.
                Double.TryParse(gridData.Rows[index].Cells["Qnty"].Value.ToString(), out rowExpiryDateQnty);
                if(rowExpiryDateQnty==0)
                    rowExpiryDateQnty=1;
                int HasExpiryDate = 0;
                string StockName = "";
                // This fixed date marks "no expiry date chosen". The search branch compares
                // against the same string to decide whether an item may be merged into an existing
                // row.
                rowExpiryDate = "1990-01-01";
                // The column name contains a space, so it is double-quoted. The stock id goes in
                // as the single positional ? parameter, because OleDb binds by position and not by
                // the @ name.
                string cmdText = "select Name,\"has expiry\" from stock  where StockID = ?";
                using (OleDbCommand cmd = new OleDbCommand(cmdText, con))
                {
                    cmd.Parameters.AddWithValue("@StockID", StockId);
                    OleDbDataReader reader = cmd.ExecuteReader();
                    if (reader.Read())
                    {
                        // If the item is not found or the flag does not parse, HasExpiryDate stays
                        // 0 and no dialog is shown.
                        int.TryParse(reader["has expiry"].ToString(), out HasExpiryDate);
                        StockName = reader["Name"].ToString();
                        
                    }
                    reader.Close();
                   
                }
                // Only items flagged with a value of 1 go through the expiry dialog. For all other
                // items the method returns true with the sentinel date.
                if (HasExpiryDate == 1)
                {
                    listOfExpiryDate.Clear();
                    // Rebuilds listOfExpiryDate from every filled grid row, skipping the trailing
                    // blank row, so that the dialog can account for quantities already on the
                    // invoice.
                    for (int i = 0; i < gridData.RowCount - 1; i++)
                    {
                        objExpiryDateItem.Code = gridData.Rows[i].Cells["StockID"].Value.ToString();
                        objExpiryDateItem.Unit = int.Parse(gridData.Rows[i].Cells["UnitID"].Value.ToString());
                        objExpiryDateItem.ExpiryDate = gridData.Rows[i].Cells["ExpiryDate"].Value.ToString();
                        // On a customer return (transType 1) quantities are stored as negatives.
                        // For example, a grid quantity of 2 is recorded as -2.
                        if (transType == 1) //return from customer
                        {
                               objExpiryDateItem.Qnty = -double.Parse(gridData.Rows[i].Cells["Qnty"].Value.ToString());
                        }
                        else//sales to customer
                        {
                            objExpiryDateItem.Qnty =double.Parse( gridData.Rows[i].Cells["Qnty"].Value.ToString());
                        }
                            
                        listOfExpiryDate.Add(objExpiryDateItem);
                    }
                    // The dialog is modal. Its isDone, Qty and ExpiryDate properties are read only
                    // after it closes.
                    frmExpiryDate frmExpDate = new frmExpiryDate();
                    frmExpDate.StockID = StockId.Trim();
                    frmExpDate.StockName = StockName;
                    frmExpDate.Store = CashierStore;
                    frmExpDate.UnitID = UnitId;
                    frmExpDate.transType = transType;
                    frmExpDate.ShowDialog();
                    if (frmExpDate.isDone)
                    {
                        // The dialog's quantity replaces the row quantity only when it is a
                        // fraction strictly between 0 and 1, such as 0.5. A whole quantity such as
                        // 3 is ignored, and the earlier default is kept.
                        if (frmExpDate.Qty < 1 && frmExpDate.Qty >0)
                            rowExpiryDateQnty = frmExpDate.Qty;
                        rowExpiryDate = frmExpDate.ExpiryDate;
                    }
                    else
                        return false;

                }
                return true;
            }
            catch (Exception ex)
            {
                // Any failure, including a null cell value in the grid loop, is logged and treated
                // like a cancelled dialog.
                Utility.WriteLog(ex.ToString());
                return false;
            }
        }
        /// <summary>
        /// Removes the current grid row after access and discount checks, resets invoice discounts
        /// that would no longer fit the remaining total, and logs the deletion.
        /// </summary>
        private void DeleteCurrentRow()
        {
            try
            {
                
                DataTable dt = gridData.DataSource as DataTable;
                string stockCode = gridData.Rows[gridData.CurrentRow.Index].Cells["StockID"].FormattedValue.ToString();
                string price = gridData.Rows[gridData.CurrentRow.Index].Cells["Price"].FormattedValue.ToString();
                string qnty = gridData.Rows[gridData.CurrentRow.Index].Cells["Qnty"].FormattedValue.ToString();
                string amount = gridData.Rows[gridData.CurrentRow.Index].Cells["Amount"].FormattedValue.ToString();
                // Rows without a stock code, such as the blank entry row, are ignored. Only the
                // finally block still runs for them.
                if (stockCode.Trim() != "")
                {
                    // The permission checked depends on batchOpr. Returning here still triggers
                    // the finally block below.
                    if (batchOpr == 0)
                    {
                        if (!Utility.GetAccess(188, 0)) //delete
                        {
                            return;
                        }
                    


                    }
                    if (batchOpr == 1)
                    {
                        if (!Utility.GetAccess(311, 0))
                        {
                            return;
                        }
                    }
                    // With more than one item row, deletion is refused when removing this row's
                    // amount would take the net to zero or below. For example, a net of 50 and a
                    // row amount of 60 gives -10, so a message tells the cashier that the invoice
                    // discount must be removed first.
                    if (gridData.RowCount > 2)
                    {
                        if ((double.Parse(btnNet.Text) - double.Parse(amount) <= 0))
                        {
                            MessageBox.Show(  "لا يمكن حذف الصنف لوجود خصم على الفاتورة يجب حذف الخصم لتتمكن من حذف الصنف");
                            return;
                        }

                    }
                    int exc = 0;
                    double amtTotal = 0;
                    double tmpAmt = 0;
                    // Totals the amounts of the rows that will remain, leaving out the row being
                    // deleted and rows whose ExcludedDiscount is not 0, skipping the trailing
                    // blank row.
                    for (int i = 0; i < gridData.RowCount - 1; i++)
                    {
                        int.TryParse(gridData.Rows[i].Cells["ExcludedDiscount"].Value.ToString(),out exc );
                        if (exc == 0 && i != gridData.CurrentRow.Index)
                        {
                            double.TryParse(gridData.Rows[i].Cells["Amount"].Value.ToString(),out tmpAmt);
                            amtTotal += tmpAmt;
                        }
                    }
                    // If the batch and customer discounts would use up everything left, both are
                    // cleared. For example, 30 remaining against 20 + 15 in discounts gives -5, so
                    // both reset to 0.
                    if((amtTotal-(batchDiscountAmount+CustomerDiscAmount))<= 0)
                    {
                        batchDiscountAmount = 0;
                        CustomerDiscAmount = 0;
                    }
                    // Two grid rows means one item plus the blank entry row, so deleting that item
                    // leaves nothing to discount.
                    if(gridData.RowCount == 2)
                    {
                        batchDiscountAmount = 0;
                        CustomerDiscAmount = 0;
                    }
                    // With a single grid row, the row is blanked in place rather than removed, so
                    // the grid keeps one row to type into.
                    if (gridData.RowCount == 1)
                    {
                        gridData.Rows[0].Cells["Barcode"].Value = "";
                        gridData.Rows[0].Cells["Name"].Value = "";
                        gridData.Rows[0].Cells["Unit"].Value = "";
                        gridData.Rows[0].Cells["UnitID"].Value = "";
                        gridData.Rows[0].Cells["Qnty"].Value = 0;
                        gridData.Rows[0].Cells["Amount"].Value = 0;
                        gridData.Rows[0].Cells["Price"].Value = 0;
                        gridData.Rows[0].Cells["Discount"].Value = 0;
                        gridData.Rows[0].Cells["CampDiscount"].Value = 0;
                        gridData.Rows[0].Cells["StockID"].Value = "";
                        gridData.Rows[0].Cells["Campaign"].Value = "";
                        gridData.Rows[0].Cells["HaveDiscount"].Value = "";
                        gridData.Rows[0].Cells["ExcludedDiscount"].Value = "";
                    }
                    else
                    {
                        // The row is removed from the bound table by the grid's current index. The
                        // # column is then renumbered from 1 so numbering stays continuous.
                        gridData.DataSource = dt;
                        dt.Rows.RemoveAt(gridData.CurrentRow.Index);
                        for (int i = 0; i < gridData.RowCount; i++)
                        {
                            gridData.Rows[i].Cells["#"].Value = i + 1;
                        }
                        // AcceptChanges commits the removal so the deleted row does not linger in
                        // the table as a Deleted row.
                        dt.AcceptChanges();
                        gridData.Refresh();
                        gridData.CurrentCell = gridData[(int)GridColumns.Barcode, gridData.RowCount - 1];
                    }
                    changed = true;
                    // The log text records the values captured before the row was removed.
                    string DeletedItem = "StockID=" + stockCode + " Qnty=" + qnty + " Price=" + price;
                    if (batchOpr == 0)
                    {
                        AddPosLogRecord((int)AddRecordType.DeleteRecord, gridData.CurrentRow.Index, DeletedItem);
                    }
                    else
                    {
                        AddPosLogRecord(10, gridData.CurrentRow.Index, DeletedItem);
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());


            }
            finally
            {
                // Runs on every path, including denied access and the refused-deletion message, so
                // totals are recalculated on each call.
                RecalculateBatch();
            }

        }
        /// <summary>
        /// Returns true when the last grid row's StockID is DBNull, meaning that row is still an
        /// empty entry row. The search branch uses this to avoid adding a second blank row.
        /// </summary>
        private bool checkLastRow()
        {
            DataGridViewCell cell = gridData.Rows[gridData.RowCount - 1].Cells["StockID"];
            if (cell.Value == System.DBNull.Value)
                return true;
            else
                return false;
        }

        #endregion

        /// <summary>
        /// Routes grid keys in order: arrow keys move the cell and return, empty rows accept only
        /// F10/F11, Enter advances or adds a row, and F10/F11 on the Barcode column opens the item
        /// search. Any exception is logged and the key is otherwise dropped.
        /// </summary>
        private void gridData_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Switches the keyboard input language to US English on every key, so codes typed
                // into the grid use Latin characters.
                CultureInfo ar = new CultureInfo("en-us");
                InputLanguage.CurrentInputLanguage = InputLanguage.FromCulture(ar);
                if (MStockpnl.Visible)
                    MStockpnl.Visible = false;

                if (panel8.Visible)
                {
                    panel8.Visible = false;
                    txtSearch.Text = "";
                }
                int colIndex = gridData.CurrentCell.ColumnIndex;
                int rowIndex = gridData.CurrentCell.RowIndex;
                // Up on the first row pins the cell to Barcode. Up on the last row pins it to
                // Amount. On other rows the cell is set to itself.
                if (e.KeyData == Keys.Up)
                {
                    if (rowIndex == 0)
                    {
                        gridData.CurrentCell = gridData[(int)GridColumns.Barcode, rowIndex];
                        return;
                    }
                    else if (rowIndex == gridData.RowCount - 1)
                        gridData.CurrentCell = gridData[(int)GridColumns.Amount, rowIndex];
                    else
                        gridData.CurrentCell = gridData[colIndex, rowIndex];
                    return;
                }


                // Down is redirected only from the second-to-last row, which is the last filled
                // row above the blank entry row. There the cell moves to that row's Barcode
                // column.
                if (e.KeyData == Keys.Down)
                {
                    if (gridData.CurrentRow.Index == gridData.RowCount - 2)
                        gridData.CurrentCell = gridData[(int)GridColumns.Barcode, rowIndex];
                    return;
                }

                // Left moves from Barcode to column index 8, keeps Amount where it is, and sends
                // every other column to Name.
                if (e.KeyData == Keys.Left)
                {
                    if (colIndex == (int)GridColumns.Barcode)
                    {
                        gridData.CurrentCell = gridData[8, rowIndex];
                    }
                    else if (colIndex == (int)GridColumns.Amount)
                    {
                        gridData.CurrentCell = gridData[(int)GridColumns.Amount, rowIndex];
                    }
                    else if (colIndex == (int)GridColumns.AddDr)
                    {
                        gridData.CurrentCell = gridData[(int)GridColumns.Name, rowIndex];
                    }
                    else
                    {
                        gridData.CurrentCell = gridData[(int)GridColumns.Name, rowIndex];
                    }

                    return;
                }
                // Right keeps AddDr where it is, and sends any column up to Amount to Rate.
                // Columns after Amount other than AddDr are left unchanged.
                if (e.KeyData == Keys.Right)
                {
                    if (colIndex == (int)GridColumns.AddDr)
                    {
                        gridData.CurrentCell = gridData[(int)GridColumns.AddDr, rowIndex];
                    }
                    else if (colIndex <= (int)GridColumns.Amount)
                    {
                        gridData.CurrentCell = gridData[(int)GridColumns.Rate, rowIndex];
                    }
                    return;
                }
                string stockCode = gridData.Rows[gridData.CurrentRow.Index].Cells["StockID"].FormattedValue.ToString();
                string barcode = gridData.Rows[gridData.CurrentRow.Index].Cells["Barcode"].FormattedValue.ToString();
                // On a row with neither barcode nor stock code, every key except F10/F11 just
                // returns the cell to Barcode. This lets the search window open from an empty row.
                if (e.KeyData != Keys.F11 && e.KeyData != Keys.F10 &&//to accept to open the search stock window
                    string.IsNullOrEmpty(barcode)&& string.IsNullOrEmpty(stockCode))
                {
                    gridData.CurrentCell = gridData[(int)GridColumns.Barcode, gridData.CurrentRow.Index];
                    return;
                }
                // From here on, the key's character is not passed to the cell editor.
                e.SuppressKeyPress = true;
                // Enter on the last column moves to the next row's Barcode. On the final row it
                // adds a new blank row if the current one is filled. Enter on any other column
                // jumps to the last row's Barcode.
                if (e.KeyData == Keys.Return)
                {

                    if (colIndex == gridData.ColumnCount - 1)
                    {

                        if (gridData.RowCount > rowIndex + 1)
                        {
                                gridData.CurrentCell = gridData[(int)GridColumns.Barcode, rowIndex + 1];
                           
                        }
                        else
                        {
                            // Rows can only be added when the grid is bound to a DataTable.
                            // Otherwise Enter does nothing further.
                            DataTable dtCheck = gridData.DataSource as DataTable;
                            if (dtCheck == null)
                            {
                               
                                return;
                            }
                          
                            string stockCode1 = gridData.Rows[gridData.CurrentRow.Index].Cells["StockID"].FormattedValue.ToString();

                            if (stockCode1.Trim() == "")
                            {
                                gridData.CurrentCell = gridData[(int)GridColumns.Barcode, gridData.CurrentRow.Index];
                                return;

                            }
                            else
                            {

                                // A new row is added only when the current row is the table's last
                                // row. Its # is the next number, so a table of 4 rows gets a new
                                // row numbered 5.
                                if (dtCheck.Rows.Count <= gridData.CurrentRow.Index + 1)
                                {
                                    changed = true;
                                    DataRow newrow = dtCheck.NewRow();
                                    newrow["#"] = dtCheck.Rows.Count + 1;
                                    dtCheck.Rows.Add(newrow);
                                    gridData.CurrentCell = gridData[(int)GridColumns.Barcode, gridData.RowCount - 1];
                                }
                            }
                        }
                    }
                    else
                    {
                        gridData.CurrentCell = gridData[(int)GridColumns.Barcode, gridData.Rows.Count - 1];
                        return;
                    }
                }


                // Recomputes the row amount as quantity times price in float arithmetic, so 3 ×
                // 2.5 gives 7.5, then moves to column 2 of the next row.
                if (gridData.CurrentCell.OwningColumn.Name == "Qnty" && (e.KeyCode == Keys.Return))
                {
                    string qnty = gridData.Rows[rowIndex].Cells["Qnty"].FormattedValue.ToString();
                    string price = gridData.Rows[rowIndex].Cells["Price"].FormattedValue.ToString();
                    gridData.Rows[rowIndex].Cells["Amount"].Value = (float.Parse(qnty) * float.Parse(price));
                    gridData.CurrentCell = gridData.Rows[rowIndex+1].Cells[2];


                }
                // The search dialog is given the price class shifted by one. Nothing happens
                // unless the dialog reports isDone and the grid is bound to a DataTable.
                if ((e.KeyData == Keys.F11 || e.KeyData == Keys.F10) && gridData.CurrentCell.OwningColumn.Name == "Barcode")
                {
                    frmSearchItems obj = new frmSearchItems();
                    obj.PriceClass = priceClass+1 ;
                    obj.ShowDialog();
                    if (obj.isDone)
                    {
                        DataTable dt = gridData.DataSource as DataTable;
                        if (dt != null)
                        {
                            // A single selected item fills the current row. Several items start at
                            // the last grid row and fill downward, adding a row before each
                            // further item.
                            int rowIndex1 = gridData.CurrentRow.Index;
                            if (obj.listOfItems.Count > 1)
                                rowIndex1 = gridData.RowCount - 1;
                            for (int i = 0; i < obj.listOfItems.Count; i++)
                            {
                                DataRow newrow = dt.NewRow();
                                // The substring covers the whole code, so itemCode equals the
                                // item's code.
                                string itemCode = obj.listOfItems[i].Code.Substring(0, obj.listOfItems[i].Code.Length);

                                // The expiry check reads the target row's quantity and sets
                                // rowExpiryDateQnty and rowExpiryDate. An item whose dialog is
                                // cancelled is skipped.
                                if (!CheckExpiryDate(itemCode,obj.listOfItems[i].UnitID,rowIndex1))
                                    continue;
                                int RowI=0;
                                // GetPreviousQnty's result and RowI decide whether the item is
                                // merged into an existing row instead of filling the target row.
                                double Qnty = GetPreviousQnty(obj.listOfItems[i].Barcode.Trim(), rowIndex1,ref RowI);
                                // A new row is filled when no previous quantity is found, or when
                                // an expiry date was chosen. Items with a chosen expiry date are
                                // therefore never merged into an existing line.
                                if (Qnty == 0 || rowExpiryDate != "1990-01-01")
                                {
                                    dt.Rows[rowIndex1]["#"] = rowIndex1 + 1;
                                    dt.Rows[rowIndex1]["Barcode"] = obj.listOfItems[i].Barcode.Trim();
                                    string Name = obj.listOfItems[i].Name.Trim();
                                    // Items with a positive UnitID show their unit after a
                                    // backslash in the Name column.
                                    if (obj.listOfItems[i].UnitID > 0)
                                    {
                                        Name += "\\" + obj.listOfItems[i].Unit.Trim();
                                    }
                                    dt.Rows[rowIndex1]["Name"] = Name;
                                    dt.Rows[rowIndex1]["Unit"] = obj.listOfItems[i].Unit.Trim();
                                    dt.Rows[rowIndex1]["UnitID"] = obj.listOfItems[i].UnitID;
                                    dt.Rows[rowIndex1]["Price"] =obj.listOfItems[i].Price;
                                    dt.Rows[rowIndex1]["Qnty"] = rowExpiryDateQnty;
                                    dt.Rows[rowIndex1]["Discount"] = 0;
                                    dt.Rows[rowIndex1]["CampDiscount"] = 0;
                                    dt.Rows[rowIndex1]["Amount"] = obj.listOfItems[i].Price*rowExpiryDateQnty;
                                    dt.Rows[rowIndex1]["StockID"] = itemCode.Trim();
                                    dt.Rows[rowIndex1]["Campaign"] = "";
                                    dt.Rows[rowIndex1]["HaveDiscount"] = obj.listOfItems[i].HaveDiscount;
                                    dt.Rows[rowIndex1]["ExcludedDiscount"] = obj.listOfItems[i].ExcludedDiscount;
                                    dt.Rows[rowIndex1]["ExpiryDate"] = rowExpiryDate;
                                 

                                    // A blank row is added only between items, never after the
                                    // last one, and totals are recalculated after each addition.
                                    if (i < obj.listOfItems.Count - 1)
                                    {
                                        gridData.DataSource = dt;
                                        dt.Rows.Add(newrow);
                                    RecalculateBatch();
                                    }
                                    rowIndex1 ++;
                                }
                                else
                                {

                                    // Merging adds the new quantity to the existing row RowI, so 2
                                    // already on the invoice plus 1 gives 3. The barcode typed
                                    // into the target row is cleared so that row stays empty.
                                    dt.Rows[RowI]["Qnty"] = rowExpiryDateQnty + Qnty;
                                    gridData.Rows[rowIndex1].Cells["Barcode"].Value = "";
                                    gridData.DataSource = dt;
                                }

                            }
                            changed = true;
                            // A blank entry row is added only if the last row now holds an item,
                            // so the grid never ends up with two empty rows.
                            if (!checkLastRow())
                            {
                                rowIndex1++;
                                DataRow newrow1 = dt.NewRow();
                                newrow1["#"] = dt.Rows.Count + 1;
                                dt.Rows.Add(newrow1);
                            }
                            RecalculateBatch();
                            gridData.CurrentCell = gridData[(int)GridColumns.Barcode, gridData.RowCount - 1];
                        }
                    }
                }
                // Enter on the Name, Unit, CampDiscount, Price or Amount columns returns to the
                // last row's Barcode and sets _grid_list_cellEndEdit.
                if (e.KeyCode == Keys.Return && ((gridData.CurrentCell.OwningColumn.Name == "Name") || (gridData.CurrentCell.OwningColumn.Name == "Unit")
                    || (gridData.CurrentCell.OwningColumn.Name == "CampDiscount")
                    || (gridData.CurrentCell.OwningColumn.Name == "Price") || (gridData.CurrentCell.OwningColumn.Name == "Amount")))
                { 
                    gridData.CurrentCell = gridData[(int)GridColumns.Barcode, gridData.RowCount - 1];
                        _grid_list_cellEndEdit = true;
              

                }
            }
            catch (Exception ex)
            {
                // Exceptions from navigation, the search dialog or the table edits are logged, and
                // the key is otherwise ignored.
                Utility.WriteLog(ex.ToString());
            }
        }
    }
}
