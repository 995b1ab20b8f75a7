/*
 * Loads one campaign header and its item lines from an ODBC database into this form, and handles
 * the form's input events. Leaving the code box, or the Previous and Next buttons, leads to
 * DisplayCampaign. DisplayCampaign reads the campTbl row into the header controls by column
 * position, then rebuilds both item grids from campItem joined to stock, working out discount
 * figures for each row. Almost every edit handler only sets ChangeFlag, and DisplayCampaign clears
 * it again after a load. CheckSameStock, CheckSameStockInGrid2 and CheckAnotherCamp report whether
 * an item and unit pair is already used in a grid or in another running campaign that overlaps
 * this one.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.Odbc;
using System.Globalization;

namespace CampaignsDLL
{
    public partial class frmMain : Form
    {
        private void gridData2_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Each of these three radio handlers re-runs ShowHideControls, so control visibility
        /// follows the chosen option. DisplayCampaign also reaches them when it checks a radio from
        /// campTbl column 12, because setting Checked to a new value raises CheckedChanged.
        /// </summary>
        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            ShowHideControls();
        }
        private void radioButton3_CheckedChanged(object sender, EventArgs e)
        {
            ShowHideControls();
        }
        private void radioButton4_CheckedChanged(object sender, EventArgs e)
        {
            ShowHideControls();
        }
        //------------------------------------------
        private void Cond1_CheckedChanged(object sender, EventArgs e)
        {
            // The first option of condition group one needs no count, so both count boxes are
            // disabled but keep their text.
            txtCond2.Enabled = false;
            txtCond3.Enabled = false;
        }
        private void Cond2_CheckedChanged(object sender, EventArgs e)
        {
            txtCond2.Enabled = true;
            // A blank box is given "1" so the enabled count always holds a number. When
            // DisplayCampaign checks this option, it writes the stored value after this handler
            // runs, so the default is overwritten.
            if (txtCond2.Text.Trim() == "")
                txtCond2.Text = "1";
            txtCond3.Enabled = false;

        }
        private void Cond3_CheckedChanged(object sender, EventArgs e)
        {
            // Mirrors Cond2: only the box for the chosen option is enabled, and a blank box
            // defaults to "1".
            txtCond3.Enabled = true;
            if (txtCond3.Text.Trim() == "")
                txtCond3.Text = "1";
            txtCond2.Enabled = false;
        }
        //------------------------------------------
        private void Cond4_CheckedChanged(object sender, EventArgs e)
        {
            // Same pattern as Cond1 to Cond3, applied to the second condition group (Cond4 to
            // Cond6 with txtCond5 and txtCond6).
            txtCond5.Enabled = false;
            txtCond6.Enabled = false;
        }
        private void Cond5_CheckedChanged(object sender, EventArgs e)
        {
            txtCond5.Enabled = true;
            if (txtCond5.Text.Trim() == "")
                txtCond5.Text = "1";
            txtCond6.Enabled = false;

        }
        private void Cond6_CheckedChanged(object sender, EventArgs e)
        {
            txtCond6.Enabled = true;
            if (txtCond6.Text.Trim() == "")
                txtCond6.Text = "1";
            txtCond5.Enabled = false;
        }
        //------------------------------------------
        private void txtFromTotal_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Setting Handled stops the key from reaching the text box. Every character except 0
            // to 9 and backspace is dropped, so the total can only be typed as a whole number.
            char c = e.KeyChar;
            // Allows Digits and Backspace
            if (!char.IsDigit(c) && c != (char)8)
            {
                e.Handled = true;
            }

        }
        private void txtToTotal_KeyPress(object sender, KeyPressEventArgs e)
        {
            char c = e.KeyChar;
            // Allows Digits and Backspace
            if (!char.IsDigit(c) && c != (char)8)
            {
                e.Handled = true;
            }

        }
        //------------------------------------------
        private void txtCond2_KeyPress(object sender, KeyPressEventArgs e)
        {
            char c = e.KeyChar;
            // Allows Digits and Backspace
            if (!char.IsDigit(c) && c != (char)8)
            {
                e.Handled = true;
            }

        }
        private void txtCond3_KeyPress(object sender, KeyPressEventArgs e)
        {
            char c = e.KeyChar;
            // Allows Digits and Backspace
            if (!char.IsDigit(c) && c != (char)8)
            {
                e.Handled = true;
            }

        }
        //------------------------------------------
        private void txtCond5_KeyPress(object sender, KeyPressEventArgs e)
        {
            char c = e.KeyChar;
            // Allows Digits and Backspace
            if (!char.IsDigit(c) && c != (char)8)
            {
                e.Handled = true;
            }

        }
        private void txtCond6_KeyPress(object sender, KeyPressEventArgs e)
        {
            char c = e.KeyChar;
            // Allows Digits and Backspace
            if (!char.IsDigit(c) && c != (char)8)
            {
                e.Handled = true;
            }

        }
        //------------------------------------------
        private void txtDiscountPerc_Leave(object sender, EventArgs e)
        {
            // A blank box counts as 0. Any value above 100 is reset to 0, not capped at 100, so
            // "150" becomes "0" while "100" stays. The text is then rewritten in the float's
            // default format.
            float Perc = 0;
            if (txtDiscountPerc.Text.ToString().Trim() != "")
                Perc = float.Parse(txtDiscountPerc.Text.ToString());
            if (Perc > 100)
            {
                Perc = 0;
            }
            txtDiscountPerc.Text = Perc.ToString();
        }
        private void txtDiscountPerc_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The decimal point is also blocked here, so a percentage can only be typed as a whole
            // number even though the Leave handler parses a float.
            char c = e.KeyChar;
            // Allows Digits and Backspace
            if (!char.IsDigit(c) && c != (char)8)
            {
                e.Handled = true;
            }

        }
        //------------------------------------------
        private void txtToTotal_Leave(object sender, EventArgs e)
        {
            // Keeps the range ordered by raising the upper bound when it falls below the lower
            // one. For example, From 500 and To 200 sets To to "500". A blank box counts as 0, so
            // a blank To with any positive From is raised as well.
            float From = 0;
            if (txtFromTotal.Text.ToString().Trim() != "")
                From = float.Parse(txtFromTotal.Text.ToString());
            float To = 0;
            if (txtToTotal.Text.ToString().Trim() != "")
                To = float.Parse(txtToTotal.Text.ToString());
            if (From > To)
                txtToTotal.Text = From.ToString();
        }
        private void txtCampCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            // A character whose UTF-8 encoding takes more than one byte is anything from U+0080
            // upward, so only ASCII characters can be typed into the code. An Arabic letter, for
            // example, takes two bytes and is refused.
            if (System.Text.Encoding.UTF8.GetByteCount(new char[] { e.KeyChar }) > 1)

                e.Handled = true;

        }
        private void txtCampName_Enter(object sender, EventArgs e)
        {
            // Entering the name box switches the keyboard layout to Arabic (Saudi Arabia).
            // txtCampCode_Enter switches it back to en-US.
            CultureInfo ci = new CultureInfo("ar-SA");
            InputLanguage.CurrentInputLanguage = InputLanguage.FromCulture(ci);

        }
        private void txtCampCode_Leave(object sender, EventArgs e)
        {
            // Codes of 1 to 7 characters are widened to 8 characters. Empty codes and codes of 8
            // or more characters are left as typed.
            int len = txtCampCode.Text.Trim().Length;

            String Code = txtCampCode.Text.Trim();
            if (len > 0 && len < 8)
            {
                string c = Code[0].ToString();
                if (!Char.IsLetter(Code[0]))
                {

                    // If the code does not start with a letter, it is zero-padded to 8 and its
                    // first character is replaced by "T". For example, "123" becomes "00000123"
                    // and then "T0000123", and "1234567" becomes "T1234567".
                    Code = Code.PadLeft(8, '0');
                    Code = "T" + Code.Substring(1);
                }
                else
                {
                    // If the code starts with a letter, that letter is kept and the rest is
                    // zero-padded to 7. For example, "A12" becomes "A0000012".
                    string start = Code.Substring(0, 1);
                    Code = Code.Substring(1, len - 1);
                    Code = Code.PadLeft(7, '0');
                    Code = start + Code;
                }

            }
            txtCampCode.Text = Code;

            // The normalized code is loaded every time the box is left, blank codes included. A
            // code with no matching row ends in new_campaigns.
            DisplayCampaign(Code, 0);
        }
        /// <summary>
        /// fromCopy 0 loads a saved campaign as it is. Any other value loads its settings and items
        /// as a copy: both dates are reset to now and the stop check is skipped. Header fields are
        /// read from campTbl by column index, so the table's column order must match these
        /// positions.
        /// </summary>
        private void DisplayCampaign(string Code, int fromCopy)
        {
            // The shared connection is opened when closed and left open afterwards, because
            // btnPrevious_Click and btnNext_Click use the same con.
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }

            try
            {
                string sqlCmd;
                sqlCmd = "select * from campTbl where Code = ?";

                OdbcCommand myCommand = new OdbcCommand(sqlCmd, con);
                myCommand.Parameters.AddWithValue("@Code", Code);
                OdbcDataReader myReader = myCommand.ExecuteReader();
                if (myReader.Read())
                {

                    // Column 12 picks one of four radio buttons. Any value outside 0 to 3 leaves
                    // the radios as they were.
                    switch (int.Parse(myReader[12].ToString()))
                    {
                        case 0:
                            radioButton1.Checked = true;
                            break;
                        case 1:
                            radioButton2.Checked = true;
                            break;
                        case 2:
                            radioButton3.Checked = true;
                            break;
                        case 3:
                            radioButton4.Checked = true;
                            break;

                    }

                    txtCampName.Text = myReader[2].ToString().Trim();

                    if (fromCopy == 0)
                    {
                        DateTime date1 = DateTime.Now;
                        string[] formats = new[] { 
                    "dd/MM/yyyy HH:mm:ss", 
                    "MM/dd/yyyy HH:mm:ss", 
                    "dd-MM-yyyy HH:mm:ss", 
                    "MM-dd-yyyy HH:mm:ss" };
                        DateTime date;
                        // Column 3 must come back as a DateTime value. Column 4 is parsed from its
                        // text instead and falls back to the current time when that fails.
                        date = (DateTime)myReader[3];

                        FromDate.Value = date;
                        if (DateTime.TryParse(myReader[4].ToString(), out date1))
                        {
                            ToDate.Value = date1;
                        }
                        else
                            ToDate.Value = DateTime.Now;
                    }
                    else
                    {//copied
                        // A copied campaign starts with both dates set to the current moment.
                        ToDate.Value = FromDate.Value = DateTime.Now;
                    }

                    FromTime.Value = Convert.ToDateTime(myReader[6].ToString());
                    ToTime.Value = Convert.ToDateTime(myReader[7].ToString());

                    // Columns 5 and 21 are used directly as list indexes, so they must lie within
                    // the item counts of TimeType and comboPriceClass.
                    TimeType.SelectedIndex = int.Parse(myReader[5].ToString());

                    txtCampNote.Text = myReader[11].ToString().Trim();
                    txtStores.Text = myReader[23].ToString();

                    comboPriceClass.SelectedIndex = int.Parse(myReader[21].ToString());
                    txtMaxQnty.Text = myReader[22].ToString();


                    txtFromTotal.Text = myReader[13].ToString();
                    txtToTotal.Text = myReader[14].ToString();
                    txtDiscountPerc.Text = myReader[15].ToString();
                    int c = comboPriceClass.SelectedIndex;

                    if (c == 0) c = 1;
                    string uprice = "uprice" + c.ToString();

                    // The same command object is reused. Its Code parameter, added for the header
                    // query, stays bound to this query's single placeholder, so the items are
                    // filtered by the same code. The LEFT JOIN keeps items that have no stock row,
                    // and their name then reads as empty.
                    sqlCmd = "select ci.*,s.name,s.\"unit 1\",s.\"unit 2\",s.\"unit 3\",s.\"unit 4\",s.\"unit 5\",s.\"unit 6\",s.UPrice1,s.UPrice2,s.UPrice3,s.UPrice4,s.UPrice5,s.UPrice6 from campItem ci LEFT JOIN stock s ON s.StockId = ci.ItemCode where CampaignCode = ? order by ci.ItemCode";
                    myCommand.Connection = con;
                    myCommand.CommandText = sqlCmd;
                    string Stop = "";
                    if (fromCopy == 0)
                    {
                        // Column 8 is read now because the header reader is closed further down.
                        // 1990-01-01 is the date the code treats as "no stop date", and a copy is
                        // given that value directly.
                        DateTime Date = myReader.GetDateTime(8);
                        Stop = Date.Date.ToString("yyyy-MM-dd");

                    }
                    else Stop = "1990-01-01";

                    // A real stop date shows the label's stopped-campaign text and skips the
                    // expiry check.
                    if (Stop != "1990-01-01")
                    {
                        label14.Visible = true;
                        label14.Text = "الحملة موقوفة";

                    }
                    else
                    {
                        // The end date is reduced to its date part before comparing. An end date
                        // of yesterday shows the expired text, while an end date of today hides
                        // the label.
                        DateTime StopD = ToDate.Value;

                        DateTime now = DateTime.Parse(StopD.ToString("yyyy-MM-dd"));

                        if (now < DateTime.Today)
                        {
                            label14.Visible = true;
                            label14.Text = "الحملة منتهية";
                        }
                        else
                        {
                            label14.Visible = false;
                        }
                    } // end stop date

                    // condition #1
                    switch (int.Parse(myReader[16].ToString()))
                    {
                        case 0:
                            Cond1.Checked = true;
                            break;
                        case 1:
                            Cond2.Checked = true;
                            txtCond2.Text = myReader[17].ToString();
                            break;
                        case 2:
                            Cond3.Checked = true;
                            txtCond3.Text = myReader[17].ToString();
                            break;
                    }
                    // condition #2
                    switch (int.Parse(myReader[18].ToString()))
                    {
                        case 0:
                            Cond4.Checked = true;
                            break;
                        case 1:
                            Cond5.Checked = true;
                            txtCond5.Text = myReader[19].ToString();
                            break;
                        case 2:
                            Cond6.Checked = true;
                            txtCond6.Text = myReader[19].ToString();
                            break;
                    }


                    // The header reader is closed before the same command is executed again on the
                    // same connection.
                    myReader.Close();

                    // Clear Old Records
                    gridData.DataSource = null;
                    // Both grids are unbound and emptied before FillgridDataNew runs. dt and dt2
                    // below are whatever DataTables the grids are bound to afterwards, and the row
                    // loop uses both.
                    gridData.Rows.Clear();
                    gridData.Refresh();
                    gridData2.DataSource = null;
                    gridData2.Rows.Clear();
                    gridData2.Refresh();


                    FillgridDataNew();
                    LblError1.Visible = false;
                    var dt = gridData.DataSource as DataTable;
                    if (dt != null) dt.Rows.Clear();
                    var dt2 = gridData2.DataSource as DataTable;
                    if (dt2 != null) dt2.Rows.Clear();

                    //--------------------------------
                    myReader = myCommand.ExecuteReader();
                    OdbcCommand sqlCmd2 = new OdbcCommand();
                    OdbcCommand sqlCmd3 = new OdbcCommand();
                    OdbcDataReader myReader2 = null;
                    // Qnty1 and Qnty2 count the rows added to each grid. Only Qnty1 is used
                    // afterwards, for lblGrid1Count.
                    int Qnty1 = 0, Qnty2 = 0;

                    while (myReader.Read())
                    {
                        DataRow dr = dt.NewRow();
                        DataRow dr2 = dt2.NewRow();

                        // Column 9 of the campItem row picks the grid: 0 goes to gridData and 1 to
                        // gridData2. Rows with any other value are skipped.
                        int GridID = int.Parse(myReader[9].ToString());


                        if (GridID == 0)
                        {
                            dr["#"] = dt.Rows.Count + 1;
                            dr["Code"] = myReader[2];
                            dr["Name"] = myReader["name"].ToString().Trim();

                            // Column 3 holds a 0-based unit index. Adding 1 picks the matching
                            // stock columns, so index 0 reads "unit 1" and "Uprice1", and index 5
                            // reads "unit 6" and "Uprice6".
                            int k = int.Parse(myReader[3].ToString());
                            k++;
                            string UnitField = "unit " + k;
                            dr["Unit"] = myReader[UnitField];
                            dr["UnitID"] = myReader[3];

                            dr["Price"] = myReader[4];
                            int j = int.Parse(myReader[3].ToString());
                            j++;
                            uprice = "Uprice" + j;
                            dr["OrgPrice"] = myReader[uprice];

                            dr["Qnty"] = myReader[7];
                            // The row's campaign price (column 4) is compared with the current
                            // stock price for that unit. Any difference shows the OrgPrice column
                            // and LblError1. Once shown, they stay visible for the rest of this
                            // load.
                            if (float.Parse(myReader[uprice].ToString()) != float.Parse(myReader[4].ToString()))
                            {
                                gridData.Columns["OrgPrice"].Visible = true;
                                LblError1.Visible = true;
                            }


                            // QntyPrice is quantity (column 7) times campaign price (column 4)
                            // before any discount.
                            dr["QntyPrice"] = float.Parse(myReader[7].ToString()) * float.Parse(myReader[4].ToString());

                            float Disc4 = 0;
                            float Total = 0;
                            float FinalPrice = 0;

                            // A discount type of "1" means column 6 is an amount, and the
                            // percentage is worked out from it. Example: price 10, quantity 3 and
                            // amount 6 give 6 / 30 × 100 = 20%, with a final price of 30 − 6 = 24.
                            // A zero price or quantity makes the float division infinite or NaN,
                            // and the decimal cast then throws into the catch below.
                            if (myReader[5].ToString() == "1")
                            {
                                decimal result2 = Math.Round(decimal.Parse(myReader[6].ToString()), 3, MidpointRounding.AwayFromZero);
                                dr["DiscountAmount"] = result2;
                                Disc4 = float.Parse(myReader[6].ToString()) / (float.Parse(myReader[4].ToString()) * float.Parse(myReader[7].ToString())) * 100;
                                decimal result1 = Math.Round((decimal)Disc4, 3, MidpointRounding.AwayFromZero);
                                dr["DiscountPerc"] = result1;
                                FinalPrice = float.Parse(myReader[4].ToString()) * float.Parse(myReader[7].ToString()) - float.Parse(myReader[6].ToString());
                                decimal result = Math.Round((decimal)FinalPrice, 3, MidpointRounding.AwayFromZero);
                                dr["QntyPriceCamp"] = result;
                            }
                            else
                            {
                                // For any other type, column 6 is a percentage and the amount is
                                // worked out from it. Example: price 10, percentage 20 and
                                // quantity 3 give 10 × 20 × 3 / 100 = 6, with a final price of 24.
                                // Every figure is rounded to 3 decimals with halves rounded away
                                // from zero.
                                decimal result4 = Math.Round(decimal.Parse(myReader[6].ToString()), 3, MidpointRounding.AwayFromZero);
                                dr["DiscountPerc"] = result4;
                                Total = float.Parse(myReader[4].ToString()) * float.Parse(myReader[6].ToString()) * float.Parse(myReader[7].ToString()) / 100;
                                decimal result3 = Math.Round((decimal)Total, 3, MidpointRounding.AwayFromZero);
                                dr["DiscountAmount"] = result3;
                                FinalPrice = float.Parse(myReader[4].ToString()) * float.Parse(myReader[7].ToString()) - Total;
                                decimal result = Math.Round((decimal)FinalPrice, 3, MidpointRounding.AwayFromZero);
                                dr["QntyPriceCamp"] = result;
                            }

                            dr["Notes"] = myReader[8];

                            dt.Rows.Add(dr);
                            Qnty1++;

                        }
                        else if (GridID == 1)
                        {
                            // Same column mapping and discount arithmetic as the first grid,
                            // except that the code is read by the ItemCode column name.
                            dr2["#"] = dt2.Rows.Count + 1;
                            dr2["Code"] = myReader["ItemCode"];
                            dr2["Name"] = myReader["name"].ToString().Trim();

                            int k = int.Parse(myReader[3].ToString());
                            k++;
                            string UnitField = "unit " + k;
                            dr2["Unit"] = myReader[UnitField];
                            dr2["UnitID"] = myReader[3];

                            dr2["Price"] = myReader[4];

                            int j = int.Parse(myReader[3].ToString());
                            j++;
                            uprice = "Uprice" + j;
                            dr2["OrgPrice"] = myReader[uprice];
                            if (float.Parse(myReader[uprice].ToString()) != float.Parse(myReader[4].ToString()))
                            {
                                gridData2.Columns["OrgPrice"].Visible = true;
                                LblError1.Visible = true;
                            }

                            dr2["Qnty"] = myReader[7];
                            dr2["QntyPrice"] = float.Parse(myReader[7].ToString()) * float.Parse(myReader[4].ToString());

                            float Disc4 = 0;
                            float Total = 0;
                            float FinalPrice = 0;

                            if (myReader[5].ToString() == "1")
                            {
                                decimal result2 = Math.Round(decimal.Parse(myReader[6].ToString()), 3, MidpointRounding.AwayFromZero);
                                dr2["DiscountAmount"] = result2;
                                Disc4 = float.Parse(myReader[6].ToString()) / (float.Parse(myReader[4].ToString()) * float.Parse(myReader[7].ToString())) * 100;
                                decimal result1 = Math.Round((decimal)Disc4, 3, MidpointRounding.AwayFromZero);
                                dr2["DiscountPerc"] = result1;
                                FinalPrice = float.Parse(myReader[4].ToString()) * float.Parse(myReader[7].ToString()) - float.Parse(myReader[6].ToString());
                                decimal result = Math.Round((decimal)FinalPrice, 3, MidpointRounding.AwayFromZero);
                                dr2["QntyPriceCamp"] = result;
                            }
                            else
                            {
                                decimal result4 = Math.Round(decimal.Parse(myReader[6].ToString()), 3, MidpointRounding.AwayFromZero);
                                dr2["DiscountPerc"] = result4;
                                Total = float.Parse(myReader[4].ToString()) * float.Parse(myReader[6].ToString()) * float.Parse(myReader[7].ToString()) / 100;
                                decimal result3 = Math.Round((decimal)Total, 3, MidpointRounding.AwayFromZero);
                                dr2["DiscountAmount"] = result3;
                                FinalPrice = float.Parse(myReader[4].ToString()) * float.Parse(myReader[7].ToString()) - Total;
                                decimal result = Math.Round((decimal)FinalPrice, 3, MidpointRounding.AwayFromZero);
                                dr2["QntyPriceCamp"] = result;
                            }

                            dr2["Notes"] = myReader[8];
                            dt2.Rows.Add(dr2);
                            Qnty2++;
                        }
                    }

                    // An empty grid still gets one blank row numbered 1, so there is a row to type
                    // into. comboPriceClass_Enter also reads row 0 of both grids.
                    if (dt.Rows.Count == 0)
                    {
                        DataRow dr = dt.NewRow();
                        dr["#"] = dt.Rows.Count + 1;
                        dt.Rows.Add(dr);
                    }

                    if (dt2.Rows.Count == 0)
                    {
                        DataRow dr = dt2.NewRow();
                        dr["#"] = dt2.Rows.Count + 1;
                        dt2.Rows.Add(dr);
                    }

                    // operation is set to 1 only after a campaign row was found and loaded.
                    operation = 1; // update

                    // When the first grid received no items, the count label keeps whatever
                    // visibility and text it had before.
                    if (Qnty1 > 0)
                    {
                        lblGrid1Count.Visible = true;
                        lblGrid1Count.Text = "عدد الأصناف : " + Qnty1;
                    }
                }
                else
                {
                    new_campaigns();
                }
                // ChangeFlag is cleared last, because filling the controls above raises their
                // change handlers, which set it. A freshly loaded campaign, or one started by
                // new_campaigns, therefore counts as unchanged.
                ChangeFlag = false;
                // On the found path this closes the items reader. On the not-found path it closes
                // the header reader.
                myReader.Close();
                
            }
            catch (Exception ex)
            {
                 // Errors are only logged, so the form may be left partly filled.
                 Utility.WriteLog(ex.ToString());
            }
        }

        private void txtCampCode_Enter(object sender, EventArgs e)
        {
            CultureInfo ci = new CultureInfo("en-US");
            InputLanguage.CurrentInputLanguage = InputLanguage.FromCulture(ci);

        }

        /// <summary>
        /// Steps to the largest code that sorts below the current one in the database's ordering.
        /// If none exists, nothing changes.
        /// </summary>
        private void btnPrevious_Click(object sender, EventArgs e)
        {
            OdbcCommand myCommand = new OdbcCommand();
            OdbcDataReader myReader = null;

            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }

            try
            {
                string sqlCmd;
                sqlCmd = "select top 1 Code from CampTbl where Code < ? order by Code desc";

                myCommand.CommandText = sqlCmd;
                myCommand.Parameters.AddWithValue("@Code", txtCampCode.Text.Trim());
                myCommand.Connection = con;
                myReader = myCommand.ExecuteReader();

                if (myReader.Read())
                {
                    txtCampCode.Text = myReader["Code"].ToString().Trim();
                    string Code = txtCampCode.Text.Trim();
                    // The reader is closed before DisplayCampaign, which runs its own commands on
                    // the same connection.
                    if (myReader != null && !myReader.IsClosed)
                        myReader.Close();


                    DisplayCampaign(Code, 0);
                    txtCampCode.Enabled = true;
                }

            
        }
            catch (Exception ex)

                    {
                Utility.WriteLog(ex.ToString());

                    }
            finally
            {
                if (myReader != null && !myReader.IsClosed)
                    myReader.Close();
            }
        }

        /// <summary>
        /// Steps to the smallest code that sorts above the current one. It closes the reader before
        /// loading for the same reason as btnPrevious_Click.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            OdbcCommand myCommand = new OdbcCommand();
            OdbcDataReader myReader = null;

            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }

            try
            {
                string sqlCmd;
                sqlCmd = "select top 1 Code from CampTbl where Code > ? order by Code";

                myCommand.CommandText = sqlCmd;
                myCommand.Parameters.AddWithValue("@Code", txtCampCode.Text.Trim());
                myCommand.Connection = con;
                myReader = myCommand.ExecuteReader();

                if (myReader.Read())
                {
                    txtCampCode.Text = myReader["Code"].ToString().Trim();
                    string Code = txtCampCode.Text.Trim();
                    myReader.Close();
                    DisplayCampaign(Code, 0);
                    txtCampCode.Enabled = true;
                }
            }

            catch (Exception ex)

            {
                 Utility.WriteLog(ex.ToString());

            }
            finally
            {
                if (myReader != null && !myReader.IsClosed)
                    myReader.Close();
            }
        }

        private void gridData_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            
            
           

        }
        private void gridData_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            string s;

            // Leaving any of the four editable amount columns sets _grid_list_cellEndEdit and then
            // runs gridData_CellEndEdit as if an edit had ended.
            if (gridData.CurrentCell.OwningColumn.Name == "Qnty" ||
                gridData.CurrentCell.OwningColumn.Name == "DiscountAmount" ||
                gridData.CurrentCell.OwningColumn.Name == "DiscountPerc" ||
                gridData.CurrentCell.OwningColumn.Name == "QntyPriceCamp")
            {
                 s = gridData.Rows[gridData.CurrentRow.Index].Cells["DiscountAmount"].FormattedValue.ToString();
                _grid_list_cellEndEdit = true;
                gridData_CellEndEdit(sender, e);
            }
        }

        /// <summary>
        /// Returns false when a row other than CurrentRow already holds the same Code and UnitID.
        /// Example: row 0 has code X with unit 1, so checking X with unit 1 from row 2 returns
        /// false. Blank codes are never compared. Any exception, such as a UnitID that is not an
        /// integer, is logged, shown and treated as a duplicate.
        /// </summary>
        private bool CheckSameStock(string StockID, int unitID, int CurrentRow)
        {
            try
            {
                for (int i = 0; i < gridData.RowCount; i++)
                {
                    string s = gridData.Rows[i].Cells["Code"].FormattedValue.ToString();
                    if (StockID == "" || s == "" || i == CurrentRow)
                        continue;
                    int unit1 = int.Parse(gridData.Rows[i].Cells["UnitID"].FormattedValue.ToString());

                    if ((s == StockID) && (unit1 == unitID))
                        return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                 Utility.WriteLog(ex.ToString());
                MessageBox.Show(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Same duplicate check as CheckSameStock, run over gridData2.
        /// </summary>
        private bool CheckSameStockInGrid2(string StockID, int unitID, int CurrentRow)
        {
            try
            {
                for (int i = 0; i < gridData2.RowCount; i++)
                {
                    string s = gridData2.Rows[i].Cells["Code"].FormattedValue.ToString();
                    if (StockID == "" || s == "" || i == CurrentRow)
                        continue;
                    int unit1 = int.Parse(gridData2.Rows[i].Cells["UnitID"].FormattedValue.ToString());

                    if ((s == StockID) && (unit1 == unitID))
                        return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                 Utility.WriteLog(ex.ToString());
                MessageBox.Show(ex.ToString());
                return false;
            }
        }
        /// <summary>
        /// Returns false when the item and unit already appear in another campaign that is running
        /// at the same time, and stores that campaign's code in CampaignsCodeForNotes. Errors also
        /// return false. It uses con2, which the finally block closes, so the reader on con stays
        /// untouched.
        /// </summary>
        private bool CheckAnotherCamp(string StockID, int unitID)
        {
            try
            {
                    OdbcCommand myCommand = new OdbcCommand();
                    OdbcCommand myCommand2 = new OdbcCommand();
                    OdbcDataReader myReader = null;
                    OdbcDataReader myReader2 = null;
                    if (con2.State == ConnectionState.Closed)
                        con2.Open();

                    // Item and campaign codes are matched exactly.
                    string sqlCmd = "select * from CampItem where ItemCode = ? and unit=? and CampaignCode <> ?";

                    myCommand.CommandText = sqlCmd;
                    myCommand.Parameters.AddWithValue("@ItemCode", StockID.Trim());
                    myCommand.Parameters.AddWithValue("@unit", unitID);
                    myCommand.Parameters.AddWithValue("@CampaignCode", txtCampCode.Text.Trim());
                    myCommand.Connection = con2;
                    myReader = myCommand.ExecuteReader();

                    int PriceClass = comboPriceClass.SelectedIndex;

                    while (myReader.Read())
                    {
                        sqlCmd = "select * from CampTbl where Code = ?";
                        myCommand2.CommandText = sqlCmd;
                        myCommand2.Parameters.Clear();
                        myCommand2.Parameters.AddWithValue("@Code", myReader["CampaignCode"].ToString().Trim());
                        myCommand2.Connection = con2;
                        myReader2 = myCommand2.ExecuteReader();

                        // Only item rows whose Type is "0" are checked against their campaign, and
                        // the other rows never block.
                        if (myReader["Type"].ToString() == "0")
                        {
                            if (myReader2.Read())
                            {
                                string s = DateTime.Parse(myReader2["StopDate"].ToString()).Date.ToString("yyyy-MM-dd");
                                DateTime date1 = DateTime.Parse(myReader2[3].ToString());
                                string dd1 = date1.Date.ToString("yyyy-MM-dd");

                                DateTime date2 = DateTime.Parse(myReader2[4].ToString());

                                DateTime date3 = DateTime.Parse(FromDate.Value.ToString("yyyy-MM-dd"));
                                DateTime date4 = DateTime.Parse(ToDate.Value.ToString("yyyy-MM-dd"));

                                // The ranges are compared inclusively, with dates only on this
                                // form's side. Example: another campaign running from the 1st to
                                // the 10th overlaps this one from the 10th to the 20th, because
                                // both include the 10th.
                                bool BetweenTwo = (date3 <= date2 && date1 <= date4);

                                int pClass = int.Parse(myReader2["PriceClass"].ToString());

                                // A match blocks only when the other campaign has no stop date
                                // (the 1990-01-01 value), the dates overlap, and this form's price
                                // class is 0 or equal to the other campaign's price class.
                                if ((s == "1990-01-01") & BetweenTwo && (PriceClass == 0 || PriceClass == pClass))
                                {
                                    CampaignsCodeForNotes = myReader2["Code"].ToString();
                                    return false;
                                }
                            }
                        }
                        myReader2.Close();
                    }
                    myReader.Close();
            }
            catch (Exception ex)
            {
                 Utility.WriteLog(ex.ToString());
                return false;
            }
            finally
            {
                con2.Close();
            }
            return true;
        }

        /// <summary>
        /// resetRow is raised elsewhere to pull the cursor back to the Code cell of currentRow. It
        /// is cleared before CurrentCell is set, because that assignment raises SelectionChanged
        /// again.
        /// </summary>
        private void gridData_SelectionChanged(object sender, EventArgs e)
        {
            if (resetRow)
            {
                resetRow = false;
                gridData.CurrentCell = gridData.Rows[currentRow].Cells["Code"];
            }
        }

        private void gridData2_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {

        }

        private void gridData2_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
           

        }

        private void gridData2_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Leaving any of the four amount columns runs gridData2_CellEndEdit, without setting
            // _grid_list_cellEndEdit as the first grid does.
            if (gridData2.CurrentCell.OwningColumn.Name == "Qnty" ||
                gridData2.CurrentCell.OwningColumn.Name == "DiscountAmount" ||
                gridData2.CurrentCell.OwningColumn.Name == "DiscountPerc" ||
                gridData2.CurrentCell.OwningColumn.Name == "QntyPriceCamp")
                gridData2_CellEndEdit(sender, e);
        }

        private void gridData2_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
           
        }


        private void gridData2_Leave(object sender, EventArgs e)
        {

        }

        private void gridData2_MouseDown(object sender, MouseEventArgs e)
        {

        }

        private void gridData_KeyUp(object sender, KeyEventArgs e)
        {
           
            
           

        }
        /// <summary>
        /// This handler and those below it only mark the form as edited. DisplayCampaign clears the
        /// flag after filling these same controls.
        /// </summary>
        private void gridData_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            ChangeFlag = true;
        }
        private void gridData2_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            ChangeFlag = true;
        }
        private void txtCampName_TextChanged(object sender, EventArgs e)
        {
            ChangeFlag = true;
        }

        private void FromDate_ValueChanged(object sender, EventArgs e)
        {
            ChangeFlag = true;
        }

        private void ToDate_ValueChanged(object sender, EventArgs e)
        {
            ChangeFlag = true;
        }

        private void FromTime_ValueChanged(object sender, EventArgs e)
        {
            ChangeFlag = true;
        }

        private void ToTime_ValueChanged(object sender, EventArgs e)
        {
            ChangeFlag = true;
        }

        private void TimeType_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChangeFlag = true;
        }

        private void comboPriceClass_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChangeFlag = true;
        }

        private void comboStore_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChangeFlag = true;
        }

        private void txtMaxQnty_TextChanged(object sender, EventArgs e)
        {
            ChangeFlag = true;
        }

        private void txtFromTotal_TextChanged(object sender, EventArgs e)
        {
            ChangeFlag = true;
        }

        private void txtToTotal_TextChanged(object sender, EventArgs e)
        {
            ChangeFlag = true;
        }

        private void txtDiscountPerc_TextChanged(object sender, EventArgs e)
        {
            ChangeFlag = true;
        }

        private void gridData_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            ChangeFlag = true;
        }

        private void gridData2_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            ChangeFlag = true;
        }

        private void button1_Click_1(object sender, EventArgs e)
        {
            frmStores f = new frmStores();
            // txtStores must hold a number, which is passed to frmStores. The box is updated only
            // when the dialog reports isDone.
            double a = double.Parse(txtStores.Text.Trim()); ;
            f.Stores = a;
            f.ShowDialog();
            if (f.isDone)
            {
                string StoreID = Convert.ToString(f.Stores);
                txtStores.Text = StoreID;
            }
        }

        private void mnuGrid_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }

        private void mnuGrid_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
           

        }
        private void btnAddItems1_click(object sender, EventArgs e)
        {
            // If any row has a blank code, the cursor moves to the third column of the first such
            // row and no row is added. Only one empty entry row exists at a time.
            var dt = gridData.DataSource as DataTable;
            if (dt == null) return;
            for(int i=0; i < dt.Rows.Count; i++)
            {
                string StockID = gridData.Rows[i].Cells["Code"].FormattedValue.ToString();
                if (StockID.Trim() == "")
                {
                    gridData.CurrentCell = gridData[2, i];
                    return;
                }
            }
            DataRow dr1 = dt.NewRow();

            // The new row is numbered Count + 1, and AcceptChanges marks every row in the table as
            // unchanged.
            dr1["#"] = dt.Rows.Count + 1;
            dt.Rows.Add(dr1);
            dt.AcceptChanges();

            this.gridData.CurrentCell = gridData[2, gridData.RowCount - 1];
        }

        /// <summary>
        /// Counts only rows with a non-blank code in each grid and writes both count labels. For
        /// example, a grid whose single row is blank counts 0.
        /// </summary>
        private void CalculateRows()
        {
            int Qnty1 = 0;
            int Qnty2 = 0;

            var dt = gridData.DataSource as DataTable;
            var dt2 = gridData2.DataSource as DataTable;
            if (dt == null && dt2 == null) return;
           

            // ---1st grid
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string StockID = gridData.Rows[i].Cells["Code"].FormattedValue.ToString();
                if (StockID.Trim() == "")
                    continue;
                Qnty1++;
            }

            // ----2nd Grid
            for (int i = 0; i < dt2.Rows.Count; i++)
            {
                string StockID = gridData2.Rows[i].Cells["Code"].FormattedValue.ToString();
                if (StockID.Trim() == "")
                    continue;
                Qnty2++;
            }

            {
                lblGrid1Count.Text = "عدد الأصناف : " + Qnty1;
                lblGrid2Count.Text = "عدد الأصناف : " + Qnty2;

            }
        }

        private void btnAddItems2_click(object sender, EventArgs e)
        {
            // Same add-row rule as btnAddItems1_click, applied to gridData2.
            var dt = gridData2.DataSource as DataTable;
            if (dt == null) return;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string StockID = gridData2.Rows[i].Cells["Code"].FormattedValue.ToString();
                if (StockID.Trim() == "")
                {
                    gridData2.CurrentCell = gridData2[2, i];
                    return;
                }
            }
            DataRow dr1 = dt.NewRow();

            dr1["#"] = dt.Rows.Count + 1;
            dt.Rows.Add(dr1);
            dt.AcceptChanges();

            this.gridData2.CurrentCell = gridData2[2, gridData2.RowCount - 1];
        }

        

        private void comboPriceClass_Enter(object sender, EventArgs e)
        {
            // The check runs only when CampaignsCode is blank. It looks at the first row of each
            // grid, and if either holds an item it shows the message and disables the price class
            // list, since item prices come from the chosen class.
            if (CampaignsCode.Trim() != "")
                return;
            else
            {
                string Item1 = gridData.Rows[0].Cells["Code"].FormattedValue.ToString();
                string Item2 = gridData2.Rows[0].Cells["Code"].FormattedValue.ToString();
                if (Item1.Trim() != "" || Item2.Trim() != "")
                {
                    MessageBox.Show("لا يمكن تعديل فئة السعر لوجود اصناف مدخلة وسعرها يعتمد على سعر الفئة المختارة");
                    comboPriceClass.Enabled = false;
                }

            }
        }

        /// <summary>
        /// Disposes the designer's components container only when called with disposing true, then
        /// lets the base Form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
