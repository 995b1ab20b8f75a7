using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Drawing.Drawing2D;
using System.Web;
using System.Net.Mail;
using System.Net;
using System.Linq;
using System.Diagnostics;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using Newtonsoft.Json;//For Parse
using Microsoft.Win32;
using System.Management;
using System.Net.Sockets;




//DataGridViewCellEventArgs

namespace CashierDLL
{
    public partial class frmCashier : Form
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCashier));
            this.panel1 = new Panel();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.toolStripSeparator9 = new ToolStripSeparator();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.toolStripSeparator7 = new ToolStripSeparator();
            this.toolStripSeparator5 = new ToolStripSeparator();
            this.toolStripSeparator8 = new ToolStripSeparator();
            this.toolStripSeparator10 = new ToolStripSeparator();
            this.toolStripSeparator6 = new ToolStripSeparator();
            this.toolStripSeparator11 = new ToolStripSeparator();
            this.contextMenuStrip3 = new ContextMenuStrip(this.components);
            this.panel2 = new Panel();
            this.panel8 = new Panel();
            this.txtSearch = new TextBox();
            this.lblCopyRights = new Label();
            this.splitContainer1 = new SplitContainer();
            this.MStockpnl = new Panel();
            this.panel5 = new Panel();
            this.panel6 = new Panel();
            this.panel7 = new Panel();
            this.btnCampDisc = new Button();
            this.lblCampDisc = new Button();
            this.btnFour = new Button();
            this.button24 = new Button();
            this.btnSix = new Button();
            this.btnDot = new Button();
            this.btnChangeQnty = new Button();
            this.btnTotal = new Button();
            this.lblTotal = new Button();
            this.btnNetAmount = new Button();
            this.btnThree = new Button();
            this.btnItemsDis = new Button();
            this.txtChangeQnty = new TextBox();
            this.btnBatchDis = new Button();
            this.btnOne = new Button();
            this.btnSeven = new Button();
            this.lblNet = new Button();
            this.btnFive = new Button();
            this.btnTwo = new Button();
            this.btnZero = new Button();
            this.lblBatchDis = new Button();
            this.btnNine = new Button();
            this.btnEight = new Button();
            this.lblItemsDis = new Button();
            this.gridData = new DataGridView();
            this.btnSerial = new Button();
            this.btnTransType = new Button();
            this.btnBatch = new Button();
            this.btnNetForPaylbl = new Button();
            this.btnDate = new Button();
            this.panel3 = new Panel();
            this.btnNet = new Button();
            this.panel4 = new Panel();
            this.contextMenuStrip2 = new ContextMenuStrip(this.components);
            this.toolTip1 = new ToolTip(this.components);
            this.btnSearch = new Button();
            this.btnRefresh = new Button();
            this.btnMaximize = new Button();
            this.btnNotifications = new Button();
            this.btnShortcuts = new Button();
            this.btnColapse = new Button();
            this.button27 = new Button();
            this.btnBatchSearch = new Button();
            this.btnSalesman = new Button();
            this.btnCustomer = new Button();
            this.btnDiscount = new Button();
            this.btnPayment = new Button();
            this.btnBackSpace = new Button();
            this.btnCustody = new Button();
            this.btnSearchFreezed = new Button();
            this.btnPrevious = new Button();
            this.btnNext = new Button();
            this.button7 = new Button();
            this.btnUser = new Button();
            this.btnFreeze = new Button();
            this.button4 = new Button();
            this.btnSaveAndPrint = new Button();
            this.btnPrint = new Button();
            this.btnSave = new Button();
            this.New = new Button();
            this.مردوداتToolStripMenuItem = new ToolStripMenuItem();
            this.هداياToolStripMenuItem = new ToolStripMenuItem();
            this.حذففاتورةToolStripMenuItem = new ToolStripMenuItem();
            this.الكمياتالعشريةToolStripMenuItem = new ToolStripMenuItem();
            this.كشفحسابToolStripMenuItem = new ToolStripMenuItem();
            this.سندقبضToolStripMenuItem = new ToolStripMenuItem();
            this.سندصرفToolStripMenuItem = new ToolStripMenuItem();
            this.تعريفصنفToolStripMenuItem = new ToolStripMenuItem();
            this.تعريفزبونToolStripMenuItem = new ToolStripMenuItem();
            this.شاشةعرضالزبائنToolStripMenuItem = new ToolStripMenuItem();
            this.رصيدالصندوقToolStripMenuItem = new ToolStripMenuItem();
            this.استعلامالحركاتToolStripMenuItem = new ToolStripMenuItem();
            this.تسجيلالخروجToolStripMenuItem = new ToolStripMenuItem();
            this.تغييركلمةالمرورToolStripMenuItem = new ToolStripMenuItem();
            this.panel1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.contextMenuStrip3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridData)).BeginInit();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.RoyalBlue;
            this.panel1.Controls.Add(this.btnSearchFreezed);
            this.panel1.Controls.Add(this.btnPrevious);
            this.panel1.Controls.Add(this.btnNext);
            this.panel1.Controls.Add(this.button7);
            this.panel1.Controls.Add(this.btnUser);
            this.panel1.Controls.Add(this.btnFreeze);
            this.panel1.Controls.Add(this.button4);
            this.panel1.Controls.Add(this.btnSaveAndPrint);
            this.panel1.Controls.Add(this.btnPrint);
            this.panel1.Controls.Add(this.btnSave);
            this.panel1.Controls.Add(this.New);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.ImeMode = ImeMode.NoControl;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(925, 52);
            this.panel1.TabIndex = 0;
            this.panel1.Paint += new PaintEventHandler(this.panel1_Paint);
            this.panel1.DoubleClick += new EventHandler(this.panel1_DoubleClick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.BackColor = SystemColors.ButtonHighlight;
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
            this.toolStripSeparator4,
            this.مردوداتToolStripMenuItem,
            this.toolStripSeparator1,
            this.هداياToolStripMenuItem,
            this.toolStripSeparator2,
            this.حذففاتورةToolStripMenuItem,
            this.toolStripSeparator9,
            this.الكمياتالعشريةToolStripMenuItem,
            this.toolStripSeparator3,
            this.كشفحسابToolStripMenuItem,
            this.toolStripSeparator7,
            this.سندقبضToolStripMenuItem,
            this.toolStripSeparator5,
            this.سندصرفToolStripMenuItem,
            this.toolStripSeparator8,
            this.تعريفصنفToolStripMenuItem,
            this.toolStripSeparator10,
            this.تعريفزبونToolStripMenuItem,
            this.شاشةعرضالزبائنToolStripMenuItem,
            this.toolStripSeparator6,
            this.رصيدالصندوقToolStripMenuItem,
            this.toolStripSeparator11,
            this.استعلامالحركاتToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.RightToLeft = RightToLeft.Yes;
            this.contextMenuStrip1.Size = new Size(184, 424);
            this.contextMenuStrip1.Opening += new CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new Size(180, 6);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.BackColor = Color.LightSteelBlue;
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(180, 6);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(180, 6);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new Size(180, 6);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size(180, 6);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new Size(180, 6);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new Size(180, 6);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new Size(180, 6);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new Size(180, 6);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new Size(180, 6);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new Size(180, 6);
            // 
            // contextMenuStrip3
            // 
            this.contextMenuStrip3.AutoSize = false;
            this.contextMenuStrip3.Items.AddRange(new ToolStripItem[] {
            this.تسجيلالخروجToolStripMenuItem,
            this.تغييركلمةالمرورToolStripMenuItem});
            this.contextMenuStrip3.Name = "contextMenuStrip3";
            this.contextMenuStrip3.RightToLeft = RightToLeft.Yes;
            this.contextMenuStrip3.Size = new Size(181, 90);
            // 
            // panel2
            // 
            this.panel2.BackColor = SystemColors.ButtonHighlight;
            this.panel2.Controls.Add(this.panel8);
            this.panel2.Controls.Add(this.lblCopyRights);
            this.panel2.Controls.Add(this.btnRefresh);
            this.panel2.Controls.Add(this.btnMaximize);
            this.panel2.Controls.Add(this.btnNotifications);
            this.panel2.Controls.Add(this.btnShortcuts);
            this.panel2.Controls.Add(this.splitContainer1);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new Point(0, 52);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(925, 395);
            this.panel2.TabIndex = 2;
            this.panel2.Paint += new PaintEventHandler(this.panel2_Paint);
            // 
            // panel8
            // 
            this.panel8.AutoScroll = true;
            this.panel8.BackColor = Color.LightBlue;
            this.panel8.Controls.Add(this.txtSearch);
            this.panel8.ForeColor = Color.FromArgb(192, 255, 192);
            this.panel8.Location = new Point(751, 53);
            this.panel8.Name = "panel8";
            this.panel8.Size = new Size(174, 12);
            this.panel8.TabIndex = 1;
            this.panel8.Visible = false;
            // 
            // txtSearch
            // 
            this.txtSearch.BackColor = Color.LightYellow;
            this.txtSearch.Dock = DockStyle.Fill;
            this.txtSearch.Font = new Font("Neo Sans Arabic", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtSearch.Location = new Point(0, 0);
            this.txtSearch.MaxLength = 50;
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new Size(174, 27);
            this.txtSearch.TabIndex = 0;
            this.txtSearch.Enter += new EventHandler(this.txtSearch_Enter);
            this.txtSearch.KeyDown += new KeyEventHandler(this.txtSearch_KeyDown);
            this.txtSearch.KeyPress += new KeyPressEventHandler(this.txtSearch_KeyPress);
            this.txtSearch.KeyUp += new KeyEventHandler(this.txtSearch_KeyUp);
            this.txtSearch.Leave += new EventHandler(this.txtSearch_Leave);
            // 
            // lblCopyRights
            // 
            this.lblCopyRights.AutoSize = true;
            this.lblCopyRights.BackColor = SystemColors.ButtonHighlight;
            this.lblCopyRights.Font = new Font("Neo Sans Arabic Bold", 8.249999F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblCopyRights.ForeColor = SystemColors.ActiveCaptionText;
            this.lblCopyRights.Location = new Point(319, 409);
            this.lblCopyRights.Name = "lblCopyRights";
            this.lblCopyRights.Size = new Size(381, 13);
            this.lblCopyRights.TabIndex = 50;
            this.lblCopyRights.Text = "جميع الحقوق محفوظة شركة النموذج للبرمجة والكمبيوتر -المدينة 0000000000";
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = BorderStyle.Fixed3D;
            this.splitContainer1.Location = new Point(0, 52);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.AutoScroll = true;
            this.splitContainer1.Panel1.Controls.Add(this.MStockpnl);
            this.splitContainer1.Panel1.Controls.Add(this.panel5);
            this.splitContainer1.Panel1.RightToLeft = RightToLeft.Yes;
            this.splitContainer1.Panel1.Click += new EventHandler(this.splitContainer1_Panel1_Click);
            this.splitContainer1.Panel1.Paint += new PaintEventHandler(this.splitContainer1_Panel1_Paint);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.panel6);
            this.splitContainer1.Panel2.RightToLeft = RightToLeft.Yes;
            this.splitContainer1.Panel2.Scroll += new ScrollEventHandler(this.splitContainer1_Panel2_Scroll);
            this.splitContainer1.Panel2.ClientSizeChanged += new EventHandler(this.splitContainer1_Panel2_ClientSizeChanged);
            this.splitContainer1.Panel2.SizeChanged += new EventHandler(this.splitContainer1_Panel2_SizeChanged);
            this.splitContainer1.Panel2.Resize += new EventHandler(this.splitContainer1_Panel2_Resize);
            this.splitContainer1.Size = new Size(927, 351);
            this.splitContainer1.SplitterDistance = 305;
            this.splitContainer1.SplitterWidth = 5;
            this.splitContainer1.TabIndex = 43;
            this.splitContainer1.MouseClick += new MouseEventHandler(this.splitContainer1_MouseClick);
            this.splitContainer1.Resize += new EventHandler(this.splitContainer1_Resize);
            // 
            // MStockpnl
            // 
            this.MStockpnl.AutoScroll = true;
            this.MStockpnl.BackColor = Color.LightBlue;
            this.MStockpnl.ForeColor = Color.FromArgb(192, 255, 192);
            this.MStockpnl.Location = new Point(3, -1);
            this.MStockpnl.Name = "MStockpnl";
            this.MStockpnl.Size = new Size(293, 224);
            this.MStockpnl.TabIndex = 0;
            this.MStockpnl.Visible = false;
            // 
            // panel5
            // 
            this.panel5.AutoScroll = true;
            this.panel5.AutoSize = true;
            this.panel5.BorderStyle = BorderStyle.FixedSingle;
            this.panel5.Font = new Font("Times New Roman", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.panel5.Location = new Point(37, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new Size(20, 23);
            this.panel5.TabIndex = 31;
            this.panel5.Visible = false;
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.btnColapse);
            this.panel6.Controls.Add(this.panel7);
            this.panel6.Controls.Add(this.gridData);
            this.panel6.Dock = DockStyle.Fill;
            this.panel6.Location = new Point(0, 0);
            this.panel6.Name = "panel6";
            this.panel6.Size = new Size(613, 347);
            this.panel6.TabIndex = 0;
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.btnCampDisc);
            this.panel7.Controls.Add(this.lblCampDisc);
            this.panel7.Controls.Add(this.button27);
            this.panel7.Controls.Add(this.btnBatchSearch);
            this.panel7.Controls.Add(this.btnSalesman);
            this.panel7.Controls.Add(this.btnCustomer);
            this.panel7.Controls.Add(this.btnDiscount);
            this.panel7.Controls.Add(this.btnFour);
            this.panel7.Controls.Add(this.button24);
            this.panel7.Controls.Add(this.btnSix);
            this.panel7.Controls.Add(this.btnDot);
            this.panel7.Controls.Add(this.btnChangeQnty);
            this.panel7.Controls.Add(this.btnTotal);
            this.panel7.Controls.Add(this.lblTotal);
            this.panel7.Controls.Add(this.btnNetAmount);
            this.panel7.Controls.Add(this.btnThree);
            this.panel7.Controls.Add(this.btnItemsDis);
            this.panel7.Controls.Add(this.txtChangeQnty);
            this.panel7.Controls.Add(this.btnBatchDis);
            this.panel7.Controls.Add(this.btnOne);
            this.panel7.Controls.Add(this.btnPayment);
            this.panel7.Controls.Add(this.btnSeven);
            this.panel7.Controls.Add(this.btnBackSpace);
            this.panel7.Controls.Add(this.lblNet);
            this.panel7.Controls.Add(this.btnFive);
            this.panel7.Controls.Add(this.btnTwo);
            this.panel7.Controls.Add(this.btnZero);
            this.panel7.Controls.Add(this.btnCustody);
            this.panel7.Controls.Add(this.lblBatchDis);
            this.panel7.Controls.Add(this.btnNine);
            this.panel7.Controls.Add(this.btnEight);
            this.panel7.Controls.Add(this.lblItemsDis);
            this.panel7.Dock = DockStyle.Fill;
            this.panel7.Location = new Point(0, 237);
            this.panel7.Name = "panel7";
            this.panel7.Size = new Size(613, 110);
            this.panel7.TabIndex = 21;
            // 
            // btnCampDisc
            // 
            this.btnCampDisc.BackColor = Color.WhiteSmoke;
            this.btnCampDisc.FlatAppearance.BorderSize = 0;
            this.btnCampDisc.FlatAppearance.MouseDownBackColor = Color.WhiteSmoke;
            this.btnCampDisc.FlatAppearance.MouseOverBackColor = Color.WhiteSmoke;
            this.btnCampDisc.FlatStyle = FlatStyle.Flat;
            this.btnCampDisc.Font = new Font("Times New Roman", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnCampDisc.ForeColor = Color.DodgerBlue;
            this.btnCampDisc.Location = new Point(434, 69);
            this.btnCampDisc.Name = "btnCampDisc";
            this.btnCampDisc.Size = new Size(91, 23);
            this.btnCampDisc.TabIndex = 50;
            this.btnCampDisc.Text = "0.0";
            this.btnCampDisc.UseVisualStyleBackColor = false;
            // 
            // lblCampDisc
            // 
            this.lblCampDisc.BackColor = Color.WhiteSmoke;
            this.lblCampDisc.FlatAppearance.BorderSize = 0;
            this.lblCampDisc.FlatAppearance.MouseDownBackColor = Color.WhiteSmoke;
            this.lblCampDisc.FlatAppearance.MouseOverBackColor = Color.WhiteSmoke;
            this.lblCampDisc.FlatStyle = FlatStyle.Flat;
            this.lblCampDisc.Font = new Font("Neo Sans Arabic Bold", 8.249999F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblCampDisc.ForeColor = SystemColors.ActiveCaptionText;
            this.lblCampDisc.Location = new Point(519, 69);
            this.lblCampDisc.Name = "lblCampDisc";
            this.lblCampDisc.Size = new Size(94, 23);
            this.lblCampDisc.TabIndex = 49;
            this.lblCampDisc.Text = "خصم الحملات";
            this.lblCampDisc.UseVisualStyleBackColor = false;
            // 
            // btnFour
            // 
            this.btnFour.BackColor = Color.LightBlue;
            this.btnFour.FlatAppearance.BorderColor = Color.Lavender;
            this.btnFour.FlatStyle = FlatStyle.Flat;
            this.btnFour.Font = new Font("Neo Sans Arabic Bold", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnFour.ForeColor = Color.DarkBlue;
            this.btnFour.Location = new Point(-3, 47);
            this.btnFour.Name = "btnFour";
            this.btnFour.Size = new Size(65, 23);
            this.btnFour.TabIndex = 45;
            this.btnFour.Text = "4";
            this.btnFour.UseVisualStyleBackColor = false;
            this.btnFour.Click += new EventHandler(this.btnFour_Click);
            // 
            // button24
            // 
            this.button24.BackColor = Color.LightBlue;
            this.button24.FlatAppearance.BorderColor = Color.Lavender;
            this.button24.FlatStyle = FlatStyle.Flat;
            this.button24.Font = new Font("Neo Sans Arabic Bold", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.button24.ForeColor = Color.DarkBlue;
            this.button24.Location = new Point(124, 90);
            this.button24.Name = "button24";
            this.button24.Size = new Size(65, 23);
            this.button24.TabIndex = 44;
            this.button24.Text = "->";
            this.button24.UseVisualStyleBackColor = false;
            this.button24.Click += new EventHandler(this.button24_Click_1);
            // 
            // btnSix
            // 
            this.btnSix.BackColor = Color.LightBlue;
            this.btnSix.FlatAppearance.BorderColor = Color.Lavender;
            this.btnSix.FlatStyle = FlatStyle.Flat;
            this.btnSix.Font = new Font("Neo Sans Arabic Bold", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnSix.ForeColor = Color.DarkBlue;
            this.btnSix.Location = new Point(124, 47);
            this.btnSix.Name = "btnSix";
            this.btnSix.Size = new Size(65, 23);
            this.btnSix.TabIndex = 43;
            this.btnSix.Text = "6";
            this.btnSix.UseVisualStyleBackColor = false;
            this.btnSix.Click += new EventHandler(this.btnSix_Click);
            // 
            // btnDot
            // 
            this.btnDot.BackColor = Color.LightBlue;
            this.btnDot.FlatAppearance.BorderColor = Color.Lavender;
            this.btnDot.FlatStyle = FlatStyle.Flat;
            this.btnDot.Font = new Font("Times New Roman", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnDot.ForeColor = SystemColors.ActiveCaption;
            this.btnDot.Location = new Point(-3, 90);
            this.btnDot.Name = "btnDot";
            this.btnDot.Size = new Size(65, 23);
            this.btnDot.TabIndex = 29;
            this.btnDot.Text = ".";
            this.btnDot.UseVisualStyleBackColor = false;
            this.btnDot.Click += new EventHandler(this.btnDot_Click);
            // 
            // btnChangeQnty
            // 
            this.btnChangeQnty.BackColor = Color.LightBlue;
            this.btnChangeQnty.FlatAppearance.BorderColor = Color.Lavender;
            this.btnChangeQnty.FlatStyle = FlatStyle.Flat;
            this.btnChangeQnty.Font = new Font("Neo Sans Arabic Bold", 8.999999F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(178)));
            this.btnChangeQnty.ForeColor = Color.DarkBlue;
            this.btnChangeQnty.Location = new Point(-3, 1);
            this.btnChangeQnty.Name = "btnChangeQnty";
            this.btnChangeQnty.Size = new Size(128, 24);
            this.btnChangeQnty.TabIndex = 22;
            this.btnChangeQnty.Text = "تغيير الكمية";
            this.btnChangeQnty.UseVisualStyleBackColor = false;
            this.btnChangeQnty.Click += new EventHandler(this.btnChangeQnty_Click);
            // 
            // btnTotal
            // 
            this.btnTotal.BackColor = Color.WhiteSmoke;
            this.btnTotal.FlatAppearance.BorderSize = 0;
            this.btnTotal.FlatAppearance.MouseDownBackColor = Color.WhiteSmoke;
            this.btnTotal.FlatAppearance.MouseOverBackColor = Color.WhiteSmoke;
            this.btnTotal.FlatStyle = FlatStyle.Flat;
            this.btnTotal.Font = new Font("Times New Roman", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnTotal.ForeColor = Color.DodgerBlue;
            this.btnTotal.Location = new Point(434, 1);
            this.btnTotal.Name = "btnTotal";
            this.btnTotal.Size = new Size(91, 24);
            this.btnTotal.TabIndex = 39;
            this.btnTotal.Text = "0.0";
            this.btnTotal.UseVisualStyleBackColor = false;
            this.btnTotal.Click += new EventHandler(this.btnTotal_Click);
            // 
            // lblTotal
            // 
            this.lblTotal.BackColor = Color.WhiteSmoke;
            this.lblTotal.FlatAppearance.BorderSize = 0;
            this.lblTotal.FlatAppearance.MouseDownBackColor = Color.WhiteSmoke;
            this.lblTotal.FlatAppearance.MouseOverBackColor = Color.WhiteSmoke;
            this.lblTotal.FlatStyle = FlatStyle.Flat;
            this.lblTotal.Font = new Font("Neo Sans Arabic Bold", 8.249999F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblTotal.ForeColor = SystemColors.ActiveCaptionText;
            this.lblTotal.Location = new Point(519, 1);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new Size(94, 24);
            this.lblTotal.TabIndex = 12;
            this.lblTotal.Text = "مجموع الفاتورة";
            this.lblTotal.UseVisualStyleBackColor = false;
            this.lblTotal.Click += new EventHandler(this.lblTotal_Click);
            // 
            // btnNetAmount
            // 
            this.btnNetAmount.BackColor = Color.WhiteSmoke;
            this.btnNetAmount.FlatAppearance.BorderSize = 0;
            this.btnNetAmount.FlatAppearance.MouseDownBackColor = Color.WhiteSmoke;
            this.btnNetAmount.FlatAppearance.MouseOverBackColor = Color.WhiteSmoke;
            this.btnNetAmount.FlatStyle = FlatStyle.Flat;
            this.btnNetAmount.Font = new Font("Neo Sans Arabic Bold", 15.75F, FontStyle.Bold);
            this.btnNetAmount.ForeColor = Color.Red;
            this.btnNetAmount.Location = new Point(434, 90);
            this.btnNetAmount.Name = "btnNetAmount";
            this.btnNetAmount.Size = new Size(91, 23);
            this.btnNetAmount.TabIndex = 42;
            this.btnNetAmount.Text = "0.0";
            this.btnNetAmount.UseVisualStyleBackColor = false;
            this.btnNetAmount.Click += new EventHandler(this.btnNetAmount_Click);
            // 
            // btnThree
            // 
            this.btnThree.BackColor = Color.LightBlue;
            this.btnThree.FlatAppearance.BorderColor = Color.Lavender;
            this.btnThree.FlatStyle = FlatStyle.Flat;
            this.btnThree.Font = new Font("Neo Sans Arabic Bold", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnThree.ForeColor = Color.DarkBlue;
            this.btnThree.Location = new Point(124, 24);
            this.btnThree.Name = "btnThree";
            this.btnThree.Size = new Size(65, 24);
            this.btnThree.TabIndex = 17;
            this.btnThree.Text = "3";
            this.btnThree.UseVisualStyleBackColor = false;
            this.btnThree.Click += new EventHandler(this.btnThree_Click);
            // 
            // btnItemsDis
            // 
            this.btnItemsDis.BackColor = Color.WhiteSmoke;
            this.btnItemsDis.FlatAppearance.BorderSize = 0;
            this.btnItemsDis.FlatAppearance.MouseDownBackColor = Color.WhiteSmoke;
            this.btnItemsDis.FlatAppearance.MouseOverBackColor = Color.WhiteSmoke;
            this.btnItemsDis.FlatStyle = FlatStyle.Flat;
            this.btnItemsDis.Font = new Font("Times New Roman", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnItemsDis.ForeColor = Color.DodgerBlue;
            this.btnItemsDis.Location = new Point(434, 47);
            this.btnItemsDis.Name = "btnItemsDis";
            this.btnItemsDis.Size = new Size(91, 23);
            this.btnItemsDis.TabIndex = 41;
            this.btnItemsDis.Text = "0.0";
            this.btnItemsDis.UseVisualStyleBackColor = false;
            this.btnItemsDis.Click += new EventHandler(this.btnItemsDis_Click);
            // 
            // txtChangeQnty
            // 
            this.txtChangeQnty.Font = new Font("Segoe UI Semibold", 9F, FontStyle.Bold);
            this.txtChangeQnty.Location = new Point(125, 1);
            this.txtChangeQnty.MaxLength = 7;
            this.txtChangeQnty.Name = "txtChangeQnty";
            this.txtChangeQnty.RightToLeft = RightToLeft.No;
            this.txtChangeQnty.Size = new Size(308, 23);
            this.txtChangeQnty.TabIndex = 32;
            this.txtChangeQnty.TextChanged += new EventHandler(this.txtChangeQnty_TextChanged);
            this.txtChangeQnty.Enter += new EventHandler(this.txtChangeQnty_Enter);
            this.txtChangeQnty.KeyDown += new KeyEventHandler(this.txtChangeQnty_KeyDown);
            this.txtChangeQnty.KeyPress += new KeyPressEventHandler(this.txtChangeQnty_KeyPress);
            this.txtChangeQnty.Leave += new EventHandler(this.txtChangeQnty_Leave);
            // 
            // btnBatchDis
            // 
            this.btnBatchDis.BackColor = Color.WhiteSmoke;
            this.btnBatchDis.FlatAppearance.BorderSize = 0;
            this.btnBatchDis.FlatAppearance.MouseDownBackColor = Color.WhiteSmoke;
            this.btnBatchDis.FlatAppearance.MouseOverBackColor = Color.WhiteSmoke;
            this.btnBatchDis.FlatStyle = FlatStyle.Flat;
            this.btnBatchDis.Font = new Font("Times New Roman", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnBatchDis.ForeColor = Color.DodgerBlue;
            this.btnBatchDis.Location = new Point(434, 24);
            this.btnBatchDis.Name = "btnBatchDis";
            this.btnBatchDis.Size = new Size(91, 24);
            this.btnBatchDis.TabIndex = 40;
            this.btnBatchDis.Text = "0.0";
            this.btnBatchDis.UseVisualStyleBackColor = false;
            this.btnBatchDis.Click += new EventHandler(this.btnBatchDis_Click);
            // 
            // btnOne
            // 
            this.btnOne.BackColor = Color.LightBlue;
            this.btnOne.BackgroundImageLayout = ImageLayout.Zoom;
            this.btnOne.FlatAppearance.BorderColor = Color.Lavender;
            this.btnOne.FlatStyle = FlatStyle.Flat;
            this.btnOne.Font = new Font("Neo Sans Arabic Bold", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnOne.ForeColor = Color.DarkBlue;
            this.btnOne.Location = new Point(-3, 24);
            this.btnOne.Name = "btnOne";
            this.btnOne.Size = new Size(65, 24);
            this.btnOne.TabIndex = 16;
            this.btnOne.Text = "1";
            this.btnOne.UseVisualStyleBackColor = false;
            this.btnOne.Click += new EventHandler(this.btnOne_Click);
            // 
            // btnSeven
            // 
            this.btnSeven.BackColor = Color.LightBlue;
            this.btnSeven.FlatAppearance.BorderColor = Color.Lavender;
            this.btnSeven.FlatStyle = FlatStyle.Flat;
            this.btnSeven.Font = new Font("Neo Sans Arabic Bold", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnSeven.ForeColor = Color.DarkBlue;
            this.btnSeven.Location = new Point(-3, 69);
            this.btnSeven.Name = "btnSeven";
            this.btnSeven.Size = new Size(65, 23);
            this.btnSeven.TabIndex = 24;
            this.btnSeven.Text = "7";
            this.btnSeven.UseVisualStyleBackColor = false;
            this.btnSeven.Click += new EventHandler(this.btnSeven_Click);
            // 
            // lblNet
            // 
            this.lblNet.BackColor = Color.WhiteSmoke;
            this.lblNet.FlatAppearance.BorderSize = 0;
            this.lblNet.FlatAppearance.MouseDownBackColor = Color.WhiteSmoke;
            this.lblNet.FlatAppearance.MouseOverBackColor = Color.WhiteSmoke;
            this.lblNet.FlatStyle = FlatStyle.Flat;
            this.lblNet.Font = new Font("Neo Sans Arabic Bold", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(178)));
            this.lblNet.ForeColor = Color.OrangeRed;
            this.lblNet.Location = new Point(519, 90);
            this.lblNet.Name = "lblNet";
            this.lblNet.Size = new Size(94, 23);
            this.lblNet.TabIndex = 38;
            this.lblNet.Text = "الصافي للدفع";
            this.lblNet.UseVisualStyleBackColor = false;
            this.lblNet.Click += new EventHandler(this.lblNet_Click);
            // 
            // btnFive
            // 
            this.btnFive.BackColor = Color.LightBlue;
            this.btnFive.FlatAppearance.BorderColor = Color.Lavender;
            this.btnFive.FlatStyle = FlatStyle.Flat;
            this.btnFive.Font = new Font("Neo Sans Arabic Bold", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnFive.ForeColor = Color.DarkBlue;
            this.btnFive.Location = new Point(61, 47);
            this.btnFive.Name = "btnFive";
            this.btnFive.Size = new Size(65, 23);
            this.btnFive.TabIndex = 19;
            this.btnFive.Text = "5";
            this.btnFive.UseVisualStyleBackColor = false;
            this.btnFive.Click += new EventHandler(this.btnFive_Click);
            // 
            // btnTwo
            // 
            this.btnTwo.BackColor = Color.LightBlue;
            this.btnTwo.BackgroundImageLayout = ImageLayout.Zoom;
            this.btnTwo.FlatAppearance.BorderColor = Color.Lavender;
            this.btnTwo.FlatStyle = FlatStyle.Flat;
            this.btnTwo.Font = new Font("Neo Sans Arabic Bold", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnTwo.ForeColor = Color.DarkBlue;
            this.btnTwo.Location = new Point(61, 24);
            this.btnTwo.Name = "btnTwo";
            this.btnTwo.Size = new Size(65, 24);
            this.btnTwo.TabIndex = 15;
            this.btnTwo.Text = "2";
            this.btnTwo.UseVisualStyleBackColor = false;
            this.btnTwo.Click += new EventHandler(this.btnTwo_Click);
            // 
            // btnZero
            // 
            this.btnZero.BackColor = Color.LightBlue;
            this.btnZero.FlatAppearance.BorderColor = Color.Lavender;
            this.btnZero.FlatStyle = FlatStyle.Flat;
            this.btnZero.Font = new Font("Neo Sans Arabic Bold", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnZero.ForeColor = Color.DarkBlue;
            this.btnZero.Location = new Point(61, 90);
            this.btnZero.Name = "btnZero";
            this.btnZero.Size = new Size(65, 23);
            this.btnZero.TabIndex = 27;
            this.btnZero.Text = "0";
            this.btnZero.UseVisualStyleBackColor = false;
            this.btnZero.Click += new EventHandler(this.btnZero_Click);
            // 
            // lblBatchDis
            // 
            this.lblBatchDis.BackColor = Color.WhiteSmoke;
            this.lblBatchDis.FlatAppearance.BorderSize = 0;
            this.lblBatchDis.FlatAppearance.MouseDownBackColor = Color.WhiteSmoke;
            this.lblBatchDis.FlatAppearance.MouseOverBackColor = Color.WhiteSmoke;
            this.lblBatchDis.FlatStyle = FlatStyle.Flat;
            this.lblBatchDis.Font = new Font("Neo Sans Arabic Bold", 8.249999F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblBatchDis.ForeColor = SystemColors.ActiveCaptionText;
            this.lblBatchDis.Location = new Point(519, 24);
            this.lblBatchDis.Name = "lblBatchDis";
            this.lblBatchDis.Size = new Size(94, 24);
            this.lblBatchDis.TabIndex = 36;
            this.lblBatchDis.Text = "خصم الفاتورة";
            this.lblBatchDis.UseVisualStyleBackColor = false;
            this.lblBatchDis.Click += new EventHandler(this.lblBatchDis_Click);
            // 
            // btnNine
            // 
            this.btnNine.BackColor = Color.LightBlue;
            this.btnNine.FlatAppearance.BorderColor = Color.Lavender;
            this.btnNine.FlatStyle = FlatStyle.Flat;
            this.btnNine.Font = new Font("Neo Sans Arabic Bold", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnNine.ForeColor = Color.DarkBlue;
            this.btnNine.Location = new Point(124, 69);
            this.btnNine.Name = "btnNine";
            this.btnNine.Size = new Size(65, 23);
            this.btnNine.TabIndex = 25;
            this.btnNine.Text = "9";
            this.btnNine.UseVisualStyleBackColor = false;
            this.btnNine.Click += new EventHandler(this.btnNine_Click);
            // 
            // btnEight
            // 
            this.btnEight.BackColor = Color.LightBlue;
            this.btnEight.FlatAppearance.BorderColor = Color.Lavender;
            this.btnEight.FlatStyle = FlatStyle.Flat;
            this.btnEight.Font = new Font("Neo Sans Arabic Bold", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnEight.ForeColor = Color.DarkBlue;
            this.btnEight.Location = new Point(61, 69);
            this.btnEight.Name = "btnEight";
            this.btnEight.Size = new Size(65, 23);
            this.btnEight.TabIndex = 23;
            this.btnEight.Text = "8";
            this.btnEight.UseVisualStyleBackColor = false;
            this.btnEight.Click += new EventHandler(this.btnEight_Click);
            // 
            // lblItemsDis
            // 
            this.lblItemsDis.BackColor = Color.WhiteSmoke;
            this.lblItemsDis.FlatAppearance.BorderSize = 0;
            this.lblItemsDis.FlatAppearance.MouseDownBackColor = Color.WhiteSmoke;
            this.lblItemsDis.FlatAppearance.MouseOverBackColor = Color.WhiteSmoke;
            this.lblItemsDis.FlatStyle = FlatStyle.Flat;
            this.lblItemsDis.Font = new Font("Neo Sans Arabic Bold", 8.249999F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblItemsDis.ForeColor = SystemColors.ActiveCaptionText;
            this.lblItemsDis.Location = new Point(519, 47);
            this.lblItemsDis.Name = "lblItemsDis";
            this.lblItemsDis.Size = new Size(94, 23);
            this.lblItemsDis.TabIndex = 37;
            this.lblItemsDis.Text = "خصم الأصناف";
            this.lblItemsDis.UseVisualStyleBackColor = false;
            this.lblItemsDis.Click += new EventHandler(this.lblItemsDis_Click);
            // 
            // gridData
            // 
            this.gridData.AllowUserToAddRows = false;
            this.gridData.AllowUserToDeleteRows = false;
            this.gridData.AllowUserToOrderColumns = true;
            this.gridData.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Font = new Font("Times New Roman", 8.25F);
            this.gridData.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.gridData.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.gridData.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.gridData.BackgroundColor = SystemColors.ButtonFace;
            this.gridData.BorderStyle = BorderStyle.None;
            this.gridData.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            this.gridData.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.gridData.ColumnHeadersHeight = 8;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.Window;
            dataGridViewCellStyle3.Font = new Font("Tahoma", 8F);
            dataGridViewCellStyle3.ForeColor = SystemColors.ButtonHighlight;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.ControlLightLight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.WindowText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.False;
            this.gridData.DefaultCellStyle = dataGridViewCellStyle3;
            this.gridData.Dock = DockStyle.Top;
            this.gridData.GridColor = Color.SkyBlue;
            this.gridData.Location = new Point(0, 0);
            this.gridData.MultiSelect = false;
            this.gridData.Name = "gridData";
            this.gridData.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = SystemColors.Control;
            dataGridViewCellStyle4.Font = new Font("Times New Roman", 12F);
            dataGridViewCellStyle4.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = SystemColors.HighlightText;
            dataGridViewCellStyle4.SelectionForeColor = SystemColors.WindowText;
            dataGridViewCellStyle4.WrapMode = DataGridViewTriState.True;
            this.gridData.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.gridData.RowHeadersVisible = false;
            this.gridData.RowHeadersWidth = 15;
            this.gridData.RowTemplate.DefaultCellStyle.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.gridData.RowTemplate.DefaultCellStyle.SelectionBackColor = Color.White;
            this.gridData.RowTemplate.DefaultCellStyle.SelectionForeColor = Color.Black;
            this.gridData.RowTemplate.Height = 40;
            this.gridData.RowTemplate.Resizable = DataGridViewTriState.True;
            this.gridData.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.gridData.Size = new Size(613, 237);
            this.gridData.TabIndex = 20;
            this.gridData.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.gridData_CellBeginEdit);
            this.gridData.CellClick += new DataGridViewCellEventHandler(this.gridData_CellClick);
            this.gridData.CellContentClick += new DataGridViewCellEventHandler(this.gridData_CellContentClick);
            this.gridData.CellEndEdit += new DataGridViewCellEventHandler(this.gridData_CellEndEdit);
            this.gridData.CellEnter += new DataGridViewCellEventHandler(this.gridData_CellEnter);
            this.gridData.CellFormatting += new DataGridViewCellFormattingEventHandler(this.gridData_CellFormatting);
            this.gridData.CellLeave += new DataGridViewCellEventHandler(this.gridData_CellLeave);
            this.gridData.CellMouseLeave += new DataGridViewCellEventHandler(this.gridData_CellMouseLeave);
            this.gridData.CellValidated += new DataGridViewCellEventHandler(this.gridData_CellValidated);
            this.gridData.CellValidating += new DataGridViewCellValidatingEventHandler(this.gridData_CellValidating);
            this.gridData.CellValueChanged += new DataGridViewCellEventHandler(this.gridData_CellValueChanged);
            this.gridData.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this.gridData_EditingControlShowing_1);
            this.gridData.RowValidated += new DataGridViewCellEventHandler(this.gridData_RowValidated);
            this.gridData.SelectionChanged += new EventHandler(this.gridData_SelectionChanged);
            this.gridData.Click += new EventHandler(this.gridData_Click);
            this.gridData.DoubleClick += new EventHandler(this.gridData_DoubleClick);
            this.gridData.KeyDown += new KeyEventHandler(this.gridData_KeyDown);
            this.gridData.KeyPress += new KeyPressEventHandler(this.gridData_KeyPress);
            this.gridData.KeyUp += new KeyEventHandler(this.gridData_KeyUp);
            this.gridData.Layout += new LayoutEventHandler(this.gridData_Layout);
            this.gridData.MouseDown += new MouseEventHandler(this.gridData_MouseDown);
            this.gridData.MouseUp += new MouseEventHandler(this.gridData_MouseUp);
            // 
            // btnSerial
            // 
            this.btnSerial.AccessibleRole = AccessibleRole.None;
            this.btnSerial.BackColor = Color.LightBlue;
            this.btnSerial.FlatAppearance.BorderColor = Color.Lavender;
            this.btnSerial.FlatAppearance.BorderSize = 0;
            this.btnSerial.FlatStyle = FlatStyle.Flat;
            this.btnSerial.Font = new Font("Neo Sans Arabic Bold", 8.249999F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(178)));
            this.btnSerial.ForeColor = Color.DarkBlue;
            this.btnSerial.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnSerial.Location = new Point(293, 1);
            this.btnSerial.Name = "btnSerial";
            this.btnSerial.Size = new Size(149, 22);
            this.btnSerial.TabIndex = 3;
            this.btnSerial.Text = "رقم الوردية";
            this.btnSerial.UseVisualStyleBackColor = false;
            this.btnSerial.Click += new EventHandler(this.btnSerial_Click);
            // 
            // btnTransType
            // 
            this.btnTransType.AccessibleRole = AccessibleRole.None;
            this.btnTransType.BackColor = Color.LightBlue;
            this.btnTransType.FlatAppearance.BorderColor = Color.Lavender;
            this.btnTransType.FlatAppearance.BorderSize = 0;
            this.btnTransType.FlatStyle = FlatStyle.Flat;
            this.btnTransType.Font = new Font("Neo Sans Arabic Bold", 8.249999F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(178)));
            this.btnTransType.ForeColor = Color.DarkBlue;
            this.btnTransType.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnTransType.Location = new Point(293, 24);
            this.btnTransType.Name = "btnTransType";
            this.btnTransType.Size = new Size(149, 22);
            this.btnTransType.TabIndex = 4;
            this.btnTransType.Text = "نوع الحركة";
            this.btnTransType.UseVisualStyleBackColor = false;
            this.btnTransType.Click += new EventHandler(this.btnTransType_Click);
            // 
            // btnBatch
            // 
            this.btnBatch.AccessibleRole = AccessibleRole.None;
            this.btnBatch.BackColor = Color.LightBlue;
            this.btnBatch.FlatAppearance.BorderColor = Color.Lavender;
            this.btnBatch.FlatAppearance.BorderSize = 0;
            this.btnBatch.FlatStyle = FlatStyle.Flat;
            this.btnBatch.Font = new Font("Neo Sans Arabic Bold", 8.249999F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(178)));
            this.btnBatch.ForeColor = Color.DarkBlue;
            this.btnBatch.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnBatch.Location = new Point(178, 1);
            this.btnBatch.Name = "btnBatch";
            this.btnBatch.Size = new Size(149, 22);
            this.btnBatch.TabIndex = 5;
            this.btnBatch.Text = "رقم الفاتورة";
            this.btnBatch.UseVisualStyleBackColor = false;
            this.btnBatch.Click += new EventHandler(this.btnBatch_Click);
            // 
            // btnNetForPaylbl
            // 
            this.btnNetForPaylbl.FlatAppearance.BorderSize = 0;
            this.btnNetForPaylbl.FlatStyle = FlatStyle.Flat;
            this.btnNetForPaylbl.Font = new Font("Neo Sans Arabic Bold", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(178)));
            this.btnNetForPaylbl.ForeColor = Color.DarkBlue;
            this.btnNetForPaylbl.Location = new Point(1, -3);
            this.btnNetForPaylbl.Name = "btnNetForPaylbl";
            this.btnNetForPaylbl.Size = new Size(145, 26);
            this.btnNetForPaylbl.TabIndex = 7;
            this.btnNetForPaylbl.Text = "الصافي للدفع";
            this.btnNetForPaylbl.UseVisualStyleBackColor = true;
            this.btnNetForPaylbl.Click += new EventHandler(this.btnNetForPaylbl_Click);
            // 
            // btnDate
            // 
            this.btnDate.AccessibleRole = AccessibleRole.None;
            this.btnDate.BackColor = Color.LightBlue;
            this.btnDate.FlatAppearance.BorderColor = Color.Lavender;
            this.btnDate.FlatAppearance.BorderSize = 0;
            this.btnDate.FlatStyle = FlatStyle.Flat;
            this.btnDate.Font = new Font("Neo Sans Arabic Bold", 8.249999F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(178)));
            this.btnDate.ForeColor = Color.DarkBlue;
            this.btnDate.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnDate.Location = new Point(178, 24);
            this.btnDate.Name = "btnDate";
            this.btnDate.Size = new Size(149, 22);
            this.btnDate.TabIndex = 6;
            this.btnDate.Text = "التاريخ";
            this.btnDate.UseVisualStyleBackColor = false;
            this.btnDate.Click += new EventHandler(this.btnDate_Click);
            this.btnDate.Paint += new PaintEventHandler(this.btnDate_Paint);
            // 
            // panel3
            // 
            this.panel3.BackColor = Color.LightBlue;
            this.panel3.Controls.Add(this.btnBatch);
            this.panel3.Controls.Add(this.btnNet);
            this.panel3.Controls.Add(this.panel4);
            this.panel3.Controls.Add(this.btnSerial);
            this.panel3.Controls.Add(this.btnNetForPaylbl);
            this.panel3.Controls.Add(this.btnDate);
            this.panel3.Controls.Add(this.btnTransType);
            this.panel3.Dock = DockStyle.Top;
            this.panel3.Location = new Point(0, 52);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(925, 49);
            this.panel3.TabIndex = 12;
            // 
            // btnNet
            // 
            this.btnNet.FlatAppearance.BorderSize = 0;
            this.btnNet.FlatStyle = FlatStyle.Flat;
            this.btnNet.Font = new Font("Neo Sans Arabic Bold", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnNet.ForeColor = Color.Red;
            this.btnNet.Location = new Point(1, 23);
            this.btnNet.Name = "btnNet";
            this.btnNet.Size = new Size(145, 24);
            this.btnNet.TabIndex = 11;
            this.btnNet.Text = "0.0";
            this.btnNet.UseVisualStyleBackColor = true;
            this.btnNet.Click += new EventHandler(this.btnNet_Click);
            // 
            // panel4
            // 
            this.panel4.BorderStyle = BorderStyle.FixedSingle;
            this.panel4.Controls.Add(this.btnSearch);
            this.panel4.Location = new Point(440, -2);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(487, 49);
            this.panel4.TabIndex = 10;
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.BackColor = SystemColors.ActiveCaption;
            this.contextMenuStrip2.Font = new Font("Neo Sans Arabic", 10.25F, FontStyle.Bold);
            this.contextMenuStrip2.ImageScalingSize = new Size(16, 25);
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.contextMenuStrip2.RightToLeft = RightToLeft.Yes;
            this.contextMenuStrip2.Size = new Size(61, 4);
            this.contextMenuStrip2.ItemClicked += new ToolStripItemClickedEventHandler(this.contextMenuStrip2_ItemClicked);
            // 
            // toolTip1
            // 
            this.toolTip1.IsBalloon = true;
            this.toolTip1.ToolTipTitle = "قائمة إختصارات البرنامج";
            // 
            // btnSearch
            // 
            this.btnSearch.AccessibleRole = AccessibleRole.None;
            this.btnSearch.BackColor = Color.LightBlue;
            this.btnSearch.FlatAppearance.BorderColor = Color.Lavender;
            this.btnSearch.FlatAppearance.BorderSize = 0;
            this.btnSearch.FlatAppearance.MouseDownBackColor = Color.LightBlue;
            this.btnSearch.FlatAppearance.MouseOverBackColor = Color.LightBlue;
            this.btnSearch.FlatStyle = FlatStyle.Flat;
            this.btnSearch.Font = new Font("Neo Sans Arabic Bold", 8.249999F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(178)));
            this.btnSearch.ForeColor = Color.DarkBlue;
            this.btnSearch.Image = CashierDLL.Properties.Resources.zoom_lens;
            this.btnSearch.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnSearch.Location = new Point(466, 29);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new Size(17, 18);
            this.btnSearch.TabIndex = 12;
            this.btnSearch.UseVisualStyleBackColor = false;
            this.btnSearch.Click += new EventHandler(this.btnSearch_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.BackColor = Color.LightBlue;
            this.btnRefresh.FlatAppearance.BorderSize = 0;
            this.btnRefresh.FlatStyle = FlatStyle.Flat;
            this.btnRefresh.Font = new Font("Neo Sans Arabic", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnRefresh.ForeColor = Color.DarkBlue;
            this.btnRefresh.Image = CashierDLL.Properties.Resources.invert;
            this.btnRefresh.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnRefresh.Location = new Point(191, 404);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new Size(123, 16);
            this.btnRefresh.TabIndex = 49;
            this.btnRefresh.Text = "تحديث البيانات";
            this.btnRefresh.TextAlign = ContentAlignment.MiddleRight;
            this.btnRefresh.UseVisualStyleBackColor = false;
            this.btnRefresh.Click += new EventHandler(this.btnRefresh_Click);
            // 
            // btnMaximize
            // 
            this.btnMaximize.BackColor = Color.LightBlue;
            this.btnMaximize.FlatAppearance.BorderSize = 0;
            this.btnMaximize.FlatStyle = FlatStyle.Flat;
            this.btnMaximize.Font = new Font("Neo Sans Arabic", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnMaximize.ForeColor = Color.DarkBlue;
            this.btnMaximize.Image = CashierDLL.Properties.Resources.Right_arrow;
            this.btnMaximize.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnMaximize.Location = new Point(127, 404);
            this.btnMaximize.Name = "btnMaximize";
            this.btnMaximize.Size = new Size(65, 16);
            this.btnMaximize.TabIndex = 22;
            this.btnMaximize.Text = "توسيع";
            this.btnMaximize.TextAlign = ContentAlignment.MiddleRight;
            this.btnMaximize.UseVisualStyleBackColor = false;
            this.btnMaximize.Click += new EventHandler(this.button1_Click_2);
            // 
            // btnNotifications
            // 
            this.btnNotifications.BackColor = Color.LightBlue;
            this.btnNotifications.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnNotifications.FlatAppearance.BorderColor = Color.Lavender;
            this.btnNotifications.FlatStyle = FlatStyle.Flat;
            this.btnNotifications.Font = new Font("Neo Sans Arabic", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnNotifications.ForeColor = Color.DarkBlue;
            this.btnNotifications.Image = CashierDLL.Properties.Resources.notepad;
            this.btnNotifications.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnNotifications.Location = new Point(64, 404);
            this.btnNotifications.Name = "btnNotifications";
            this.btnNotifications.Size = new Size(65, 16);
            this.btnNotifications.TabIndex = 48;
            this.btnNotifications.Text = "ملاحظات";
            this.btnNotifications.TextAlign = ContentAlignment.MiddleRight;
            this.btnNotifications.UseVisualStyleBackColor = false;
            this.btnNotifications.Click += new EventHandler(this.button1_Click_1);
            // 
            // btnShortcuts
            // 
            this.btnShortcuts.BackColor = Color.LightBlue;
            this.btnShortcuts.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnShortcuts.FlatAppearance.BorderColor = Color.Lavender;
            this.btnShortcuts.FlatStyle = FlatStyle.Flat;
            this.btnShortcuts.Font = new Font("Neo Sans Arabic", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnShortcuts.ForeColor = Color.DarkBlue;
            this.btnShortcuts.Image = CashierDLL.Properties.Resources.keyboard_shortcut;
            this.btnShortcuts.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnShortcuts.Location = new Point(0, 404);
            this.btnShortcuts.Name = "btnShortcuts";
            this.btnShortcuts.Size = new Size(65, 16);
            this.btnShortcuts.TabIndex = 47;
            this.btnShortcuts.Text = "الاختصارات";
            this.btnShortcuts.TextAlign = ContentAlignment.MiddleRight;
            this.btnShortcuts.UseVisualStyleBackColor = false;
            this.btnShortcuts.Click += new EventHandler(this.btnShortcuts_Click);
            this.btnShortcuts.MouseHover += new EventHandler(this.btnShortcuts_MouseHover);
            // 
            // btnColapse
            // 
            this.btnColapse.BackColor = Color.LightBlue;
            this.btnColapse.FlatAppearance.BorderColor = Color.MidnightBlue;
            this.btnColapse.FlatAppearance.BorderSize = 2;
            this.btnColapse.FlatAppearance.MouseDownBackColor = Color.FromArgb(128, 128, 255);
            this.btnColapse.FlatAppearance.MouseOverBackColor = Color.FromArgb(128, 128, 255);
            this.btnColapse.Font = new Font("Neo Sans Arabic Bold", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnColapse.ForeColor = Color.DarkBlue;
            this.btnColapse.Image = CashierDLL.Properties.Resources.Download;
            this.btnColapse.ImageAlign = ContentAlignment.BottomCenter;
            this.btnColapse.Location = new Point(274, 227);
            this.btnColapse.Name = "btnColapse";
            this.btnColapse.Size = new Size(74, 11);
            this.btnColapse.TabIndex = 51;
            this.btnColapse.TextImageRelation = TextImageRelation.TextBeforeImage;
            this.btnColapse.UseVisualStyleBackColor = false;
            this.btnColapse.Click += new EventHandler(this.btnColapse_Click);
            // 
            // button27
            // 
            this.button27.BackColor = Color.LightBlue;
            this.button27.FlatAppearance.BorderColor = Color.Lavender;
            this.button27.FlatStyle = FlatStyle.Flat;
            this.button27.Font = new Font("Neo Sans Arabic Bold", 9.75F, FontStyle.Bold);
            this.button27.ForeColor = Color.DarkBlue;
            this.button27.Image = CashierDLL.Properties.Resources.menu_white;
            this.button27.ImageAlign = ContentAlignment.MiddleLeft;
            this.button27.Location = new Point(310, 90);
            this.button27.Name = "button27";
            this.button27.Size = new Size(123, 23);
            this.button27.TabIndex = 30;
            this.button27.Text = "لوحة المفاتيح";
            this.button27.TextAlign = ContentAlignment.MiddleRight;
            this.button27.UseVisualStyleBackColor = false;
            this.button27.Click += new EventHandler(this.button27_Click);
            // 
            // btnBatchSearch
            // 
            this.btnBatchSearch.BackColor = Color.LightBlue;
            this.btnBatchSearch.FlatAppearance.BorderColor = Color.Lavender;
            this.btnBatchSearch.FlatStyle = FlatStyle.Flat;
            this.btnBatchSearch.Font = new Font("Neo Sans Arabic Bold", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnBatchSearch.ForeColor = Color.DarkBlue;
            this.btnBatchSearch.Image = CashierDLL.Properties.Resources.customers;
            this.btnBatchSearch.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnBatchSearch.Location = new Point(310, 69);
            this.btnBatchSearch.Name = "btnBatchSearch";
            this.btnBatchSearch.Size = new Size(123, 23);
            this.btnBatchSearch.TabIndex = 48;
            this.btnBatchSearch.Text = "بحث عن فاتورة";
            this.btnBatchSearch.TextAlign = ContentAlignment.MiddleRight;
            this.btnBatchSearch.UseVisualStyleBackColor = false;
            this.btnBatchSearch.Click += new EventHandler(this.btnBatchSearch_Click);
            // 
            // btnSalesman
            // 
            this.btnSalesman.BackColor = Color.LightBlue;
            this.btnSalesman.FlatAppearance.BorderColor = Color.Lavender;
            this.btnSalesman.FlatStyle = FlatStyle.Flat;
            this.btnSalesman.Font = new Font("Neo Sans Arabic Bold", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnSalesman.ForeColor = Color.DarkBlue;
            this.btnSalesman.Image = CashierDLL.Properties.Resources.customers;
            this.btnSalesman.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnSalesman.Location = new Point(310, 47);
            this.btnSalesman.Name = "btnSalesman";
            this.btnSalesman.Size = new Size(123, 23);
            this.btnSalesman.TabIndex = 47;
            this.btnSalesman.Text = "اختيار مندوب";
            this.btnSalesman.TextAlign = ContentAlignment.MiddleRight;
            this.btnSalesman.UseVisualStyleBackColor = false;
            this.btnSalesman.Click += new EventHandler(this.btnSalesman_Click);
            // 
            // btnCustomer
            // 
            this.btnCustomer.BackColor = Color.LightBlue;
            this.btnCustomer.FlatAppearance.BorderColor = Color.Lavender;
            this.btnCustomer.FlatStyle = FlatStyle.Flat;
            this.btnCustomer.Font = new Font("Neo Sans Arabic Bold", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnCustomer.ForeColor = Color.DarkBlue;
            this.btnCustomer.Image = CashierDLL.Properties.Resources.customers;
            this.btnCustomer.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnCustomer.Location = new Point(310, 24);
            this.btnCustomer.Name = "btnCustomer";
            this.btnCustomer.Size = new Size(123, 24);
            this.btnCustomer.TabIndex = 13;
            this.btnCustomer.Text = "اختيار زبون";
            this.btnCustomer.TextAlign = ContentAlignment.MiddleRight;
            this.btnCustomer.UseVisualStyleBackColor = false;
            this.btnCustomer.Click += new EventHandler(this.btnCustomer_Click);
            // 
            // btnDiscount
            // 
            this.btnDiscount.BackColor = Color.LightBlue;
            this.btnDiscount.FlatAppearance.BorderColor = Color.Lavender;
            this.btnDiscount.FlatStyle = FlatStyle.Flat;
            this.btnDiscount.Font = new Font("Neo Sans Arabic Bold", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnDiscount.ForeColor = Color.DarkBlue;
            this.btnDiscount.Image = CashierDLL.Properties.Resources.offer;
            this.btnDiscount.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnDiscount.Location = new Point(188, 47);
            this.btnDiscount.Name = "btnDiscount";
            this.btnDiscount.Size = new Size(123, 23);
            this.btnDiscount.TabIndex = 46;
            this.btnDiscount.Text = "الخصم &F5";
            this.btnDiscount.TextAlign = ContentAlignment.MiddleRight;
            this.btnDiscount.UseVisualStyleBackColor = false;
            this.btnDiscount.Click += new EventHandler(this.btnDiscount_Click);
            // 
            // btnPayment
            // 
            this.btnPayment.BackColor = Color.LightBlue;
            this.btnPayment.FlatAppearance.BorderColor = Color.Lavender;
            this.btnPayment.FlatStyle = FlatStyle.Flat;
            this.btnPayment.Font = new Font("Neo Sans Arabic Bold", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnPayment.ForeColor = Color.DarkBlue;
            this.btnPayment.Image = CashierDLL.Properties.Resources.pay_details;
            this.btnPayment.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnPayment.Location = new Point(188, 24);
            this.btnPayment.Name = "btnPayment";
            this.btnPayment.Size = new Size(123, 24);
            this.btnPayment.TabIndex = 14;
            this.btnPayment.Text = "تفاصيل الدفع & F8";
            this.btnPayment.TextAlign = ContentAlignment.MiddleRight;
            this.btnPayment.UseVisualStyleBackColor = false;
            this.btnPayment.Click += new EventHandler(this.btnPayment_Click);
            // 
            // btnBackSpace
            // 
            this.btnBackSpace.BackColor = Color.LightBlue;
            this.btnBackSpace.FlatAppearance.BorderColor = Color.Lavender;
            this.btnBackSpace.FlatStyle = FlatStyle.Flat;
            this.btnBackSpace.Font = new Font("Neo Sans Arabic Bold", 9.75F, FontStyle.Bold);
            this.btnBackSpace.ForeColor = Color.DarkBlue;
            this.btnBackSpace.Image = CashierDLL.Properties.Resources.temp_inv;
            this.btnBackSpace.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnBackSpace.Location = new Point(188, 90);
            this.btnBackSpace.Name = "btnBackSpace";
            this.btnBackSpace.Size = new Size(123, 23);
            this.btnBackSpace.TabIndex = 35;
            this.btnBackSpace.Text = "ملاحظات الفاتورة";
            this.btnBackSpace.TextAlign = ContentAlignment.MiddleRight;
            this.btnBackSpace.UseVisualStyleBackColor = false;
            this.btnBackSpace.Click += new EventHandler(this.btnBackSpace_Click);
            // 
            // btnCustody
            // 
            this.btnCustody.BackColor = Color.LightBlue;
            this.btnCustody.FlatAppearance.BorderColor = Color.Lavender;
            this.btnCustody.FlatStyle = FlatStyle.Flat;
            this.btnCustody.Font = new Font("Neo Sans Arabic Bold", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnCustody.ForeColor = Color.DarkBlue;
            this.btnCustody.Image = CashierDLL.Properties.Resources.custody_white;
            this.btnCustody.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnCustody.Location = new Point(188, 69);
            this.btnCustody.Name = "btnCustody";
            this.btnCustody.Size = new Size(123, 23);
            this.btnCustody.TabIndex = 34;
            this.btnCustody.Text = "تسليم عهدة";
            this.btnCustody.TextAlign = ContentAlignment.MiddleRight;
            this.btnCustody.UseVisualStyleBackColor = false;
            this.btnCustody.Click += new EventHandler(this.btnCustody_Click);
            // 
            // btnSearchFreezed
            // 
            this.btnSearchFreezed.BackColor = Color.RoyalBlue;
            this.btnSearchFreezed.Dock = DockStyle.Right;
            this.btnSearchFreezed.FlatAppearance.BorderSize = 0;
            this.btnSearchFreezed.FlatStyle = FlatStyle.Flat;
            this.btnSearchFreezed.Font = new Font("Neo Sans Arabic Bold", 8.249999F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(178)));
            this.btnSearchFreezed.ForeColor = SystemColors.ButtonFace;
            this.btnSearchFreezed.Image = CashierDLL.Properties.Resources.TempSearch;
            this.btnSearchFreezed.ImageAlign = ContentAlignment.TopCenter;
            this.btnSearchFreezed.Location = new Point(368, 0);
            this.btnSearchFreezed.Name = "btnSearchFreezed";
            this.btnSearchFreezed.Size = new Size(85, 52);
            this.btnSearchFreezed.TabIndex = 10;
            this.btnSearchFreezed.Text = "بحث المعلقة";
            this.btnSearchFreezed.TextAlign = ContentAlignment.BottomCenter;
            this.btnSearchFreezed.UseVisualStyleBackColor = false;
            this.btnSearchFreezed.Click += new EventHandler(this.btnSearchFreezed_Click);
            // 
            // btnPrevious
            // 
            this.btnPrevious.BackColor = Color.RoyalBlue;
            this.btnPrevious.Dock = DockStyle.Left;
            this.btnPrevious.FlatAppearance.BorderSize = 0;
            this.btnPrevious.FlatStyle = FlatStyle.Flat;
            this.btnPrevious.Font = new Font("Neo Sans Arabic Bold", 8.249999F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(178)));
            this.btnPrevious.ForeColor = SystemColors.ButtonFace;
            this.btnPrevious.Image = CashierDLL.Properties.Resources.Right_arrow;
            this.btnPrevious.ImageAlign = ContentAlignment.TopCenter;
            this.btnPrevious.Location = new Point(245, 0);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new Size(53, 52);
            this.btnPrevious.TabIndex = 9;
            this.btnPrevious.Text = "السابق";
            this.btnPrevious.TextAlign = ContentAlignment.BottomCenter;
            this.btnPrevious.UseVisualStyleBackColor = false;
            this.btnPrevious.Click += new EventHandler(this.btnPrevious_Click);
            // 
            // btnNext
            // 
            this.btnNext.BackColor = Color.RoyalBlue;
            this.btnNext.Dock = DockStyle.Left;
            this.btnNext.FlatAppearance.BorderSize = 0;
            this.btnNext.FlatStyle = FlatStyle.Flat;
            this.btnNext.Font = new Font("Neo Sans Arabic Bold", 8.249999F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(178)));
            this.btnNext.ForeColor = SystemColors.ButtonFace;
            this.btnNext.Image = CashierDLL.Properties.Resources.left_arrow;
            this.btnNext.ImageAlign = ContentAlignment.TopCenter;
            this.btnNext.Location = new Point(193, 0);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new Size(52, 52);
            this.btnNext.TabIndex = 8;
            this.btnNext.Text = "التالي";
            this.btnNext.TextAlign = ContentAlignment.BottomCenter;
            this.btnNext.UseVisualStyleBackColor = false;
            this.btnNext.Click += new EventHandler(this.btnNext_Click);
            // 
            // button7
            // 
            this.button7.BackColor = Color.RoyalBlue;
            this.button7.ContextMenuStrip = this.contextMenuStrip1;
            this.button7.Dock = DockStyle.Left;
            this.button7.FlatAppearance.BorderSize = 0;
            this.button7.FlatStyle = FlatStyle.Flat;
            this.button7.Font = new Font("Neo Sans Arabic Bold", 8.249999F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(178)));
            this.button7.ForeColor = SystemColors.ButtonFace;
            this.button7.Image = CashierDLL.Properties.Resources.menu_white;
            this.button7.ImageAlign = ContentAlignment.TopCenter;
            this.button7.Location = new Point(123, 0);
            this.button7.Name = "button7";
            this.button7.Size = new Size(70, 52);
            this.button7.TabIndex = 7;
            this.button7.Text = "المزيد";
            this.button7.TextAlign = ContentAlignment.BottomCenter;
            this.button7.UseVisualStyleBackColor = false;
            this.button7.Click += new EventHandler(this.button7_Click);
            // 
            // btnUser
            // 
            this.btnUser.BackColor = Color.RoyalBlue;
            this.btnUser.ContextMenuStrip = this.contextMenuStrip3;
            this.btnUser.Dock = DockStyle.Left;
            this.btnUser.FlatAppearance.BorderSize = 0;
            this.btnUser.FlatStyle = FlatStyle.Flat;
            this.btnUser.Font = new Font("Neo Sans Arabic Bold", 8.249999F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(178)));
            this.btnUser.ForeColor = SystemColors.ButtonFace;
            this.btnUser.Image = CashierDLL.Properties.Resources.profile_white;
            this.btnUser.ImageAlign = ContentAlignment.TopCenter;
            this.btnUser.Location = new Point(0, 0);
            this.btnUser.Name = "btnUser";
            this.btnUser.Size = new Size(123, 52);
            this.btnUser.TabIndex = 6;
            this.btnUser.Text = "المستخدم";
            this.btnUser.TextAlign = ContentAlignment.BottomCenter;
            this.btnUser.UseVisualStyleBackColor = false;
            this.btnUser.Click += new EventHandler(this.btnUser_Click);
            // 
            // btnFreeze
            // 
            this.btnFreeze.BackColor = Color.RoyalBlue;
            this.btnFreeze.Dock = DockStyle.Right;
            this.btnFreeze.FlatAppearance.BorderSize = 0;
            this.btnFreeze.FlatStyle = FlatStyle.Flat;
            this.btnFreeze.Font = new Font("Neo Sans Arabic Bold", 8.249999F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(178)));
            this.btnFreeze.ForeColor = SystemColors.ButtonFace;
            this.btnFreeze.Image = CashierDLL.Properties.Resources.temp_inv;
            this.btnFreeze.ImageAlign = ContentAlignment.TopCenter;
            this.btnFreeze.Location = new Point(453, 0);
            this.btnFreeze.Name = "btnFreeze";
            this.btnFreeze.Size = new Size(85, 52);
            this.btnFreeze.TabIndex = 5;
            this.btnFreeze.Text = "تعليق فاتورة";
            this.btnFreeze.TextAlign = ContentAlignment.BottomCenter;
            this.btnFreeze.UseVisualStyleBackColor = false;
            this.btnFreeze.Click += new EventHandler(this.btnFreeze_Click);
            // 
            // button4
            // 
            this.button4.BackColor = Color.RoyalBlue;
            this.button4.Dock = DockStyle.Right;
            this.button4.FlatAppearance.BorderSize = 0;
            this.button4.FlatStyle = FlatStyle.Flat;
            this.button4.Font = new Font("Neo Sans Arabic Bold", 8.249999F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(178)));
            this.button4.ForeColor = SystemColors.ButtonFace;
            this.button4.Image = CashierDLL.Properties.Resources.open_drawer;
            this.button4.ImageAlign = ContentAlignment.TopCenter;
            this.button4.Location = new Point(538, 0);
            this.button4.Name = "button4";
            this.button4.Size = new Size(76, 52);
            this.button4.TabIndex = 4;
            this.button4.Text = "فتح الدرج";
            this.button4.TextAlign = ContentAlignment.BottomCenter;
            this.button4.UseVisualStyleBackColor = false;
            this.button4.Click += new EventHandler(this.button4_Click);
            // 
            // btnSaveAndPrint
            // 
            this.btnSaveAndPrint.BackColor = Color.RoyalBlue;
            this.btnSaveAndPrint.Dock = DockStyle.Right;
            this.btnSaveAndPrint.FlatAppearance.BorderSize = 0;
            this.btnSaveAndPrint.FlatStyle = FlatStyle.Flat;
            this.btnSaveAndPrint.Font = new Font("Neo Sans Arabic Bold", 8.249999F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(178)));
            this.btnSaveAndPrint.ForeColor = SystemColors.ButtonFace;
            this.btnSaveAndPrint.Image = CashierDLL.Properties.Resources.save_print;
            this.btnSaveAndPrint.ImageAlign = ContentAlignment.TopCenter;
            this.btnSaveAndPrint.Location = new Point(614, 0);
            this.btnSaveAndPrint.Name = "btnSaveAndPrint";
            this.btnSaveAndPrint.Size = new Size(83, 52);
            this.btnSaveAndPrint.TabIndex = 3;
            this.btnSaveAndPrint.Text = "حفظ وطباعة";
            this.btnSaveAndPrint.TextAlign = ContentAlignment.BottomCenter;
            this.btnSaveAndPrint.UseVisualStyleBackColor = false;
            this.btnSaveAndPrint.Click += new EventHandler(this.btnSaveAndPrint_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.BackColor = Color.RoyalBlue;
            this.btnPrint.Dock = DockStyle.Right;
            this.btnPrint.FlatAppearance.BorderSize = 0;
            this.btnPrint.FlatStyle = FlatStyle.Flat;
            this.btnPrint.Font = new Font("Neo Sans Arabic Bold", 8.249999F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(178)));
            this.btnPrint.ForeColor = SystemColors.ButtonFace;
            this.btnPrint.Image = CashierDLL.Properties.Resources.printer_white;
            this.btnPrint.ImageAlign = ContentAlignment.TopCenter;
            this.btnPrint.Location = new Point(697, 0);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new Size(76, 52);
            this.btnPrint.TabIndex = 2;
            this.btnPrint.Text = "طباعة";
            this.btnPrint.TextAlign = ContentAlignment.BottomCenter;
            this.btnPrint.UseVisualStyleBackColor = false;
            this.btnPrint.Click += new EventHandler(this.btnPrint_Click);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = Color.RoyalBlue;
            this.btnSave.BackgroundImageLayout = ImageLayout.Zoom;
            this.btnSave.Dock = DockStyle.Right;
            this.btnSave.FlatAppearance.BorderSize = 0;
            this.btnSave.FlatStyle = FlatStyle.Flat;
            this.btnSave.Font = new Font("Neo Sans Arabic Bold", 8.249999F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(178)));
            this.btnSave.ForeColor = SystemColors.ButtonFace;
            this.btnSave.Image = CashierDLL.Properties.Resources.save_s;
            this.btnSave.ImageAlign = ContentAlignment.TopCenter;
            this.btnSave.Location = new Point(773, 0);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(76, 52);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "حفظ";
            this.btnSave.TextAlign = ContentAlignment.BottomCenter;
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // New
            // 
            this.New.BackColor = Color.RoyalBlue;
            this.New.Dock = DockStyle.Right;
            this.New.FlatAppearance.BorderSize = 0;
            this.New.FlatStyle = FlatStyle.Flat;
            this.New.Font = new Font("Neo Sans Arabic Bold", 8.249999F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(178)));
            this.New.ForeColor = SystemColors.ButtonFace;
            this.New.Image = CashierDLL.Properties.Resources.new_White;
            this.New.ImageAlign = ContentAlignment.TopCenter;
            this.New.Location = new Point(849, 0);
            this.New.Name = "New";
            this.New.Size = new Size(76, 52);
            this.New.TabIndex = 0;
            this.New.Text = "جديد";
            this.New.TextAlign = ContentAlignment.BottomCenter;
            this.New.UseVisualStyleBackColor = false;
            this.New.Click += new EventHandler(this.New_Click);
            // 
            // مردوداتToolStripMenuItem
            // 
            this.مردوداتToolStripMenuItem.AutoSize = false;
            this.مردوداتToolStripMenuItem.BackColor = Color.White;
            this.مردوداتToolStripMenuItem.Font = new Font("Neo Sans Arabic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.مردوداتToolStripMenuItem.Image = CashierDLL.Properties.Resources.product_return;
            this.مردوداتToolStripMenuItem.Name = "مردوداتToolStripMenuItem";
            this.مردوداتToolStripMenuItem.Size = new Size(180, 32);
            this.مردوداتToolStripMenuItem.Text = "مردودات";
            this.مردوداتToolStripMenuItem.Click += new EventHandler(this.مردوداتToolStripMenuItem_Click);
            // 
            // هداياToolStripMenuItem
            // 
            this.هداياToolStripMenuItem.AutoSize = false;
            this.هداياToolStripMenuItem.Font = new Font("Neo Sans Arabic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.هداياToolStripMenuItem.Image = CashierDLL.Properties.Resources.gift;
            this.هداياToolStripMenuItem.Name = "هداياToolStripMenuItem";
            this.هداياToolStripMenuItem.Size = new Size(180, 32);
            this.هداياToolStripMenuItem.Text = "هدايا";
            this.هداياToolStripMenuItem.Click += new EventHandler(this.هداياToolStripMenuItem_Click);
            // 
            // حذففاتورةToolStripMenuItem
            // 
            this.حذففاتورةToolStripMenuItem.AutoSize = false;
            this.حذففاتورةToolStripMenuItem.Font = new Font("Neo Sans Arabic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.حذففاتورةToolStripMenuItem.Image = CashierDLL.Properties.Resources.delete_voucher;
            this.حذففاتورةToolStripMenuItem.Name = "حذففاتورةToolStripMenuItem";
            this.حذففاتورةToolStripMenuItem.Size = new Size(180, 32);
            this.حذففاتورةToolStripMenuItem.Text = "حذف فاتورة";
            this.حذففاتورةToolStripMenuItem.Click += new EventHandler(this.حذففاتورةToolStripMenuItem_Click);
            // 
            // الكمياتالعشريةToolStripMenuItem
            // 
            this.الكمياتالعشريةToolStripMenuItem.AutoSize = false;
            this.الكمياتالعشريةToolStripMenuItem.Font = new Font("Neo Sans Arabic", 11.25F);
            this.الكمياتالعشريةToolStripMenuItem.Image = CashierDLL.Properties.Resources.copy;
            this.الكمياتالعشريةToolStripMenuItem.Name = "الكمياتالعشريةToolStripMenuItem";
            this.الكمياتالعشريةToolStripMenuItem.Size = new Size(180, 32);
            this.الكمياتالعشريةToolStripMenuItem.Text = "الكميات العشرية";
            this.الكمياتالعشريةToolStripMenuItem.Click += new EventHandler(this.الكمياتالعشريةToolStripMenuItem_Click);
            // 
            // كشفحسابToolStripMenuItem
            // 
            this.كشفحسابToolStripMenuItem.AutoSize = false;
            this.كشفحسابToolStripMenuItem.Font = new Font("Neo Sans Arabic", 11.25F);
            this.كشفحسابToolStripMenuItem.Image = CashierDLL.Properties.Resources.AccSheet;
            this.كشفحسابToolStripMenuItem.Name = "كشفحسابToolStripMenuItem";
            this.كشفحسابToolStripMenuItem.Size = new Size(180, 32);
            this.كشفحسابToolStripMenuItem.Text = "كشف حساب";
            this.كشفحسابToolStripMenuItem.Click += new EventHandler(this.كشفحسابToolStripMenuItem_Click);
            // 
            // سندقبضToolStripMenuItem
            // 
            this.سندقبضToolStripMenuItem.AutoSize = false;
            this.سندقبضToolStripMenuItem.Font = new Font("Neo Sans Arabic", 11.25F);
            this.سندقبضToolStripMenuItem.Image = CashierDLL.Properties.Resources.notepad;
            this.سندقبضToolStripMenuItem.Name = "سندقبضToolStripMenuItem";
            this.سندقبضToolStripMenuItem.Size = new Size(180, 32);
            this.سندقبضToolStripMenuItem.Text = "سند قبض";
            this.سندقبضToolStripMenuItem.Click += new EventHandler(this.سندقبضToolStripMenuItem_Click);
            // 
            // سندصرفToolStripMenuItem
            // 
            this.سندصرفToolStripMenuItem.AutoSize = false;
            this.سندصرفToolStripMenuItem.Font = new Font("Neo Sans Arabic", 11.25F);
            this.سندصرفToolStripMenuItem.Image = CashierDLL.Properties.Resources.options;
            this.سندصرفToolStripMenuItem.Name = "سندصرفToolStripMenuItem";
            this.سندصرفToolStripMenuItem.Size = new Size(180, 32);
            this.سندصرفToolStripMenuItem.Text = "سند صرف";
            this.سندصرفToolStripMenuItem.Click += new EventHandler(this.سندصرفToolStripMenuItem_Click);
            // 
            // تعريفصنفToolStripMenuItem
            // 
            this.تعريفصنفToolStripMenuItem.AutoSize = false;
            this.تعريفصنفToolStripMenuItem.Font = new Font("Neo Sans Arabic", 11.25F);
            this.تعريفصنفToolStripMenuItem.Image = CashierDLL.Properties.Resources.Newrec;
            this.تعريفصنفToolStripMenuItem.Name = "تعريفصنفToolStripMenuItem";
            this.تعريفصنفToolStripMenuItem.Size = new Size(180, 32);
            this.تعريفصنفToolStripMenuItem.Text = "تعريف صنف";
            this.تعريفصنفToolStripMenuItem.Click += new EventHandler(this.تعريفصنفToolStripMenuItem_Click);
            // 
            // تعريفزبونToolStripMenuItem
            // 
            this.تعريفزبونToolStripMenuItem.AutoSize = false;
            this.تعريفزبونToolStripMenuItem.Font = new Font("Neo Sans Arabic", 11.25F);
            this.تعريفزبونToolStripMenuItem.Image = CashierDLL.Properties.Resources.UserProfile;
            this.تعريفزبونToolStripMenuItem.Name = "تعريفزبونToolStripMenuItem";
            this.تعريفزبونToolStripMenuItem.Size = new Size(180, 32);
            this.تعريفزبونToolStripMenuItem.Text = "تعريف زبون";
            this.تعريفزبونToolStripMenuItem.Click += new EventHandler(this.تعريفزبونToolStripMenuItem_Click);
            // 
            // شاشةعرضالزبائنToolStripMenuItem
            // 
            this.شاشةعرضالزبائنToolStripMenuItem.Font = new Font("Neo Sans Arabic", 11.25F);
            this.شاشةعرضالزبائنToolStripMenuItem.Image = CashierDLL.Properties.Resources.Background3;
            this.شاشةعرضالزبائنToolStripMenuItem.Name = "شاشةعرضالزبائنToolStripMenuItem";
            this.شاشةعرضالزبائنToolStripMenuItem.Size = new Size(183, 22);
            this.شاشةعرضالزبائنToolStripMenuItem.Text = "شاشة عرض الزبائن";
            this.شاشةعرضالزبائنToolStripMenuItem.Click += new EventHandler(this.شاشةعرضالزبائنToolStripMenuItem_Click);
            // 
            // رصيدالصندوقToolStripMenuItem
            // 
            this.رصيدالصندوقToolStripMenuItem.Font = new Font("Neo Sans Arabic", 11.25F);
            this.رصيدالصندوقToolStripMenuItem.Image = CashierDLL.Properties.Resources.payment;
            this.رصيدالصندوقToolStripMenuItem.Name = "رصيدالصندوقToolStripMenuItem";
            this.رصيدالصندوقToolStripMenuItem.Size = new Size(183, 22);
            this.رصيدالصندوقToolStripMenuItem.Text = "رصيد الصندوق";
            this.رصيدالصندوقToolStripMenuItem.Click += new EventHandler(this.رصيدالصندوقToolStripMenuItem_Click);
            // 
            // استعلامالحركاتToolStripMenuItem
            // 
            this.استعلامالحركاتToolStripMenuItem.Font = new Font("Neo Sans Arabic", 11.25F);
            this.استعلامالحركاتToolStripMenuItem.Image = CashierDLL.Properties.Resources.notepad;
            this.استعلامالحركاتToolStripMenuItem.Name = "استعلامالحركاتToolStripMenuItem";
            this.استعلامالحركاتToolStripMenuItem.Size = new Size(183, 22);
            this.استعلامالحركاتToolStripMenuItem.Text = "استعلام الحركات";
            this.استعلامالحركاتToolStripMenuItem.Click += new EventHandler(this.استعلامالحركاتToolStripMenuItem_Click);
            // 
            // تسجيلالخروجToolStripMenuItem
            // 
            this.تسجيلالخروجToolStripMenuItem.AutoSize = false;
            this.تسجيلالخروجToolStripMenuItem.Font = new Font("Neo Sans Arabic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.تسجيلالخروجToolStripMenuItem.Image = CashierDLL.Properties.Resources.power_button_sign;
            this.تسجيلالخروجToolStripMenuItem.Name = "تسجيلالخروجToolStripMenuItem";
            this.تسجيلالخروجToolStripMenuItem.Size = new Size(180, 32);
            this.تسجيلالخروجToolStripMenuItem.Text = "تسجيل الخروج";
            this.تسجيلالخروجToolStripMenuItem.Click += new EventHandler(this.تسجيلالخروجToolStripMenuItem_Click);
            // 
            // تغييركلمةالمرورToolStripMenuItem
            // 
            this.تغييركلمةالمرورToolStripMenuItem.AutoSize = false;
            this.تغييركلمةالمرورToolStripMenuItem.Font = new Font("Neo Sans Arabic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.تغييركلمةالمرورToolStripMenuItem.Image = CashierDLL.Properties.Resources.password_change;
            this.تغييركلمةالمرورToolStripMenuItem.Name = "تغييركلمةالمرورToolStripMenuItem";
            this.تغييركلمةالمرورToolStripMenuItem.Size = new Size(180, 32);
            this.تغييركلمةالمرورToolStripMenuItem.Text = "تغيير كلمة المرور";
            this.تغييركلمةالمرورToolStripMenuItem.Click += new EventHandler(this.تغييركلمةالمرورToolStripMenuItem_Click);
            // 
            // frmCashier
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(925, 447);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.ForeColor = SystemColors.ButtonHighlight;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "frmCashier";
            this.RightToLeft = RightToLeft.Yes;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "الكاشير";
            this.Load += new EventHandler(this.frmCashier_Load);
            this.Shown += new EventHandler(this.frmCashier_Shown);
            this.SizeChanged += new EventHandler(this.frmCashier_SizeChanged);
            this.Click += new EventHandler(this.frmCashier_Click);
            this.KeyDown += new KeyEventHandler(this.frmCashier_KeyDown);
            this.MouseClick += new MouseEventHandler(this.frmCashier_MouseClick);
            this.MouseDoubleClick += new MouseEventHandler(this.frmCashier_MouseDoubleClick);
            this.MouseDown += new MouseEventHandler(this.frmCashier_MouseDown);
            this.MouseUp += new MouseEventHandler(this.frmCashier_MouseUp);
            this.Resize += new EventHandler(this.frmCashier_Resize);
            this.panel1.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.contextMenuStrip3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridData)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void New_Click(object sender, EventArgs e)
        {
            // New goes through the F1 key so that the form's key handling, enabled by KeyPreview,
            // performs it.
            SendKeys.Send("{F1}");
        }



    }
}
