/*
 * Builds the cashier form's touch-style product picker and its sales grid. A click on the "others"
 * button toggles MStockpnl, which is filled once with category buttons taken from
 * contextMenuStrip2's items. A category button, or txtSearch, runs a Stock query over the shared
 * OleDb connection con and lays out product buttons in splitContainer1.Panel1, after
 * DisposeStockButtons removes those from the previous query. frmCashier_Shown rebuilds gridData
 * from a one-row DataTable, sets its columns through gridDataPropNew and inserts image columns;
 * gridData_CellClick sends clicks on those columns to row deletion, unit change, campaign display
 * or item search. checkMainStockPerm tests a user's bit in the Mstock permission masks.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;

namespace CashierDLL
{
    public partial class frmCashier : Form
    {
        #region print buttons click

        /// <summary>
        /// Toggles the category panel and builds its buttons on the first call that shows it. A
        /// click while MStockpnl is visible only hides it. A click while panel8 is visible only
        /// closes panel8 and clears the search text, without showing MStockpnl. Because
        /// alreadyResized is set at the end, the buttons are built once and later calls only change
        /// visibility. The early returns still pass through the finally block, so focus always goes
        /// back to gridData.
        /// </summary>
        private void dynamicbtnOthers_Click(object sender, EventArgs e)
        {
            try
            {
                // The connection is opened here if closed and is left open for the other handlers
                // that share it.
                if (con.State == ConnectionState.Closed)
                    con.Open();
                // Used only to measure text when NewFontSize picks a size for each button.
                Graphics g = this.CreateGraphics();
                int plHeight = 0;
                Font buttonFont = new Font("Neo Sans Arabic", 8);
                if (MStockpnl.Visible)
                {
                    MStockpnl.Visible = false;
                    return;
                }

                if (panel8.Visible)
                {
                    panel8.Visible = false;
                    txtSearch.Text = "";
                }
                else
                    MStockpnl.Visible = true;

                if (alreadyResized)
                    return;
                // Clearing happens only on the first build, since later calls return above; the
                // two button and rectangle lists are appended to, not cleared.
                MStockpnl.Controls.Clear();
                int statisticH = (MStockpnl.Width / 50);
                Panel4Size = MStockpnl.Size;
                // Buttons are placed right to left: the first row starts 60 px in from the panel's
                // right edge and each button sits 55 px left of the one before.
                int width = Panel4Size.Width - 60;

                int height = 10;
                int w1 = 1;
                for (int i = 0; i < contextMenuStrip2.Items.Count; i++)
                {
                    Button Btn = new Button();
                    Btn.Location = new Point(width, height);
                    int buttonWidht = MStockpnl.Width / 10;
                    Btn.Size = new Size(50, 40);
                    Btn.BackColor = Color.White;
                    Btn.ForeColor = Color.Black;
                    Btn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                    Btn.FlatAppearance.BorderColor = Color.LightSkyBlue;

                    // The button's Name is the menu item's Name, which dynamicbtn_Click later
                    // reads back as the category code used in its query.
                    Btn.Text = contextMenuStrip2.Items[i].Text.ToString();
                    Btn.Name = contextMenuStrip2.Items[i].Name.ToString();

                    Rectangle _drawObj = new System.Drawing.Rectangle();

                    _drawObj = new Rectangle(Btn.Location.X, Btn.Location.Y, Btn.Width, Btn.Height);
                    // The rectangle and the button are added together so the two lists keep the
                    // same index for the same button.
                    _arr_dynamicRectangle.Add(_drawObj);

                    _dynamicButton.Add(Btn);

                    width -= 55;

                    resizeControls(_drawObj, Btn);

                    MStockpnl.Controls.Add(Btn);
                    Btn.Font = buttonFont;
                    // The measured size is cut to two thirds and held between 7 and 10 pt: a
                    // measured 12 gives 8, a measured 18 gives 12 and is cut to 10.
                    float s = NewFontSize(g, Btn.Size, Btn.Font, Btn.Text);
                    s = s * 2 / 3;
                    if (s < 7)
                        s = 7;
                    if (s > 10)
                        s = 10;
                    Font Buttonfont = new Font("Neo Sans Arabic", s);
                    Btn.Font = Buttonfont;

                    // w1 counts the position in the current row; plHeight grows by the button
                    // height plus 45 only when a row starts. Traced: buttons 1 to 5 move w1 from 1
                    // to 6; button 6 sees w1 = 6, moves the next row down 45 px, resets the x
                    // start to 55 px from the right and sets w1 back to 1, so button 7 opens a new
                    // row. Each row therefore holds six buttons.
                    if (w1 == 1)
                        plHeight += Btn.Height + 45;
                    if (w1 > 5)
                    {
                        height += 45;
                        width = Panel4Size.Width - 55;
                        w1 = 0;
                    }
                    Btn.Click += new System.EventHandler(this.dynamicbtn_Click);
                    w1++;
                    // The picture, if any, is read from the Mstockpic folder under the program and
                    // data paths, named after the menu item's Name.
                    string imageFile = Utility.Progpath + "\\" + Datapath + "\\Mstockpic\\" + contextMenuStrip2.Items[i].Name.ToString() + ".jpg";
                    if (System.IO.File.Exists(imageFile))
                    {
                        ImageList img1 = new ImageList();
                        int height1 = Btn.Size.Height;
                        int width1 = Btn.Size.Width;
                        // The image area keeps nine tenths of the button's width and two thirds of
                        // its height, with integer division: a 50 by 40 button gives 45 by 27.
                        img1.ImageSize = new Size(width1 - width1 / 10, height1 - height1 / 3);
                        img1.Images.Add(Image.FromFile(imageFile));
                        Btn.ImageList = img1;
                        Btn.ImageIndex = 0;
                        Btn.ImageAlign = ContentAlignment.TopCenter;
                        Btn.TextImageRelation = TextImageRelation.ImageAboveText;
                    }
                }
                // The panel itself is resized once, after all its buttons have been added.
                resizeControls(MStockpnlRectangle, MStockpnl);
                alreadyResized = true;

                // Panel height is the sum of Btn.Height + 45 for each row, including a partial last
                // row. With no buttons it stays 0.
                MStockpnl.Height = plHeight;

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
        /// Shared handler for category buttons and for the search box. It hides the category panel,
        /// disposes the previous product buttons, hides the other controls of the left split panel,
        /// queries up to 100 Stock rows and adds one button per row. Each product button's click
        /// goes to stockdynamicbtn_Click. Any exception is logged, buttons already added stay
        /// shown, and focus returns to gridData.
        /// </summary>
        private void dynamicbtn_Click(object sender, EventArgs e)
        {
            try
            {
                if (con.State == ConnectionState.Closed)
                    con.Open();
                if (MStockpnl.Visible)
                    MStockpnl.Visible = false;
                string Df = "";
                int size = 0;
                // With a positive DefaultFontSize the product font is DefaultFontSize + 5 pt, so 4
                // gives 9 pt; values above 15 are reset to 5, giving 10 pt. DefaultFontStyle 1 to
                // 4 picks one of four font families; any other value leaves Df empty.
                if (DefaultFontSize > 0)
                {
                    if (DefaultFontSize < 0 || DefaultFontSize > 15)
                        DefaultFontSize = 5;
                    size = DefaultFontSize + 5;
                    if (DefaultFontStyle == 1)
                        Df = "Times New Roman";
                    else if (DefaultFontStyle == 2)
                        Df = "Arial";
                    else if (DefaultFontStyle == 3)
                        Df = "Simplified Arabic";
                    else if (DefaultFontStyle == 4)
                        Df = "Traditional Arabic";
                }
                panel5.Visible = false;

                // The earlier product buttons are disposed, and every other control but MStockpnl
                // is hidden.
                DisposeStockButtons(splitContainer1.Panel1);
                // The product buttons are added after this loop, so they stay visible while every
                // older control except MStockpnl is hidden.
                foreach (Control c in splitContainer1.Panel1.Controls)
                {
                    if (c.Name != "MStockpnl")
                        c.Visible = false;
                }

                Panel5Size = panel5.Size;

                int width = Panel5Size.Width;
                int height = Panel5Size.Height;
                int panelWidth = splitContainer1.Panel1.Width;
                int w1 = 200;

                int height1 = 10;

                int remainingWidth = panelWidth + 20;
                int plHeight = 0;
                int trycount = 0;
                String clicked = "";
                // When the sender is not a TextBox, the cast gives null, reading Name throws, and
                // the empty catch leaves clicked empty, so any other sender is handled as a
                // category button.
                try
                {
                    clicked = (sender as TextBox).Name;
                }
                catch
                {
                };
                if (clicked != "txtSearch")
                {
                    // father is a field, so a later search keeps the last category chosen here.
                    father = (sender as Button).Name;
                    if (panel8.Visible)
                    {
                        panel8.Visible = false;
                        txtSearch.Text = "";
                    }

                }

                string stock = "";
                string stock1 = "";
                string stock2 = "";
                string stock3 = "";

                // The search text is upper-cased and trimmed, and inner spaces become % wildcards:
                // "ab cd" becomes "AB%CD", sent as "%AB%CD%", which matches names with AB
                // somewhere before CD.
                String search1 = txtSearch.Text.ToUpper();
                int trysearchindex;
                trysearchindex = search1.IndexOf(" ");
                stock = search1.Trim();
                stock = stock.Replace(" ", "%");

                int tryAreaColumn = panelWidth / 2;
                tryAreaColumn += 5;
                string Q = "";
                // An empty father is replaced by a run of spaces so the category query always
                // receives a non-empty parameter.
                if (String.IsNullOrEmpty(father))
                    father = "        ";
                // Both queries return StockID, Name, SalePrice1 and "has expiry" in that order,
                // which is the order the loop reads by position, and both keep only rows with Type
                // below 6 and Discontinued not 1.
                if (clicked != "txtSearch")
                    Q = "select top 100 StockID,Name,SalePrice1,\"has expiry\" from  Stock where Father=? and Type<6 and Discontinued!=1";
                else
                    Q = "select top 100 StockID,Name,SalePrice1,\"has expiry\" from  Stock where UCASE(Name) like ? and Name like ? and Name like ? and Name like ? and Type<6 and Discontinued!=1";
               
                using (OleDbCommand cmd = new OleDbCommand(Q, con))
                {
                    // OleDb parameters are positional, so they must be added in the same order as
                    // the ? marks in Q.
                    if (clicked != "txtSearch")
                        cmd.Parameters.AddWithValue("?", father.ToString());
                    else
                    {
                        cmd.Parameters.AddWithValue("?", "%" + stock + "%");
                        cmd.Parameters.AddWithValue("?", "%" + stock1 + "%");
                        cmd.Parameters.AddWithValue("?", "%" + stock2 + "%");
                        cmd.Parameters.AddWithValue("?", "%" + stock3 + "%");
                    }
                    using (OleDbDataReader ds = cmd.ExecuteReader())
                    {
                    while (ds.Read())
                    {
                        Button _dynamicbtn = new Button();

                        // The product picture is looked up in the stockpic folder by StockID.
                        string imageFile = Utility.Progpath + "\\" + Datapath + "\\stockpic\\" + ds[0].ToString() + ".jpg";
                        // trycount counts buttons in the current row and drives the row break
                        // below.
                        trycount++;
                        _dynamicbtn.TextAlign = ContentAlignment.BottomCenter;
                        _dynamicbtn.Location = new Point(w1, height1);
                        _dynamicbtn.Size = new System.Drawing.Size(90, 40);
                        _dynamicbtn.BackColor = Color.White;
                        _dynamicbtn.ForeColor = Color.Black;
                        // qty is read from the third column, SalePrice1, and discount from the
                        // fourth, "has expiry". A database null turns into an empty string,
                        // Convert throws, and the outer catch ends the loop.
                        double qty = Convert.ToDouble(ds[2].ToString());
                        int discount = Convert.ToInt32(ds[3].ToString());
                        // Text colour: green by default, red when qty is 0, green again when
                        // discount is 1, and orange when both hold. So qty 0 with discount 0 is
                        // red, qty 0 with discount 1 is orange, and any other qty is green.
                        _dynamicbtn.ForeColor = Color.Green;
                        if (qty == 0)
                            _dynamicbtn.ForeColor = Color.Red;
                        if (discount == 1)
                            _dynamicbtn.ForeColor = Color.Green;
                        if (qty == 0 && discount == 1)
                            _dynamicbtn.ForeColor = Color.Orange;
                        _dynamicbtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                        _dynamicbtn.FlatAppearance.BorderColor = Color.LightSkyBlue;


                        // The label is the trimmed name, a line break, then the SalePrice1 value
                        // followed by a currency word.
                        string Price = ds[1].ToString().Trim() + "\n" + ds[2].ToString() + " شيقل ";
                        _dynamicbtn.Text = Price;
                        _dynamicbtn.Name = ds[0].ToString();

                        Font stockFont = new Font("Neo Sans Arabic", (float)9);
                        if (DefaultFontSize > 0)
                        {
                           
                            stockFont = new Font(Df, (float)size);
                        }
                        _dynamicbtn.Font = stockFont;
                        _dynamicbtn.Click += new System.EventHandler(this.stockdynamicbtn_Click);

                        Rectangle _drawObj = new System.Drawing.Rectangle();

                        _drawObj = new Rectangle(_dynamicbtn.Location.X, _dynamicbtn.Location.Y, _dynamicbtn.Width, _dynamicbtn.Height);
                        _arr_stockdynamicRectangle.Add(_drawObj);

                        _stockdynamicButton.Add(_dynamicbtn);
                        // Adding the button to splitContainer1.Panel1 is what lets the next call's
                        // DisposeStockButtons find it by its parent.
                        splitContainer1.Panel1.Controls.Add(_dynamicbtn);
                        // Each button sits 92 px left of the previous one, starting at x = 200, so
                        // a row uses x = 200, 108 and 16.
                        w1 -= 92;
                        remainingWidth -= 93;
                        resizeControls(_drawObj, _dynamicbtn);
                        // A new row starts after the third button in a row or when the remaining
                        // width no longer fits another button; rows are 43 px apart. After a break
                        // the remaining width restarts at the panel width plus 80, not plus 20 as
                        // in the first row.
                        if (remainingWidth < (_dynamicbtn.Width + 3) || trycount > 2)
                        {
                            w1 = 200;
                            height1 += 43;
                            plHeight += 1;
                            remainingWidth = panelWidth + 80;
                            trycount = 0;
                        }
                        if (System.IO.File.Exists(imageFile))
                        {
                            ImageList img1 = new ImageList();
                            int height2 = _dynamicbtn.Size.Height;
                            int width2 = _dynamicbtn.Size.Width;
                            img1.ImageSize = new Size(width2 - width2 / 10, height2 - height2 / 3);
                            // The picture is kept in Tag so that it is disposed with the button.
                            _dynamicbtn.Tag = Image.FromFile(imageFile);
                            img1.Images.Add((Image)_dynamicbtn.Tag);
                            _dynamicbtn.ImageList = img1;
                            _dynamicbtn.ImageIndex = 0;
                            _dynamicbtn.ImageAlign = ContentAlignment.TopCenter;
                            _dynamicbtn.TextImageRelation = TextImageRelation.ImageAboveText;
                        }
                        else
                        {
                            // Without a picture the text is centred instead of sitting at the
                            // bottom.
                            _dynamicbtn.TextAlign = ContentAlignment.MiddleCenter;
                        }

                    }
                    // The reader is closed here on success, and by the using block when an
                    // exception is thrown.
                    ds.Close();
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
        /// Disposes the product buttons shown in parent, with their fonts and pictures, and takes
        /// them and their rectangles out of the two lists.
        /// </summary>
        private void DisposeStockButtons(Control parent)
        {
            // The loop runs backwards so RemoveAt does not shift the indices still to be visited;
            // removing at the same index from both lists keeps them aligned. Buttons whose parent
            // is not the given control are left in place.
            for (int i = _stockdynamicButton.Count - 1; i >= 0; i--)
            {
                Button old = _stockdynamicButton[i];
                if (old.Parent != parent)
                    continue;
                if (old.ImageList != null) old.ImageList.Dispose();
                if (old.BackgroundImage != null) old.BackgroundImage.Dispose();
                if (old.Tag is Image) ((Image)old.Tag).Dispose();
                // Each product button got its own Font in dynamicbtn_Click, so its font is
                // disposed with it.
                old.Font.Dispose();
                old.Dispose();
                _stockdynamicButton.RemoveAt(i);
                _arr_stockdynamicRectangle.RemoveAt(i);
            }
        }



        #endregion

        #region gridData Functions
        /// <summary>
        /// DrawMainStock runs first, then the grid is unbound before its rows are cleared, since a
        /// data-bound DataGridView does not allow Rows.Clear.
        /// </summary>
        private void frmCashier_Shown(object sender, EventArgs e)
        {
            DrawMainStock();
            gridData.DataSource = null;
            gridData.Rows.Clear();
            FillgridDataNew();
            
            
        }
        /// <summary>
        /// Builds the sale grid. The DataTable's fifteen columns become the grid's columns in table
        /// order, with one starting row numbered 1. gridDataPropNew then sets their properties, and
        /// four image columns are inserted at fixed indices. The finally block sets widths as
        /// shares of the grid width and picks fonts from that width.
        /// </summary>
        private void FillgridDataNew()
        {

            try
            {
                gridData.Columns.Clear();
                DataTable tbl = new DataTable();
                tbl.Columns.Add("#", typeof(int));

                tbl.Columns.Add("Barcode");
                tbl.Columns.Add("Name");
                tbl.Columns.Add("Unit");
                tbl.Columns.Add("UnitID");
                // Price, Qnty, Discount, CampDiscount and Amount are typed as double so that the
                // N2 formats set in gridDataPropNew apply; the other unnamed-type columns hold
                // strings.
                tbl.Columns.Add("Price", typeof(double));
                tbl.Columns.Add("Qnty", typeof(double));
                tbl.Columns.Add("Discount", typeof(double));
                tbl.Columns.Add("CampDiscount", typeof(double));
                tbl.Columns.Add("Amount", typeof(double));
                tbl.Columns.Add("StockID");
                tbl.Columns.Add("Campaign");
                tbl.Columns.Add("HaveDiscount");
                tbl.Columns.Add("ExcludedDiscount");
                tbl.Columns.Add("ExpiryDate");
                DataRow row = tbl.NewRow();
                row["#"] = 1;
                tbl.Rows.Add(row);

                gridData.DataSource = tbl;

                gridData.CurrentCell = gridData["Barcode", 0];
                // gridDataPropNew runs before the image columns exist and addresses only the data
                // columns, by name.
                gridDataPropNew();

                DataGridViewImageColumn column2 = new DataGridViewImageColumn();
                {
                    column2.Image = global::CashierDLL.Properties.Resources.x_mark;
                    column2.Name = "colDelete";
                    column2.HeaderText = Utility.GetTextLang("");
                    column2.Width = 10;
                    column2.ToolTipText = Utility.GetTextLang("حذف");
                }
                // Inserting colDelete at 0 shifts every data column right by one: # becomes 1 and
                // Barcode 2.
                gridData.Columns.Insert(0, column2); 
                gridData.Columns["colDelete"].Width = 50;
                    DataGridViewImageColumn column3 = new DataGridViewImageColumn();
                {
                    column3.Image = global::CashierDLL.Properties.Resources.zoom_lens;
                    column3.Name = "colBrowse";
                    column3.HeaderText = Utility.GetTextLang("");
                    column3.Width = 10;
                    column3.ToolTipText = Utility.GetTextLang("");
                }
                // After this insert colBrowse is index 3 and Barcode stays 2; gridData_CellClick
                // relies on both indices (column 2 for the barcode cell, 3 for the browse button).
                gridData.Columns.Insert(3, column3);
                gridData.Columns["colBrowse"].Width = 30;

                
                DataGridViewImageColumn column6 = new DataGridViewImageColumn();
                {
                    column6.Image = global::CashierDLL.Properties.Resources.zoom_lens;
                    column6.Name = "colBrowseUnit";
                    column6.HeaderText = Utility.GetTextLang("");
                    column6.Width = 10;
                    column6.ToolTipText = Utility.GetTextLang("");
                }
                // Index 6 places colBrowseUnit between Unit and UnitID; the column is kept hidden.
                gridData.Columns.Insert(6, column6);
                gridData.Columns["colBrowseUnit"].Width = 30;
                gridData.Columns["colBrowseUnit"].Visible = false;


                DataGridViewImageColumn column1 = new DataGridViewImageColumn();
                {
                    column1.Image = global::CashierDLL.Properties.Resources.zoom_lens;
                    column1.Name = "columnCampaign";
                    column1.HeaderText = Utility.GetTextLang("حملة");
                    column1.Width = 12;
                    column1.ToolTipText = Utility.GetTextLang("");
                }
                // By this point Amount is index 12, so the campaign column lands just after Amount
                // and before the hidden StockID.
                gridData.Columns.Insert(13, column1);
                gridData.Columns["columnCampaign"].Width = 50;



            }
            catch (Exception excp)
            {
                Utility.WriteLog(excp.ToString());
            }
            finally
            {
                // resize controls
                int W1 = gridData.Width;

                gridData.Columns["#"].Width = 3 * W1 / 100;
                gridData.Columns["Barcode"].Width = 14 * W1 / 100;
                gridData.Columns["Name"].Width = 31 * W1 / 100;
                gridData.Columns["colDelete"].Width = 4 * W1 / 100;
                
                gridData.Columns["Unit"].Width = 6 * W1 / 100;
                gridData.Columns["colBrowse"].Width = 4 * W1 / 100;
                gridData.Columns["Price"].Width = 6 * W1 / 100;
                gridData.Columns["Qnty"].Width = 6 * W1 / 100;
                gridData.Columns["Discount"].Width = 6 * W1 / 100;
                gridData.Columns["CampDiscount"].Width = 7 * W1 / 100;
                gridData.Columns["Amount"].Width = 9 * W1 / 100;
                gridData.Columns["columnCampaign"].Width = 4 * W1 / 100;



                // Integer division happens before the value becomes a float: a 700 px grid gives
                // 1400 / 140 = 10 pt. The size is held between 8 and 14, so grids under 560 px get
                // 8 and grids of 980 px or more get 14.
                float f = (W1 * 2 / 140);
                if (f > 14)
                    f = 14;
                if (f < 8)
                    f = 8;

                // With a positive DefaultFontSize, headers use size f and rows f - 1 in the chosen
                // family; otherwise both are bold, rows at eight tenths of f (f = 10 gives 8 pt
                // rows).
                if (DefaultFontSize > 0)
                {
                    string df = "";
                    
                    if (DefaultFontStyle == 1)
                        df = "Times New Roman";
                    else if (DefaultFontStyle == 2)
                        df = "Arial";
                    else if (DefaultFontStyle == 3)
                        df = "Simplified Arabic";
                    else if (DefaultFontStyle == 4)
                        df = "Traditional Arabic";

                    Font font1 = new Font(df, f);
                    gridData.ColumnHeadersDefaultCellStyle.Font = font1;
                    font1 = new Font(df, f - 1);
                    gridData.RowTemplate.DefaultCellStyle.Font =  font1;;
                }
                else
                {
                    gridData.ColumnHeadersDefaultCellStyle.Font = new Font("Neo Sans Arabic", f, FontStyle.Bold);
                    gridData.RowTemplate.DefaultCellStyle.Font = new Font("Neo Sans Arabic", f * 8 / 10, FontStyle.Bold);
                }
                // Set after gridDataPropNew has called GridProper.SetGridColor, so this colour
                // replaces any alternating back colour that call set.
                gridData.AlternatingRowsDefaultCellStyle.BackColor = Color.Red;
            }
        }

        /// <summary>
        /// Sets header text, read-only state, visibility and N2 number format for each data column
        /// by name. Only Barcode, Qnty and Discount are editable, and Discount only when
        /// allowItemDiscount is not 0 and transType is not 2. UnitID, StockID, Campaign,
        /// HaveDiscount, ExcludedDiscount and ExpiryDate are hidden but stay in the row so the
        /// click handler can read them. Errors are logged and the remaining settings are skipped.
        /// </summary>
        private void gridDataPropNew()
        {

            try
            {
                // The 5 pt font stays alive while the column style refers to it.
                Font f = new Font(gridData.DefaultCellStyle.Font.FontFamily, 5); {
                    gridData.Columns["#"].DefaultCellStyle.Font = f;
                    
                }
                gridData.RowHeadersDefaultCellStyle.Font = this.Font;

                // These pixel widths apply only until FillgridDataNew's finally block sets width
                // shares for the visible columns.
                gridData.Columns["#"].Width = 30;
                gridData.Columns["#"].ReadOnly = true;
                gridData.Columns["#"].HeaderText = "#";

                gridData.Columns["Barcode"].Width = 120;
                gridData.Columns["Barcode"].ReadOnly = false;
                gridData.Columns["Barcode"].HeaderText = "الباركود";

                gridData.Columns["Name"].Width = 300;
                gridData.Columns["Name"].ReadOnly = true;
                gridData.Columns["Name"].HeaderText = "اسم الصنف";


                gridData.Columns["Unit"].Width = 65;
                gridData.Columns["Unit"].ReadOnly = true;
                gridData.Columns["Unit"].Visible = true;
                // Wrapping lets long item names, including the unit appended after a backslash,
                // take extra lines instead of being cut off.
                gridData.Columns["Name"].DefaultCellStyle.WrapMode = DataGridViewTriState.True;

                gridData.Columns["Unit"].HeaderText = "الوحدة";

                gridData.Columns["UnitID"].ReadOnly = true;
                gridData.Columns["UnitID"].Visible = false;
                gridData.Columns["UnitID"].HeaderText = "UnitID";

                gridData.Columns["Price"].Width = 75;
                gridData.Columns["Price"].ReadOnly = true;
                gridData.Columns["Price"].HeaderText = "سعر";
                gridData.Columns["Price"].DefaultCellStyle.Format = "N2";

                gridData.Columns["Qnty"].Width = 75;
                gridData.Columns["Qnty"].ReadOnly = false;
                gridData.Columns["Qnty"].HeaderText = "كمية";
                gridData.Columns["Qnty"].DefaultCellStyle.Format = "N2";

                gridData.Columns["Discount"].Width = 65;
                gridData.Columns["Discount"].ReadOnly = false;
                if (allowItemDiscount == 0 || transType == 2)
                {
                    gridData.Columns["Discount"].ReadOnly = true;
                }
                gridData.Columns["Discount"].HeaderText = "خصم";

                gridData.Columns["Discount"].DefaultCellStyle.Format = "N2";

                gridData.Columns["CampDiscount"].Width = 65;
                gridData.Columns["CampDiscount"].ReadOnly = true;
                gridData.Columns["CampDiscount"].HeaderText = "خ.حملة";

                gridData.Columns["CampDiscount"].DefaultCellStyle.Format = "N2";


                gridData.Columns["Amount"].Width = 90;
                gridData.Columns["Amount"].ReadOnly = true;
                gridData.Columns["Amount"].HeaderText = "مبلغ";

                gridData.Columns["Amount"].DefaultCellStyle.Format = "N2";

                gridData.Columns["StockID"].ReadOnly = true;
                gridData.Columns["StockID"].Visible = false;
                gridData.Columns["StockID"].HeaderText = "StockID";

                gridData.Columns["Campaign"].ReadOnly = true;
                gridData.Columns["Campaign"].Visible = false;
                gridData.Columns["Campaign"].HeaderText = "Campaign";

                gridData.Columns["HaveDiscount"].ReadOnly = true;
                gridData.Columns["HaveDiscount"].Visible = false;
                gridData.Columns["HaveDiscount"].HeaderText = "HaveDiscount";

                gridData.Columns["ExcludedDiscount"].ReadOnly = true;
                gridData.Columns["ExcludedDiscount"].Visible = false;
                gridData.Columns["ExcludedDiscount"].HeaderText = "ExcludedDiscount";

                gridData.Columns["ExpiryDate"].ReadOnly = true;
                gridData.Columns["ExpiryDate"].Visible = false;
                gridData.Columns["ExpiryDate"].HeaderText = "ExpiryDate";


                GridProper.SetGridColor(this.gridData, false, false);

            }
            catch (Exception excp)
            {
                Utility.WriteLog(excp.ToString());
            }
        }

        /// <summary>
        /// Handles clicks on the sale grid. After closing both picker panels it ignores header
        /// clicks, sends clicks on a row without a StockID to that row's Barcode cell (unless the
        /// browse column was clicked), and then acts on the clicked column: delete, change unit,
        /// show campaign or browse for items. Exceptions are logged.
        /// </summary>
        private void gridData_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (MStockpnl.Visible) 
                    MStockpnl.Visible = false;
                if (panel8.Visible)
                {
                    panel8.Visible = false;
                    txtSearch.Text = "";
                }
                if (panel8.Visible)
                {
                    panel8.Visible = false;
                    txtSearch.Text = "";
                }
                if (e.RowIndex < 0)
                    return;
                if (gridData.CurrentCell == null) return;
                // The column comes from CurrentCell, not from e; index 3 is colBrowse and index 2
                // is Barcode, as placed by FillgridDataNew.
                int colindex = gridData.CurrentCell.ColumnIndex;
                String item = gridData.Rows[gridData.CurrentRow.Index].Cells["StockID"].FormattedValue.ToString();
                // On an empty row only the browse button works; any other click, even on
                // colDelete, just moves to the Barcode cell.
                if (colindex != 3 && item.Trim() == "")
                {
                    gridData.CurrentCell = gridData[2, gridData.CurrentRow.Index];
                    return;
                }
                if (gridData.CurrentCell.OwningColumn.Name == "colDelete")
                {
                    
                    DeleteCurrentRow();
                }
                // Changes the unit of the row's item through frmSearchUnits, then reprices the row
                // from the stock record. Discounts are reset to zero, the barcode is taken from
                // the units table, and the cursor moves to the Barcode cell of the last row.
                // RecalculateBatch runs whenever the dialog is confirmed, even when the stock row
                // is not found.
                if (gridData.CurrentCell.OwningColumn.Name == "Unit")
                {
                    item = gridData.Rows[gridData.CurrentRow.Index].Cells["StockID"].FormattedValue.ToString();
                    if (item.Trim() == "")
                        return;
                    frmSearchUnits fsi = new frmSearchUnits();
                    fsi.Stock = item; 
                    fsi.ShowDialog();
                    if (fsi.isDone)
                    {
                        changed = true;
                        int row1 = gridData.CurrentRow.Index;

                        String Q = "select  s.haveDiscount,s.excludedDiscount,s.Count1,s.Count2,s.Count3,s.Count4,s.Count5,s.Count6,s.SalePrice1,s.SalePrice2,s.SalePrice3,s.SalePrice4,s.SalePrice5,s.SalePrice6 " +
                            "from stock s where s.StockID=?  ";


                        using (OleDbCommand cmd = new OleDbCommand(Q, con))
                        {
                            cmd.Parameters.AddWithValue("?", item);
                            OleDbDataReader ds1 = cmd.ExecuteReader();
                            if (ds1.Read())
                            {
                                gridData.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                                gridData.RowHeadersVisible = false;
                                String qnty = gridData.CurrentRow.Cells["Qnty"].Value.ToString();
                                String discount = gridData.CurrentRow.Cells["Discount"].Value.ToString();
                                Double realPrice = 0;
                                // The starting price is the dialog's unitPrice, passed through
                                // Convert_toCash_curr together with the excludedDiscount column's
                                // text.
                                realPrice = Convert_toCash_curr(Convert.ToDouble(fsi.unitPrice), ds1[1].ToString());

                                string priceWhat = "SalePrice";
                                Double unitPrice = 0;
                                int cls = priceClass;
                                int cnt = 0;

                                // With a price class above 0 the price comes from column
                                // SalePrice(priceClass + 1), multiplied by Count(unitID + 1)
                                // unless unitID is 0. With priceClass 1 and unitID 2, the price is
                                // SalePrice2 × Count3; with unitID 0 it is SalePrice2 alone.
                                if (priceClass > 0)
                                {

                                    cls++;
                                    priceWhat += cls.ToString();
                                    cnt = Convert.ToInt32(fsi.unitID) + 1;
                                    string Cnt = "Count" + cnt.ToString();
                                    if (Convert.ToInt32(fsi.unitID) == 0)
                                        unitPrice = Convert.ToDouble(ds1[priceWhat].ToString());
                                    else
                                        unitPrice = Convert.ToDouble(ds1[priceWhat].ToString()) * Convert.ToDouble(ds1[Cnt].ToString());

                                    realPrice = Convert_toCash_curr(unitPrice, ds1[1].ToString());
                                }
                                // Amount is price times the row's current quantity; a negative
                                // result leaves the row unchanged and only shows the message.
                                double total1 = realPrice * Convert.ToDouble(qnty);
                                if (total1 >= 0)
                                {
                                    gridData.Rows[row1].Cells["Discount"].Value = 0.0;
                                    gridData.Rows[row1].Cells["CampDiscount"].Value = 0.0;
                                    gridData.Rows[row1].Cells["Amount"].Value = total1.ToString();
                                    // The barcode comes from the units row for this stock whose
                                    // PelvalixUnit equals the chosen unit ID. With no match the
                                    // barcode is left blank.
                                    Q = "select   barcode from units where code=? and num = 0 and PelvalixUnit=?";

                                    using (OleDbCommand cmd1 = new OleDbCommand(Q, con))
                                    {
                                        cmd1.Parameters.AddWithValue("?", item);
                                        cmd1.Parameters.AddWithValue("?", Convert.ToInt32(fsi.unitID));

                                        OleDbDataReader ds2 = cmd1.ExecuteReader();
                                        if (ds2.Read())
                                        {
                                            gridData.Rows[row1].Cells["Barcode"].Value = ds2[0].ToString();
                                        }
                                        else
                                            gridData.Rows[row1].Cells["Barcode"].Value = "";
                                        ds2.Close();
                                    }

                                    gridData.Rows[row1].Cells["Unit"].Value = fsi.unitName;
                                    gridData.Rows[row1].Cells["UnitID"].Value = fsi.unitID;
                                    gridData.Rows[row1].Cells["Price"].Value = realPrice;
                                    gridData.Rows[row1].Cells["StockID"].Value = fsi.Stock;
                                    gridData.Rows[row1].Cells["Campaign"].Value = "";
                                    gridData.Rows[row1].Cells["HaveDiscount"].Value = ds1[0].ToString();
                                    gridData.Rows[row1].Cells["ExcludedDiscount"].Value = ds1[1].ToString();

                                    gridData.RowHeadersVisible = false;
                                    gridData.CurrentCell = gridData[2, gridData.RowCount - 1];
                                }
                                else
                                {
                                    MessageBox.Show("يوجد خصم على الصنف ومبلغ الخصم اكبر من المبلغ لا يمكن تغيير الوحدة");
                                }
                            }
                            else
                            {
                                MessageBox.Show("لا يوجد باركود معرف للوحدة المختارة لا يمكن تغيير الوحدة");
                            }
                            ds1.Close();
                        }
                        RecalculateBatch();
                    }
                }

                // Opens the campaign recorded on the row through CampaignsDLL.Startup.StartApp, in
                // mode 2 with the current server and database names. Rows without a StockID or
                // Campaign only move the cursor. Focus always ends on the last row's Barcode cell.
                if (gridData.CurrentCell.OwningColumn.Name == "columnCampaign")
                {//columnCampaign
                    item = gridData.Rows[gridData.CurrentRow.Index].Cells["StockID"].FormattedValue.ToString();
                    if (item.Trim() == "")
                    {
                        gridData.CurrentCell = gridData[2, gridData.RowCount - 1];
                        return;
                    }
                    string campaign = gridData.Rows[gridData.CurrentRow.Index].Cells["Campaign"].FormattedValue.ToString();
                    if (campaign.Trim() == "")
                    {
                        gridData.CurrentCell = gridData[2, gridData.RowCount - 1];
                        return;
                    }
                    CampaignsDLL.Startup.StartApp(campaign, 2, Utility.ServerName, Utility.DBName);
                    gridData.CurrentCell = gridData[2, gridData.RowCount - 1];

                }

                // Opens frmSearchItems and writes the chosen items into the grid's DataTable,
                // starting at the current row, or at the last row when several items are chosen.
                // An item whose barcode is already in the grid is merged into that row's quantity
                // instead of taking a new row. RecalculateBatch runs after all items; a cancelled
                // dialog sends focus back to the current row's Barcode cell.
                if (gridData.CurrentCell.OwningColumn.Name == "colBrowse")
                {

                    string stock = gridData.Rows[gridData.CurrentRow.Index].Cells["StockID"].FormattedValue.ToString();
                    // A filled row other than the last can be overwritten only when
                    // Utility.GetAccess(246,1) returns true; the last row and empty rows are
                    // always open.
                    if (!String.IsNullOrEmpty(stock) && gridData.CurrentCell.OwningColumn.Name == "colBrowse" && gridData.CurrentRow.Index != gridData.Rows.Count - 1 && !Utility.GetAccess(246,1))
                        return;
                
                    frmSearchItems fsi = new frmSearchItems();
                    // The dialog's price class is numbered from 1, so priceClass 0 selects class
                    // 1, the same numbering as the SalePrice columns in the unit branch.
                    fsi.PriceClass = priceClass + 1;
                    fsi.ShowDialog();
                    if (fsi.isDone)
                    {
                        changed = true;
                        DataTable tbl = gridData.DataSource as DataTable;

                        if (tbl != null)
                        {
                            gridData.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                            gridData.RowHeadersVisible = false;
                            int row = gridData.CurrentRow.Index;
                            if (fsi.listOfItems.Count > 1)
                                row = gridData.RowCount - 1;
                            for (int i = 0; i < fsi.listOfItems.Count; i++)
                            {
                                DataRow newRow = tbl.NewRow();
                                String CCode2 = fsi.listOfItems[i].Code.Substring(0, fsi.listOfItems[i].Code.Length);
                                
                                // Items for which CheckExpiryDate returns false are skipped.
                                // rowExpiryDate and rowExpiryDateQnty, read after this call,
                                // supply the expiry date and quantity used for the row.
                                if (!CheckExpiryDate(CCode2, fsi.listOfItems[i].UnitID, row))
                                    continue;
                                string stockChange = gridData.Rows[row].Cells["StockID"].FormattedValue.ToString();
                                // Replacing one stock with another on a filled row writes a log
                                // record of kind 20 naming both stock IDs.
                                if (!String.IsNullOrEmpty(stockChange) && CCode2 != stockChange)
                                {
                                    string newlogs = "تغيير الصنف من رقم " + stockChange;
                                    newlogs = newlogs + "الى رقم " + CCode2;
                                    AddPosLogRecord(20, row, newlogs);
                                }

                                int retRow = 0;//Find in dataTable the stock;

                                // GetPreviousQnty returns the quantity already recorded for this
                                // barcode and sets retRow to that row's index.
                                double prevQnty = GetPreviousQnty(fsi.listOfItems[i].Barcode.Trim(), row, ref retRow);

                                //#	Barcode	Name	Unit	UnitID	Price	Qnty	Discount	Amount	StockID	Campaign	HaveDiscount	ExcludedDiscount
                                if (prevQnty == 0 || rowExpiryDate != "1990-01-01")
                                {
                                    tbl.Rows[row]["#"] = row + 1;
                                    tbl.Rows[row]["Barcode"] = CCode2.Trim();
                                    String CName = fsi.listOfItems[i].Name.Trim();
                                    // Items sold in a unit other than unit 0 show the unit after a
                                    // backslash in the name.
                                    if (fsi.listOfItems[i].UnitID > 0)
                                    {
                                        CName = CName + "\\" + fsi.listOfItems[i].Unit.Trim();
                                    }
                                    tbl.Rows[row]["Name"] = CName;
                                    tbl.Rows[row]["Unit"] = fsi.listOfItems[i].Unit.Trim();
                                    tbl.Rows[row]["UnitID"] = fsi.listOfItems[i].UnitID;
                                    tbl.Rows[row]["Price"] = fsi.listOfItems[i].Price;
                                    tbl.Rows[row]["Qnty"] = rowExpiryDateQnty;
                                    tbl.Rows[row]["Discount"] = 0;
                                    tbl.Rows[row]["CampDiscount"] = 0;
                                    // For example, a price of 3.5 and a quantity of 2 give an
                                    // Amount of 7.
                                    tbl.Rows[row]["Amount"] = fsi.listOfItems[i].Price * rowExpiryDateQnty;
                                    // The Barcode cell ends up holding the item's barcode; the
                                    // code written above is replaced here.
                                    tbl.Rows[row]["Barcode"] = fsi.listOfItems[i].Barcode.Trim();
                                    tbl.Rows[row]["StockID"] = fsi.listOfItems[i].Code;
                                    tbl.Rows[row]["Campaign"] = "";
                                    tbl.Rows[row]["HaveDiscount"] = fsi.listOfItems[i].HaveDiscount;
                                    tbl.Rows[row]["ExcludedDiscount"] = fsi.listOfItems[i].ExcludedDiscount;
                                    tbl.Rows[row]["ExpiryDate"] = rowExpiryDate;
                                    // Every item except the last gets a blank row appended, and
                                    // campaigns are recalculated before the next item is written.
                                    if (i < fsi.listOfItems.Count - 1)
                                    {

                                        gridData.DataSource = tbl;
                                        tbl.Rows.Add(newRow);

                                        CalculateCampaignsNew();
                                    }
                                    row++;
                                    // When checkLastRow returns false, the row index moves on one
                                    // more and another blank row is appended, numbered one past
                                    // the table's row count.
                                    if (!checkLastRow())
                                    {
                                        row++;

                                        DataRow row1 = tbl.NewRow();
                                        row1["#"] = tbl.Rows.Count + 1;
                                        tbl.Rows.Add(row1);
                                    }
                                    gridData.CurrentCell = gridData[2, gridData.RowCount - 1];
                                }
                                else
                                {
                                    // Merge case: the quantity is added to the earlier row and the
                                    // current row's barcode is cleared, so the item is not listed
                                    // twice.
                                    tbl.Rows[retRow]["Qnty"] = rowExpiryDateQnty + prevQnty;
                                    gridData.Rows[row].Cells["Barcode"].Value = "";
                                    gridData.DataSource = tbl;
                                    gridData.CurrentCell = gridData[2, gridData.RowCount - 1];
                                }
                            }
                        }
                        RecalculateBatch();
                    }
                    else  
                        gridData.CurrentCell = gridData[2, gridData.CurrentRow.Index];
                }
            }
            catch (Exception excp)
            {
                Utility.WriteLog(excp.ToString());
            }
        }

        #endregion

        #region Purpose: check Main Stock Permission

        /// <summary>
        /// Returns whether the current user may open the main-stock group Father, treating an empty
        /// Father as allowed. Users 0 to 30 are checked against bit UserId of permissions1 and
        /// users 31 to 62 against bit UserId - 31 of permissions2: user 5 needs bit value 32 in
        /// permissions1, user 40 needs bit value 512 in permissions2. The bit test keeps a row only
        /// when power(2,n) AND the mask equals power(2,n).
        /// </summary>
        bool checkMainStockPerm(string Father)
        {
            try
            {
                if (string.IsNullOrEmpty(Father)) return true;
                string qry = "";
                // The user number is written into the SQL text as an integer, while Father goes in
                // as a parameter.
                if (Utility.UserId < 31)
                    qry = "select * from Mstock  where \"M.Stock ID\" = ? and power(2," + Utility.UserId.ToString() + ") & permissions1=power(2," + Utility.UserId.ToString() + ")";
                else if (Utility.UserId < 63)
                    qry = "select * from Mstock  where \"M.Stock ID\" = ? and power(2," + (Utility.UserId - 31).ToString() + ") & permissions2=power(2," + (Utility.UserId - 31).ToString() + ")";
                // For UserId 63 or above qry stays empty, so running the command throws and the
                // catch returns false.
                using (OleDbCommand cmd = new OleDbCommand(qry, con))
                {
                    cmd.Parameters.AddWithValue("?", Father);
                    OleDbDataReader ds1 = cmd.ExecuteReader();
                    // Any matching row grants access. With no row the reader is closed and the
                    // method returns false.
                    if (ds1.HasRows)
                    {
                        ds1.Close();   
                        return true;
                    }
                    ds1.Close();
                }
                return false;
            }
            catch (Exception excp)
            {
                Utility.WriteLog(excp.ToString());
                return false;
            }

        }
        #endregion

    }
}
