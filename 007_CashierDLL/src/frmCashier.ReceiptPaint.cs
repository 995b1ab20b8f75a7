/*
 * Draws a printed receipt for the batch held in wStock onto a print page, and provides a barcode
 * image helper and a menu button handler. batchPaint reads header fields from the first row of
 * wStock and item lines from every row. It moves the shared Offset field down the page as each
 * block is drawn, then stores the height it used in TotalHeight. When WitoutPrice is 0 it also
 * draws prices, discounts and a totals box, and calls SaveBarcode twice to write, draw and delete
 * a CODE_128 image and then a QR image of the batch number. button7_Click closes open panels and
 * pops up contextMenuStrip1 above or below its button, depending on the room left on screen.
 */
using CashierDLL.Properties;
using Newtonsoft.Json;
using SendEmailDLL;
using System;
using System.CodeDom.Compiler;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;
using Brushes = System.Drawing.Brushes;
using Button = System.Windows.Forms.Button;
using CheckBox = System.Windows.Forms.CheckBox;
using ComboBox = System.Windows.Forms.ComboBox;
using ContextMenuStrip = System.Windows.Forms.ContextMenuStrip;
using DataGridView = System.Windows.Forms.DataGridView;
using PaintEventArgs = System.Windows.Forms.PaintEventArgs;
using ToolStripMenuItem = System.Windows.Forms.ToolStripMenuItem;
using ZXing;
using System.Data.OleDb;
using CampaignsDLL;

namespace CashierDLL
{
    public partial class frmCashier : Form
    {
        /// <summary>
        /// PrintPage handler for one receipt page. Text drawn with drawFormat runs right to left,
        /// so the X given to most DrawString calls acts as the right edge of the text. Every Y is
        /// YPos + Offset, where Offset is the shared running position that each block advances.
        /// </summary>
        void batchPaint(object sender, PrintPageEventArgs e)
        {

            try
            {


                // TotalHeight is cleared first, so if an exception stops the drawing it stays 0
                // rather than keeping the previous receipt's height.
                TotalHeight = 0;
                StringFormat drawFormat = new StringFormat(StringFormatFlags.DirectionRightToLeft);
                StringFormat drawFormatNoRight = new StringFormat(StringFormatFlags.NoWrap);
                Graphics g = e.Graphics;
                Font fnt = new Font("Times New Roman", 10);
                float lineHeight = fnt.GetHeight();
                string strLine = "--------------------------------------------------------------";
                int XPos = 510;
                int YPos = 0;
                // Path.Combine gets a single, already concatenated string here. The logo is
                // optional, and when the file is absent the header starts at the top of the page.
                string path = Path.Combine(Utility.Progpath + "\\Logo.jpg");
                if (File.Exists(path))
                {
                    RectangleF titleRectangle =
                   new RectangleF(10, 10, 395, 50);
                    Image modifiedImage = Image.FromFile(path);
                    // The logo is drawn squeezed into a fixed 250x150 box, but YPos moves by three
                    // quarters of the file's own pixel height. For example, a 200 px tall image
                    // gives YPos 150.
                    g.DrawImage(modifiedImage, 15, 0, 250, 150);
                    YPos += (modifiedImage.Height * 3) / 4;
                }


                // Offset starts equal to YPos, and lines are drawn at YPos + Offset, so the logo
                // height counts twice. With YPos 150 the company name lands at Y 300.
                Offset = YPos;
                Font fcli = new Font("Calibri", 8, FontStyle.Bold);

                double Cli_Width = g.MeasureString(CompanyName, fcli).Width;
                double cli_Empty_Space;
                double cli_Space_Divide;
                int cli_strStart;
                // Centring on a 290 px band: start = 290 - (290 - width) / 2 = 145 + width / 2.
                // Used as a right edge, this centres the text on X 145. For example, a width of
                // 100 gives an empty space of 190, a half of 95 and a start of 195, so the text
                // spans X 95 to 195.
                cli_Empty_Space = 290 - Cli_Width;
                cli_Space_Divide = cli_Empty_Space / 2;
                cli_Space_Divide = 290 - cli_Space_Divide;

                cli_strStart = Convert.ToInt32(cli_Space_Divide);
                g.DrawString(CompanyName, fcli, new SolidBrush(Color.Black), cli_strStart, YPos + Offset, drawFormat);

                Offset += 15;
                Cli_Width = g.MeasureString(CompanyAddress, fcli).Width;
                cli_Empty_Space = 290 - Cli_Width;
                cli_Space_Divide = cli_Empty_Space / 2;
                cli_Space_Divide = 290 - cli_Space_Divide;

                cli_strStart = Convert.ToInt32(cli_Space_Divide);
                g.DrawString(CompanyAddress, fcli, new SolidBrush(Color.Black), cli_strStart, YPos + Offset, drawFormat);

                // The registration line is printed only when VatReg has a value, and Offset moves
                // down only in that case.
                if (!string.IsNullOrEmpty(VatReg))
                {
                    Offset += 15;
                    string carReg = "مشتغل مرخص : " + VatReg;
                    Cli_Width = g.MeasureString(carReg, fcli).Width;
                    cli_Empty_Space = 290 - Cli_Width;
                    cli_Space_Divide = cli_Empty_Space / 2;
                    cli_Space_Divide = 290 - cli_Space_Divide;

                    cli_strStart = Convert.ToInt32(cli_Space_Divide);
                    g.DrawString(carReg, fcli, new SolidBrush(Color.Black), cli_strStart, YPos + Offset, drawFormat);

                }

                Offset += 25;
                string s = "";
                s = "";
                // The heading text depends on the Ret value of the first row (0, 1 or 2). Any
                // other value leaves s empty. A non-numeric Ret makes int.Parse throw, which ends
                // in the catch block below.
                if (int.Parse(wStock.Rows[0]["Ret"].ToString().Trim()) == 0)
                {
                    s = "مبيـــعات";

                }
                else if (int.Parse(wStock.Rows[0]["Ret"].ToString().Trim()) == 1)
                {
                    s = "مردودات";

                }
                else if (int.Parse(wStock.Rows[0]["Ret"].ToString().Trim()) == 2)
                {
                    s = "هدايــــــا";

                }
                


                // Pay_Type 50 appends a suffix to the heading, and the longer text gets a right
                // edge of 180 instead of 170.
                if (int.Parse(wStock.Rows[0]["Pay_Type"].ToString()) == 50)
                {
                    s += " ";
                    s += "ذمم";
                    g.DrawString(s, new Font("Calibri", 12, FontStyle.Bold), new SolidBrush(Color.Black), 180, YPos + Offset, drawFormat);


                }
                else
                    g.DrawString(s, new Font("Calibri", 12, FontStyle.Bold), new SolidBrush(Color.Black), 170, YPos + Offset, drawFormat);


                Offset += 15;
                s = "رقم الفاتورة: " + wStock.Rows[0]["Batch"].ToString().Trim();
                g.DrawString(s, new Font("Calibri", 9), new SolidBrush(Color.Black), 282, YPos + Offset, drawFormat);

                Offset += 15;
                // The stored date is parsed with the current culture and reprinted as dd/MM/yyyy.
                // A value that does not parse throws and ends the page in the catch block.
                DateTime dt2 = DateTime.Parse(wStock.Rows[0]["Date"].ToString().Trim());

                s = "التاريخ : " + dt2.ToString("dd/MM/yyyy");
                g.DrawString(s, new Font("Calibri", 9), new SolidBrush(Color.Black), 282, YPos + Offset, drawFormat);
                // The time shares the date's line: Offset is not advanced, and the X of 120 puts
                // it to the left of the date.
                s = "الوقت : " + wStock.Rows[0]["Time"].ToString().Trim();
                g.DrawString(s, new Font("Calibri", 9), new SolidBrush(Color.Black), 120, YPos + Offset, drawFormat);

                // The customer name (Com_name) is printed only when CS_code is not blank.
                if (!string.IsNullOrEmpty(wStock.Rows[0]["CS_code"].ToString().Trim()))
                {
                    Offset += 15;
                    s = "الزبون : " + wStock.Rows[0]["Com_name"].ToString().Trim();
                    g.DrawString(s, new Font("Calibri", 9), new SolidBrush(Color.Black), 285, YPos + Offset, drawFormat);
                }
                Offset += 15;
                s = "الكاشير : " + wStock.Rows[0]["UserName"].ToString().Trim();
                g.DrawString(s, new Font("Calibri", 9), new SolidBrush(Color.Black), 285, YPos + Offset, drawFormat);

                // Maps payment codes 0, 1, 2 and 50 to their labels. Any other code falls to the
                // default label.
                int pt = int.Parse(wStock.Rows[0]["pay_type"].ToString().Trim());

                string stpay = "";
                switch (pt)
                {
                    case 0:
                        stpay = "نقدا";
                        break;
                    case 1:
                        stpay = "شيكات";
                        break;
                    case 2:
                        stpay = "بطاقات";
                        break;
                    case 50:
                        stpay = "ذمم";
                        break;
                    default:
                        stpay = "متعدد";
                        break;
                }

                s = "نوع الدفعة : " + stpay;
                // The payment type is drawn on the cashier's line, to its left at X 120, before
                // Offset moves on.
                g.DrawString(s, new Font("Calibri", 9), new SolidBrush(Color.Black), 120, YPos + Offset, drawFormat);
                Offset += 15;


                double dbValue = 0;
                double dbValueTax = 0;


                Offset += 10;

                // The gray header band of the item table spans X 10 to 282 and is 20 px high.
                // OffsetRec keeps its top so the vertical borders can be drawn down from it after
                // the loop.
                g.DrawRectangle(System.Drawing.Pens.Black, 10, YPos + Offset, 272, 20);
                g.FillRectangle(System.Drawing.Brushes.Gray, 10, YPos + Offset, 272, 20);

                int OffsetRec = YPos + Offset;
                // With WitoutPrice set to a nonzero value, the amount and price headers are left
                // out and the quantity header moves from X 120 to X 80.
                if (WitoutPrice == 0)
                {
                    g.DrawString(" المبلغ", new Font("Calibri", 10), new SolidBrush(Color.Black), 50, YPos + Offset, drawFormat);
                    g.DrawString(" السعر", new Font("Calibri", 10), new SolidBrush(Color.Black), 85, YPos + Offset, drawFormat);
                }
                if (WitoutPrice == 0)
                    g.DrawString(" الكمية", new Font("Calibri", 10), new SolidBrush(Color.Black), 120, YPos + Offset, drawFormat);
                else
                    g.DrawString(" الكمية", new Font("Calibri", 10), new SolidBrush(Color.Black), 80, YPos + Offset, drawFormat);

                g.DrawString(" الصنف", new Font("Calibri", 10), new SolidBrush(Color.Black), 230, YPos + Offset, drawFormat);
                g.DrawString(" ##", new Font("Calibri", 10), new SolidBrush(Color.Black), 280, YPos + Offset, drawFormat);
                Offset += 10;



                double totPur = 0;
                double totQnty = 0;
                Offset += 15;

                double totQty = 0;
                int totUnt = 0;
                
                double totalDiscount = 0;
                double totalCampaignDiscount = 0;
                // One pass per row of wStock. Each pass draws one item line, optional discount and
                // net sub-lines, and a separator, and moves Offset past them.
                for (int i = 0; i < wStock.Rows.Count; i++)
                {

                    string itemName = wStock.Rows[i]["Name"].ToString().Trim();

                    // A positive Units value selects the unit name column "Unit n+1". For example,
                    // Units 1 reads column "Unit 2" and appends it to the item name after a dash.
                    if (int.Parse(wStock.Rows[i]["Units"].ToString()) > 0)
                    {
                        int unitNo = int.Parse(wStock.Rows[i]["Units"].ToString());
                        unitNo++;
                        string unitColumn = "Unit " + unitNo.ToString();
                        itemName = itemName + " - " + wStock.Rows[i][unitColumn].ToString().Trim();
                    }

                    string NameStrLong = itemName;
                    // The quantity is rounded to 3 decimals before it is printed and added to
                    // totQty.
                    double dbQty = System.Math.Round(double.Parse(wStock.Rows[i]["Qnty"].ToString()), 3);
                    string QtyStr = dbQty.ToString();

                    totQty += dbQty;

                    string amount = wStock.Rows[i]["amount"].ToString();
                    string itmsalprice = wStock.Rows[i]["Price"].ToString();
                    string ItemDiscount = wStock.Rows[i]["ItemDiscount"].ToString();
                    double itmDis1 = 0;
                    double itmDis2 = 0;
                    // TryParse leaves 0 for a blank or non-numeric discount. ItemDiscount adds to
                    // totalDiscount and Discount adds to totalCampaignDiscount.
                    double.TryParse(wStock.Rows[i]["ItemDiscount"].ToString(), out itmDis1);
                    totalDiscount += itmDis1;

                    string disconutInvoice = wStock.Rows[i]["Discount"].ToString();
                    double.TryParse(wStock.Rows[i]["Discount"].ToString(), out itmDis2);
                    totalCampaignDiscount += itmDis2;

                    if (WitoutPrice == 0)
                    {
                        int fntsize = 9;
                        Font measureFont = new Font("Calibri", 9);

                        // The font shrinks when the text measured at size 9 is wider than its 35
                        // px column, using integer math: 9 * 35 / width + 1. For example, a width
                        // of 50 gives 315 / 50 = 6, plus 1, so size 7.
                        SizeF textSize = g.MeasureString(amount, measureFont);
                        if (textSize.Width > 35)
                            fntsize = ((fntsize * 35) / Convert.ToInt32(textSize.Width)) + 1;
                        g.DrawString(amount, new Font("Calibri", fntsize), new SolidBrush(Color.Black), 45, YPos + Offset, drawFormat);


                        // The price starts from fntsize as the amount left it. If the amount
                        // shrank to 7 and the price measures 40 px, it becomes 7 * 30 / 40 + 1 =
                        // 6.
                        textSize = g.MeasureString(itmsalprice, measureFont);
                        if (textSize.Width > 30)
                            fntsize = ((fntsize * 30) / Convert.ToInt32(textSize.Width)) + 1;
                        g.DrawString(itmsalprice, new Font("Calibri", fntsize), new SolidBrush(Color.Black), 80, YPos + Offset, drawFormat);

                    }

                    if (WitoutPrice == 0)
                    {
                        // The quantity gets its own fresh size 9 and a 30 px limit. Without prices
                        // it is drawn at a fixed size 8 at X 70.
                        int fntsize = 9;
                        Font measureFont = new Font("Calibri", 9);

                        SizeF textSize = g.MeasureString(QtyStr, measureFont);
                        if (textSize.Width > 30)
                            fntsize = ((fntsize * 30) / Convert.ToInt32(textSize.Width)) + 1;
                        g.DrawString(QtyStr, new Font("Calibri", fntsize), new SolidBrush(Color.Black), 110, YPos + Offset, drawFormat);
                    }
                    else
                        g.DrawString(QtyStr, new Font("Calibri", 8), new SolidBrush(Color.Black), 70, YPos + Offset, drawFormat);

                    // The name box is 160 px wide (X 105 to 265), and its height is 20 px per 160
                    // px of measured width. For example, a width of 350 gives ceil(2.19) = 3
                    // lines, so 60 px. DrawString wraps the name inside this rectangle.
                    int rctHgt = 20;
                    Font fnt0 = new Font("Calibri", 8);
                    SizeF size0 = g.MeasureString(NameStrLong, fnt0);
                    if (size0.Width > 160)
                    {
                        rctHgt = (20 * (int)Math.Ceiling(size0.Width / 160));
                    }
                    System.Drawing.RectangleF rectangle2 = new System.Drawing.RectangleF(105, YPos + Offset, 160, rctHgt);




                    g.DrawString(NameStrLong, new Font("Calibri", 8), new SolidBrush(Color.Black), rectangle2, drawFormat);

                    // The row number (i + 1) goes in the rightmost column, and Offset then drops
                    // by the height of the name box.
                    g.DrawString((i + 1).ToString(), new Font("Calibri", 8), new SolidBrush(Color.Black), 280, YPos + Offset, drawFormat);
                    Offset += rctHgt;



                    if (WitoutPrice == 0)
                    {
                        // Discount and net sub-lines appear only when the row has some discount.
                        // The net is amount minus both discounts. For example, an amount of 20
                        // with discounts of 2 and 1 shows -3 and 17. An amount that is not numeric
                        // makes double.Parse throw here.
                        if (itmDis1 + itmDis2 > 0)
                        {
                            // Moves the sub-lines up 5 px into the space left below the item line.
                            Offset -= 5;
                            double lineDiscount = itmDis1 + itmDis2;
                            lineDiscount = Math.Round(lineDiscount, 2);
                            string str_dis = "الخصم";
                            g.DrawString(str_dis, new Font("Calibri", 8, FontStyle.Bold), new SolidBrush(Color.Black), 85, YPos + Offset, drawFormat);

                            str_dis = "-" + lineDiscount.ToString();
                            g.DrawString(str_dis, new Font("Calibri", 8, FontStyle.Bold), new SolidBrush(Color.Black), 45, YPos + Offset, drawFormat);

                            Offset += 15;

                            double lineNet = double.Parse(amount) - itmDis1 - itmDis2;
                            lineNet = Math.Round(lineNet, 2);
                            string str_ss = "الصافي";
                            g.DrawString(str_ss, new Font("Calibri", 8, FontStyle.Bold), new SolidBrush(Color.Black), 85, YPos + Offset, drawFormat);
                            str_ss = lineNet.ToString() ?? "";
                            g.DrawString(str_ss, new Font("Calibri", 8, FontStyle.Bold), new SolidBrush(Color.Black), 45, YPos + Offset, drawFormat);
                            Offset += 22;
                        }
                    }


                   
                    // A separator under each item across the full table width. totUnt counts the
                    // rows drawn.
                    g.DrawLine(System.Drawing.Pens.Black, 10, YPos + Offset, 282, YPos + Offset);
                    totUnt++;
                }
                // YPosEnd marks the bottom of the item table. The item count, quantity sum and
                // barcodes are placed relative to it rather than to the moving Offset.
                int YPosEnd = Offset;

                if (WitoutPrice == 0)
                {
                    // The totals box spans X 140 to 282 and is 210 px high, made of seven 30 px
                    // rows. The divider at X 210 splits each row into a label (right edge 282) and
                    // a value (right edge 204).
                    g.DrawLine(System.Drawing.Pens.Black, 10, OffsetRec, 10, YPos + Offset);

                    g.DrawLine(System.Drawing.Pens.Black, 140, YPos + Offset, 282, YPos + Offset);
                    g.DrawLine(System.Drawing.Pens.Black, 282, OffsetRec, 282, YPos + Offset);
                    g.DrawLine(System.Drawing.Pens.Black, 282, YPos + Offset, 282, YPos + Offset + 210);
                    g.DrawLine(System.Drawing.Pens.Black, 140, YPos + Offset, 140, YPos + Offset + 210);
                    g.DrawLine(System.Drawing.Pens.Black, 282, YPos + Offset+210, 282, YPos + Offset +210);

                    g.DrawLine(System.Drawing.Pens.Black, 140, YPos + Offset+30, 282, YPos + Offset + 30);
                    g.DrawLine(System.Drawing.Pens.Black, 140, YPos + Offset + 60, 282, YPos + Offset + 60);
                    g.DrawLine(System.Drawing.Pens.Black, 140, YPos + Offset + 90, 282, YPos + Offset + 90);
                    g.DrawLine(System.Drawing.Pens.Black, 140, YPos + Offset + 120, 282, YPos + Offset + 120);
                    g.DrawLine(System.Drawing.Pens.Black, 140, YPos + Offset + 150, 282, YPos + Offset + 150);
                    g.DrawLine(System.Drawing.Pens.Black, 140, YPos + Offset + 180, 282, YPos + Offset + 180);
                    g.DrawLine(System.Drawing.Pens.Black, 140, YPos + Offset + 210, 282, YPos + Offset + 210);
                    g.DrawLine(System.Drawing.Pens.Black, 210, YPos + Offset, 210, YPos + Offset + 210);


                    double total_dis_value = 0;
                    // The invoice-level total_dis_value defaults to 0 if it is blank or not
                    // numeric. It is added to the campaign discount below.
                    double.TryParse(wStock.Rows[0]["total_dis_value"].ToString().Trim(), out total_dis_value);

                    g.DrawString("المجموع", new Font("Calibri", 9, FontStyle.Bold), new SolidBrush(Color.Black), 282, YPos + Offset, drawFormat);
                    // The first total is total plus discount_value, rounded to 3 decimals. For
                    // example, a total of 95 and a discount_value of 5 show 100. Both fields must
                    // be numeric or the parse throws.
                    double dTotal = double.Parse(wStock.Rows[0]["total"].ToString().Trim()) + double.Parse(wStock.Rows[0]["discount_value"].ToString().Trim());
                    dTotal = Math.Round(dTotal, 3);
                    string str_dTotal = dTotal.ToString();
                    g.DrawString(str_dTotal, new Font("Calibri", 9, FontStyle.Bold), new SolidBrush(Color.Black), 204, YPos + Offset, drawFormat);

                    g.DrawString("خصم الفاتورة", new Font("Calibri", 9, FontStyle.Bold), new SolidBrush(Color.Black), 282, YPos + Offset + 30, drawFormat);
                    double forced_Discount = double.Parse(wStock.Rows[0]["forced_discount"].ToString().Trim());
                    forced_Discount = Math.Round(forced_Discount, 3);
                    string str_forced_Discount = forced_Discount.ToString().Trim();
                    g.DrawString(str_forced_Discount, new Font("Calibri", 9, FontStyle.Bold), new SolidBrush(Color.Black), 204, YPos + Offset + 30, drawFormat);
                    
                    totalDiscount = Math.Round(totalDiscount, 3);
                    g.DrawString("خصم الأصناف", new Font("Calibri", 9, FontStyle.Bold), new SolidBrush(Color.Black), 282, YPos + Offset + 60, drawFormat);
                    string str_itemDiscount = totalDiscount.ToString().Trim();
                    g.DrawString(str_itemDiscount, new Font("Calibri", 9, FontStyle.Bold), new SolidBrush(Color.Black), 204, YPos + Offset + 60, drawFormat);
                    // The campaign figure is the sum of the per-row Discount values plus the
                    // invoice-level total_dis_value.
                    totalCampaignDiscount += total_dis_value;
                    totalCampaignDiscount = Math.Round(totalCampaignDiscount, 3);
                    g.DrawString("خصم حملة", new Font("Calibri", 9, FontStyle.Bold), new SolidBrush(Color.Black), 282, YPos + Offset + 90, drawFormat);
                    string total_campaign_discount = totalCampaignDiscount.ToString().Trim();
                    g.DrawString(total_campaign_discount, new Font("Calibri", 9, FontStyle.Bold), new SolidBrush(Color.Black), 204, YPos + Offset + 90, drawFormat);

                    g.DrawString("مجموع التوفير", new Font("Calibri", 9, FontStyle.Bold), new SolidBrush(Color.Black), 282, YPos + Offset + 120, drawFormat);
                    // Savings = item discounts + campaign discount + forced_discount. For example,
                    // 2 + 3 + 5 gives 10.
                    double totalSaving = totalDiscount + totalCampaignDiscount + double.Parse(wStock.Rows[0]["forced_discount"].ToString());
                    string str_totalSaving = totalSaving.ToString();
                    g.DrawString(str_totalSaving, new Font("Calibri", 9, FontStyle.Bold), new SolidBrush(Color.Black), 204, YPos + Offset + 120, drawFormat);
 
                    g.DrawString("الصافي للدفع", new Font("Calibri", 10, FontStyle.Bold), new SolidBrush(Color.Black), 282, YPos + Offset + 150, drawFormat);
                    var str_total_value = wStock.Rows[0]["total"].ToString().Trim();
                    // The net to pay is the stored total, rounded to 3 decimals, with no
                    // recalculation from the lines.
                    double netToPay = double.Parse(str_total_value.ToString().Trim());
                    netToPay = Math.Round(netToPay, 3);
                    str_total_value = netToPay.ToString();

                    g.DrawString(str_total_value, new Font("Calibri", 9, FontStyle.Bold), new SolidBrush(Color.Black), 204, YPos + Offset + 150, drawFormat);


                    g.DrawString("الصافي للإرجاع", new Font("Calibri", 10, FontStyle.Bold), new SolidBrush(Color.Black), 282, YPos + Offset + 180, drawFormat);
                    var str_total_return_value = wStock.Rows[0]["ret_value"].ToString().Trim();
                    // ret_value must be numeric, or the parse throws and ends the page in the
                    // catch block.
                    double netToReturn = double.Parse(str_total_return_value.ToString().Trim());
                    netToReturn = Math.Round(netToReturn, 3);
                    str_total_return_value = netToReturn.ToString();
                    g.DrawString(str_total_return_value, new Font("Calibri", 9, FontStyle.Bold), new SolidBrush(Color.Black), 204, YPos + Offset + 180, drawFormat);



                    // Offset moves 180 px past the top of the box. The box itself reaches 210 px
                    // down, so the following text starts inside its last row.
                    Offset += 180;
                }

                // The item count and quantity sum are drawn at YPosEnd with a right edge of 120,
                // so they sit to the left of the totals box, which starts at X 140.
                string str0 = "عدد الاصناف : " + totUnt.ToString();
                g.DrawString(str0, new Font("Calibri", 10), new SolidBrush(Color.Black), 120, YPos + YPosEnd, drawFormat);
                Offset += 20;

                string strQt = "مجموع الكميات : " + totQty.ToString();
                g.DrawString(strQt, new Font("Calibri", 10), new SolidBrush(Color.Black), 120, YPos + YPosEnd + 20, drawFormat);
                Offset += 20;


                /// add note
                if (!string.IsNullOrEmpty(wStock.Rows[0]["NoteTempInv"].ToString().Trim()) || !string.IsNullOrEmpty(wStock.Rows[0]["NoteTable"].ToString().Trim()))
                {
                    // The notes block appears when either note field is not blank. NoteTempInv
                    // follows the label on one line, and NoteTable is wrapped in its own box.
                    s = "ملاحظــــات:";

                    if (!string.IsNullOrEmpty(wStock.Rows[0]["NoteTempInv"].ToString().Trim()))
                    {
                        s += wStock.Rows[0]["NoteTempInv"].ToString().Trim();
                        g.DrawString(s, new Font("Calibri", 10), new SolidBrush(Color.Black), 285, YPos + Offset, drawFormat);
                        Offset += 20;
                    }
                    if (!string.IsNullOrEmpty(wStock.Rows[0]["NoteTable"].ToString().Trim()))
                    {
                        s = wStock.Rows[0]["NoteTable"].ToString().Trim();
                        // The height allows 20 px per 190 px of width measured at size 10, while
                        // the text is drawn at size 9 in a box 270 px wide. For example, a width
                        // of 400 gives ceil(2.1) = 3, so 60 px.
                        int rctHgt = 20;
                        Font fnt0 = new Font("Calibri", 10);
                        SizeF size0 = g.MeasureString(s, fnt0);
                        if (size0.Width - 190 > 0)
                        {
                            rctHgt = (20 * (int)Math.Ceiling(size0.Width / 190));
                        }
                        System.Drawing.RectangleF rectangle2 = new System.Drawing.RectangleF(10, YPos + Offset, 270, rctHgt);




                        g.DrawString(s, new Font("Calibri", 9), new SolidBrush(Color.Black), rectangle2, drawFormat);
                        Offset += rctHgt;



                    }
                }


                if (WitoutPrice == 0)
                {
                    string Sourcepath = Utility.Progpath + "\\Barcodes\\";
                    // The temporary image is named after the batch number in the Barcodes folder.
                    string barcodepath = Sourcepath + "\\" + wStock.Rows[0]["Batch"].ToString().Trim() + ".Bmp";
                    
                    // The CODE_128 image is generated only if the file is missing. It is then
                    // drawn and deleted, so the second check below finds no file and writes the QR
                    // code to the same path. Without the delete, the first image would be drawn a
                    // second time.
                    if (!File.Exists(barcodepath))
                        SaveBarcode(wStock.Rows[0]["Batch"].ToString().Trim(), barcodepath, 285, 50, 0, 0);
                    if (File.Exists(barcodepath))
                    {
                        Image modifiedImage1 = Image.FromFile(barcodepath);
                        // The linear barcode is scaled to 120x50 at YPosEnd + 40, below the item
                        // count and quantity lines.
                        g.DrawImage(modifiedImage1, 10, YPos + YPosEnd + 40, 120, 50);
                        // The image is disposed before File.Delete, because Image.FromFile keeps
                        // the file open until the image is disposed.
                        modifiedImage1.Dispose();
                        modifiedImage1 = null;
                        File.Delete(barcodepath);
                    }

                    if (!File.Exists(barcodepath))
                        SaveBarcode(wStock.Rows[0]["Batch"].ToString().Trim(), barcodepath, 80, 80, 0, 1);
                    if (File.Exists(barcodepath))
                    {
                        Image modifiedImage1 = Image.FromFile(barcodepath);
                        // The QR code is drawn at its own 80x80 size at YPosEnd + 90, under the
                        // linear barcode.
                        g.DrawImage(modifiedImage1, 30, YPos + YPosEnd + 90);
                        modifiedImage1.Dispose();
                        modifiedImage1 = null;
                        File.Delete(barcodepath);
                    }
                }

                Offset += 15;

                // The print timestamp uses the local time of the machine, with a 12-hour clock and
                // an AM/PM designator.
                s = "وقت الطباعة :  " + DateTime.Now.ToString("dd, MM, yyyy hh:mm - tt ");
                g.DrawString(s, new Font("Calibri", 10), new SolidBrush(Color.Black), 285, YPos + Offset, drawFormat);


                Offset += 15;


                // TotalHeight is the lowest drawing position plus a 30 px margin.
                TotalHeight = YPos + Offset + 30;

            }
            catch (Exception w)
            {
                // Any exception shows its full text in a message box. The page keeps whatever was
                // drawn before the failure, and TotalHeight stays 0.
                MessageBox.Show((w.ToString()));
            }
            finally
            {

            }

        }

        /// <summary>
        /// Writes Name as a bitmap file at path. Type 0 gives CODE_128 and any other value gives a
        /// QR code. PureBarcode leaves out the readable text under the bars, and Width, Height and
        /// Margin pass straight to the ZXing encoding options.
        /// </summary>
        public void SaveBarcode(string Name, string path,int Width, int Height, int Margin, int Type)
        {
            var barcode = new BarcodeWriter();
            var encodOptions = new ZXing.Common.EncodingOptions();
            encodOptions.Width = Width;
            encodOptions.Height = Height;
            encodOptions.Margin = Margin;
            encodOptions.PureBarcode = true;
            barcode.Options = encodOptions;
            if (Type == 0)
                barcode.Format = ZXing.BarcodeFormat.CODE_128;
            else
                barcode.Format = ZXing.BarcodeFormat.QR_CODE;

            var barcodeBitmap = new Bitmap(barcode.Write(Name));
            barcodeBitmap.Save(path, System.Drawing.Imaging.ImageFormat.Bmp);
        }
     
        /// <summary>
        /// Closes the stock panel and the search panel (clearing its text), then opens
        /// contextMenuStrip1 next to button7. If the menu's height added to the converted bottom
        /// point of the button goes past the primary screen's working area, it opens above the
        /// button (at Y minus its own height). Otherwise it opens below the button at X 50.
        /// </summary>
        private void button7_Click(object sender, EventArgs e)
        {
            if (MStockpnl.Visible)
                MStockpnl.Visible = false;

            if (panel8.Visible)
            {
                panel8.Visible = false;
                txtSearch.Text = "";
            }

            if ((button7.PointToScreen(new System.Drawing.Point(button7.Left, button7.Bottom)).Y + contextMenuStrip1.Size.Height) > Screen.PrimaryScreen.WorkingArea.Height)
            {
                contextMenuStrip1.Show(button7, new System.Drawing.Point(0, -contextMenuStrip1.Size.Height));
            }
            else
            {
                contextMenuStrip1.Show(button7, new System.Drawing.Point(50, button7.Height));
            }
            // Gives focus back to gridData after the menu opens.
            gridData.Focus();
        }



    }
}
