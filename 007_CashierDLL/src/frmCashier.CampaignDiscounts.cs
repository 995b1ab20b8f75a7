/*
 * Handles picking the customer or salesman for a sale, adding a stock item to the sale grid from a
 * quick-pick button, and recomputing line amounts, campaign discounts and totals. ChooseCustomer
 * and stockdynamicbtn_Click change the grid or customer state and then call RecalculateBatch.
 * RecalculateBatch checks whether the last filled row's item has campaign entries and, if so, runs
 * CalculateCampaignsNew. That method reloads active campaigns through FillCampaigns into
 * listOfCampTbl and writes CampDiscount and Amount per row. RecalculateBatch then sums all rows
 * into the total buttons and the mirror form. The methods share gridData, whose last row is an
 * empty entry row that every loop skips by stopping at RowCount - 1, plus priceClass,
 * CustomerCode, batchDiscountAmount and the connection con, which each method opens if it is
 * closed.
 */
using System;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using ZXing;
using Newtonsoft.Json;
using ZXing.Common;

namespace CashierDLL
{
    public partial class frmCashier : Form
    {        
        /// <summary>
        /// Type 0 picks the customer and Type 1 picks the salesman through the modal search dialog.
        /// A customer whose price class differs from the current one is refused while the grid
        /// holds any filled row, because prices already entered belong to the old class. Cancelling
        /// while a customer is set offers to clear the customer. Cancelling the salesman search
        /// always clears the salesman. Exceptions are only logged, and the grid gets focus back in
        /// finally.
        /// </summary>
        private void ChooseCustomer(int Type = 0)
        {
            try
            {
                // Closes the stock panel and the search panel, clearing the search text, so
                // neither stays open behind the dialog.
                if (MStockpnl.Visible) MStockpnl.Visible = false;
                if (panel8.Visible) { panel8.Visible = false; txtSearch.Text = ""; }

                // Marks the sale as modified before the dialog opens, so this happens even when
                // the dialog is cancelled.
                changed = true;
                frmSearchCustomers c = new frmSearchCustomers();
                if (Type == 1)
                {
                    c.Type = 4; //search for salesman only
                }
                c.ShowDialog();
                if (Type == 0)
                {
                    if (c.isDone)
                    {
                        // RowCount > 1 means at least one row exists besides the empty entry row.
                        if (priceClass != c.PriceClass && gridData.RowCount > 1)
                        {
                            MessageBox.Show("لا يمكن اختيار الزبون فئة السعر للزبون مختلفة عن الفئة الحالية يجب حذف كافة الأصناف الموجودة ");
                            return;
                        }
                        btnCustomer.Text = c.selectedCustName;
                        CustomerCode = c.selectedCust;
                        priceClass = c.PriceClass;
                        CustDiscountPer = c.CustDiscountPer;
                        // Totals are only recomputed when the new customer carries a discount;
                        // otherwise the displayed figures stay as they were.
                        if (CustDiscountPer > 0) RecalculateBatch();
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(CustomerCode))
                        {
                            DialogResult dr = MessageBox.Show("هل تريد تفريغ الزبون", "البيع بالتجزئة", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (dr == DialogResult.Yes)
                            {
                                btnCustomer.Text = "إختيار زبون";
                                CustomerCode = "";
                                priceClass = priceClassBackup;
                                CustDiscountPer = 0;
                                // The customer's share is taken out of the batch discount, floored
                                // at zero; with a batch discount of 15 and a customer part of 10,
                                // the batch drops to 5.
                                batchDiscountAmount = Math.Max(0, batchDiscountAmount - CustomerDiscAmount);
                                CustomerDiscAmount = 0;
                                RecalculateBatch();
                            }

                        }
                    }
                }
                else
                {
                    if (c.isDone)
                    {
                        btnSalesman.Text = c.selectedCustName;
                        SalesmanCode = c.selectedCust;
                    }
                    else
                    {
                        btnSalesman.Text = "إختيار مندوب";
                        SalesmanCode = "";
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
            finally
            {
                gridData.Focus();
            }
        }

        /// <summary>
        /// The clicked button's Name is used as the stockID. Only items with Type below 6 that are
        /// not discontinued are found, and no match does nothing. The item either fills the empty
        /// entry row or, when already present without an expiry date, increases the quantity on its
        /// existing row. RecalculateBatch runs in finally, even after an error or an early return.
        /// </summary>
        private void stockdynamicbtn_Click(object sender, EventArgs e)
        {
            try
            {
                if (con.State == System.Data.ConnectionState.Closed) con.Open();
                if (MStockpnl.Visible) MStockpnl.Visible = false;
                if (panel8.Visible) { panel8.Visible = false; txtSearch.Text = ""; }
                DataTable tempDt = gridData.DataSource as DataTable;
                if (tempDt == null) return;
                // Index of the trailing empty entry row, which is the row filled for a new item.
                int indentCount = gridData.RowCount - 1;
                string btnID = ((System.Windows.Forms.Button)sender).Name;
                string SQl = "select s.* from stock s  where s.stockID=? and s.Type<6 and s.Discontinued!=1";
                using (OleDbCommand cmd = new OleDbCommand(SQl, con))
                {
                    cmd.Parameters.AddWithValue("@stockID", btnID.ToString());
                    string PriceColName = "SalePrice";
                    string CurrColName = "SP_Curr";
                    // Price classes are zero-based while the columns start at 1; priceClass 0
                    // reads SalePrice1 and SP_Curr1, and priceClass 2 reads SalePrice3.
                    PriceColName += (priceClass + 1).ToString();
                    CurrColName += (priceClass + 1).ToString();

                    using (OleDbDataReader dr = cmd.ExecuteReader())
                    if (dr.Read())
                    {
                        changed = true;
                        if (tempDt == null) return;
                        double itemPrice = 0;
                        // For a non-zero class the currency is taken from the column at ordinal 87
                        // rather than from the class's own currency column.
                        if (priceClass > 0)
                            itemPrice = Convert_toCash_curr(double.Parse(dr[PriceColName].ToString()), dr[87].ToString());
                        else
                            itemPrice = Convert_toCash_curr(double.Parse(dr[PriceColName].ToString()), dr[CurrColName].ToString());
                        // A zero or negative converted price rejects the item with a message.
                        if (itemPrice <= 0)
                        {
                            MessageBox.Show("سعر الصنف المختار غير محدد لا يمكن اختياره");
                            return;
                        }

                        // A false result aborts the add; rowExpiryDate and rowExpiryDateQnty, read
                        // below, are fields that this method does not assign.
                        if (!CheckExpiryDate(dr["StockID"].ToString().Trim(), 0, indentCount)) return;

                        int IndentRowIndex = 0;
                        // Returns the quantity already in the grid for this barcode and passes
                        // back that row's index through IndentRowIndex.
                        double Qty = GetPreviousQnty(dr["Barcode"].ToString(), indentCount, ref IndentRowIndex);

                        // A new line is written when the item is not yet in the grid or when the
                        // expiry date differs from the 1990-01-01 sentinel, so dated batches stay
                        // on separate rows.
                        if (Qty == 0 || rowExpiryDate != "1990-01-01")
                        {
                            tempDt.Rows[indentCount]["Barcode"] = dr["Barcode"];
                            tempDt.Rows[indentCount]["Name"] = dr["Name"].ToString().Trim();
                            tempDt.Rows[indentCount]["Unit"] = dr["Unit 1"].ToString().Trim();
                            tempDt.Rows[indentCount]["UnitID"] = 0;
                            tempDt.Rows[indentCount]["Price"] = itemPrice;
                            tempDt.Rows[indentCount]["Qnty"] = rowExpiryDateQnty;
                            tempDt.Rows[indentCount]["Amount"] = itemPrice * rowExpiryDateQnty;
                            tempDt.Rows[indentCount]["Discount"] = 0;
                            tempDt.Rows[indentCount]["CampDiscount"] = 0;
                            tempDt.Rows[indentCount]["StockID"] = dr["StockID"];
                            tempDt.Rows[indentCount]["Campaign"] = "";
                            tempDt.Rows[indentCount]["HaveDiscount"] = dr["haveDiscount"];
                            tempDt.Rows[indentCount]["ExcludedDiscount"] = dr["excludedDiscount"];
                            tempDt.Rows[indentCount]["ExpiryDate"] = rowExpiryDate;
                            gridData.DataSource = tempDt;
                            // When checkLastRow returns false, a fresh entry row is appended and
                            // its # is numbered one past the current row count.
                            if (!checkLastRow())
                            {
                                DataRow DR = tempDt.NewRow();
                                DR["#"] = tempDt.Rows.Count + 1;
                                tempDt.Rows.Add(DR);
                            }
                            // Moves the cursor to the third column of the new entry row so the
                            // next item can be typed.
                            gridData.CurrentCell = gridData.Rows[indentCount + 1].Cells[2];
                        }
                        else
                        {
                            // Merges the quantity into the existing row; the entry row is left
                            // empty by clearing its barcode.
                            tempDt.Rows[IndentRowIndex]["Qnty"] = rowExpiryDateQnty + Qty;
                            gridData.Rows[indentCount].Cells["Barcode"].Value = "";
                            gridData.DataSource = tempDt;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("حدث خطأ في جلب معلومات الصنف يرجى مراجعة ملف الأخطاء");
                Utility.WriteLog(ex.ToString());
            }
            finally
            {
                RecalculateBatch();
                gridData.Focus();
                gridData.RowHeadersVisible = false;
            }
        }
        /// <summary>
        /// Sums the Qnty of every filled row with the same StockID and UnitID, so an item split
        /// across rows counts as one quantity; rows 2 and 5 holding 2 and 3 units give 5. An
        /// unparsable quantity adds 0 because TryParse sets its output to 0.
        /// </summary>
        private double GetItemQnty(string ItemId, int UnitID)
        {
            double retVal = 0;
            string tempRowStockID = "";
            int UnitId = 0;
            double tempRowQnty = 0;

            for (int i = 0; i < gridData.RowCount - 1; i++)
            {
                tempRowStockID = gridData.Rows[i].Cells["StockID"].Value.ToString();
                int.TryParse(gridData.Rows[i].Cells["UnitID"].Value.ToString(), out UnitId);

                if (tempRowStockID == ItemId && UnitId == UnitID)
                {
                    double.TryParse(gridData.Rows[i].Cells["Qnty"].Value.ToString(), out tempRowQnty);
                    retVal += tempRowQnty;
                }
            }
            return retVal;
        }
        private void RecalculateBatch() // Post-Amount-Insert (DG) Event for any row
        {
            try
            {
                if (con.State == System.Data.ConnectionState.Closed) con.Open();
                // Only the last filled row, at RowCount - 2, is checked for campaign membership;
                // when its item and unit appear in campItem, campaigns are recomputed for every
                // row.
                if (gridData.Rows.Count > 1)
                {
                    int tempUnitId = 0;
                    string tempStockID = gridData.Rows[gridData.RowCount - 2].Cells["StockID"].Value.ToString();
                    int.TryParse(gridData.Rows[gridData.RowCount - 2].Cells["UnitID"].Value.ToString(), out tempUnitId);

                    // The unit goes straight into the SQL text as an integer, while the item code
                    // is passed as a positional parameter.
                    string sql = "select count(ItemCode) from campItem where ItemCode=? and Unit=" + tempUnitId.ToString();
                    OleDbCommand cmd = new OleDbCommand(sql, con);
                    cmd.Parameters.AddWithValue("@ItemCode", tempStockID);
                    int CampRowCount = Convert.ToInt32(cmd.ExecuteScalar());
                    if (CampRowCount < 1)
                    {
                        // No campaign concerns this item
                    }
                    else
                    {
                        CalculateCampaignsNew();
                    }
                }
                // The flag stays true while totals are rebuilt and is cleared in finally, which
                // also sets MustCalculateCampaigns.
                RecalculateBatchInProgress = true;
                double itemTotal = 0;
                double itemPrice = 0;
                double itemQnty = 0;
                double itemDiscount = 0;
                double itemCampDisc = 0;
                double Vat = 0;
                double NetVal = 0;
                double TotalDiscount = 0;
                double TotalCampDiscount = 0;
                double NetBeforeDiscount = 0;
                double IndTotalDiscount = 0;

                int excludeDisc = 0;
                int i = 0;
                for (i = 0; i < gridData.RowCount - 1; i++)
                {
                    // Even rows get a beige background, and every quantity cell is shown in light
                    // green.
                    if (i % 2 == 0) gridData.Rows[i].DefaultCellStyle.BackColor = Color.Beige;
                    gridData.Rows[i].Cells["Qnty"].Style.BackColor = Color.LightGreen;
                    double.TryParse(gridData.Rows[i].Cells["Price"].Value.ToString(), out itemPrice);
                    double.TryParse(gridData.Rows[i].Cells["Qnty"].Value.ToString(), out itemQnty);
                    double.TryParse(gridData.Rows[i].Cells["Discount"].Value.ToString(), out itemDiscount);
                    double.TryParse(gridData.Rows[i].Cells["CampDiscount"].Value.ToString(), out itemCampDisc);
                    TotalDiscount += itemDiscount;
                    TotalCampDiscount += itemCampDisc;
                    // Line amount is price × quantity minus line and campaign discounts; price
                    // 2.5, quantity 4, discount 1 and campaign 0.5 give 8.5.
                    itemTotal = (itemPrice * itemQnty) - itemDiscount - itemCampDisc;
                    NetBeforeDiscount += itemPrice * itemQnty;
                    gridData.Rows[i].Cells["Amount"].Value = itemTotal;
                    NetVal += itemTotal;
                    int.TryParse(gridData.Rows[i].Cells["ExcludedDiscount"].Value.ToString(), out excludeDisc);
                    // Only rows not flagged ExcludedDiscount add to the base for the customer
                    // percentage discount.
                    if (excludeDisc == 0)
                    {
                        IndTotalDiscount += itemTotal;
                    }
                }
                // The total button shows the gross amount before any discount, rounded to 3
                // decimals.
                btnTotal.Text = Math.Round(NetBeforeDiscount, 3).ToString();
                if (!string.IsNullOrEmpty(CustomerCode))
                {
                    if (CustDiscountPer > 0)
                    {
                        // Only the change in the customer discount is added to
                        // batchDiscountAmount, so repeated recalculations do not stack it. With a
                        // base of 200, CampTotalDiscount 0 and 5%, the amount is 10; if it was 8
                        // before, the batch discount grows by 2.
                        CustomerDiscAmountOld = CustomerDiscAmount;
                        CustomerDiscAmount = (IndTotalDiscount - CampTotalDiscount) * CustDiscountPer / 100;
                        batchDiscountAmount += (CustomerDiscAmount - CustomerDiscAmountOld);
                    }
                }
                double DiscAmount = batchDiscountAmount;
                btnBatchDis.Text = Math.Round(batchDiscountAmount, 2).ToString();
                btnItemsDis.Text = Math.Round(TotalDiscount, 2).ToString();
                // NetVal already has line and campaign discounts removed, so only the batch
                // discount is subtracted here.
                NetVal -= DiscAmount;
                btnNet.Text = Math.Round(NetVal, 2).ToString();
                btnNetAmount.Text = Math.Round(NetVal, 2).ToString();
                // Pushes the grid and the displayed totals to the mirror form and asks it to
                // refresh.
                frmMirror.RefreshMirror = true;
                frmMirror.parentDGV = gridData;
                frmMirror.BatchTotal = btnTotal.Text;
                frmMirror.BatchNet = btnNet.Text;
                double DisSum = 0;
                // The discount sum is parsed back from the button texts; btnCampDisc is not
                // assigned in this method.
                DisSum = double.Parse(btnBatchDis.Text) + double.Parse(btnItemsDis.Text) + double.Parse(btnCampDisc.Text);
                frmMirror.BatchDiscount = DisSum.ToString();
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
            finally
            {
                RecalculateBatchInProgress = false;
                MustCalculateCampaigns = true;
            }
        }

        /// <summary>
        /// Returns without touching listOfCampTbl when the discount module is absent. Otherwise the
        /// list is cleared and refilled with one entry per campaign item row of the active
        /// campaigns. A parse error stops reading, and the list keeps the entries added so far.
        /// </summary>
        private void FillCampaigns()
        {
            try
            {
                if (!Utility.ModuleExists(Utility.DISCOUNT_M))
                {
                    return;
                }
                if (con.State == System.Data.ConnectionState.Closed) con.Open();
                listOfCampTbl.Clear();
                IsExecuted = 1;
                DateTime now = DateTime.Now;
                // The date is formatted like the '1990-01-01' literal that the query uses as the
                // not-stopped marker.
                string nowDate = now.ToString("yyyy-MM-dd");
                // Store and PriceClass are bitmasks where 0 means all. For CashierStore 3,
                // power(2,3) is 8, and a Store value of 10 (binary 1010) matches because 10 & 8 =
                // 8. Rows come ordered by campaign code descending, and this order decides which
                // campaign a row meets first in CalculateCampaignsNew.
                string sql = "select i.*,t.Code,t.MaxCampaigns,t.Type as CampType,t.ConditionItemsOpt,t.ConditionItemsVal,t.AddedItemsOption,t.AddedItemsValue,t.FromAmount,t.ToAmount,t.DiscountPerc from campItem i inner join camptbl t on t.code=i.CampaignCode where t.stopdate='1990-01-01' and t.StartDate<='" + nowDate + "' and t.EndDate>='" + nowDate + "' and (t.store=0 or power(2," + CashierStore.ToString() + ") & t.Store=power(2," + CashierStore.ToString() + ")) and (t.PriceClass=0 or power(2," + priceClass.ToString() + ") & t.PriceClass=power(2," + priceClass.ToString() + "))  order by i.Campaigncode desc";
                using (System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(sql, con))
                {
                    System.Data.OleDb.OleDbDataReader sdr = cmd.ExecuteReader();
                    while (sdr.Read())
                    {
                        // Each row's values are copied into objCampTbl before it is added to the
                        // list.
                        objCampTbl.Code = sdr["Code"].ToString();
                        objCampTbl.Type = int.Parse(sdr["CampType"].ToString());
                        objCampTbl.FromAmount = double.Parse(sdr["FromAmount"].ToString());
                        objCampTbl.ToAmount = double.Parse(sdr["ToAmount"].ToString());
                        objCampTbl.DiscountPerc = double.Parse(sdr["DiscountPerc"].ToString());
                        objCampTbl.ConditionItemsOpt = int.Parse(sdr["ConditionItemsOpt"].ToString());
                        objCampTbl.ConditionItemsVal = double.Parse(sdr["ConditionItemsVal"].ToString());
                        objCampTbl.AddedItemsOption = int.Parse(sdr["AddedItemsOption"].ToString());
                        objCampTbl.AddedItemsValue = double.Parse(sdr["AddedItemsValue"].ToString());
                        objCampTbl.MaxCampaigns = int.Parse(sdr["MaxCampaigns"].ToString());
                        objCampTbl.ItemCode = sdr["ItemCode"].ToString();
                        objCampTbl.Unit = int.Parse(sdr["Unit"].ToString());
                        objCampTbl.DiscountType = int.Parse(sdr["DiscountType"].ToString());
                        objCampTbl.OriginalUnitPrice = double.Parse(sdr["OriginalUnitPrice"].ToString());
                        objCampTbl.UnitDiscountValue = double.Parse(sdr["UnitDiscountValue"].ToString());
                        objCampTbl.CampaignQnty = double.Parse(sdr["CampaignQnty"].ToString());
                        objCampTbl.ItemType = int.Parse(sdr["Type"].ToString());
                        listOfCampTbl.Add(objCampTbl);
                    }
                    sdr.Close();
                }
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }

        /// <summary>
        /// Does nothing for transType 2 or without the discount module. Campaigns are reloaded on
        /// every call. Each filled row has CampDiscount reset to 0 and is then matched against
        /// campaign entries by StockID and UnitID. Only campaign Type 0 is computed, and it uses
        /// the item's quantity across all rows, so split lines qualify together and each row gets a
        /// share proportional to its own quantity. Errors are logged.
        /// </summary>
        public void CalculateCampaignsNew()
        {
            try
            {
                if (transType == 2)
                {
                    //do nothing
                    return;
                }
                if (!Utility.ModuleExists(Utility.DISCOUNT_M))
                {
                    return;
                }
                if (con.State == System.Data.ConnectionState.Closed) con.Open();
                FillCampaigns();
                int c = 0;
                double ItemPrice = 0;
                double Qnty = 0;
                double Amount = 0;
                double discountLine = 0;
                string tempRowStockID = "";
                int UnitId = 0;
                int DiscType = 0;
                string tempCampStockID = "";
                int tempCampUnitID = -1;
                for (int i = 0; i < gridData.RowCount - 1; i++)
                {
                    gridData.Rows[i].Cells["CampDiscount"].Value = 0d;//No Discounts from campaigns
                    tempRowStockID = gridData.Rows[i].Cells["StockID"].Value.ToString();
                    int.TryParse(gridData.Rows[i].Cells["UnitID"].Value.ToString(), out UnitId);
                    double.TryParse(gridData.Rows[i].Cells["Discount"].Value.ToString(), out discountLine);
                    for (int j = 0; j < listOfCampTbl.Count; j++)
                    {
                        tempCampStockID = listOfCampTbl[j].ItemCode.ToString();
                        tempCampUnitID = listOfCampTbl[j].Unit;
                        if (tempCampStockID == tempRowStockID && tempCampUnitID == UnitId)
                        {
                            // A red flag marks a row whose item is in a campaign; it becomes green
                            // below once the campaign actually applies.
                            gridData.Rows[i].Cells["columnCampaign"].Value = Properties.Resources.red_flag;
                            gridData.Rows[i].Cells["Campaign"].Value = listOfCampTbl[j].Code.ToString();
                            c = listOfCampTbl[j].Type;
                            DiscType = listOfCampTbl[j].DiscountType;
                            double.TryParse(gridData.Rows[i].Cells["Price"].Value.ToString(), out ItemPrice);
                            double.TryParse(gridData.Rows[i].Cells["Qnty"].Value.ToString(), out Qnty);
                            if (c == 0) // Item == Item
                            {
                                double OrignalItemQnty = GetItemQnty(tempRowStockID, UnitId);
                                // Below the campaign quantity, the row gets no campaign discount
                                // and the loop goes on, so a later campaign for the same item can
                                // still apply.
                                if (OrignalItemQnty < listOfCampTbl[j].CampaignQnty)
                                {
                                    //no campaign
                                    gridData.Rows[i].Cells["CampDiscount"].Value = 0d;
                                    Amount = (ItemPrice * Qnty) - discountLine;
                                    gridData.Rows[i].Cells["Amount"].Value = Amount;
                                }
                                else
                                {
                                    // The number of completed campaign sets, capped by
                                    // MaxCampaigns and then floored; a total quantity of 7 with
                                    // CampaignQnty 3 gives 2.333, which becomes 2.
                                    double dblMultiple = (OrignalItemQnty / listOfCampTbl[j].CampaignQnty);
                                    double OriginalMultiple = dblMultiple;
                                    if (dblMultiple > listOfCampTbl[j].MaxCampaigns) dblMultiple = listOfCampTbl[j].MaxCampaigns;
                                    dblMultiple = Math.Floor(dblMultiple);
                                    // The fixed discount per set times the number of sets, spread
                                    // by this row's share of the total quantity. With value 1.5, 2
                                    // sets and rows of 4 and 3 units, the rows get 1.5×4×2/7 ≈
                                    // 1.714 and 1.5×3×2/7 ≈ 1.286, which sum to 3.
                                    if (DiscType == 1) // Fixed Value Discount
                                        gridData.Rows[i].Cells["CampDiscount"].Value = (listOfCampTbl[j].UnitDiscountValue * Qnty * dblMultiple) / (OriginalMultiple * listOfCampTbl[j].CampaignQnty);
                                    else // Percentage Discount
                                    {
                                        // Percentage of the campaign's original unit price,
                                        // applied only to the units inside completed sets. With
                                        // 10%, price 20, a single row of 7 units and 2 sets, the
                                        // result is 10×20×7×2/(100×2.333) = 12, which is 10% of 20
                                        // on 6 units.
                                        gridData.Rows[i].Cells["CampDiscount"].Value = ((listOfCampTbl[j].UnitDiscountValue * listOfCampTbl[j].OriginalUnitPrice * Qnty * dblMultiple) / (100 * OriginalMultiple));
                                    }
                                    Amount = (ItemPrice * Qnty) - double.Parse(gridData.Rows[i].Cells["CampDiscount"].Value.ToString()) - discountLine;
                                    gridData.Rows[i].Cells["Amount"].Value = Amount;
                                    gridData.Rows[i].Cells["columnCampaign"].Value = Properties.Resources.green_flag;
                                    gridData.Rows[i].Cells["CampDiscount"].Style.BackColor = Color.Red;
                                    gridData.Rows[i].Cells["Campaign"].Value = listOfCampTbl[j].Code;
                                    gridData.Rows[i].Cells["CampDiscount"].Style.BackColor = Color.Red;
                                    // The first qualifying campaign in list order wins, because
                                    // the scan for this row stops here.
                                    break; // any campaign is better on the line then another
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }
    }
}
