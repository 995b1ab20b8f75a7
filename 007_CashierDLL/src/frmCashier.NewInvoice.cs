/*
 * Builds the cashier screen and resets its per-invoice state, all through the form's shared OleDb
 * connection con. DrawMainStock fills panel4 with one button for each main stock group the user
 * may see, and puts the remaining groups into contextMenuStrip2. ArrangeItems folds duplicate grid
 * lines together. NewInvoice clears every invoice field and, for returns, can copy lines from an
 * earlier invoice. CheckOpenShifts, LoadUserAccess and LoadStationVars read the open shift, the
 * user's permission flags and the station settings; GetNewBatch builds the next invoice number
 * from vch_book and UseNewNumbering, which LoadStationVars sets and CheckOpenShifts may override.
 */
using System;
using System.Globalization;
using System.Collections.Concurrent;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using System.IO;

namespace CashierDLL
{
    public partial class frmCashier : Form
    {
        /// <summary>
        /// Places group buttons from right to left in rows of one tenth of panel4's width. A button
        /// becomes the Others button when eight regular buttons are already placed, or when the
        /// next position would fall left of zero. That ends the first read. If no Others button was
        /// made, an extra button for sales without a main stock takes the next position. A second
        /// pass over the same query then adds every group not shown as a regular button to
        /// contextMenuStrip2, followed by a final no-main-stock item.
        /// </summary>
        private void DrawMainStock()
        {
            try
            {
                // Every reader below needs the shared connection to be open, so it is opened here
                // if it is closed.
                if (con.State == ConnectionState.Closed) con.Open();
                string newFontNameString = "";
                // A positive DefaultFontSize from LoadStationVars switches button fonts to the
                // family chosen by DefaultFontStyle 1 to 4. Any other style value leaves the
                // family name empty.
                if (DefaultFontSize > 0)
                {
                    if (DefaultFontStyle == 1) newFontNameString = "Times New Roman";
                    else if (DefaultFontStyle == 2) newFontNameString = "Arial";
                    else if (DefaultFontStyle == 3) newFontNameString = "Simplified Arabic";
                    else if (DefaultFontStyle == 4) newFontNameString = "Traditional Arabic";
                }
                bool extra = true;
                float width = 0;
                string BigStock = "";
                // Slots hold the IDs of groups shown as regular buttons, with at most nine
                // entries. The menu pass skips these IDs. Slots still null match no ID.
                string[] lastRowStock = new string[9];
                int P4WidthDiv50 = Panel4Size.Width / 50;
                Panel4Size = panel4.Size;
                // The first button sits 20 pixels left and 10 pixels below panel4's location, and
                // each later button is placed further left from there.
                int X_Pos_dynamicButton = panel4.Location.X - 20;
                int Y_Pos_dynamicButton = panel4.Location.Y + 10;
                int btnWidth = Panel4Size.Width / 52;

                int last = 0;
                // The base 12-point font is used to measure each label before its size is scaled.
                Font font = new Font("Neo Sans Arabic", 12);
                // The Graphics object is used only to measure label text in NewFontSize.
                Graphics graphics = CreateGraphics();
                string sql = "";
                // Users 0 to 30 are tested against bit UserId of permissions1, and users 31 to 62
                // against bit UserId-31 of permissions2. A group is listed only when its bit is
                // set. For example, UserId 33 tests power(2,2)=4 against permissions2. Rows come
                // in PosOrder and then ID order, which sets the button order.
                if (Utility.UserId < 31) sql = "select \"M.Stock ID\",Name from  " +
                      "MStock where power(2," + Utility.UserId.ToString()
                      + ") & " +
                      "permissions1=power(2," + Utility.UserId.ToString()
                      + ")  order by PosOrder , \"M.Stock ID\"";
                else if (Utility.UserId < 63) sql = "select \"M.Stock ID\",Name from  MStock where " +
                      "power(2," + (Utility.UserId - 31).ToString() + ") & " +
                      "permissions2=power(2," + (Utility.UserId - 31).ToString() + ")  order by PosOrder , \"M.Stock ID\"";

                using (OleDbCommand f = new OleDbCommand(sql, con))
                {
                    OleDbDataReader dr = f.ExecuteReader();

                    //  جلب الاصناف الرئيسية وعرضها 
                    while (dr.Read())
                    {
                        Button dynamicButton = new Button();
                        dynamicButton.Location = new System.Drawing.Point(X_Pos_dynamicButton, Y_Pos_dynamicButton);

                        // Each button is a tenth of panel4's width minus 2 pixels, and 40 pixels
                        // high. For example, a 900-pixel panel gives 88-pixel buttons spaced 90
                        // pixels apart.
                        int Pnl4Wid10 = panel4.Width / 10;
                        dynamicButton.Size = new System.Drawing.Size(Pnl4Wid10 - 2, 40);
                        dynamicButton.BackColor = Color.White;
                        dynamicButton.ForeColor = Color.Black;
                        dynamicButton.FlatStyle = FlatStyle.Flat;
                        dynamicButton.FlatAppearance.BorderColor = Color.LightSkyBlue;

                        // The caption is the group name, and Name keeps the group ID.
                        dynamicButton.Text = dr[1].ToString();
                        dynamicButton.Name = dr[0].ToString();

                        dynamicButton.Font = font;
                        // The label is scaled to fit the button, then held between 7 and 12 points
                        // so that long and short names stay readable.
                        float fontSize = NewFontSize(graphics, dynamicButton.Size, dynamicButton.Font, dynamicButton.Text);
                        if (fontSize < 7) fontSize = 7;
                        if (fontSize > 12) fontSize = 12;
                        Font fontNewFont = new Font("Neo Sans Arabic", fontSize);
                        // The station's font family replaces the default family but keeps the
                        // fitted size.
                        if (DefaultFontSize > 0)
                        {
                            fontNewFont = new Font(newFontNameString, fontSize);
                        }
                        dynamicButton.Font = fontNewFont;

                        // The ID is recorded in slot last before the code knows whether this
                        // button stays regular. The Others branch clears the slot again.
                        lastRowStock[last] = dr[0].ToString();
                        // The next button moves one tenth of the panel width to the left. The
                        // Others test below checks this new position.
                        X_Pos_dynamicButton -= panel4.Width / 10;


                        Rectangle rect = new Rectangle();
                        rect = new Rectangle(dynamicButton.Location.X, dynamicButton.Location.Y, dynamicButton.Width, dynamicButton.Height);
                        // Each button and its starting rectangle are added to the two lists
                        // together, so matching indexes belong to the same control.
                        _arr_dynamicRectangle.Add(rect);
                        _dynamicButton.Add(dynamicButton);


                        // Button For Other Stock 
                        if (last >= 8 ||
                            X_Pos_dynamicButton < 0
                        )
                        {
                            // This row becomes the Others button, either because eight regular
                            // buttons exist or because the next position would be negative. Its
                            // slot is cleared, so the menu pass also lists this group.
                            dynamicButton.Text = "المزيد";
                            dynamicButton.Name = "Others";
                            lastRowStock[last] = null;
                            panel4.Controls.Add(dynamicButton);
                            // Right-clicking Others opens contextMenuStrip2, which the second pass
                            // below fills.
                            dynamicButton.ContextMenuStrip = contextMenuStrip2;
                            // The button and its original rectangle are passed to resizeControls,
                            // as is done for the regular buttons.
                            resizeControls(rect, dynamicButton);
                            BigStock = dr[0].ToString();

                            // The new caption is measured again from the base font and clamped the
                            // same way. The station font is not applied to this button.
                            dynamicButton.Font = font;
                            fontSize = NewFontSize(graphics, dynamicButton.Size, dynamicButton.Font, dynamicButton.Text);
                            if (fontSize < 7) fontSize = 7;
                            if (fontSize > 12) fontSize = 12;
                            fontNewFont = new Font("Neo Sans Arabic", fontSize);
                            dynamicButton.Font = fontNewFont;

                            dynamicButton.Click += new EventHandler(dynamicbtnOthers_Click);
                            // The Others picture is looked up in the Mstockpic folder under
                            // Utility.Progpath and Datapath. Without that file the button shows
                            // text only.
                            string imagePath2 = Utility.Progpath + "\\" + Datapath + @"\Mstockpic\Others.jpg";

                            if (File.Exists(imagePath2))
                            {
                                ImageList imageList2 = new ImageList();
                                int Hei10 = dynamicButton.Size.Height;
                                int Wid10 = dynamicButton.Size.Width;
                                // The image takes the width minus a tenth and the height minus a
                                // third, which leaves room for text below it. For example, an
                                // 88×40 button gives 80×27 with integer division.
                                imageList2.ImageSize = new System.Drawing.Size(Wid10 - Wid10 / 10, Hei10 - Hei10 / 3);
                                imageList2.Images.Add(Image.FromFile(imagePath2));
                                dynamicButton.ImageList = imageList2;
                                dynamicButton.ImageIndex = 0;
                                dynamicButton.ImageAlign = ContentAlignment.TopCenter;
                                dynamicButton.TextImageRelation = TextImageRelation.ImageAboveText;
                            }
                            // Clearing extra stops the no-main-stock button from being added. The
                            // break leaves the remaining rows for the menu pass.
                            extra = false;
                            break;
                        }
                        else
                        {
                            // A regular group button uses dynamicbtn_Click and counts toward the
                            // eight-button limit through last.
                            panel4.Controls.Add(dynamicButton);
                            dynamicButton.Click += new EventHandler(dynamicbtn_Click);
                            resizeControls(rect, dynamicButton);
                            width += dynamicButton.Size.Width;
                            last++;

                            //// Draw Image
                            string imagePath = Utility.Progpath + "\\" + Datapath + @"\Mstockpic\" + dr[0].ToString() + ".jpg";
                            // A group picture is taken from a file named after the group ID, for
                            // example Mstockpic\15.jpg for ID 15, and is sized the same way as the
                            // Others image.
                            if (File.Exists(imagePath))
                            {
                                ImageList imageList = new ImageList();
                                int Hei10 = dynamicButton.Size.Height;
                                int Wid10 = dynamicButton.Size.Width;
                                imageList.ImageSize = new System.Drawing.Size(Wid10 - Wid10 / 10, Hei10 - Hei10 / 3);
                                imageList.Images.Add(Image.FromFile(imagePath));
                                dynamicButton.ImageList = imageList;
                                dynamicButton.ImageIndex = 0;
                                dynamicButton.ImageAlign = ContentAlignment.TopCenter;
                                dynamicButton.TextImageRelation = TextImageRelation.ImageAboveText;
                            }
                        }
                    }
                    dr.Close();
                }

                // Extra Button If not have Mstock length 
                if (extra)
                {
                    // Built only when every permitted group fit as a regular button. It gets the
                    // same size and style, a blank Name, and the regular click handler.
                    Button Extra = new Button();
                    Extra.Location = new Point(X_Pos_dynamicButton, Y_Pos_dynamicButton);

                    int Pnl4Wid10 = panel4.Width / 10;
                    Extra.Size = new Size(Pnl4Wid10 - 2, 40);
                    Extra.BackColor = Color.White;
                    Extra.ForeColor = Color.Black;
                    Extra.FlatStyle = FlatStyle.Flat;
                    Extra.FlatAppearance.BorderColor = Color.LightSkyBlue;

                    Rectangle rect = new Rectangle();
                    rect = new Rectangle(Extra.Location.X, Extra.Location.Y, Extra.Width, Extra.Height);
                    _arr_dynamicRectangle.Add(rect);
                    _dynamicButton.Add(Extra);



                    Extra.Font = new Font("Neo Sans Arabic", 10, FontStyle.Bold);
                    Extra.Text = "بدون مخزون رئيسي";
                    Extra.Name = "        ";
                    panel4.Controls.Add(Extra);
                    resizeControls(rect, Extra);

                    Extra.Click += new EventHandler(dynamicbtn_Click);
                }



                // The same permission query runs again so the menu sees every permitted group,
                // including those read after the Others button.
                if (Utility.UserId < 31) sql = "select \"M.Stock ID\",Name from  MStock where " +
                     " power(2," + Utility.UserId.ToString()
                     + ") & " +
                     "permissions1=power(2," + Utility.UserId.ToString()
                     + ")  order by posOrder, \"M.Stock ID\"";
                else if (Utility.UserId < 63) sql = "select \"M.Stock ID\",Name from  MStock where " +
                     " power(2," + (Utility.UserId - 31).ToString() + ") & " +
                    "permissions2=power(2," + (Utility.UserId - 31).ToString() + ") order by posOrder, \"M.Stock ID\"";

                using (OleDbCommand f = new OleDbCommand(sql, con))
                {
                    int found = 0;
                    OleDbDataReader dr = f.ExecuteReader();
                    //  جلب الاصناف الرئيسية وعرضها 
                    while (dr.Read())
                    {
                        found = 0;
                        // All nine slots are compared. Groups shown as regular buttons are
                        // skipped, while the group turned into Others has a null slot and so is
                        // listed.
                        for (int j = 0; j < 9; j++)
                        {
                            if (dr[0].ToString() == lastRowStock[j])
                            {
                                found = 1;
                                break;
                            }
                        }
                        if (found == 1) continue;
                        ToolStripMenuItem menuitem = new ToolStripMenuItem();
                        menuitem.Name = dr[0].ToString();
                        menuitem.Text = dr[1].ToString();
                        contextMenuStrip2.Items.Add(menuitem);
                    }
                    dr.Close();
                    // The menu always ends with an item that has an empty Name, for sales without
                    // a main stock.
                    ToolStripMenuItem menuitem2 = new ToolStripMenuItem();
                    menuitem2.Name = "";
                    menuitem2.Text = "بدون مخزون رئيسي";
                    contextMenuStrip2.Items.Add(menuitem2);
                }
                // Panel4 itself is passed to resizeControls with its saved rectangle after its
                // children are built.
                resizeControls(panel4Rectangle, panel4);
            }
            catch (Exception a)
            {

                // Failures are logged and shown. Buttons already added before the failure stay on
                // the panel.
                Utility.WriteLog(a.ToString());
                MessageBox.Show(a.ToString());
                return;
            }
        }  // Draw Main Stock 

        /// <summary>
        /// Folds grid lines that share StockID and UnitID into the earliest of them by adding up
        /// their Qnty, Discount, CampDiscount and Amount, then removes the later line. For example,
        /// two lines of item A in unit 1 with quantities 2 and 3 become one line with quantity 5.
        /// Only a source line whose ExpiryDate reads 1990-01-01 receives merges, and the last grid
        /// row is never merged or removed. Afterwards every row is renumbered and recoloured.
        /// </summary>
        private void ArrangeItems()
        {
            // With two rows or fewer there is at most one line besides the last row, so nothing
            // can be merged.
            if (gridData.RowCount <= 2) return;
            DataTable dt = gridData.DataSource as DataTable;
            string BarcodeSource = "";
            int UnitIDSource = 0;
            string Barcode = "";
            int UnitID = 0;
            double QntySource = 0;
            double Qnty;
            double DiscountSource = 0;
            double Discount;
            double CampDiscountSource = 0;
            double CampDiscount;
            double AmountSource = 0;
            double Amount;
            DateTime expiryDate;
            for (int i = 0; i < gridData.RowCount - 1; i++)
            {
                BarcodeSource = gridData.Rows[i].Cells["StockID"].FormattedValue.ToString();
                UnitIDSource = int.Parse(gridData.Rows[i].Cells["UnitID"].FormattedValue.ToString());
                // The expiry text must match one of ExpiryDateFormats. A parse failure throws out
                // of this method.
                expiryDate = DateTime.ParseExact(gridData.Rows[i].Cells["ExpiryDate"].FormattedValue.ToString(), ExpiryDateFormats, CultureInfo.CurrentCulture, DateTimeStyles.None);
                // Lines with a blank StockID or a real expiry date are never merge targets, so
                // dated lines stay separate.
                if (string.IsNullOrWhiteSpace(BarcodeSource) || expiryDate.ToString("yyyy-MM-dd") != "1990-01-01") continue;
                // j advances only when row j is kept. After RemoveAt the next row slides into
                // index j and is checked without being skipped.
                for (int j = i + 1; j < gridData.RowCount - 1; )
                {
                    Barcode = gridData.Rows[j].Cells["StockID"].FormattedValue.ToString();
                    UnitID = int.Parse(gridData.Rows[j].Cells["UnitID"].FormattedValue.ToString());
                    if (j != i && BarcodeSource == Barcode && UnitIDSource == UnitID)
                    {
                        // A cell that does not parse adds 0 through TryParse, so the source value
                        // is kept.
                        double.TryParse(gridData.Rows[i].Cells["Qnty"].Value.ToString(), out QntySource);
                        double.TryParse(gridData.Rows[j].Cells["Qnty"].Value.ToString(), out Qnty);
                        gridData.Rows[i].Cells["Qnty"].Value = QntySource + Qnty;

                        double.TryParse(gridData.Rows[i].Cells["Discount"].Value.ToString(), out DiscountSource);
                        double.TryParse(gridData.Rows[j].Cells["Discount"].Value.ToString(), out Discount);
                        gridData.Rows[i].Cells["Discount"].Value = DiscountSource + Discount;

                        double.TryParse(gridData.Rows[i].Cells["CampDiscount"].Value.ToString(), out CampDiscountSource);
                        double.TryParse(gridData.Rows[j].Cells["CampDiscount"].Value.ToString(), out CampDiscount);
                        gridData.Rows[i].Cells["CampDiscount"].Value = CampDiscountSource + CampDiscount;

                        double.TryParse(gridData.Rows[i].Cells["Amount"].Value.ToString(), out AmountSource);
                        double.TryParse(gridData.Rows[j].Cells["Amount"].Value.ToString(), out Amount);
                        gridData.Rows[i].Cells["Amount"].Value = Amount + AmountSource;

                        // The matched row is removed from the grid, and the bound DataTable's
                        // pending changes are committed.
                        gridData.Rows.RemoveAt(j);
                        dt.AcceptChanges();
                    }
                    else j++;
                    
                }
            }
            // Every row, including the last, is numbered from 1. Even indexes get a beige
            // background, Qnty cells are green, and a positive campaign discount is shown in red.
            for (int i = 0; i < gridData.RowCount; i++)
            {
                gridData.Rows[i].Cells["#"].Value = i + 1;
                if ((i % 2) == 0)
                    gridData.Rows[i].DefaultCellStyle.BackColor = Color.Beige;
                gridData.Rows[i].Cells["Qnty"].Style.BackColor = Color.LightGreen;
                double camp = 0;
                double.TryParse(gridData.Rows[i].Cells["CampDiscount"].Value.ToString(), out camp);
                if (camp > 0) gridData.Rows[i].Cells["CampDiscount"].Style.BackColor = Color.Red;
            }
            gridData.Refresh();
            // The cursor is placed in column 2 of the last row, ready for the next entry.
            gridData.CurrentCell = gridData[2, gridData.RowCount - 1];
        }
        /// <summary>
        /// Resets the form for a new invoice. If changed is set, it first offers to save the
        /// current invoice, and Cancel leaves the lines in place. It takes a new number from
        /// GetNewBatch, clears the grid, totals, customer, salesman, payment, note and freeze
        /// fields, and labels btnTransType from transType. For returns, the user may choose an
        /// earlier invoice in frmSearchInvoices and copy its selected lines into the grid.
        /// Exceptions are only logged, and row headers are hidden in every case through finally.
        /// </summary>
        private void NewInvoice()
        {
            try
            {

                if (MStockpnl.Visible) MStockpnl.Visible = false;
                if (panel8.Visible)
                {
                    panel8.Visible = false;
                    txtSearch.Text = "";
                }
                if (changed)
                {
                    // When sumItems is 1 (a station setting), duplicate lines are merged before
                    // the save prompt, so a saved invoice holds the merged lines.
                    if (sumItems == 1) ArrangeItems();
                    DialogResult result;
                    result = MessageBox.Show("تم التعديل على الفاتورة الحالية هل تريد الحفظ", "البيع بالتجزئة",
                        MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        // Yes saves through SaveBatch(true). No falls through and discards the
                        // current lines.
                        SaveBatch(true);
                    }
                    else if (result == DialogResult.Cancel)
                    {
                        return;
                    }
                }
                // From here on, all state belongs to the new invoice.
                changed = false;
                fromInit = false;
                batchOpr = 0;
                // GetNewBatch stores the new number in newBatch, which btnBatch shows below.
                GetNewBatch();
                DateTime date = DateTime.Now;
                btnDate.Text = "التاريخ " + date.ToString("dd/MM/yyyy HH:mm:ss");
                // The data source is detached before Rows.Clear, because WinForms does not allow
                // rows of a bound grid to be cleared. FillgridDataNew then builds the empty grid.
                gridData.DataSource = null;
                gridData.Rows.Clear();
                FillgridDataNew();
                btnNet.Text = "0.0";
                btnTotal.Text = "0.0";
                btnBatchDis.Text = "0.0";
                btnItemsDis.Text = "0.0";
                btnCampDisc.Text = "0.0";
                btnNetAmount.Text = "0.0";
                batchDiscountAmount = 0;
                batchDiscountAmountOld = 0;
                CustomerDiscAmount = 0;
                CustomerDiscAmountOld = 0;
                CustDiscountPer = 0;
                // The station's price class, saved by LoadStationVars, is restored.
                priceClass = priceClassBackup;
                CustDiscountPer = 0;
                btnCustomer.Text = "إختيار زبون";
                CustomerCode = "";
                paymentType = 0;
                FreezedInv = 0;
                // All five payment amounts are zeroed.
                for (int i = 0; i < 5; i++)
                {
                    paymentAmounts[i] = 0;
                }
                // No cheque, card or Themam amount of an earlier invoice is carried into this one.
                frmPayments.objCheq = new Cheq();
                frmPayments.objCard = new Card();
                frmPayments.ThemamAmount = frmPayments.CashAmount = 0;
                RetValue = 0;
                CustomerDiscAmount = 0;
                CustomerDiscAmountOld = 0;
                FreezedInvNote = "";
                Note1 = Note2 = "";
                FreezedSerial = -1;
                batchOpr = 0;
                Transaction = null;
                Abort = false;
                PosPoints = 0;
                gridData.Focus();
                FromF1 = false;
                FromF8 = false;
                btnSalesman.Text = "إختيار مندوب";
                SalesmanCode = "";
                // The labels show the current shift serial and the new invoice number.
                btnSerial.Text = "رقم الوردية " + ShiftSerial.ToString();
                btnBatch.Text = "رقم الفاتورة " + newBatch;
                btnCampDisc.BackColor = Color.WhiteSmoke;
                btnBackSpace.Text = "ملاحظات الفاتورة";
                isFreezeInvoice = 0;
                frmMirror.RefreshMirror = true;
                btnNetAmount.ForeColor = Color.DodgerBlue;
                // transType 0 is labelled as sales, 1 as returns and 2 as gifts. Any other value
                // leaves the label unchanged.
                switch (transType)
                {
                    case 0:
                        btnTransType.Text = " مبيــــعات";
                        btnTransType.BackColor = Color.LightGreen;
                        break;
                    case 1:
                        btnTransType.Text = " مــــردودات";
                        btnTransType.BackColor = Color.Red;
                        DialogResult result;
                        // Yes lets the user pick an invoice to return from. No keeps an empty
                        // return invoice. Cancel stops here after all the resets are done.
                        result = MessageBox.Show("هل تريد عمل مردود من فاتورة؟", "البيع بالتجزئة",
                        MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                        if (result == DialogResult.Yes)
                        {
                            frmSearchInvoices f = new frmSearchInvoices();
                            f.ShowDialog();
                            if (f.isDone)
                            {
                                // Reads the chosen invoice's lines from cashtrns with pos at or
                                // above 0. The join adds the stock name, discount flags and all
                                // six unit names.
                                string sql = "select ct.*,s.name,s.haveDiscount,s.excludedDiscount,s.\"Unit 1\",s.\"Unit 2\",s.\"Unit 3\",s.\"Unit 4\",s.\"Unit 5\",s.\"Unit 6\" from cashtrns" +
                                    " ct LEFT JOIN stock s ON s.StockId = ct.st_code1 where ct.Batch = ?  and ct.pos>=0";
                                OleDbCommand comm = new OleDbCommand(sql, con);
                                // OleDb binds ? parameters by position, so the parameter name does
                                // not affect the query.
                                comm.Parameters.AddWithValue("@Batch", Convert.ToString(f.selectedBatch) ?? "");
                                // changed is set so that a later NewInvoice offers to save this
                                // return.
                                changed = true;
                                int ProfilesIndex = -1;
                                gridData.DataSource = null;
                                gridData.Rows.Clear();
                                FillgridDataNew();
                                DataTable dt = gridData.DataSource as DataTable;
                                if (dt != null) dt.Rows.Clear();
                                OleDbDataReader dr = comm.ExecuteReader();
                                while (dr.Read())
                                {
                                    ProfilesIndex++;
                                    // selectedItemsPos is indexed by reader position. A line is
                                    // copied only when its entry equals its own index, so an entry
                                    // of 3 at index 3 picks the fourth line. The array must cover
                                    // every line read.
                                    if (f.selectedItemsPos[ProfilesIndex] == ProfilesIndex)
                                    {
                                        DataRow row = dt.NewRow();
                                        row["#"] = dt.Rows.Count + 1;
                                        row["Barcode"] = dr["st_code"];
                                        row["Name"] = dr["name"];
                                        row["UnitID"] = dr["Units"];
                                        // Units is zero-based and picks the matching unit name
                                        // column. For example, 0 reads "Unit 1" and 2 reads "Unit
                                        // 3".
                                        int unitid = int.Parse(dr["Units"].ToString()) + 1;
                                        string UnitName = "Unit " + unitid.ToString();
                                        row["Unit"] = dr[UnitName];
                                        row["Price"] = dr["Price"];
                                        row["Qnty"] = dr["Qnty"];
                                        row["Discount"] = dr["ItemDiscount"];
                                        row["CampDiscount"] = dr["Discount"];
                                        // Amount is Price × Qnty minus the line's Discount column,
                                        // which also fills CampDiscount. For example, 5 × 3 − 2 =
                                        // 13.
                                        double Amount = double.Parse(dr["Price"].ToString()) * double.Parse(dr["Qnty"].ToString()) - double.Parse(dr["Discount"].ToString());
                                        row["Amount"] = Amount.ToString();
                                        row["StockID"] = dr["st_code1"];
                                        row["Campaign"] = dr["discount_no"];
                                        row["HaveDiscount"] = dr["haveDiscount"];
                                        row["ExcludedDiscount"] = dr["excludedDiscount"];
                                        row["ExpiryDate"] = dr["ExpiryDate"];
                                        dt.Rows.Add(row);
                                    }
                                }
                                dr.Close();
                                // When checkLastRow returns false, an empty numbered row is
                                // appended and gets the cursor.
                                if (!checkLastRow())
                                {

                                    DataRow row = dt.NewRow();
                                    row["#"] = dt.Rows.Count + 1;
                                    dt.Rows.Add(row);
                                    gridData.CurrentCell = gridData.Rows[dt.Rows.Count - 1].Cells[2];
                                }
                                // Totals are recomputed for the copied lines. The return skips the
                                // break, but finally still hides the row headers.
                                RecalculateBatch();


                                gridData.Focus();
                                return;
                            }
                        }
                        else if (result == DialogResult.Cancel)
                        {
                            return;
                        }
                        break;
                    case 2:
                        btnTransType.Text = " هدايـــــا";
                        btnTransType.BackColor = Color.Yellow;
                        break;
                }
            }
            catch (Exception aa)
            {
                Utility.WriteLog(aa.ToString());
            }
            finally
            {
                gridData.RowHeadersVisible = false;
            }
        } // New Invoice
        /// <summary>
        /// Makes sure the user has an open shift (closed=0) in CSHCOUNT. With none, a user with
        /// ReceiveCustody permission opens one in frmRecCustody and its serial is kept. Without
        /// that permission, or if the dialog is not completed, the method returns false. With an
        /// open shift, ShiftSerial takes its serial and the shift's voucher book is compared with
        /// vch_book. Any exception is logged, shown as a message and returns false.
        /// </summary>
        private bool CheckOpenShifts()
        {
            try
            {

                if (con.State == ConnectionState.Closed) con.Open();
                string sql = "select serial,Book,store from  CSHCOUNT where user_id like '" + Utility.UserId.ToString()
                    + "' and closed=0";
                using (OleDbCommand f = new OleDbCommand(sql, con))
                {
                    // ExecuteScalar gives the serial of the first open shift. With no open shift
                    // Convert.ToInt32 gives 0, until frmRecCustody supplies a serial.
                    ShiftSerial = Convert.ToInt32(f.ExecuteScalar());
                    // The same command runs again as a reader to get the Book and Store of that
                    // shift.
                    OleDbDataReader dr = f.ExecuteReader();
                    if (!dr.Read())
                    {
                        if (!Utility.GetAccess((int)Utility.Permissions.ReceiveCustody,0)) return false;
                        frmRecCustody f2 = new frmRecCustody();
                        f2.ShowDialog();
                        if (!f2.isDone)
                        {
                            return false;
                        }
                        ShiftSerial = f2._shiftSerial;
                    }
                    else
                    {
                        string Book = dr["Book"].ToString();
                        // The open shift must use the station's voucher book. A mismatch lets the
                        // user hand over custody and exit, keep the shift's book, or quit: both
                        // exits close the cashier (false), and its caller returns.
                        if (!Book.Equals(vch_book))
                        {
                            DialogResult result;
                            result = MessageBox.Show("يوجد وردية مفتوحة للمستخدم وتحمل دفتر سندات يختلف عن دفتر سندات النقطة يجب تسليم العهدة اضغط نعم لتسليم العهدة لا للاستمرار بالوردية الحالية الغاء للخروج؟",
                           "البيع بالتجزئة", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                            if (result == DialogResult.Cancel)
                            {
                                return false;
                            }
                            if (result == DialogResult.Yes)
                            {
                                if (!Utility.GetAccess((int)Utility.Permissions.DeliverCustody,0)) return false;
                                frmCustody f2 = new frmCustody();
                                f2.Serial = ShiftSerial;
                                f2.userID = Utility.UserId;
                                f2.ShowDialog();
                                return false;

                            }
                            if (result == DialogResult.No)
                            {
                                // No adopts the shift's book and store for the rest of this
                                // session.
                                vch_book = Book;
                                CashierStore = int.Parse(dr["Store"].ToString());
                            }

                        }
                    }
                    dr.Close();
                }
                return true;
            }
            catch (Exception a)
            {
                Utility.WriteLog(a.ToString());
                MessageBox.Show("حدث خطأ في فتح الوردية لا يمكن الدخول يرجى مراجعة ملف الأخطاء");;
                return false;
            }
        } // Check Shift
        /// <summary>
        /// Rebuilds Utility.UACCESS as 0/1 flags. All 1000 entries are cleared, then set for each
        /// access ID granted to the user's group in PGAccess and to the user directly in PUAccess.
        /// The group comes from the first column of the user's first PGMEMBERS row; with no row it
        /// stays -1, and PGAccess is queried for group -1. Access IDs come from the second column
        /// and are used as array indexes.
        /// </summary>
        private bool LoadUserAccess()
        {
            try
            {
                for (int i = 0; i < 1000; i++)
                {
                    Utility.UACCESS[i] = 0;
                }
                int GroupID = -1; ;
                string sqlx = "select * from  PGMEMBERS where USER_ID=" + Utility.UserId.ToString();
                using (OleDbCommand fx = new OleDbCommand(sqlx, con))
                {
                    OleDbDataReader drx = fx.ExecuteReader();
                    if (drx.Read())
                    {
                        GroupID = int.Parse(drx[0].ToString());
                    }
                    drx.Close();
                }
                sqlx = "select * from  PGAccess where group_ID like '" + GroupID.ToString() + "'";
                using (OleDbCommand fx = new OleDbCommand(sqlx, con))
                {
                    OleDbDataReader drx = fx.ExecuteReader();
                    while (drx.Read())
                    {
                        Utility.UACCESS[int.Parse(drx[1].ToString())] = 1;
                    }
                    drx.Close();
                }

                sqlx = "select * from  PUAccess where User_id like '" + Utility.UserId.ToString() + "'";
                using (OleDbCommand fx = new OleDbCommand(sqlx, con))
                {
                    OleDbDataReader drx = fx.ExecuteReader();
                    while (drx.Read())
                    {
                        Utility.UACCESS[int.Parse(drx[1].ToString())] = 1;
                    }
                    drx.Close();
                }

                return true;
            }
            catch (Exception aa)
            {
                Utility.WriteLog(aa.ToString());
                // The full exception is shown first, then a general message. The caller gets
                // false.
                MessageBox.Show(aa.ToString());
                MessageBox.Show("لم يتم تحميل صلاحيات المستخدم يرجى مراجعة ملف الأخطاء");
                return false;
            }
        } // Load User Permissions
        /// <summary>
        /// Copies the posstat row for Utility.PosId into the form's settings fields. Many values
        /// are read by column position, so the table's column order matters. If the data_path
        /// folder under Utility.Progpath is missing, the method returns false. With no row it
        /// returns true and leaves the fields as they were. A parse or read failure is logged and
        /// also returns false.
        /// </summary>
        private bool LoadStationVars()
        {
            try
            {
                string sql = "select * from  posstat where pos=" + Utility.PosId.ToString();

                // The query text is written to the log before it runs.
                Utility.WriteLog(sql);
                using (OleDbCommand f = new OleDbCommand(sql, con))
                {
                    OleDbDataReader dr = f.ExecuteReader();
                    if (dr.Read())
                    {
                        Datapath = dr["data_path"].ToString();
                        string f2 = Utility.Progpath;
                        f2 += @"\" + Datapath;
                        if (!Directory.Exists(f2))
                        {
                            MessageBox.Show("مساق المعلومات في اعدادات نقطة البيع المختارة غير موجود");
                            return false;
                        }
                        CashierStore = int.Parse(dr[13].ToString());
                        allowItemDiscount = int.Parse(dr[46].ToString());
                        MaxDiscount = double.Parse(dr[51].ToString());
                        vch_book = dr[35].ToString();
                        Utility.WriteLog(vch_book);
                        UseNewNumbering = int.Parse(dr[50].ToString());
                        // The price class is logged and copied into priceClassBackup so that
                        // NewInvoice can restore it.
                        priceClass = int.Parse(dr[40].ToString());
                        Utility.WriteLog(priceClass.ToString());
                        priceClassBackup = priceClass;
                        ServerIP = dr[25].ToString();
                        ServerDB = dr[26].ToString();
                        MaxPayment = double.Parse(dr[27].ToString());
                        ServiceTimer = int.Parse(dr[28].ToString());
                        AboveTime = int.Parse(dr[29].ToString());
                        DeleteBatchs = int.Parse(dr[30].ToString());
                        DefineStockFromCashierBarCode = int.Parse(dr[47].ToString());
                        // sumItems decides whether NewInvoice merges duplicate lines before
                        // saving.
                        sumItems = int.Parse(dr["sumItems"].ToString());
                        AdminEmail = dr["AdminEmail"].ToString();
                        CCEmail = dr["CCEmail"].ToString();
                        PrintAnotherInvWithoutPrice = int.Parse(dr["PrintInvWithoutPric"].ToString());
                        NumberofCopies = int.Parse(dr["PrintCount"].ToString());
                        Drawer = int.Parse(dr["Drawer"].ToString());
                        Printbatch = int.Parse(dr["Printer"].ToString());
                        DefaultColors = int.Parse(dr[12].ToString());
                        // Column 13 is the store (read above); the font style follows the size.
                        DefaultFontStyle = int.Parse(dr[15].ToString());
                        // A positive size turns on the font override in DrawMainStock.
                        DefaultFontSize = int.Parse(dr[14].ToString());
                        SalesManMandatory = int.Parse(dr[54].ToString());
                    }
                    dr.Close();
                }
                return true;
            }
            catch (Exception aa)
            {
                Utility.WriteLog(aa.ToString());
                MessageBox.Show("لم يتم تحميل اعدادات نقطة البيع يرجى مراجعة ملف الأخطاء");
                return false;
            }
        } // Load Station Vars

        /// <summary>
        /// Finds the next free invoice number in Cashpage and in acashpag, keeps the one that sorts
        /// later under string.Compare in newBatch, and returns it. All reads are enlisted in the
        /// current Transaction.
        /// </summary>
        private string GetNewBatch()
        {
            string Max2 = "";
            string Max = "";
            // With UseNewNumbering 0, numbers run in sequence per voucher book.
            if (UseNewNumbering == 0)
            {

                if (con.State == ConnectionState.Closed) con.Open();
                // The first character of each stored number is compared with vch_book.
                string sql = "select Max(Batch) from  Cashpage where left(batch,1) = ?";
                using (OleDbCommand f2 = new OleDbCommand(sql, con))
                {
                    f2.Transaction = Transaction;
                    f2.Parameters.AddWithValue("@Book", vch_book ?? "");
                    Max = Convert.ToString(f2.ExecuteScalar());
                    if (!string.IsNullOrEmpty(Max))
                    {
                        // The highest number is advanced by Utility.Inc_Code. An empty table
                        // starts at the book plus 0000001, for example A0000001 for book A.
                        Max = Utility.Inc_Code(Max);
                    }
                    else
                        Max = vch_book + "0000001";
                }
                sql = "select Max(Batch) from  acashpag where left(batch,1) = ?";
                using (OleDbCommand f2 = new OleDbCommand(sql, con))
                {
                    f2.Transaction = Transaction;
                    f2.Parameters.AddWithValue("@Book", vch_book ?? "");
                    Max2 = Convert.ToString(f2.ExecuteScalar());
                    if (!string.IsNullOrEmpty(Max2))
                    {
                        Max2 = Utility.Inc_Code(Max2);
                    }
                    else
                        Max2 = vch_book + "0000001";
                }
                newBatch = Max;
                // If acashpag yields the later candidate, that one is used.
                if (string.Compare(Max, Max2) < 0) newBatch = Max2;
            }
            else
            {
                // The prefix is the book followed by one character each for year, month, day and
                // hour. For example, book A at 14:00 on 5 November 2024 gives A, 6, B, 5, E, that
                // is A6B5E, and that hour's first number is A6B5E001.
                string Max3 = "";
                string Max4 = "";
                Max3 += vch_book;
                DateTime date = DateTime.Now;
                Max3 += getBatchYear(date.Year);
                Max3 += getBatchMonth(date.Month);
                Max3 += getBatchDay(date.Day);
                Max3 += getBatchHour(date.Hour);
                if (con.State == ConnectionState.Closed) con.Open();
                // Descending order puts the highest number with this prefix first.
                string sql = "select Batch from  Cashpage where batch like ? order by batch desc";
                using (OleDbCommand f = new OleDbCommand(sql, con))
                {
                    f.Transaction = Transaction;
                    f.Parameters.AddWithValue("@Prefix", Max3 + "%");
                    OleDbDataReader dr = f.ExecuteReader();
                    if (dr.Read())
                    {
                        Max = dr[0].ToString();
                        // The first five characters of the found number are compared with the
                        // prefix. On a match the number is advanced; otherwise the hour's first
                        // number, the prefix plus 001, is used.
                        if (!string.IsNullOrEmpty(Max)
                           && Max[0] == Max3[0]
                           && Max[1] == Max3[1]
                           && Max[2] == Max3[2]
                           && Max[3] == Max3[3]
                           && Max[4] == Max3[4]
                            )
                        {
                            Max = Utility.Inc_Code(Max);
                        }
                        else
                            Max = Max3 + "001";
                    }
                    else
                        Max = Max3 + "001";
                    dr.Close();
                }
                // The same search runs on acashpag so the result stays ahead of the numbers stored
                // there too.
                sql = "select Batch from  acashpag where batch like ? order by batch desc";
                using (OleDbCommand f = new OleDbCommand(sql, con))
                {
                    f.Transaction = Transaction;
                    f.Parameters.AddWithValue("@Prefix", Max3 + "%");
                    OleDbDataReader dr = f.ExecuteReader();
                    if (dr.Read())
                    {
                        Max2 = dr[0].ToString();
                        if (!string.IsNullOrEmpty(Max2)
                           && Max2[0] == Max3[0]
                           && Max2[1] == Max3[1]
                           && Max2[2] == Max3[2]
                           && Max2[3] == Max3[3]
                           && Max2[4] == Max3[4]
                            )
                        {
                            Max2 = Utility.Inc_Code(Max2);
                        }
                        else
                            Max2 = Max3 + "001";
                    }
                    else
                        Max2 = Max3 + "001";
                    dr.Close();
                }
                newBatch = Max;
                if (string.Compare(Max, Max2) < 0) newBatch = Max2;
            }
            return newBatch;

        }
        /// <summary>
        /// Hours 0 to 9 stay as digits, and 10 and above become letters counting from A. For
        /// example, 10 gives A and 23 gives N.
        /// </summary>
        private string getBatchHour(int hour)
        {
            string x; if (hour > 9)
            {
                int u = 'A' - 10;
                x = ((char)(hour + u)).ToString();
                return x;
            }
            x = hour.ToString();
            return x;
        }
        /// <summary>
        /// Days 1 to 9 stay as digits, and later days become letters. For example, 10 gives A and
        /// 31 gives V.
        /// </summary>
        private string getBatchDay(int day)
        {
            string x; if (day > 9)
            {
                int u = 'A' - 10;
                x = ((char)(day + u)).ToString();
                return x;
            }
            x = day.ToString();
            return x;
        }
        /// <summary>
        /// Months 1 to 9 stay as digits, and 10, 11 and 12 give A, B and C.
        /// </summary>
        private string getBatchMonth(int month)
        {
            string x;
            if (month > 9)
            {
                int u = 'A' - 10;
                x = ((char)(month + u)).ToString();
                return x;
            }
            x = month.ToString();
            return x;
        }
        /// <summary>
        /// The year is counted from 2018, so 2018 gives 0, 2027 gives 9 and 2028 gives A.
        /// </summary>
        private string getBatchYear(int year)
        {
            year = year - 2018;
            string x; if (year > 9)
            {
                int u = 'A' - 10;
                x = ((char)(year + u)).ToString();
                return x;
            }
            x = year.ToString();
            return x;
        }

        /// <summary>
        /// On every form resize, the child controls are laid out again.
        /// </summary>
        private void frmCashier_Resize(object sender, EventArgs e)
        {
            resizeChildrenControls();
        }

        private void btnDate_Paint(object sender, PaintEventArgs e)
        {

        }
        /// <summary>
        /// Returns the point size at which str fits size, scaling font.Size by the smaller of the
        /// width and height ratios from MeasureString. For example, a 12-point label measuring
        /// 120×20 in an 88×40 box gives ratios 0.733 and 2, so about 8.8 points. The result is not
        /// clamped here; DrawMainStock limits it to 7–12.
        /// </summary>
        static public float NewFontSize(Graphics graphics, Size size, Font font, string str)
        {
            SizeF stringSize = graphics.MeasureString(str, font);
            float width_ratio = size.Width / stringSize.Width;
            float height_ratio = size.Height / stringSize.Height;

            float scale_ratio = Math.Min(height_ratio, width_ratio);
            float new_font_size = font.Size * scale_ratio;

            return new_font_size;
        }

        /// <summary>
        /// The customer button opens customer selection through ChooseCustomer with argument 0.
        /// </summary>
        private void btnCustomer_Click(object sender, EventArgs e)
        {
            ChooseCustomer(0);
        }
    }
}
