/*
 * Saves a campaign from this form into the campTbl header table and the campItem detail table over
 * an ODBC connection. The save handler first looks up the code typed in the code box. In edit mode
 * it refuses a stopped campaign, then deletes the old header and item rows and inserts them again.
 * Otherwise it generates a new code from the highest stored one. Both paths open one transaction,
 * call IsValidCampaigns to check the controls and both item grids (marking bad rows red), then
 * call FillCampaignsFields, which copies control values into class fields that the header insert
 * reads. The finally block commits only when a transaction exists and no step set the error flag;
 * otherwise it rolls back.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Data.Odbc;
using Newtonsoft.Json;


namespace CampaignsDLL
{
    public partial class frmMain : Form
    {
        #region Event Handle
        /// <summary>
        /// Handles the save button. Every statement reuses one command object, changing its text
        /// and parameters each time, and the transaction is attached once it exists. The opening
        /// lookup decides the path: edit replaces the rows stored under the typed code, and any
        /// other operation value inserts under a newly generated code.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (con.State == ConnectionState.Closed)
                con.Open();

            OdbcCommand cmd = new OdbcCommand();
            // Stays null until validation is about to run, so the early return for a stopped
            // campaign reaches finally with nothing to commit or roll back.
            OdbcTransaction tran = null;
            // Any step can set this instead of throwing; finally reads it to choose between commit
            // and rollback.
            bool bErrors = false;
            try
            {
                string strSql = "select * from campTbl where Code like ?";
                cmd.CommandText = strSql;
                cmd.Connection = con;
                // tran is still null here, so this lookup runs outside any transaction.
                cmd.Transaction = tran;
                // ODBC binds ? placeholders by position, so the order in which parameters are
                // added is what matters, not their names.
                cmd.Parameters.AddWithValue("@Code", txtCampCode.Text.Trim());

                OdbcDataReader cmdResult = cmd.ExecuteReader();
                // Cleared after every command so the next command's positional placeholders do not
                // pick up leftover values.
                cmd.Parameters.Clear();

                // Edit path: the header and items stored under the typed code are deleted and
                // written again inside one transaction.
                if (operation == Validation.EDIT)
                {
                    // When no row matches, the stop check is skipped, and the delete below then
                    // removes 0 rows, which marks the save as failed.
                    if (cmdResult.Read())
                    {
                        // FillCampaignsFields always writes 1990-01-01 as the stop date, so any
                        // other stored date means the campaign was stopped and must not be saved.
                        // The value is reduced to a yyyy-MM-dd string so the time part does not
                        // affect the comparison.
                        string sDate = DateTime.Parse(cmdResult["StopDate"].ToString()).Date.ToString("yyyy-MM-dd");
                        if (sDate != "1990-01-01")
                        {
                            MessageBox.Show("الحملة موقوفة لا يمكن الحفظ");
                            cmdResult.Close();
                            return;
                        }
                    }

                    // The reader is closed before the transaction starts, so the connection is
                    // free to run the commands that follow.
                    cmdResult.Close();
                    operation = Validation.EDIT;

                    //بداية حفظ البيانات في جدول الحملات
                    tran = con.BeginTransaction();

                    // Validation runs after the transaction opens. On failure it has already shown
                    // its own message; setting bErrors makes finally roll back the still-empty
                    // transaction and skip the success message.
                    if (!IsValidCampaigns())
                    {
                        bErrors = true;
                        return;
                    }

                    //حذف الحملة من جدول الحملات بناء على رقم الحملة
                    strSql = "delete from campTbl where Code like ?";
                    cmd.CommandText = strSql;
                    cmd.Connection = con;
                    cmd.Transaction = tran;
                    cmd.Parameters.AddWithValue("@Code", txtCampCode.Text.Trim());
                    int ret = cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();
                    // If no header row was deleted, the following inserts still run, but finally
                    // rolls all of them back.
                    if (ret == 0)
                        bErrors = true;

                    //حذف تفاصيل الحملة من جدول تفاصيل الحملات بناء على رقم الحملة
                    strSql = "delete from campItem where CampaignCode like ?";
                    cmd.CommandText = strSql;
                    cmd.Connection = con;
                    cmd.Transaction = tran;
                    cmd.Parameters.AddWithValue("@CampaignCode", txtCampCode.Text.Trim());
                    // The number of deleted item rows is not checked, so a campaign stored without
                    // items can still be edited.
                    ret = cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();

                    #region Save campTbl
                    //جلب أكبر id في جدول الحملات
                    strSql = "select max(id) from campTbl";
                    Int64 id_ = 0;
                    cmd.CommandText = strSql;
                    cmd.Connection = con;
                    cmd.Transaction = tran;
                    // Convert.ToString turns the DBNull that max returns on an empty table into
                    // "", which selects id 1. Otherwise, for example, a max of 41 gives 42.
                    string strOutput = Convert.ToString(cmd.ExecuteScalar());

                    if (strOutput.Trim() != "")
                    {
                        id_ = Int64.Parse(strOutput);
                        id_ = id_ + 1;
                    }
                    else
                    {
                        id_ = 1;
                    }

                    // Must run before the insert string is built, because the string reads the
                    // fields this call sets.
                    FillCampaignsFields();

                    //حفظ في جدول الحملات
                    strSql = "";
                    {
                        // The values are written without a column list, so their order must match
                        // the campTbl column order. The four ? placeholders are, in order: code,
                        // name, note after the stop user, and max quantity after the price class
                        // index.
                        strSql = "insert into campTbl values(" + id_ + ",?,?,'" + fromDate + "','" + toDate + "'," + timeType + ",'" + fromTime + "','" + toTime + "','" + StopDate + "','" + StopTime + "'," + StopUserID + ",?,"
                            + Type + "," + fromAmount + "," + toAmount + "," + DiscPerc + "," + CondItems + "," + CondItemsValue + "," + CondAdded + "," + CondAddedValue + "," + prog + "," + comboPriceClass.SelectedIndex + ",?," + Store + "," + lastUpdateDate + ",'" + tmpStr + "')";
                        cmd.CommandText = strSql;
                        cmd.Connection = con;
                        cmd.Transaction = tran;
                        // These four parameters fill the four placeholders in the order they
                        // appear in the string.
                        cmd.Parameters.AddWithValue("@Code", txtCampCode.Text.Trim());
                        cmd.Parameters.AddWithValue("@Name", txtCampName.Text.Trim());
                        cmd.Parameters.AddWithValue("@Note", txtCampNote.Text.Trim());
                        cmd.Parameters.AddWithValue("@MaxQnty", txtMaxQnty.Text);
                        cmd.ExecuteNonQuery();
                        cmd.Parameters.Clear();
                    }
                    #endregion

                    #region Save Items in grid
                    // gridData is saved only for the modes of radioButton1, radioButton2 and
                    // radioButton4.
                    if (radioButton1.Checked || radioButton2.Checked || radioButton4.Checked)
                    {
                        for (int i = 0; i < gridData.RowCount; i++)
                        {
                            //جلب أكبر id في جدول تفاصيل الحملات
                            string sCode1 = gridData.Rows[i].Cells["Code"].FormattedValue.ToString();
                            // Rows with an empty code, such as the grid's blank entry row, are
                            // skipped and get no id.
                            if (sCode1 == "") continue;

                            strSql = "select max(id) from campItem";
                            id_ = 0;
                            cmd.Connection = con;
                            cmd.Transaction = tran;
                            cmd.CommandText = strSql;
                            // Queried again for every row inside the transaction, so each insert
                            // counts the one before it. For example, with a max of 10, the first
                            // row gets 11 and the next row gets 12.
                            strOutput = Convert.ToString(cmd.ExecuteScalar());
                            if (strOutput.Trim() != "")
                            {
                                id_ = Int64.Parse(strOutput);
                                id_ = id_ + 1;
                            }
                            else
                            {
                                id_ = 1;
                            }
                            float ddisc = 0;
                            string sDiscPerc = gridData.Rows[i].Cells["DiscountPerc"].FormattedValue.ToString();
                            string sPrice = gridData.Rows[i].Cells["Price"].FormattedValue.ToString();
                            float ddiscVAl = 0;
                            // DiscountType 0 stores the percent cell, 1 stores the amount cell,
                            // and any other value stores 0. An empty or non-numeric cell makes
                            // float.Parse throw, and the catch then rolls the whole save back.
                            if (DiscountType == 0)
                            {
                                ddiscVAl = float.Parse(sDiscPerc.Trim());
                                ddisc = ddiscVAl;
                            }
                            string sDiscAmnt = gridData.Rows[i].Cells["DiscountAmount"].FormattedValue.ToString();

                            if (DiscountType == 1)
                                ddisc = float.Parse(sDiscAmnt.Trim());

                            // The six placeholders take, in order: campaign code, item code, unit,
                            // price, then quantity and notes after the discount type and value.
                            // The literal 0 marks rows that come from gridData.
                            strSql = "insert into CampItem values(" + id_ + ",?,?,"
                                + "?,?," + DiscountType + "," + ddisc + ",?,?,"
                                + 0 + ",'')";

                            cmd.CommandText = strSql;
                            cmd.Connection = con;
                            cmd.Transaction = tran;
                            cmd.Parameters.AddWithValue("@CampaignCode", txtCampCode.Text.Trim());
                            cmd.Parameters.AddWithValue("@Code", gridData.Rows[i].Cells["Code"].FormattedValue.ToString());
                            cmd.Parameters.AddWithValue("@UnitID", gridData.Rows[i].Cells["UnitID"].FormattedValue.ToString());
                            cmd.Parameters.AddWithValue("@Price", gridData.Rows[i].Cells["Price"].FormattedValue.ToString());
                            cmd.Parameters.AddWithValue("@Qnty", gridData.Rows[i].Cells["Qnty"].FormattedValue.ToString());
                            cmd.Parameters.AddWithValue("@Notes", gridData.Rows[i].Cells["Notes"].FormattedValue.ToString());
                            cmd.ExecuteNonQuery();
                            cmd.Parameters.Clear();
                        }
                    }
                    #endregion

                    #region Save Items in grid2
                    // gridData2 is saved only for the modes of radioButton2, radioButton3 and
                    // radioButton4. Its rows use the same layout as the gridData rows.
                    if (radioButton2.Checked || radioButton3.Checked || radioButton4.Checked)
                    {
                        for (int i = 0; i < gridData2.RowCount; i++)
                        {
                            //جلب أكبر id في جدول تفاصيل الحملات
                            string sCode2 = gridData2.Rows[i].Cells["Code"].FormattedValue.ToString();
                            if (sCode2 == "") continue;

                            strSql = "select max(id) from campItem";
                            id_ = 0;
                            cmd.Connection = con;
                            cmd.Transaction = tran;
                            cmd.CommandText = strSql;
                            strOutput = Convert.ToString(cmd.ExecuteScalar());
                            if (strOutput.Trim() != "")
                            {
                                id_ = Int64.Parse(strOutput);
                                id_ = id_ + 1;
                            }
                            else
                            {
                                id_ = 1;
                            }

                            float ddisc = 0;
                            string sDiscPerc = gridData2.Rows[i].Cells["DiscountPerc"].FormattedValue.ToString();
                            string sPrice = gridData2.Rows[i].Cells["Price"].FormattedValue.ToString();
                            float ddiscVAl = 0;
                            if (DiscountType == 0)
                            {
                                ddiscVAl = float.Parse(sDiscPerc.Trim());
                                ddisc = ddiscVAl;
                            }
                            string sDiscAmnt = gridData2.Rows[i].Cells["DiscountAmount"].FormattedValue.ToString();

                            if (DiscountType == 1)
                                ddisc = float.Parse(sDiscAmnt.Trim());

                            // The literal 1 in this column separates gridData2 rows from gridData
                            // rows, which are stored with 0.
                            strSql = "insert into CampItem values(" + id_ + ",?,?,"
                                + "?,?," + DiscountType + "," + ddisc + ",?,?," + 1 + ",'')";
                            cmd.CommandText = strSql;
                            cmd.Connection = con;
                            cmd.Transaction = tran;
                            cmd.Parameters.AddWithValue("@CampaignCode", txtCampCode.Text.Trim());
                            cmd.Parameters.AddWithValue("@Code", gridData2.Rows[i].Cells["Code"].FormattedValue.ToString());
                            cmd.Parameters.AddWithValue("@UnitID", gridData2.Rows[i].Cells["UnitID"].FormattedValue.ToString());
                            cmd.Parameters.AddWithValue("@Price", gridData2.Rows[i].Cells["Price"].FormattedValue.ToString());
                            cmd.Parameters.AddWithValue("@Qnty", gridData2.Rows[i].Cells["Qnty"].FormattedValue.ToString());
                            cmd.Parameters.AddWithValue("@Notes", gridData2.Rows[i].Cells["Notes"].FormattedValue.ToString());
                            cmd.ExecuteNonQuery();
                            cmd.Parameters.Clear();
                        }
                    }
                    #endregion
                }
                else
                {
                    // New-campaign path: nothing is deleted. The header and items are inserted
                    // under a code generated inside the transaction.
                    cmdResult.Close();

                    //بداية حفظ البيانات في جدول الحملات
                    tran = con.BeginTransaction();

                    if (!IsValidCampaigns())
                    {
                        bErrors = true;
                        // Returning here makes finally roll back, because the transaction already
                        // exists and bErrors is set.
                        return;
                    }

                    #region Save campTbl
                    // إضافة حملة جديدة
                    strSql = "select max(id) from campTbl";
                    Int64 id_ = 0;
                    cmd.CommandText = strSql;
                    cmd.Connection = con;
                    cmd.Transaction = tran;
                    // Same next-id rule as the edit path: an empty table gives 1, otherwise the
                    // max plus 1.
                    string strOutput = Convert.ToString(cmd.ExecuteScalar());

                    if (strOutput.Trim() != "")
                    {
                        id_ = Int64.Parse(strOutput);
                        id_ = id_ + 1;
                    }
                    else
                    {
                        id_ = 1;
                    }

                    // Called before the insert string is built, so the string uses the current
                    // control values.
                    FillCampaignsFields();

                    //رقم الحملة جديدة سيتم استخدامها في حفظ تفاصيل الحملات
                    strOutput = "T0000001";
                    // Finds the highest stored code by text ordering. The generated code only
                    // follows the numbers when all codes have the same fixed width.
                    strSql = "select top 1 Code as maxcode from CampTbl order by code desc";
                    cmd.CommandText = strSql;
                    cmd.Connection = con;
                    cmd.Transaction = tran;
                    object maxCode = cmd.ExecuteScalar();

                    // With no rows, ExecuteScalar returns null and the seed code in strOutput is
                    // used as is.
                    if (maxCode != null)
                    {
                        strOutput = maxCode.ToString();
                        // Reads the last 1, 2, 3, 4 and 5 characters of the code as numbers. The
                        // code must be at least 8 characters long with digits in those positions,
                        // or Convert throws and the save rolls back.
                        int digits1 = Convert.ToInt32(strOutput.Substring(7, 1));
                        int digits2 = Convert.ToInt32(strOutput.Substring(6, 2));
                        int digits3 = Convert.ToInt32(strOutput.Substring(5, 3));
                        int digits4 = Convert.ToInt32(strOutput.Substring(4, 4));
                        int digits5 = Convert.ToInt32(strOutput.Substring(3, 5));
                        // Uses the shortest trailing group that can grow without gaining a digit,
                        // so the width stays the same. For example, T0000005 gives T0000006, and
                        // T0000009 fails the first test (9) but passes the second (09), giving
                        // T00000 plus 10, which is T0000010.
                        if (digits1 < 9)
                            strOutput = strOutput.Substring(0, 7) + (digits1 + 1);
                        else if (digits2 < 99)
                            strOutput = strOutput.Substring(0, 6) + (digits2 + 1);
                        else if (digits3 < 999)
                            strOutput = strOutput.Substring(0, 5) + (digits3 + 1);
                        else if (digits4 < 9999)
                            strOutput = strOutput.Substring(0, 4) + (digits4 + 1);
                        else if (digits5 < 99999)
                            strOutput = strOutput.Substring(0, 3) + (digits5 + 1);
                    }
                    // Kept in its own variable because strOutput is reused below to hold next-id
                    // results, while every item row needs the campaign code.
                    string strCampaignCode1 = strOutput;
                    //حفظ في جدول الحملات
                    strSql = "";
                    {
                        strSql = "insert into campTbl values(" + id_ + ",?,?,'" + fromDate + "','" + toDate + "'," + timeType + ",'" + fromTime + "','" + toTime + "','" + StopDate + "','" + StopTime + "'," + StopUserID + ",?,"
                            + Type + "," + fromAmount + "," + toAmount + "," + DiscPerc + "," + CondItems + "," + CondItemsValue + "," + CondAdded + "," + CondAddedValue + "," + prog + "," + comboPriceClass.SelectedIndex + ",?," + Store + "," + lastUpdateDate + ",'" + tmpStr + "')";
                        cmd.CommandText = strSql;
                        cmd.Connection = con;
                        cmd.Transaction = tran;
                        // The generated code is stored, not the code box text, even though
                        // validation checked the code box text.
                        cmd.Parameters.AddWithValue("@Code", strOutput);
                        cmd.Parameters.AddWithValue("@Name", txtCampName.Text.Trim());
                        cmd.Parameters.AddWithValue("@Note", txtCampNote.Text.Trim());
                        cmd.Parameters.AddWithValue("@MaxQnty", txtMaxQnty.Text);
                        cmd.ExecuteNonQuery();
                        cmd.Parameters.Clear();
                    }
                    #endregion

                    #region Save Items in grid
                    // Same row rules as the edit path; only the campaign code differs, taken from
                    // strCampaignCode1.
                    if (radioButton1.Checked || radioButton2.Checked || radioButton4.Checked)
                    {
                        for (int i = 0; i < gridData.RowCount; i++)
                        {
                            //جلب أكبر id في جدول تفاصيل الحملات
                            string sCode1 = gridData.Rows[i].Cells["Code"].FormattedValue.ToString();
                            if (sCode1 == "") continue;

                            strSql = "select max(id) from campItem";
                            id_ = 0;
                            cmd.Connection = con;
                            cmd.Transaction = tran;
                            cmd.CommandText = strSql;
                            strOutput = Convert.ToString(cmd.ExecuteScalar());
                            if (strOutput.Trim() != "")
                            {
                                id_ = Int64.Parse(strOutput);
                                id_ = id_ + 1;
                            }
                            else
                            {
                                id_ = 1;
                            }

                            float ddisc = 0;
                            string sDiscPerc = gridData.Rows[i].Cells["DiscountPerc"].FormattedValue.ToString();
                            string sPrice = gridData.Rows[i].Cells["Price"].FormattedValue.ToString();
                            float ddiscVAl = 0;
                            if (DiscountType == 0)
                            {
                                ddiscVAl = float.Parse(sDiscPerc.Trim());
                                ddisc = ddiscVAl;
                            }
                            string sDiscAmnt = gridData.Rows[i].Cells["DiscountAmount"].FormattedValue.ToString();

                            if (DiscountType == 1)
                                ddisc = float.Parse(sDiscAmnt.Trim());

                            // The last two literals mark the row as a gridData row (0) and set an
                            // empty final column.
                            strSql = "insert into CampItem values(" + id_ + ",?,?,"
                                + "?,?," + DiscountType + "," + ddisc + ",?,?," + 0 + ",'')";

                            cmd.CommandText = strSql;
                            cmd.Connection = con;
                            cmd.Transaction = tran;
                            cmd.Parameters.AddWithValue("@CampaignCode", strCampaignCode1);
                            cmd.Parameters.AddWithValue("@Code", gridData.Rows[i].Cells["Code"].FormattedValue.ToString());
                            cmd.Parameters.AddWithValue("@UnitID", gridData.Rows[i].Cells["UnitID"].FormattedValue.ToString());
                            cmd.Parameters.AddWithValue("@Price", gridData.Rows[i].Cells["Price"].FormattedValue.ToString());
                            cmd.Parameters.AddWithValue("@Qnty", gridData.Rows[i].Cells["Qnty"].FormattedValue.ToString());
                            cmd.Parameters.AddWithValue("@Notes", gridData.Rows[i].Cells["Notes"].FormattedValue.ToString());
                            cmd.ExecuteNonQuery();
                            cmd.Parameters.Clear();
                        }
                    }
                    #endregion

                    #region Save Items in grid2
                    // gridData2 rows are stored with 1 in the marker column and are linked to the
                    // generated code.
                    if (radioButton2.Checked || radioButton3.Checked || radioButton4.Checked)
                    {
                        for (int i = 0; i < gridData2.RowCount; i++)
                        {
                            //جلب أكبر id في جدول تفاصيل الحملات
                            string sCode2 = gridData2.Rows[i].Cells["Code"].FormattedValue.ToString();
                            if (sCode2 == "") continue;

                            strSql = "select max(id) from campItem";
                            id_ = 0;
                            cmd.Connection = con;
                            cmd.Transaction = tran;
                            cmd.CommandText = strSql;
                            strOutput = Convert.ToString(cmd.ExecuteScalar());
                            if (strOutput.Trim() != "")
                            {
                                id_ = Int64.Parse(strOutput);
                                id_ = id_ + 1;
                            }
                            else
                            {
                                id_ = 1;
                            }

                            float ddisc = 0;
                            string sDiscPerc = gridData2.Rows[i].Cells["DiscountPerc"].FormattedValue.ToString();
                            string sPrice = gridData2.Rows[i].Cells["Price"].FormattedValue.ToString();
                            float ddiscVAl = 0;
                            if (DiscountType == 0)
                            {
                                ddiscVAl = float.Parse(sDiscPerc.Trim());
                                ddisc = ddiscVAl;
                            }
                            string sDiscAmnt = gridData2.Rows[i].Cells["DiscountAmount"].FormattedValue.ToString();

                            if (DiscountType == 1)
                                ddisc = float.Parse(sDiscAmnt.Trim());

                            strSql = "insert into CampItem values(" + id_ + ",?,?,"
                                + "?,?," + DiscountType + "," + ddisc + ",?,?," + 1 + ",'')";
                            cmd.CommandText = strSql;
                            cmd.Connection = con;
                            cmd.Transaction = tran;
                            cmd.Parameters.AddWithValue("@CampaignCode", strCampaignCode1);
                            cmd.Parameters.AddWithValue("@Code", gridData2.Rows[i].Cells["Code"].FormattedValue.ToString());
                            cmd.Parameters.AddWithValue("@UnitID", gridData2.Rows[i].Cells["UnitID"].FormattedValue.ToString());
                            cmd.Parameters.AddWithValue("@Price", gridData2.Rows[i].Cells["Price"].FormattedValue.ToString());
                            cmd.Parameters.AddWithValue("@Qnty", gridData2.Rows[i].Cells["Qnty"].FormattedValue.ToString());
                            cmd.Parameters.AddWithValue("@Notes", gridData2.Rows[i].Cells["Notes"].FormattedValue.ToString());
                            cmd.ExecuteNonQuery();
                            cmd.Parameters.Clear();
                        }
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and its message is shown to the user. It sets bErrors,
                // so finally rolls back and no success message is shown.
                Utility.WriteLog(ex.ToString());
                MessageBox.Show(ex.Message);
                bErrors = true;
            }
            finally
            {
                // With no transaction (early stop-date return, or an exception before the
                // transaction opened) nothing is committed or rolled back.
                if (tran != null)
                {
                    if (!bErrors)
                    {
                        // Success is confirmed only after the commit. The change flag is then
                        // cleared, and new_campaigns is called.
                        tran.Commit();
                        MessageBox.Show("تمت العملية بنجاح");
                        ChangeFlag = false;
                        new_campaigns();
                    }
                    else
                        tran.Rollback();
                }
            }
        }
        #endregion

        #region "Method"
        //التحقق من صحة البيانات قبل الحفظ
        private bool IsValidCampaigns()
        {
            // Both paths require an 8-character code in the box. The length check uses the
            // untrimmed text, so surrounding spaces count.
            if (txtCampCode.Text.Trim() == "" || txtCampCode.Text.Length != 8)
            {
                MessageBox.Show("لا يمكن حفظ حملة بدون رقم يرجى التأكد من رقم الحملة");
                return false;
            }


            if (txtCampName.Text.Trim() == "")
            {
                MessageBox.Show("لا يمكن حفظ حملة بدون اسم");
                txtCampName.Focus();
                return false;
            }

            // Formatting to yyyy-MM-dd and parsing again drops the time of day, so a start picked
            // earlier today still equals today.
            DateTime dtentry = DateTime.Parse(FromDate.Value.ToString("yyyy-MM-dd"));
            DateTime dtmfg = DateTime.Parse(ToDate.Value.ToString("yyyy-MM-dd"));
            DateTime todaydate = DateTime.Today;
            // Only new campaigns must start today or later, so an edited campaign can keep a start
            // date in the past.
            if (operation == Validation.NEW)
            {
                if (dtentry < todaydate)
                {
                    MessageBox.Show("يجب أن يكون من تاريخ اكبر أو يساوي تاريخ اليوم");
                    FromDate.Focus();
                    return false;
                }
            }
            // An end date equal to the start date is allowed; only an earlier one is rejected.
            if (dtmfg < dtentry)
            {
                MessageBox.Show(" الى تاريخ يجب أن يكون أكبر أو يساوي الى تاريخ لا يمكن الاستمرار");
                FromDate.Focus();
                return false;
            }

            if (TimeType.SelectedIndex < 0)
            {
                MessageBox.Show("يجب اختيار الوقت");
                TimeType.Focus();
                return false;
            }

            // Time window index 1 requires the start time to be strictly before the end time, so
            // equal times are rejected.
            if (TimeType.SelectedIndex == 1)
            {
                DateTime dtentryTime = DateTime.Parse(FromTime.Value.ToString("HH:mm:ss"));
                DateTime dtmfgTime = DateTime.Parse(ToTime.Value.ToString("HH:mm:ss"));
                if (dtentryTime >= dtmfgTime)
                {
                    MessageBox.Show("من وقت يجب أن يكون أقل من الى وقت");
                    FromTime.Focus();
                    return false;
                }
            }


            if (comboPriceClass.SelectedIndex < 0)
            {
                MessageBox.Show("يجب اختيار فئة البيع للحملة");
                comboPriceClass.Focus();
                return false;
            }

            if (comboStore.SelectedIndex < 0)
            {
                MessageBox.Show("يجب اختيار المستودع للحملة");
                comboStore.Focus();
                return false;
            }


            // A grid that holds only its blank entry row (count 1 with an empty code in row 0)
            // counts as having no items.
            if (radioButton1.Checked)
            {
                int gridRows = gridData.RowCount;
                string sCode = gridData.Rows[0].Cells["Code"].FormattedValue.ToString();
                if (gridRows <= 1 && sCode.Trim() == "")
                {
                    MessageBox.Show("يجب تحديد صنف واحد على الأقل");
                    return false;
                }
            }
            // The radioButton2 mode needs one purchase option (Cond1 to Cond3), one added-items
            // option (Cond4 to Cond6), a count or quantity other than "0" for the option that
            // needs one, and at least one item in gridData.
            if (radioButton2.Checked)
            {
                if (!Cond1.Checked && !Cond2.Checked && !Cond3.Checked)
                {
                    MessageBox.Show("يجب تحديد خيار من اصناف الشراء ");
                    Cond1.Focus();
                    return false;
                }

                if (Cond2.Checked && (txtCond2.Text.Trim() == "" || txtCond2.Text.Trim() == "0"))
                {
                    MessageBox.Show("يجب تحديد عدد أصناف الشراء");
                    txtCond2.Focus();
                    return false;
                }
                if (Cond3.Checked && (txtCond3.Text.Trim() == "" || txtCond3.Text.Trim() == "0"))
                {
                    MessageBox.Show("يجب تحديد كمية الشراء");
                    txtCond3.Focus();
                    return false;
                }


                if (!Cond4.Checked && !Cond5.Checked && !Cond6.Checked)
                {
                    MessageBox.Show("يجب تحديد خيار من الاصناف المضافة ");
                    Cond4.Focus();
                    return false;
                }
                if (Cond5.Checked && (txtCond5.Text.Trim() == "" || txtCond5.Text.Trim() == "0"))
                {
                    MessageBox.Show("يجب تحديد عدد الأصناف المضافة");
                    txtCond5.Focus();
                    return false;
                }
                if (Cond6.Checked && (txtCond6.Text.Trim() == "" || txtCond6.Text.Trim() == "0"))
                {
                    MessageBox.Show("يجب تحديد الكمية المضافة");
                    txtCond6.Focus();
                    return false;
                }

                int gridRows = gridData.RowCount;
                string sCode = gridData.Rows[0].Cells["Code"].FormattedValue.ToString();
                if (gridRows <= 1 && sCode.Trim() == "")
                {
                    MessageBox.Show("يجب تحديد صنف واحد على الأقل");
                    gridData.Focus();
                    return false;
                }
            }
            else if (radioButton3.Checked)
            {
                // نسبة الخصم على اجمالي الفاتورة
                if (txtFromTotal.Text.Trim() == "" || txtFromTotal.Text.Trim() == "0")
                {
                    MessageBox.Show("يجب تحديد من مبلغ");
                    txtFromTotal.Focus();
                    return false;
                }
                if (txtToTotal.Text.Trim() == "" || txtToTotal.Text.Trim() == "0")
                {
                    MessageBox.Show("يجب تحديد الى مبلغ");
                    txtToTotal.Focus();
                    return false;
                }

                // Both amounts must be numeric here, or float.Parse throws out of validation into
                // the caller's catch.
                fromAmount = float.Parse(txtFromTotal.Text.Trim());
                toAmount = float.Parse(txtToTotal.Text.Trim());

                // A range whose upper bound is below its lower bound is rejected and focus moves
                // to the upper bound, with no message. Equal bounds pass.
                if (toAmount < fromAmount)
                {
                    txtToTotal.Focus();
                    return false;
                }

                int gridRows = gridData2.RowCount;
                string sCode = gridData2.Rows[0].Cells["Code"].FormattedValue.ToString();
                // The radioButton3 mode needs either an invoice discount percent or at least one
                // item in gridData2; having either one is enough.
                if (txtDiscountPerc.Text.Trim() == "" || txtDiscountPerc.Text.Trim() == "0")
                {
                    if (gridRows <= 1 && sCode.Trim() == "")
                    {
                        MessageBox.Show("يجب تحديد نسبة خصم الفاتورة");
                        txtDiscountPerc.Focus();
                        return false;
                    }
                }

                // An added-items option is required in this mode. The count and quantity boxes
                // then follow the same rule as in the radioButton2 mode.
                if (!Cond4.Checked && !Cond5.Checked && !Cond6.Checked)
                {
                    MessageBox.Show("يجب تحديد خيار من الاصناف المضافة");
                    Cond4.Focus();
                    return false;
                }
                if (Cond5.Checked && (txtCond5.Text.Trim() == "" || txtCond5.Text.Trim() == "0"))
                {
                    MessageBox.Show("يجب تحديد عدد الأصناف المضافة");
                    txtCond5.Focus();
                    return false;
                }
                if (Cond6.Checked && (txtCond6.Text.Trim() == "" || txtCond6.Text.Trim() == "0"))
                {
                    MessageBox.Show("يجب تحديد الكمية المضافة");
                    txtCond6.Focus();
                    return false;
                }

                if (txtDiscountPerc.Text.Trim() == "" || txtDiscountPerc.Text.Trim() == "0")
                {
                    if (gridRows <= 1 && sCode.Trim() == "")
                    {
                        MessageBox.Show("يجب تحديد صنف شراء واحد على الأقل");
                        gridData2.Focus();
                        return false;
                    }
                }
            }
            else if (radioButton4.Checked)
            {
                // The radioButton4 mode uses the same amount range checks as the radioButton3
                // mode.
                if (txtFromTotal.Text.Trim() == "" || txtFromTotal.Text.Trim() == "0")
                {
                    MessageBox.Show("يجب تحديد من مبلغ");
                    txtFromTotal.Focus();
                    return false;
                }
                if (txtToTotal.Text.Trim() == "" || txtToTotal.Text.Trim() == "0")
                {
                    MessageBox.Show("يجب تحديد الى مبلغ");
                    txtToTotal.Focus();
                    return false;
                }
                fromAmount = float.Parse(txtFromTotal.Text.Trim());
                toAmount = float.Parse(txtToTotal.Text.Trim());

                if (toAmount < fromAmount)
                {
                    txtToTotal.Focus();
                    return false;
                }

                int gridRows = gridData.RowCount;
                string sCode = gridData.Rows[0].Cells["Code"].FormattedValue.ToString();

                int gridRows2 = gridData2.RowCount;
                string sCode2 = gridData2.Rows[0].Cells["Code"].FormattedValue.ToString();
                if (txtDiscountPerc.Text.Trim() == "" || txtDiscountPerc.Text.Trim() == "0")
                {
                    // The invoice percent can be left empty only when at least one of the two
                    // grids has an item.
                    if (gridRows <= 1 && sCode.Trim() == "" && gridRows2 <= 1 && sCode2.Trim() == "")
                    {
                        MessageBox.Show("يجب تحديد نسبة خصم الفاتورة");
                        txtDiscountPerc.Focus();
                        return false;
                    }
                }

                if (Cond2.Checked && (txtCond2.Text.Trim() == "" || txtCond2.Text.Trim() == "0"))
                {
                    MessageBox.Show("يجب تحديد عدد أصناف الشراء");
                    txtCond2.Focus();
                    return false;
                }
                if (Cond3.Checked && (txtCond3.Text.Trim() == "" || txtCond3.Text.Trim() == "0"))
                {
                    MessageBox.Show("يجب تحديد كمية الشراء");
                    txtCond3.Focus();
                    return false;
                }
                if (Cond5.Checked && (txtCond5.Text.Trim() == "" || txtCond5.Text.Trim() == "0"))
                {
                    MessageBox.Show("يجب تحديد عدد الأصناف المضافة");
                    txtCond5.Focus();
                    return false;
                }
                if (Cond6.Checked && (txtCond6.Text.Trim() == "" || txtCond6.Text.Trim() == "0"))
                {
                    MessageBox.Show("يجب تحديد الكمية المضافة");
                    txtCond6.Focus();
                    return false;
                }

                // Even when the percent or gridData2 items are present, this mode still requires
                // at least one item in gridData.
                int gridRows1 = gridData.RowCount;
                string sCode1 = gridData.Rows[0].Cells["Code"].FormattedValue.ToString();
                if (gridRows1 <= 1 && sCode1.Trim() == "")
                {
                    MessageBox.Show("يجب تحديد صنف واحد على الأقل");
                    gridData.Focus();
                    return false;
                }
            }

            // Checks every item in gridData. Conflicts with other campaigns and duplicates are
            // only marked during the loop and reported after it, so every such row is marked
            // first. A zero price or a missing discount stops at the first bad row.
            if (radioButton1.Checked || radioButton2.Checked || radioButton4.Checked)
            {
                int IsExist = 0;
                int IsSameInGrid = 0;
                for (int i = 0; i < gridData.RowCount; i++)
                {
                    string sCode1 = gridData.Rows[i].Cells["Code"].FormattedValue.ToString();

                    if (sCode1 == "") continue;

                    float disc = 0;
                    string sDiscPerc = gridData.Rows[i].Cells["DiscountPerc"].FormattedValue.ToString();
                    string sPrice = gridData.Rows[i].Cells["Price"].FormattedValue.ToString();

                    // The unit cell must hold an integer, or int.Parse throws out of validation.
                    int unitId = int.Parse(gridData.Rows[i].Cells["UnitID"].FormattedValue.ToString());

                    // A row that fails this check turns red, and its Notes cell receives
                    // CampaignsCodeForNotes. The notes are then saved with the row if the save
                    // goes on.
                    if (!CheckAnotherCamp(sCode1, unitId))
                    {
                        IsExist = 1;
                        gridData.Rows[i].DefaultCellStyle.BackColor = Color.Red;

                        gridData.Rows[i].Cells["Notes"].Value = CampaignsCodeForNotes;
                    }
                    if (!CheckSameStock(sCode1, unitId, i))
                    {
                        IsSameInGrid = 1;
                        gridData.Rows[i].DefaultCellStyle.BackColor = Color.Red;
                    }
                    // Only the exact text "0" counts as a zero price here.
                    if (sPrice.Trim() == "0")
                    {
                        MessageBox.Show("يوجد اصناف سعرها 0 لا يمكن الاستمرار");
                        gridData.Rows[i].DefaultCellStyle.BackColor = Color.Red;
                        return false;
                    }
                    //تطبيق الخصم على نسبة
                    if (sDiscPerc.Trim() != "" && sDiscPerc.Trim() != "0")
                    {
                        float ddiscVAl = float.Parse(sDiscPerc.Trim());
                        // A percent becomes an amount of the price: for example, 10 on a price of
                        // 50 gives 5.
                        disc = ddiscVAl * float.Parse(sPrice.Trim()) / 100;
                    }
                    string sDiscAmnt = gridData.Rows[i].Cells["DiscountAmount"].FormattedValue.ToString();
                    if (sDiscAmnt.Trim() != "" && sDiscAmnt.Trim() != "0")
                    {
                        // A nonzero amount cell replaces the value computed from the percent.
                        disc = float.Parse(sDiscAmnt.Trim());
                    }

                    // In the radioButton1 mode every gridData item must carry a discount.
                    if (radioButton1.Checked)
                        if (disc == 0)
                        {
                            MessageBox.Show("يوجد أصناف لا يوجد عليها خصم");
                            gridData.Rows[i].DefaultCellStyle.BackColor = Color.Red;
                            return false;
                        }

                    int gridRows = gridData2.RowCount;
                    string sCode = gridData2.Rows[0].Cells["Code"].FormattedValue.ToString();

                    // In the radioButton2 and radioButton4 modes, gridData items need their own
                    // discount only when gridData2 is empty.
                    if (gridRows <= 1 && sCode.Trim() == "")
                    {
                        //اذا كان الخصم ناتج من نسبة الخصم على الفاتورة
                        if ((radioButton2.Checked || radioButton4.Checked))
                        {
                            if (disc == 0)
                            {
                                MessageBox.Show("يوجد أصناف لا يوجد عليها خصم");
                                gridData.Rows[i].DefaultCellStyle.BackColor = Color.Red;
                                return false;
                            }
                        }
                    }
                }

                // Conflicts with other campaigns are reported before duplicates when a grid has
                // both.
                if (IsExist == 1)
                {
                    MessageBox.Show("يوجد أصناف عليها حملة فعالة لا يمكن الإستمرار يرجى مراجعة عمود الملاحظات لمعرفة رقم الحملة الفعالة");
                    return false;
                }
                if (IsSameInGrid == 1)
                {
                    MessageBox.Show("الصنف مكرر في نفس الحملة لا يمكن الاستمرار");
                    return false;
                }
            }
            // Every gridData2 item must be unique within that grid, have a price other than "0"
            // and carry a discount, in all three modes that use the grid.
            if (radioButton2.Checked || radioButton3.Checked || radioButton4.Checked)
            {
                int IsSameInGrid1 = 0;
                for (int i = 0; i < gridData2.RowCount; i++)
                {
                    string sCode2 = gridData2.Rows[i].Cells["Code"].FormattedValue.ToString();
                    if (sCode2 == "") continue;

                    float disc = 0;
                    string sDiscPerc = gridData2.Rows[i].Cells["DiscountPerc"].FormattedValue.ToString();
                    string sPrice = gridData2.Rows[i].Cells["Price"].FormattedValue.ToString();
                    int unitId = int.Parse(gridData2.Rows[i].Cells["UnitID"].FormattedValue.ToString());

                    if (!CheckSameStockInGrid2(sCode2, unitId, i))
                    {
                        IsSameInGrid1 = 1;
                        gridData2.Rows[i].DefaultCellStyle.BackColor = Color.Red;
                    }

                    if (sPrice.Trim() == "0")
                    {
                        MessageBox.Show("يوجد اصناف سعرها 0 لا يمكن الاستمرار");
                        gridData2.Rows[i].DefaultCellStyle.BackColor = Color.Red;
                        return false;
                    }
                    //تطبيق الخصم على نسبة

                    if (sDiscPerc.Trim() != "" && sDiscPerc.Trim() != "0")
                    {
                        float ddiscVAl = float.Parse(sDiscPerc.Trim());
                        disc = ddiscVAl * float.Parse(sPrice.Trim()) / 100;
                    }

                    string sDiscAmnt = gridData2.Rows[i].Cells["DiscountAmount"].FormattedValue.ToString();
                    if (sDiscAmnt.Trim() != "" && sDiscAmnt.Trim() != "0")
                    {
                        disc = float.Parse(sDiscAmnt.Trim());
                    }

                    // Unlike gridData, a gridData2 item needs a discount whatever the mode.
                    if (disc == 0)
                    {
                        MessageBox.Show("يوجد أصناف لا يوجد عليها خصم");
                        gridData2.Rows[i].DefaultCellStyle.BackColor = Color.Red;
                        return false;
                    }
                }

                if (IsSameInGrid1 == 1)
                {
                    MessageBox.Show("الصنف مكرر في نفس الحملة لا يمكن الاستمرار");
                    return false;
                }
            }
            // Reached only when every check that applies to the current mode has passed.
            return true;
        }
        //تجهيز وتتبيت حقول الحملة
        private void FillCampaignsFields()
        {
            // Dates and times are kept as text in these formats because the header insert places
            // them between quotes.
            fromDate = FromDate.Value.ToString("yyyy-MM-dd");
            toDate = ToDate.Value.ToString("yyyy-MM-dd");
            fromTime = FromTime.Value.ToString("HH:mm:ss");
            toTime = ToTime.Value.ToString("HH:mm:ss");
            timeType = TimeType.SelectedIndex;
            // These fixed values are the "not stopped" state that the edit path compares against
            // before saving.
            StopDate = "1990-01-01";
            StopTime = "00:00:00";
            StopUserID = -1;
            DateTime now = DateTime.Now;
            // Packs the current time into one number laid out as yyyyMMddHHmm. For example, day 7,
            // hour 9 and minute 5 give 070905 as the low six digits.
            lastUpdateDate = now.Minute;
            lastUpdateDate += now.Hour * 100d;
            lastUpdateDate += now.Day * 100d * 100d;
            lastUpdateDate += now.Month * 100d * 100d * 100d;
            lastUpdateDate += now.Year * 100d * 100d * 100d * 100d;
            // Each later check overwrites the earlier one, so the last checked button among
            // radioButton2 to radioButton4 decides; with none of them checked the value stays 0.
            Type = 0; //حسب الأصناف
            if (radioButton2.Checked) //بشرط الأصناف
                Type = 1;
            if (radioButton3.Checked) //بشرط الفاتورة
                Type = 2;
            if (radioButton4.Checked) //كلاهما معا
                Type = 3;
            // An empty box stores 0, while non-numeric text makes float.Parse throw.
            fromAmount = 0;
            if (txtFromTotal.Text.Trim() != "")
                fromAmount = float.Parse(txtFromTotal.Text.Trim());
            toAmount = 0;
            if (txtToTotal.Text.Trim() != "")
                toAmount = float.Parse(txtToTotal.Text.Trim());
            DiscPerc = 0;
            if (txtDiscountPerc.Text.Trim() != "")
                DiscPerc = float.Parse(txtDiscountPerc.Text.Trim());
            // The store is read from the txtStores text, not from comboStore. Empty or non-numeric
            // text throws.
            Store = long.Parse(txtStores.Text.Trim());
            prog = 1;

            // The stored value is 2 when the running system is SystemCode.POS, and 1 otherwise.
            if (Utility._system == SystemCode.POS)
                prog = 2;
            // Cond2 takes precedence over Cond3 when both are checked. A value of 0 means neither
            // option applies, and the condition value then stays 0.
            CondItems = 0;
            if (Cond2.Checked) //على مجموع الأصناف
                CondItems = 1;
            else if (Cond3.Checked) //على الكمية
                CondItems = 2;

            CondItemsValue = 0;
            if (CondItems == 1 && txtCond2.Text.Trim() != "")
                CondItemsValue = float.Parse(txtCond2.Text.ToString());
            if (CondItems == 2 && txtCond3.Text.Trim() != "")
                CondItemsValue = float.Parse(txtCond3.Text.ToString());

            CondAdded = 0;
            // Cond5 takes precedence over Cond6, giving 1 or 2; with neither checked, the value
            // and its amount stay 0.
            if (Cond5.Checked) //مجموع أصناف
                CondAdded = 1;
            else if (Cond6.Checked)
                CondAdded = 2;

            CondAddedValue = 0;
            if (CondAdded == 1 && txtCond5.Text.Trim() != "")
                CondAddedValue = float.Parse(txtCond5.Text.ToString());
            if (CondAdded == 2 && txtCond6.Text.Trim() != "")
                CondAddedValue = float.Parse(txtCond6.Text.ToString());
        }
        //عند الضغط على خلايا السطر المعبأ
        private void gridData_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }
        #endregion
    }
}
