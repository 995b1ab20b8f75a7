/*
 * Drives the campaign manager and the cashier forms end to end on a database that each test
 * creates in its own temporary folder, set through POS_DB_FOLDER. Fill and FillOn open it through
 * a static Open method found by reflection and run SQL on it; Rows and RowsOn read results back.
 * RunForm starts a form as the host would and drives it from Windows Forms timers: one answers
 * message boxes with Yes and keeps their texts, one per whenShown entry acts on and closes an
 * expected dialog, and one runs the test's action on the main form, then closes every form.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The campaign manager (005) and the cashier (007) on the POS database replacement: each test
    /// makes its own database in a temporary folder (POS_DB_FOLDER) with the rows it needs.
    /// </summary>
    public class PosDatabaseTests : IDisposable
    {
        /// <summary>
        /// Server and database name of the station's own database. FillOn and RowsOn take other
        /// names to reach a second, central database.
        /// </summary>
        private const string Server = "127.0.0.1";
        private const string Db = "pos";
        private readonly string folder;
        /// <summary>
        /// The text of every message box answered during the test, in order. Assertions and failure
        /// messages read it.
        /// </summary>
        private readonly List<string> messages = new List<string>();
        private readonly HashSet<string> seenNames = new HashSet<string>();
        // windows that the act opens modally: once one shows, its action runs and it is closed
        private readonly Dictionary<string, Action<Form>> whenShown = new Dictionary<string, Action<Form>>();
        /// <summary>
        /// An exception thrown by a whenShown action. RunForm rethrows it after the run when the
        /// main action did not fail.
        /// </summary>
        private Exception shownFailure;

        public PosDatabaseTests()
        {
            folder = Path.Combine(Path.GetTempPath(), "posdb-" + Guid.NewGuid().ToString("N"));
            // Setting the variable before any form opens points every database this test creates
            // or reads at the test's own folder.
            Environment.SetEnvironmentVariable("POS_DB_FOLDER", folder);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("POS_DB_FOLDER", null);
            // The cashier keeps server, database, customer, licensed modules and user in static
            // fields, which outlive the test instance. They are reset here so that one test's
            // login and settings do not carry over into the next.
            CashierDLL.frmCashier.ServerIP = CashierDLL.frmCashier.ServerDB = CashierDLL.frmCashier.CustomerCode = "";
            typeof(CashierDLL.Startup).Assembly.GetType("CashierDLL.Utility", true).GetField("Modules").SetValue(null, 0);
            typeof(CashierDLL.Startup).Assembly.GetType("CashierDLL.Utility", true).GetField("UserId").SetValue(null, -1);
            // An IOException while deleting the folder is ignored, so cleanup alone cannot fail a
            // test.
            try { Directory.Delete(folder, true); } catch (IOException) { }
        }

        // Rows every campaign test needs: two price classes, one store, two items (one with a
        // second unit reached by its barcode) and an earlier campaign.
        private static readonly string[] CampaignRows =
        {
            "insert into multifl (TypeFile, Pos, Names) values (81, 1, 'Retail'), (81, 2, 'Wholesale'), (52, 1, 'Main store')",
            "insert into stock (StockID, Name, \"Unit 1\", \"Unit 2\", SalePrice1, UPrice1, UPrice2, excludedDiscount) values " +
                "('00000101', 'Apple', 'Piece', 'Box', 2.5, 2.5, 24, 0), ('00000102', 'Pear', 'Piece', '', 3, 3, 0, 0)",
            "insert into units (Code, Barcode, Price, PelvalixUnit, Num) values ('00000101', '6290000000017', 24, 1, 1)",
            "insert into camptbl (id, Code, Name, StartDate, EndDate, TimeType, FromTime, ToTime, StopDate, StopTime, StopUserID, Type, PriceClass, Store, MaxCampaigns) " +
                "values (1, 'T0000004', 'Old', '2020-01-01', '2020-01-31', 0, '00:00:00', '23:59:59', '1990-01-01', '00:00:00', -1, 0, 1, 0, 0)",
            "insert into campitem values (1, 'T0000004', '00000102', 0, 3, 0, 10, 1, '', 0, '')",
        };

        [Fact]
        public void ManagerOpensWithNextCodeStoresAndPriceClasses()
        {
            // Type 81 rows feed the price-class list and type 52 rows the store list. The one
            // stored campaign, T0000004, decides the next code.
            Fill(CampaignRows);
            string code = null;
            string[] classes = null, stores = null;
            RunManager("", form =>
            {
                code = Get<TextBox>(form, "txtCampCode").Text;
                classes = Get<ComboBox>(form, "comboPriceClass").Items.Cast<object>().Select(o => o.ToString()).ToArray();
                stores = Get<ComboBox>(form, "comboStore").Items.Cast<object>().Select(o => o.ToString()).ToArray();
            });
            // The stored code T0000004 becomes T0000005 for the new campaign: the prefix and the
            // seven-digit zero padding are kept.
            Assert.Equal("T0000005", code);
            // Both lists begin with a fixed first entry, followed by the multifl names of their
            // type.
            Assert.Equal(new[] { "الكل", "Retail", "Wholesale" }, classes);
            Assert.Equal(new[] { "الكل", "Main store" }, stores);
        }

        [Fact]
        public void SaveNewCampaignWithItemsInBothGrids()
        {
            Fill(CampaignRows);
            int rowsLeft = 0;
            RunManager("", form =>
            {
                Get<TextBox>(form, "txtCampName").Text = "Summer";
                Get<RadioButton>(form, "radioButton2").Checked = true;
                Get<RadioButton>(form, "Cond1").Checked = true;
                // the rows as the item lookup leaves them (an item by code in the first grid, the
                // box unit of the same item in the second), each with a 20% discount
                PutItem(Get<DataGridView>(form, "gridData"), "00000101", "Apple", "Piece", 0, 2.5);
                PutItem(Get<DataGridView>(form, "gridData2"), "00000101", "Apple", "Box", 1, 24);
                // a second row in the first grid, its code typed in, taken off again with a click
                // on its delete cell (answered Yes); then a click on the first row
                DataGridView grid = Get<DataGridView>(form, "gridData");
                // Calls the grid's protected mouse handlers by reflection at the middle of a cell,
                // because a cell click comes from the grid's mouse handling, not from setting
                // CurrentCell.
                void Click(string column, int row)
                {
                    System.Drawing.Rectangle cell = grid.GetCellDisplayRectangle(grid.Columns[column].Index, row, false);
                    var mouse = new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0);
                    Call(grid, "OnMouseDown", mouse);
                    Call(grid, "OnMouseUp", mouse);
                }
                // Adds a row and types the short code 102 into it as an edit, so the row is filled
                // the way the lookup fills it, ready to be deleted.
                Get<Button>(form, "btnAddItem1").PerformClick();
                grid.Focus();
                grid.CurrentCell = grid["Code", 1];
                grid.BeginEdit(true);
                grid.EditingControl.Text = "102";
                grid.EndEdit();
                // The delete cell asks for confirmation, which RunForm's message-box timer answers
                // with Yes. The row is therefore removed and one row is left.
                Click("colDelete", 1);
                rowsLeft = grid.RowCount;
                Click("Name", 0);
                // The save has to write one header and one item line per grid: the first grid's
                // line with Type 0 and unit 0 at 2.5, and the second grid's with Type 1 and the
                // box unit at 24.
                Get<Button>(form, "btnSave").PerformClick();
            });
            var head = Rows("select Name, Type, StopDate from camptbl where Code = 'T0000005'");
            // If the save did not happen, the recorded message texts show why.
            Assert.True(head.Count == 1, "not saved: " + string.Join(" | ", messages));
            Assert.Equal("Summer", head[0][0]);
            var items = Rows("select ItemCode, Unit, OriginalUnitPrice, Type from campitem where CampaignCode = 'T0000005' order by Type");
            Assert.Equal(2, items.Count);
            // Assert.Equal on object arrays compares boxed values together with their types. Unit
            // 0 and Type 0 are therefore written as int and the prices as double, to match what
            // the reader returns.
            Assert.Equal(new object[] { "00000101", 0, 2.5, 0 }, items[0]);
            Assert.Equal(new object[] { "00000101", 1, 24.0, 1 }, items[1]);
            // The message shown after a successful save must be among the answered boxes.
            Assert.Contains("تمت العملية بنجاح", messages);
            Assert.Equal(1, rowsLeft);
        }

        [Fact]
        public void EnterItemsByCodeAndByBarcode()
        {
            Fill(CampaignRows);
            // typed into the Code cell of a grid's first row as a user does; the row's item after
            string[] TypeCode(DataGridView grid, string code)
            {
                // Focus, BeginEdit and EndEdit make the grid raise its edit events, which run the
                // lookup, just as typing by hand does.
                grid.Focus();
                grid.CurrentCell = grid["Code", 0];
                grid.BeginEdit(true);
                grid.EditingControl.Text = code;
                grid.EndEdit();
                DataGridViewRow row = grid.Rows[0];
                // Values are read back with the invariant culture, so 2.5 stays "2.5" whatever the
                // machine's culture is.
                return new[] { "Code", "Name", "Unit", "Price" }.Select(c => Convert.ToString(row.Cells[c].Value, System.Globalization.CultureInfo.InvariantCulture).Trim()).ToArray();
            }
            string[] byCode = null, byBarcode = null;
            RunManager("", form =>
            {
                byCode = TypeCode(Get<DataGridView>(form, "gridData"), "101");
                byBarcode = TypeCode(Get<DataGridView>(form, "gridData2"), "6290000000017");
            });
            // The short code 101 is padded to the eight-digit 00000101. The barcode finds the
            // units row and takes its unit, Box, and its price, 24, in place of the item's first
            // unit.
            Assert.Equal(new[] { "00000101", "Apple", "Piece", "2.5" }, byCode);
            Assert.Equal(new[] { "00000101", "Apple", "Box", "24" }, byBarcode);
        }

        [Fact]
        public void PickItemsWithF11OnTheFirstOfTwoRows()
        {
            Fill(CampaignRows);
            Fill("insert into stock (StockID, Name, \"Unit 1\", SalePrice1) values ('00000103', 'Plum', 'Piece', 4), ('00000104', 'Fig', 'Piece', 5)");
            // first only Apple, already in the grid; then Plum and Fig
            int picks = 0;
            // The action runs once per showing of the item search, and picks tells the two
            // showings apart.
            whenShown["frmSearchItems"] = search =>
            {
                string[] wanted = picks++ == 0 ? new[] { "Apple" } : new[] { "Plum", "Fig" };
                foreach (DataGridViewRow row in Get<DataGridView>(search, "gridItems").Rows)
                    row.Cells["Select"].Value = wanted.Contains(Convert.ToString(row.Cells["Name"].Value).Trim());
                Get<Button>(search, "btnOk").PerformClick();
            };
            string[] names = null;
            RunManager("", form =>
            {
                DataGridView grid = Get<DataGridView>(form, "gridData");
                PutItem(grid, "00000101", "Apple", "Piece", 0, 2.5);
                Get<Button>(form, "btnAddItem1").PerformClick();
                // The grid is bound to a DataTable, so the second row is filled through the table.
                var table = (System.Data.DataTable)grid.DataSource;
                table.Rows[1]["Code"] = "00000102";
                table.Rows[1]["Name"] = "Pear";
                grid.CurrentCell = grid["Code", 0];
                // F11 on the grid opens the item search modally inside this call. A shown timer
                // ticks during the dialog's message loop, ticks the wanted rows and presses OK.
                Call(form, "gridData_KeyDown", grid, new KeyEventArgs(Keys.F11));
                // RunForm's timer for this dialog removes the key when it acts and keeps the
                // action it captured at the start. Adding the key again, with any value, arms the
                // timer for the second showing.
                whenShown["frmSearchItems"] = null;
                grid.CurrentCell = grid["Code", 0];
                Call(form, "gridData_KeyDown", grid, new KeyEventArgs(Keys.F11));
                // Read through the table, in row order, after the second pick.
                names = table.Rows.Cast<System.Data.DataRow>().Select(r => Convert.ToString(r["Name"])).ToArray();
            });
            // Plum takes the current row, Fig a new one; Pear stays
            Assert.Equal(new[] { "Plum", "Pear", "Fig" }, names);
        }

        [Fact]
        public void OpenCampaignLoadsItBack()
        {
            Fill(CampaignRows);
            string name = null, item = null, unit = null;
            // Opening with a code loads that stored campaign instead of starting a new one.
            RunManager("T0000004", form =>
            {
                name = Get<TextBox>(form, "txtCampName").Text;
                DataGridView grid = Get<DataGridView>(form, "gridData");
                // FormattedValue gives the text the cell shows: here the name and unit of the
                // loaded line for item 00000102 with unit 0.
                item = grid.Rows[0].Cells["Name"].FormattedValue.ToString();
                unit = grid.Rows[0].Cells["Unit"].FormattedValue.ToString();
            });
            Assert.Equal("Old", name);
            Assert.Equal("Pear", item);
            Assert.Equal("Piece", unit);
        }

        [Fact]
        public void BrowsePreviousAndNextCampaign()
        {
            Fill(CampaignRows);
            // A second, older campaign gives Previous somewhere to go past T0000004.
            Fill("insert into camptbl (id, Code, Name, StartDate, EndDate, TimeType, FromTime, ToTime, StopDate, StopTime, StopUserID, Type, PriceClass, Store) " +
                 "values (2, 'T0000003', 'Older', '2019-01-01', '2019-01-31', 0, '00:00:00', '23:59:59', '1990-01-01', '00:00:00', -1, 0, 1, 0)");
            var seen = new List<string>();
            RunManager("", form =>
            {
                TextBox code = Get<TextBox>(form, "txtCampCode"), name = Get<TextBox>(form, "txtCampName");
                // Each press loads a campaign into the code and name boxes, which are read after
                // every press.
                Get<Button>(form, "btnPrevious").PerformClick();
                seen.Add(code.Text + " " + name.Text);
                Get<Button>(form, "btnPrevious").PerformClick();
                seen.Add(code.Text + " " + name.Text);
                Get<Button>(form, "btnNext").PerformClick();
                seen.Add(code.Text + " " + name.Text);
            });
            Assert.Equal(new[] { "T0000004 Old", "T0000003 Older", "T0000004 Old" }, seen);
        }

        [Fact]
        public void StopCampaign()
        {
            Fill(CampaignRows);
            RunManager("", form =>
            {
                // Previous loads T0000004 so that Stop acts on it; RunForm answers any
                // confirmation with Yes.
                Get<Button>(form, "btnPrevious").PerformClick();
                Get<Button>(form, "btnStop").PerformClick();
            });
            // The stop date comes back as a DateTime and must equal today's date.
            Assert.Equal(DateTime.Today, Rows("select StopDate from camptbl where Code = 'T0000004'")[0][0]);
        }

        [Fact]
        public void DeleteCampaign()
        {
            Fill(CampaignRows);
            // a campaign whose code holds the deleted one's code stays
            Fill("insert into camptbl (id, Code, Name, StopDate) values (2, '0T0000004', 'Other', '1990-01-01')",
                 "insert into campitem values (2, '0T0000004', '00000101', 0, 3, 0, 10, 1, '', 0, '')");
            RunManager("", form =>
            {
                Get<Button>(form, "btnPrevious").PerformClick();
                // btnGetWeight is the button that deletes the loaded campaign here, and its
                // confirmation is answered with Yes.
                Get<Button>(form, "btnGetWeight").PerformClick();
            });
            // T0000004 and its items are gone, while 0T0000004, whose code contains T0000004,
            // keeps its header and its item. The delete therefore matches the whole code.
            Assert.Empty(Rows("select * from camptbl where Code = 'T0000004'"));
            Assert.Empty(Rows("select * from campitem where CampaignCode = 'T0000004'"));
            Assert.Single(Rows("select * from camptbl where Code = '0T0000004'"));
            Assert.Single(Rows("select * from campitem where CampaignCode = '0T0000004'"));
        }

        // ---- the cashier (007) ----

        private const string Stations = "[{\"Pos\":1,\"Dungle\":0,\"Name\":\"POS 1\",\"DataPath\":\"data\",\"DataBase\":\"" + Db +
            "\",\"ServerName\":\"" + Server + "\",\"User1\":1,\"User2\":0,\"ComputerName\":\"\"}]";

        // A cashier (password "secret"), the station and the cashier currency.
        private static readonly string[] CashierRows =
        {
            "insert into pusers (ID, Code, Name, Password) values (1, 'U1', 'ali', '" + CashierDLL_Password("secret") + "')",
            "insert into posstat (POS, Name, Store, PriceClass, MaxDiscount, MaxPayment, PrintCount, Printer) values (1, 'POS 1', 1, 0, 100, 100000, 1, 0)",
            "insert into currency (Curr, Name, Pos) values ('JD', 'Dinar', 1)",
            "insert into rates (Currency, Date, Rate) values ('JD', '2020-01-01', 1)",
        };

        [Fact]
        public void SellAnItemForCashSavesTheInvoice()
        {
            Fill(CashierRows);
            // the station opens the drawer, and does not print receipts (Printer 0)
            Fill("insert into cshcount (Serial, ID, User_id, Book, Date, Store, F_time, Closed) values (1, 1, 1, 'A', date('now'), 1, '08:00:00', 0)",
                 "update posstat set Vch_book = 'A', Drawer = 1",
                 "insert into mstock (\"M.Stock ID\", Name, Permissions1, Permissions2) values ('01', 'Fruit', -1, -1)",
                 "insert into stock (StockID, Name, Father, Type, \"Unit 1\", Count1, SalePrice1, UPrice1, SP_Curr1) values ('00000101', 'Apple', '01', 1, 'Piece', 1, 2.5, 2.5, 'JD'), ('00000102', 'Pear', '01', 1, 'Piece', 1, 3, 3, 'JD')",
                 "insert into puaccess (User_ID, Access) values (1, 188)");
            string invoice = null;
            string[] shown = null;
            // Starts as a non-null value, so the null asserted later has to come from the
            // cashier's wStock field after the save.
            object printed = "";
            // A window of this name is closed as soon as it shows, with no action, because its
            // value is null.
            whenShown["frmLogin"] = null;
            whenShown["frmCashier"] = cashier =>
            {
                // the main group's button lists its items, once however often it is clicked; the
                // item's button puts it on the invoice
                Button group = (Button)cashier.Controls.Find("01", true).Single();
                // The group is clicked once through its button and once by calling the handler
                // directly. The Single calls below would fail if the second click had added a
                // second set of item buttons.
                group.PerformClick();
                Call(cashier, "dynamicbtn_Click", group, EventArgs.Empty);
                ((Button)cashier.Controls.Find("00000101", true).Single()).PerformClick();
                // a second item, taken off again with its line's delete cell
                ((Button)cashier.Controls.Find("00000102", true).Single()).PerformClick();
                DataGridView grid = Get<DataGridView>(cashier, "gridData");
                grid.CurrentCell = grid["colDelete", 1];
                Call(cashier, "gridData_CellClick", grid, new DataGridViewCellEventArgs(grid.CurrentCell.ColumnIndex, 1));
                // The grid keeps an empty line after the last item, so after the delete it shows
                // Apple followed by an empty name.
                shown = grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells["Name"].Value).Trim()).ToArray();
                // a dot alone as the new quantity leaves the line as it is
                grid.CurrentCell = grid["Name", 0];
                Get<TextBox>(cashier, "txtChangeQnty").Text = ".";
                Call(cashier, "btnChangeQnty_Click", null, EventArgs.Empty);
                // The invoice number is read before saving: book A followed by the next serial,
                // giving A0000001.
                invoice = Get<string>(cashier, "newBatch");
                Get<Button>(cashier, "btnSave").PerformClick();
                // With Printer 0 the save prints no receipt, so wStock stays null.
                printed = Get<object>(cashier, "wStock");
            };
            RunLogin();
            Assert.Equal(new[] { "Apple", "" }, shown);
            Assert.Null(printed);
            Assert.Equal("A0000001", invoice);
            // The saved invoice has a total of 2.5, pay type 0 and shift serial 1, with one line
            // of one apple at 2.5.
            Assert.Equal(new object[] { 2.5, 0, 1 }, Rows("select Total, Pay_type, Cash_count_serial from cashpage where Batch = 'A0000001'").Single());
            Assert.Equal(new object[] { "00000101", 1.0, 2.5 }, Rows("select St_code1, Qnty, Price from cashtrns where Batch = 'A0000001'").Single());
            // the cashier's log, empty before, takes serial 1 for the deleted line, 2 for the print
            Assert.Equal(new[] { "1 9", "2 12" }, Rows("select Serial, Type from poslog").Select(r => r[0] + " " + r[1]));
        }

        [Fact]
        public void TheShortcutMenusGroupFillsItsPanelAnew()
        {
            Fill(CashierRows);
            Fill("insert into cshcount (Serial, ID, User_id, Book, Date, Store, F_time, Closed) values (1, 1, 1, 'A', date('now'), 1, '08:00:00', 0)",
                 "update posstat set Vch_book = 'A'",
                 "insert into stock (StockID, Name, Father, Type, \"Unit 1\", Count1, SalePrice1) values ('00000101', 'Apple', '01', 1, 'Piece', 1, 2.5)");
            bool disposed = false;
            whenShown["frmLogin"] = null;
            whenShown["frmCashier"] = cashier =>
            {
                // The menu item named 01 is chosen twice, and each time panel5 is filled. The
                // button for item 00000101 from the first fill must be disposed by the second
                // fill, so old buttons do not pile up.
                var fruit = new ToolStripItemClickedEventArgs(new ToolStripMenuItem { Name = "01" });
                Call(cashier, "contextMenuStrip2_ItemClicked", null, fruit);
                Control first = Get<Panel>(cashier, "panel5").Controls["00000101"];
                Call(cashier, "contextMenuStrip2_ItemClicked", null, fruit);
                disposed = first.IsDisposed;
            };
            RunLogin();
            Assert.True(disposed, "the earlier group's buttons stay");
        }

        [Fact]
        public void AnAccountSaleWhoseChecksFailIsReportedAndNotSaved()
        {
            Fill(CashierRows);
            // the customer's credit limit is empty, which the balance check cannot read
            Fill("insert into cshcount (Serial, ID, User_id, Book, Date, Store, F_time, Closed) values (1, 1, 1, 'A', date('now'), 1, '08:00:00', 0)",
                 "update posstat set Vch_book = 'A'",
                 "insert into csinfo (Code, Cr_limit) values ('C0000001', null)",
                 "insert into mstock (\"M.Stock ID\", Name, Permissions1, Permissions2) values ('01', 'Fruit', -1, -1)",
                 "insert into stock (StockID, Name, Father, Type, \"Unit 1\", Count1, SalePrice1, UPrice1, SP_Curr1) values ('00000101', 'Apple', '01', 1, 'Piece', 1, 2.5, 2.5, 'JD')",
                 "insert into puaccess (User_ID, Access) values (1, 187)");
            whenShown["frmLogin"] = null;
            // The payment dialog's tab 3 is selected and btnCash pressed, which sets off the save
            // and its checks.
            whenShown["frmPayments"] = payments =>
            {
                Get<TabControl>(payments, "Tabs").SelectedIndex = 3;
                Get<Button>(payments, "btnCash").PerformClick();
            };
            whenShown["frmCashier"] = cashier =>
            {
                ((Button)cashier.Controls.Find("01", true).Single()).PerformClick();
                ((Button)cashier.Controls.Find("00000101", true).Single()).PerformClick();
                // The customer is set through the static field the cashier reads, so the sale is
                // made for C0000001, whose credit limit is null.
                CashierDLL.frmCashier.CustomerCode = "C0000001";
                Get<Button>(cashier, "btnPayment").PerformClick();
            };
            RunLogin();
            // Nothing reaches cashpage, and the user is told through a message box whose text is
            // recorded.
            Assert.Empty(Rows("select * from cashpage"));
            Assert.Contains("لم تتم عملية التخزين يرجى مراجعة ملف الاخطاء", messages);
        }

        [Fact]
        public void EachLinesPointsTakeItsOwnDiscount()
        {
            Fill(CashierRows);
            Fill("insert into cshcount (Serial, ID, User_id, Book, Date, Store, F_time, Closed) values (1, 1, 1, 'A', date('now'), 1, '08:00:00', 0)",
                 "update posstat set Vch_book = 'A'",
                 "insert into mstock (\"M.Stock ID\", Name, Permissions1, Permissions2) values ('01', 'Fruit', -1, -1)",
                 "insert into stock (StockID, Name, Father, Type, \"Unit 1\", Count1, SalePrice1, UPrice1, SP_Curr1, haveDiscount, PosPoints) values " +
                     "('00000101', 'Apple', '01', 1, 'Piece', 1, 2.5, 2.5, 'JD', 100, 1), ('00000102', 'Pear', '01', 1, 'Piece', 1, 3, 3, 'JD', 100, 1)",
                 "insert into puaccess (User_ID, Access) values (1, 188), (1, 232)");
            whenShown["frmLogin"] = null;
            whenShown["frmItemDiscount"] = discount =>
            {
                Get<TextBox>(discount, "txtDiscRatio").Text = "10";
                Get<Button>(discount, "btnOk").PerformClick();
            };
            whenShown["frmCashier"] = cashier =>
            {
                ((Button)cashier.Controls.Find("01", true).Single()).PerformClick();
                ((Button)cashier.Controls.Find("00000101", true).Single()).PerformClick();
                ((Button)cashier.Controls.Find("00000102", true).Single()).PerformClick();
                // a 10% discount on the first line only
                DataGridView grid = Get<DataGridView>(cashier, "gridData");
                grid.CurrentCell = grid["Name", 0];
                Call(cashier, "DoItemDiscount");
                Get<Button>(cashier, "btnSave").PerformClick();
            };
            // Apple's points, 2.0, are below its 2.5 because its own 0.25 is taken off first.
            // Pear, with no discount, keeps its full 3.0, so Apple's discount does not reach
            // Pear's line.
            RunLogin();
            // the code's points: (net line amount - its own discount) x the item's points
            Assert.Equal(new[] { new object[] { 0.25, 2.0 }, new object[] { 0.0, 3.0 } },
                Rows("select ItemDiscount, Pos_Points from cashtrns where Batch = 'A0000001' order by Pos"));
        }

        [Fact]
        public void SellTwoExpiryBatchesOfOneItem()
        {
            Fill(CashierRows);
            Fill("insert into cshcount (Serial, ID, User_id, Book, Date, Store, F_time, Closed) values (1, 1, 1, 'A', date('now'), 1, '08:00:00', 0)",
                 "update posstat set Vch_book = 'A', ServerIP = 'central', ServerDB = 'main'",
                 "insert into mstock (\"M.Stock ID\", Name, Permissions1, Permissions2) values ('01', 'Dairy', -1, -1)",
                 "insert into stock (StockID, Name, Father, Type, \"Unit 1\", Count1, SalePrice1, UPrice1, SP_Curr1, \"has expiry\") values ('00000101', 'Milk', '01', 1, 'Piece', 1, 2.5, 2.5, 'JD', 1)");
            // The batches are in the central database named by ServerIP and ServerDB in posstat:
            // 10 expiring on 2027-03-01 and 6 expiring on 2027-06-30.
            FillOn("central", "main",
                "insert into stock (StockID, Name, Type, Count1) values ('00000101', 'Milk', 1, 1)",
                "insert into spage (\"Voucher ID\", Vat_to_Store) values ('H0000001', 0)",
                "insert into strans (\"Voucher ID\", Pos, SCode, Qnty, Bonus, UnitNum, \"Expiry Date\", Store, Stat) values " +
                    "('H0000001', 0, '00000101', 10, 0, 0, '2027-03-01', 1, 0), ('H0000001', 1, '00000101', 6, 0, 0, '2027-06-30', 1, 0)");
            whenShown["frmLogin"] = null;
            whenShown["frmCashier"] = cashier =>
            {
                // each press of the item opens the batch picker: the first batch, then the second
                int batch = 0;
                // This timer is created on the UI thread like RunForm's timers, so it ticks while
                // each item press waits in the modal picker. batch moves on by one row per
                // showing.
                using (var picker = new Timer { Interval = 300 })
                {
                    picker.Tick += (s, e) =>
                    {
                        // Only a visible picker is handled, so a tick between presses does
                        // nothing.
                        Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "frmExpiryDate");
                        if (form == null) return;
                        DataGridView grid = Get<DataGridView>(form, "gridExpiryDate");
                        grid.CurrentCell = grid.Rows[batch++].Cells["ExpiryDate"];
                        Get<Button>(form, "btnOk").PerformClick();
                    };
                    picker.Start();
                    ((Button)cashier.Controls.Find("01", true).Single()).PerformClick();
                    ((Button)cashier.Controls.Find("00000101", true).Single()).PerformClick();
                    ((Button)cashier.Controls.Find("00000101", true).Single()).PerformClick();
                }
                // The two presses give two lines of quantity 1, one for each chosen expiry date.
                Get<Button>(cashier, "btnSave").PerformClick();
            };
            RunLogin();
            Assert.Equal(new[] { new object[] { 1.0, new DateTime(2027, 3, 1) }, new object[] { 1.0, new DateTime(2027, 6, 30) } },
                Rows("select Qnty, ExpiryDate from cashtrns where Batch = 'A0000001' order by ExpiryDate"));
        }

        [Fact]
        public void ReprintThePreviousInvoiceWithItsCampaignDiscount()
        {
            Fill(CashierRows);
            Fill("insert into cshcount (Serial, ID, User_id, Book, Date, Store, F_time, Closed) values (1, 1, 1, 'A', date('now'), 1, '08:00:00', 0)",
                 "update posstat set Vch_book = 'A'",
                 "insert into puaccess (User_ID, Access) values (1, 2), (1, 81)",
                 "insert into stock (StockID, Name, Type, \"Unit 1\", Count1, SalePrice1) values ('00000101', 'Apple', 1, 'Piece', 1, 2.5)",
                 "insert into cashpage (Store, Date, Time, \"User\", Batch, Total, Pay_type, total_dis_value, Cash_count_serial, Export_date, Date2) " +
                     "values (1, date('now'), '09:30:00', '1', 'A0000007', 4.5, 0, 0.5, 1, '1990-01-01', '1990-01-01')",
                 "insert into cashtrns (Batch, Pos, St_code, St_code1, Qnty, Price, Date, \"User\", Cash_count_serial) values ('A0000007', 0, '', '00000101', 2, 2.5, date('now'), 1, 1)");
            System.Data.DataTable printed = null;
            int height = 0;
            whenShown["frmLogin"] = null;
            // the receipt goes to the default printer (.ci/run adds one)
            whenShown["frmCashier"] = cashier =>
            {
                // Previous loads the last invoice, A0000007, and Print builds the receipt data
                // into wStock. TotalHeight must end above zero.
                Get<Button>(cashier, "btnPrevious").PerformClick();
                Get<Button>(cashier, "btnPrint").PerformClick();
                printed = Get<System.Data.DataTable>(cashier, "wStock");
                height = Get<int>(cashier, "TotalHeight");
            };
            RunLogin();
            // No message box may appear during the reprint.
            Assert.Empty(messages);
            // The receipt data keeps the invoice's campaign discount of 0.5, taken from
            // cashpage.total_dis_value.
            Assert.Equal(new object[] { "A0000007", 0.5 }, new[] { printed.Rows[0]["Batch"], printed.Rows[0]["total_dis_value"] });
            Assert.True(height > 0);
        }

        [Fact]
        public void CustomersBalanceWithTheMainModuleCountsTheUnexportedInvoices()
        {
            Fill(CashierRows);
            Fill("insert into cshcount (Serial, ID, User_id, Book, Date, Store, F_time, Closed) values (1, 1, 1, 'A', date('now'), 1, '08:00:00', 0)",
                 "update posstat set Vch_book = 'A'",
                 "insert into cashpage (Batch, CS_code, Ret, Total) values ('A0000005', 'C0000001', 0, 40), ('A0000006', 'C0000001', 0, 10), ('A0000007', 'C0000002', 0, 7)",
                 "insert into cashtrns (Batch, Pos, St_code1, CS_code, Voucher) values ('A0000005', 0, '00000101', 'C0000001', ''), ('A0000006', 0, '00000101', 'C0000001', 'I0000001'), ('A0000007', 0, '00000101', 'C0000002', '')");
            object balance = null;
            whenShown["frmLogin"] = null;
            whenShown["frmCashier"] = cashier =>
            {
                CashierDLL.frmCashier.CustomerCode = "C0000001";
                // GetCustomerBalance reads the static CustomerCode that is set just before the
                // call.
                balance = Call(cashier, "GetCustomerBalance");
            };
            // Of customer C0000001's invoices, only A0000005, whose line has an empty Voucher, is
            // counted. That gives 40, not 40 + 10, and the 7 of C0000002 is left out.
            RunLogin(0x1); // MAIN_M
            Assert.Equal(40.0, balance);
        }

        [Fact]
        public void ACashAndCardSaleAfterAChequeSaleSavesItsOwnCash()
        {
            Fill(CashierRows);
            Fill("insert into cshcount (Serial, ID, User_id, Book, Date, Store, F_time, Closed) values (1, 1, 1, 'A', date('now'), 1, '08:00:00', 0)",
                 "update posstat set Vch_book = 'A'",
                 "insert into puaccess (User_ID, Access) values (1, 11), (1, 12)",
                 "insert into cardtype (id, Curr, Name) values (1, 'JD', 'Visa')",
                 "insert into mstock (\"M.Stock ID\", Name, Permissions1, Permissions2) values ('01', 'Fruit', -1, -1)",
                 "insert into stock (StockID, Name, Father, Type, \"Unit 1\", Count1, SalePrice1, UPrice1, SP_Curr1) values ('00000101', 'Apple', '01', 1, 'Piece', 1, 2.5, 2.5, 'JD')");
            string invoice = null;
            int sales = 0;
            // Used for both payment dialogs; sales counts the showings, so the first payment is by
            // cheque and the second is split between cash and card.
            Action<Form> pay = payments =>
            {
                if (sales++ == 0)
                {
                    // the first sale (one apple, 2.5) by cheque
                    Get<TabControl>(payments, "Tabs").SelectedIndex = 1;
                    foreach (string box in new[] { "txtCustomerCode", "txtCheq", "txtBank", "txtBranch" })
                        Get<TextBox>(payments, box).Text = "1";
                    Get<TextBox>(payments, "txtCheqAmount").Text = "2.5";
                    Get<Button>(payments, "btnCash").PerformClick();
                    return;
                }
                // the next (two apples, 5): 2 in cash, 3 by card
                DataGridView grid = Get<DataGridView>(payments, "gridPayments");
                // Cell [2, 0] of the payments grid takes the cash amount. It is edited the way a
                // user would edit it, so the grid's edit events run.
                grid.CurrentCell = grid[2, 0];
                grid.BeginEdit(true);
                grid.EditingControl.Text = "2";
                grid.EndEdit();
                Get<TabControl>(payments, "Tabs").SelectedIndex = 2;
                Get<TextBox>(payments, "txtCardNumber").Text = "4111";
                Get<TextBox>(payments, "txtCardAmount").Text = "3";
                // Cash 2 plus card 3 covers the 5 owed for two apples, and btnMulti saves the
                // mixed payment.
                Get<Button>(payments, "btnMulti").PerformClick();
            };
            whenShown["frmLogin"] = null;
            whenShown["frmPayments"] = pay;
            whenShown["frmCashier"] = cashier =>
            {
                ((Button)cashier.Controls.Find("01", true).Single()).PerformClick();
                ((Button)cashier.Controls.Find("00000101", true).Single()).PerformClick();
                Get<Button>(cashier, "btnPayment").PerformClick();
                // The shown timer removed the key after the first dialog. Setting it again arms
                // the timer for the second dialog, which still runs the action captured at the
                // start, the same pay.
                whenShown["frmPayments"] = pay;
                ((Button)cashier.Controls.Find("00000101", true).Single()).PerformClick();
                ((Button)cashier.Controls.Find("00000101", true).Single()).PerformClick();
                // The second invoice number is read before paying, so its payment rows can be
                // found afterwards.
                invoice = Get<string>(cashier, "newBatch");
                Get<Button>(cashier, "btnPayment").PerformClick();
            };
            RunLogin();
            // The cheque sale left one cheque of 2.5. The later sale's payment rows hold only its
            // own cash 2 (type 0) and card 3 (type 2), with none of the cheque's amount.
            Assert.Equal(2.5, Rows("select Amount from poscheq").Single()[0]);
            Assert.Equal(new[] { new object[] { 0, 2.0 }, new object[] { 2, 3.0 } }, Rows("select PayType, Total from pdetails where Batch = '" + invoice + "' order by PayType"));
        }

        [Fact]
        public void CampaignDiscountAppliesToASaleWhenTheDiscountModuleIsLicensed()
        {
            Fill(CashierRows);
            Fill("insert into cshcount (Serial, ID, User_id, Book, Date, Store, F_time, Closed) values (1, 1, 1, 'A', date('now'), 1, '08:00:00', 0)",
                 "update posstat set Vch_book = 'A'",
                 "insert into mstock (\"M.Stock ID\", Name, Permissions1, Permissions2) values ('01', 'Fruit', -1, -1)",
                 "insert into stock (StockID, Name, Father, Type, \"Unit 1\", Count1, SalePrice1, UPrice1, SP_Curr1) values ('00000101', 'Apple', '01', 1, 'Piece', 1, 2.5, 2.5, 'JD')",
                 "insert into camptbl (id, Code, Name, StartDate, EndDate, StopDate, Type, MaxCampaigns, Store, PriceClass) values (1, 'T0000001', 'Apples', date('now', '-1 day'), date('now', '+1 day'), '1990-01-01', 0, 5, 0, 0)",
                 "insert into campitem (id, CampaignCode, ItemCode, Unit, DiscountType, UnitDiscountValue, CampaignQnty) values (1, 'T0000001', '00000101', 0, 1, 0.5, 1)");
            object[] line = null;
            whenShown["frmLogin"] = null;
            whenShown["frmCashier"] = cashier =>
            {
                ((Button)cashier.Controls.Find("01", true).Single()).PerformClick();
                ((Button)cashier.Controls.Find("00000101", true).Single()).PerformClick();
                // Campaign T0000001 takes 0.5 off each unit of 00000101. The line therefore shows
                // the campaign code, 0.5 off and an amount of 2.5 − 0.5 = 2.0.
                DataGridViewRow row = Get<DataGridView>(cashier, "gridData").Rows[0];
                line = new[] { row.Cells["Campaign"].Value, Convert.ToDouble(row.Cells["CampDiscount"].Value), Convert.ToDouble(row.Cells["Amount"].Value) };
            };
            // The modules value is passed to StartApp, which records which modules are licensed
            // for this run.
            RunLogin(0x80); // DISCOUNT_M
            Assert.Equal(new object[] { "T0000001", 0.5, 2.0 }, line);
        }

        [Fact]
        public void ScanAnItemsBarcode()
        {
            Fill(CashierRows);
            Fill("insert into cshcount (Serial, ID, User_id, Book, Date, Store, F_time, Closed) values (1, 1, 1, 'A', date('now'), 1, '08:00:00', 0)",
                 "update posstat set Vch_book = 'A'",
                 "insert into stock (StockID, Name, Type, \"Unit 1\", \"Unit 2\", Count1, Count2, SalePrice1, UPrice1, UPrice2) values ('00000101', 'Apple', 1, 'Piece', 'Box', 1, 12, 2.5, 2.5, 24)",
                 "insert into units (Code, Barcode, Price, Curr, Num, PelvalixUnit) values ('00000101', '6290000000017', 24, 'JD', 1, 1)");
            string[] line = null;
            whenShown["frmLogin"] = null;
            whenShown["frmCashier"] = cashier =>
            {
                DataGridView grid = Get<DataGridView>(cashier, "gridData");
                grid.Focus();
                // The barcode is typed into the Barcode cell of the first line, so the cashier's
                // edit handling does the lookup.
                grid.CurrentCell = grid["Barcode", 0];
                grid.BeginEdit(true);
                grid.EditingControl.Text = "6290000000017";
                grid.EndEdit();
                DataGridViewRow row = grid.Rows[0];
                line = new[] { "StockID", "Name", "Unit", "Price" }.Select(c => Convert.ToString(row.Cells[c].Value).Trim()).ToArray();
            };
            RunLogin();
            // The barcode selects the item's second unit. The line shows the item name with the
            // unit after a backslash, the unit Box and its price 24.
            Assert.Equal(new[] { "00000101", "Apple\\Box", "Box", "24" }, line);
        }

        [Fact]
        public void LookupsListBanksBranchesAccountsCashiersAndShifts()
        {
            Fill(CashierRows);
            Fill("insert into banks (Code, Name) values ('B1', 'First bank')",
                 "insert into branches (\"Bank ID\", \"Branch ID\", Name) values ('B1', 'BR1', 'Downtown'), ('B2', 'BR9', 'Elsewhere')",
                 "insert into bankaccs (Acnum, Notes1, Bnk_code, Brn_code, Curr, Stopped) values ('ACC1', 'Main account', 'B1', 'BR1', 'JD', 0), ('ACC2', 'Closed', 'B1', 'BR1', 'JD', 1)",
                 "insert into cshcount (Serial, ID, User_id, Book, Date, Store, Closed) values (1, 1, 1, 'A', '2024-05-01', 1, 0)");
            // These forms run without a login, so the server and database the login would set are
            // written straight into CashierDLL.Utility's static fields.
            Type utility = typeof(CashierDLL.Startup).Assembly.GetType("CashierDLL.Utility", true);
            utility.GetField("ServerName").SetValue(null, Server);
            utility.GetField("DBName").SetValue(null, Db);
            var found = new List<string>();
            // frmSearchBanks lists something different for each Type from 0 to 4. Each run records
            // its Code and Name pairs as one string per type.
            for (int type = 0; type <= 4; type++)
            {
                // BankID B1 limits the branches to those of B1, leaving out BR9 of B2.
                var search = new CashierDLL.frmSearchBanks { Type = type, BankID = "B1", Curr = "JD" };
                RunForm("frmSearchBanks", form =>
                {
                    DataGridView grid = Get<DataGridView>(form, "gridBanks");
                    found.Add(string.Join(",", grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells["Code"].Value).Trim() + " " + Convert.ToString(r.Cells["Name"].Value).Trim())));
                }, () => search.ShowDialog());
            }
            // Type 0 lists banks, 1 the branches of B1, 2 the accounts with the stopped ACC2 left
            // out, 3 the cashiers, and 4 the shifts, starting with serial 1.
            Assert.Equal("B1 First bank", found[0]);
            Assert.Equal("BR1 Downtown", found[1]);
            Assert.Equal("ACC1 Main account", found[2]);
            Assert.Equal("U1 ali", found[3]);
            Assert.StartsWith("1 ", found[4]);
        }

        [Fact]
        public void AccountStatementOfACustomerFromTheCentralDatabase()
        {
            Fill(CashierRows);
            // The central database holds a customer with one voucher of 40 in JD.
            FillOn("central", "main",
                "insert into currency (Curr, Name, Pos, \"Current Rate\") values ('JD', 'Dinar', 1, 1)",
                "insert into customer (Code, Com_name) values ('C0000001', 'Sami')",
                "insert into balances (Code, Currency, \"Start Balance\", Date) values ('C0000001', 'JD', 0, '2024-01-01')",
                "insert into ctrans (\"Vch. ID\", Code, Date, Pos, Curr, Amount, Kind) values ('I0000042', 'C0000001', '2024-05-01', 0, 'JD', 40, 1)",
                "insert into cpage (VoucherID, Date, Rate, Printed) values ('I0000042', '2024-05-01', 1, 0)");
            Type utility = typeof(CashierDLL.Startup).Assembly.GetType("CashierDLL.Utility", true);
            utility.GetField("ServerName").SetValue(null, Server);
            utility.GetField("DBName").SetValue(null, Db);
            // The account sheet reads the central database through these static fields.
            CashierDLL.frmCashier.ServerIP = "central";
            CashierDLL.frmCashier.ServerDB = "main";
            var lines = new List<string>();
            // Pressing OK in the options opens frmAccSheet modally. Its rows are read as cell
            // texts joined with '|' before the dialog is closed.
            whenShown["frmAccSheet"] = sheet =>
            {
                foreach (DataGridViewRow row in Get<DataGridView>(sheet, "gridAccSheet").Rows)
                    lines.Add(string.Join("|", row.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value).Trim())));
            };
            var options = new CashierDLL.frmAccSheetOptions();
            RunForm("frmAccSheetOptions", form =>
            {
                Get<TextBox>(form, "txtFromAcc").Text = "C0000001";
                Get<ComboBox>(form, "comboCurr").Text = "JD";
                Get<DateTimePicker>(form, "dateFromDate").Value = new DateTime(2024, 1, 1);
                Get<DateTimePicker>(form, "dateToDate").Value = DateTime.Today;
                Get<Button>(form, "btnOk").PerformClick();
            }, () => options.ShowDialog());
            // Some line must name voucher I0000042 and hold 40 as one of its cells.
            Assert.Contains(lines, l => l.Contains("I0000042") && l.Split('|').Contains("40"));
        }

        [Fact]
        public void ExpiryPickerListsTheBatchesInStock()
        {
            Fill(CashierRows);
            Fill("insert into multifl (TypeFile, Pos, Names) values (52, 1, 'Main store')");
            // received 10 of the batch expiring 2027-03-01 and 6 of 2027-06-01, 2 of those sold
            FillOn("central", "main",
                "insert into stock (StockID, Name, Type, Count1) values ('00000101', 'Milk', 1, 1)",
                "insert into spage (\"Voucher ID\", Vat_to_Store) values ('H0000001', 0), ('S0000002', 0), ('I0000003', 0)",
                "insert into strans (\"Voucher ID\", Pos, SCode, Qnty, Bonus, UnitNum, \"Expiry Date\", Store, Stat) values " +
                    "('H0000001', 0, '00000101', 10, 0, 0, '2027-03-01', 1, 0), ('S0000002', 0, '00000101', 6, 0, 0, '2027-06-01', 1, 0), " +
                    "('I0000003', 0, '00000101', 2, 0, 0, '2027-06-01', 1, 0)");
            Type utility = typeof(CashierDLL.Startup).Assembly.GetType("CashierDLL.Utility", true);
            utility.GetField("ServerName").SetValue(null, Server);
            utility.GetField("DBName").SetValue(null, Db);
            CashierDLL.frmCashier.ServerIP = "central";
            CashierDLL.frmCashier.ServerDB = "main";
            var batches = new List<string>();
            var picker = new CashierDLL.frmExpiryDate { StockID = "00000101", StockName = "Milk", Store = 1, UnitID = 0 };
            RunForm("frmExpiryDate", form =>
            {
                foreach (DataGridViewRow row in Get<DataGridView>(form, "gridExpiryDate").Rows)
                    batches.Add(row.Cells["ExpiryDate"].Value + " " + row.Cells["Qnty"].Value);
            }, () => picker.ShowDialog());
            // The stock left per expiry date is 10 for 2027-03-01 and 6 − 2 = 4 for 2027-06-01,
            // with each date shown day first.
            Assert.Equal(new[] { "01/03/2027 10", "01/06/2027 4" }, batches);
        }

        [Fact]
        public void ItemSearchFindsAnItemByNameAndPicksIt()
        {
            Fill(CashierRows);
            Fill("insert into mstock (\"M.Stock ID\", Name, Permissions1, Permissions2) values ('01', 'Fruit', -1, -1)",
                 "insert into stock (StockID, Name, Father, Type, \"Unit 1\", Count1, SalePrice1, UPrice1, SP_Curr1) values " +
                     "('00000101', 'Apple', '01', 1, 'Piece', 1, 2.5, 2.5, 'JD'), ('00000102', 'Pear', '01', 1, 'Piece', 1, 3, 3, 'JD')",
                 "insert into units (Code, Barcode, Price, Curr, Num, PelvalixUnit) values ('00000101', '6290000000017', 2.5, 'JD', 0, 0)");
            Type utility = typeof(CashierDLL.Startup).Assembly.GetType("CashierDLL.Utility", true);
            utility.GetField("ServerName").SetValue(null, Server);
            utility.GetField("DBName").SetValue(null, Db);
            // UserId 1 is the cashier from CashierRows, as a login would leave it.
            utility.GetField("UserId").SetValue(null, 1);
            var found = new List<string>();
            string[] headers = null;
            int headerColour = 0;
            var search = new CashierDLL.frmSearchItems();
            RunForm("frmSearchItems", form =>
            {
                TextBox name = Get<TextBox>(form, "txtName");
                name.Text = "app";
                // Return in the name box runs the search. "app" matches Apple only, so the search
                // matches part of the name regardless of case.
                Call(form, "txtName_KeyDown", name, new KeyEventArgs(Keys.Return));
                DataGridView grid = Get<DataGridView>(form, "gridItems");
                headers = grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => c.HeaderText).ToArray();
                headerColour = grid.ColumnHeadersDefaultCellStyle.BackColor.ToArgb();
                foreach (DataGridViewRow row in grid.Rows)
                    found.Add(Convert.ToString(row.Cells["Name"].Value).Trim());
                grid.CurrentCell = grid.Rows[0].Cells["Name"];
                // entering the row lists its units; OK takes the current unit of the current item
                Call(form, "gridItems_RowEnter", grid, new DataGridViewCellEventArgs(grid.CurrentCell.ColumnIndex, 0));
                DataGridView units = Get<DataGridView>(form, "gridUnits");
                units.CurrentCell = units.Rows[0].Cells["Unit"];
                Get<Button>(form, "btnOk").PerformClick();
            }, () => search.ShowDialog());
            Assert.Equal(new[] { "Apple" }, found);
            // the grid's set-up runs to its end: only the visible columns, their headers, the grid's colours
            Assert.Equal(new[] { "اختر", "رقم الصنف", "اسم الصنف", "الوحدة", "السعر", "الباركود" }, headers);
            Assert.Equal(System.Drawing.Color.FromArgb(240, 248, 255).ToArgb(), headerColour);
            Assert.True(search.isDone);
            Assert.Equal("00000101", search.listOfItems.Single().Code.Trim());

            // price class 2: the unit takes the item's second sale price in that price's currency
            Fill("update stock set SalePrice2 = 10, SP_Curr2 = 'USD' where StockID = '00000101'",
                 "insert into rates (Currency, Date, Rate) values ('USD', '2020-01-01', 0.7)");
            // With JD as both cashier and base currency, the USD price is converted: 10 USD at a
            // rate of 0.7 gives 7.0 JD. The finally block resets both static fields.
            CashierDLL.frmCashier.CashierCurr = CashierDLL.frmCashier.Base_Curr = "JD";
            object price = null;
            var second = new CashierDLL.frmSearchItems { PriceClass = 2 };
            try
            {
                RunForm("frmSearchItems", form =>
                {
                    TextBox name = Get<TextBox>(form, "txtName");
                    name.Text = "app";
                    Call(form, "txtName_KeyDown", name, new KeyEventArgs(Keys.Return));
                    Call(form, "gridItems_RowEnter", Get<DataGridView>(form, "gridItems"), new DataGridViewCellEventArgs(0, 0));
                    price = Get<DataGridView>(form, "gridUnits").Rows[0].Cells["Price"].Value;
                }, () => second.ShowDialog());
            }
            finally { CashierDLL.frmCashier.CashierCurr = CashierDLL.frmCashier.Base_Curr = ""; }
            // Compared to three decimals, because 10 × 0.7 in double arithmetic need not be
            // exactly 7.
            Assert.Equal(7.0, (double)price, 3);
        }

        [Fact]
        public void UnitPickerChangesToTheItemsSecondUnit()
        {
            Fill(CashierRows);
            Fill("insert into stock (StockID, Name, Type, \"Unit 1\", \"Unit 2\", Count1, Count2, SalePrice1, UPrice1, UPrice2) values ('00000101', 'Apple', 1, 'Piece', 'Box', 1, 12, 2.5, 2.5, 24)");
            Type utility = typeof(CashierDLL.Startup).Assembly.GetType("CashierDLL.Utility", true);
            utility.GetField("ServerName").SetValue(null, Server);
            utility.GetField("DBName").SetValue(null, Db);
            var units = new CashierDLL.frmSearchUnits { Stock = "00000101" };
            RunForm("frmSearchUnits", form =>
            {
                DataGridView grid = Get<DataGridView>(form, "gridUnits");
                // Row 1 is the item's second unit. OK copies it into the form's public fields as
                // text.
                grid.CurrentCell = grid.Rows[1].Cells["Unit"];
                Get<Button>(form, "btnOk").PerformClick();
            }, () => units.ShowDialog());
            Assert.True(units.isDone);
            // Unit id 1 and the name Box come with Count2, 12, and UPrice2, 24, from the stock
            // row.
            Assert.Equal(new[] { "1", "Box", "12", "24" }, new[] { units.unitID, units.unitName, units.unitRels, units.unitPrice });
        }

        [Fact]
        public void ReturnPickerListsAnEarlierInvoicesLinesAndTakesTheChosenOnes()
        {
            Fill(CashierRows);
            Fill("insert into stock (StockID, Name, Type, \"Unit 1\", \"Unit 2\", Count1, Count2, SalePrice1) values " +
                     "('00000101', 'Apple', 1, 'Piece', 'Box', 1, 12, 2.5), ('00000102', 'Pear', 1, 'Piece', '', 1, 0, 3)",
                 "insert into cashtrns (Batch, Pos, St_code, St_code1, Qnty, Price, Units, Discount, ItemDiscount, ExpiryDate) values " +
                     "('A0000007', 0, '6290000000017', '00000101', 1, 24, 1, 0, 0, '1990-01-01'), ('A0000007', 1, '', '00000102', 2, 3, 0, 0, 0, '1990-01-01')");
            Type utility = typeof(CashierDLL.Startup).Assembly.GetType("CashierDLL.Utility", true);
            utility.GetField("ServerName").SetValue(null, Server);
            utility.GetField("DBName").SetValue(null, Db);
            var lines = new List<string>();
            var picker = new CashierDLL.frmSearchInvoices();
            RunForm("frmSearchInvoices", form =>
            {
                Get<TextBox>(form, "txtbatch").Text = "A0000007";
                Get<Button>(form, "btnSearch").PerformClick();
                DataGridView grid = Get<DataGridView>(form, "gridItems");
                foreach (DataGridViewRow row in grid.Rows)
                    lines.Add(row.Cells["Name"].Value + " " + row.Cells["Unit"].Value + " " + row.Cells["Qnty"].Value);
                grid.Rows[1].Cells["Select"].Value = true;
                Get<Button>(form, "btnAdd").PerformClick();
            }, () => picker.ShowDialog());
            Assert.Equal(new[] { "Apple Box 1", "Pear Piece 2" }, lines);
            Assert.True(picker.isDone);
            Assert.Equal("A0000007", picker.selectedBatch);
            // selectedItemsPos holds -1 for a line that was not chosen and the line's Pos for one
            // that was, here 1.
            Assert.Equal(new[] { -1, 1 }, picker.selectedItemsPos.Take(2));
        }

        [Fact]
        public void DownloadFromTheCentralDatabaseBringsNewItems()
        {
            Fill(CashierRows);
            Fill("update posstat set ServerIP = 'central', ServerDB = 'main'");
            FillOn("central", "main",
                "insert into stock (StockID, Name, Type, \"Unit 1\", Count1, SalePrice1, \"Birth Date\", \"Supply Date\", \"Supply Date2\", \"Supply Date3\", lastUpdatedate) " +
                    "values ('00000201', 'Banana', 1, 'Piece', 1, 1.75, '2020-01-01', '2020-01-01', '2020-01-01', '2020-01-01', '2024-05-01')",
                // a name with an apostrophe and no dates
                "insert into stock (StockID, Name, Type, \"Unit 1\", Count1, SalePrice1, lastUpdatedate) values ('00000202', 'Children''s juice', 1, 'Piece', 1, 2.5, '2024-05-01')",
                "insert into units (Code, Barcode, Price, Num, PelvalixUnit) values ('00000201', '6290000000024', 1.75, 0, 0)",
                "insert into camptbl (id, Code, Name, StartDate, EndDate, StopDate, lastUpdatedate) values (1, 'T0000001', 'Summer', '2024-05-01', '2024-06-30', '1990-01-01', 45413)",
                "insert into campitem (id, CampaignCode, ItemCode, Unit, UnitDiscountValue) values (1, 'T0000001', '00000201', 1, 10)");
            bool finished = false;
            whenShown["frmLogin"] = null;
            whenShown["frmCashier"] = cashier =>
            {
                // The refresh handler starts the download thread and returns at once.
                Call(cashier, "btnRefresh_Click", cashier, EventArgs.Empty);
                // the download runs on its own thread
                for (int i = 0; i < 100 && !finished; i++)
                {
                    System.Threading.Thread.Sleep(100);
                    Application.DoEvents();
                    // The flag is set on the download thread, so the first three checks are
                    // skipped to give the thread time to start, while DoEvents lets the cashier's
                    // messages run. The loop waits at most 100 rounds of 100 ms, ten seconds.
                    finished = i > 2 && !Get<bool>(cashier, "threadDownloadInProgress");
                }
            };
            RunLogin();
            Assert.True(finished);
            Assert.Equal(new object[] { "Banana", 1.75 }, Rows("select Name, SalePrice1 from stock where StockID = '00000201'").Single());
            // The doubled quote in the SQL stores a single apostrophe, and the downloaded name
            // must keep it.
            Assert.Equal("Children's juice", Rows("select Name from stock where StockID = '00000202'").Single()[0]);
            Assert.Equal("00000201", Rows("select Code from units where Barcode = '6290000000024'").Single()[0]);
            // The campaign arrives with its dates as DateTime values, together with its item line.
            Assert.Equal(new object[] { "Summer", new DateTime(2024, 5, 1), new DateTime(2024, 6, 30) }, Rows("select Name, StartDate, EndDate from camptbl where Code = 'T0000001'").Single());
            Assert.Equal("00000201", Rows("select ItemCode from campitem where CampaignCode = 'T0000001'").Single()[0]);
        }

        [Fact]
        public void UploadSendsTheStationsInvoicesToTheCentralDatabase()
        {
            Fill(CashierRows);
            Fill("update posstat set ServerIP = 'central', ServerDB = 'main'",
                 "insert into cashpage (Store, Date, Batch, Total, Pay_type, Cash_count_serial, Export_date) values (1, '2024-05-01', 'A0000007', 5, 0, 1, '1990-01-01'), (1, '2024-05-01', 'A0000008', 3, 0, 1, '1990-01-01')",
                 "insert into cashtrns (Batch, Pos, St_code1, Qnty, Price) values ('A0000007', 0, '00000101', 2, 2.5)",
                 // a long invoice, so that the download ends while it is being sent
                 "insert into cashtrns (Batch, Pos, St_code1, Qnty, Price) with recursive n(i) as (select 0 union all select i + 1 from n where i < 4999) select 'A0000008', i, '00000101', 1, 0.0006 from n");
            // With no statements, this only creates the empty central database for the upload to
            // write into.
            FillOn("central", "main");
            whenShown["frmLogin"] = null;
            whenShown["frmCashier"] = cashier =>
            {
                // the two timers of one period start the download and the upload, each on a thread
                // (their flags are set on those threads: the first 2 s give them time to start)
                Call(cashier, "WorkProcessDownload", null, null);
                Call(cashier, "WorkProcess", null, null);
                // The loop runs at least 20 rounds, two seconds, and then until neither flag is
                // set, up to 100 rounds in all.
                for (int i = 0; i < 100 && (i < 20 || Get<bool>(cashier, "threadInProgress") || Get<bool>(cashier, "threadDownloadInProgress")); i++)
                {
                    System.Threading.Thread.Sleep(100);
                    Application.DoEvents();
                }
            };
            RunLogin();
            // Both invoices reach the central database: A0000007 with its one line, and the long
            // A0000008, whose 5000 lines at 0.0006 add up to its total of 3.
            Assert.Equal(5.0, RowsOn("central", "main", "select Total from cashpage where Batch = 'A0000007'").Single()[0]);
            Assert.Equal(new object[] { "00000101", 2.0 }, RowsOn("central", "main", "select St_code1, Qnty from cashtrns where Batch = 'A0000007'").Single());
            Assert.Equal(3.0, RowsOn("central", "main", "select Total from cashpage where Batch = 'A0000008'").Single()[0]);
        }

        [Fact]
        public void BrowseTheShiftsInvoicesAndReopenOne()
        {
            Fill(CashierRows);
            Fill("insert into cshcount (Serial, ID, User_id, Book, Date, Store, F_time, Closed) values (1, 1, 1, 'A', date('now'), 1, '08:00:00', 0)",
                 "update posstat set Vch_book = 'A'",
                 "insert into puaccess (User_ID, Access) values (1, 2)",
                 "insert into stock (StockID, Name, Type, \"Unit 1\", Count1, SalePrice1) values ('00000101', 'Apple', 1, 'Piece', 1, 2.5)",
                 "insert into cashpage (Store, Date, Time, \"User\", Batch, Total, Pay_type, Cash_count_serial, Export_date, Date2) " +
                     "values (1, date('now'), '09:30:00', '1', 'A0000007', 5, 0, 1, '1990-01-01', '1990-01-01')",
                 "insert into cashtrns (Batch, Pos, St_code, St_code1, Qnty, Price, Date, \"User\", Cash_count_serial) values ('A0000007', 0, '', '00000101', 2, 2.5, date('now'), 1, 1)");
            var listed = new List<string>();
            string reopened = null;
            int lines = -1;
            whenShown["frmLogin"] = null;
            whenShown["frmTransactions"] = list =>
            {
                // OK lists the shift's invoices, and the double click on A0000007's row reopens it
                // in the cashier.
                Get<Button>(list, "btnOk").PerformClick();
                DataGridView grid = Get<DataGridView>(list, "gridTransactions");
                foreach (DataGridViewRow row in grid.Rows)
                    listed.Add(Convert.ToString(row.Cells["VoucherID"].Value));
                grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells["VoucherID"].Value) == "A0000007").Cells["VoucherID"];
                Call(list, "gridTransactions_DoubleClick", grid, EventArgs.Empty);
            };
            whenShown["frmCashier"] = cashier =>
            {
                // The menu handler opens frmTransactions modally. Once the dialog closes, the
                // cashier holds the reopened invoice.
                Call(cashier, "استعلامالحركاتToolStripMenuItem_Click", cashier, EventArgs.Empty);
                reopened = Get<string>(cashier, "newBatch");
                lines = Get<DataGridView>(cashier, "gridData").Rows.Cast<DataGridViewRow>().Count(r => Convert.ToString(r.Cells["StockID"].Value) == "00000101");
            };
            RunLogin();
            Assert.Contains("A0000007", listed);
            Assert.Equal("A0000007", reopened);
            // One line of item 00000101, the reopened invoice's only line, so the invoice is
            // loaded once.
            Assert.Equal(1, lines);
        }

        [Theory]
        [InlineData("A")] // from the cashier's custody button
        [InlineData("B")] // at the start, where the user's open shift is on another voucher book
        public void DeliveringTheCustodyClosesTheShiftAndTheCashier(string shiftBook)
        {
            Fill(CashierRows);
            Fill("insert into cshcount (Serial, ID, User_id, Book, Date, Start_bal, Store, F_time, Closed) values (1, 1, 1, '" + shiftBook + "', date('now'), 50, 1, '08:00:00', 0)",
                 "update posstat set Vch_book = 'A'",
                 "insert into multifl (TypeFile, Pos, Names) values (500, 237, 'JD')",
                 // a return of 10, paid back 4 in cash and 6 to the card (pay type 1 + 4)
                 "insert into cashpage (Batch, Total, Pay_type, Ret, Total_curr1, Ret_value, Cash_count_serial) values ('A0000009', 10, 5, 1, 10, 0, 1)",
                 "insert into pdetails (Batch, PayType, Total, Total_curr1) values ('A0000009', 0, 4, 4), ('A0000009', 2, 6, 0)",
                 // rights: the custody (16 from the button, 325 at the start), its details (326) and their print (327)
                 "insert into puaccess (User_ID, Access) values (1, 16), (1, 325), (1, 326), (1, 327)");
            bool cashierClosed = false;
            whenShown["frmLogin"] = null;
            // With book A, the shift matches the station's book and the custody is delivered from
            // the cashier. With B, it is delivered at the start, and no cashier action is set.
            if (shiftBook == "A")
                whenShown["frmCashier"] = cashier =>
                {
                    cashier.FormClosing += (s, e) => cashierClosed = true;
                    Call(cashier, "btnCustody_Click", cashier, EventArgs.Empty);
                    // FormClosing must have fired by the time the handler returns, so delivering
                    // the custody closes the cashier itself.
                    Assert.True(cashierClosed, "the cashier stays open after the custody");
                };
            // Both custody windows are confirmed with OK as they show.
            whenShown["frmCustody"] = custody => Get<Button>(custody, "btnOk").PerformClick();
            whenShown["frmCustodyDetails"] = details => Get<Button>(details, "btnOk").PerformClick();
            RunLogin();
            // The shift is marked as closed.
            Assert.Equal(1, Convert.ToInt32(Rows("select Closed from cshcount where Serial = 1").Single()[0]));
            // nothing counted against the opening balance of 50 less the 4 paid back in cash
            Assert.Equal(-46.0, Rows("select Diff1 from cshcount where Serial = 1").Single()[0]);
            Assert.Contains("تمت عملية تسليم العهدة", messages);
        }

        [Fact]
        public void ItemSearchListsTheMainStocksOfTheCashiersDatabase()
        {
            // the cashier's own database, named apart from the one the campaign manager last used
            // the third group is open through permissions2 to user 33 alone (bit 33 - 31)
            FillOn(Server, "shop", "insert into mstock (\"M.Stock ID\", Name, Permissions1, Permissions2) values ('00000001', 'Fruit', -1, -1), ('00000002', 'Drinks', -1, -1), ('00000003', 'Bakery', 0, 4)");
            Type utility = typeof(CashierDLL.Startup).Assembly.GetType("CashierDLL.Utility", true);
            utility.GetField("ServerName").SetValue(null, Server);
            utility.GetField("DBName").SetValue(null, "shop");
            // signed in as user 1, as the login leaves it
            utility.GetField("UserId").SetValue(null, 1);
            var listed = new List<string>();
            string picked = null;
            // btnClose on the search form opens frmSearchMainStock modally. All three groups are
            // listed for user 1, and row 1, Drinks, is picked.
            whenShown["frmSearchMainStock"] = stocks =>
            {
                DataGridView grid = Get<DataGridView>(stocks, "gridItems");
                foreach (DataGridViewRow row in grid.Rows)
                    listed.Add(row.Cells["Code"].Value + " " + row.Cells["Name"].Value);
                grid.CurrentCell = grid["Code", 1];
                Get<Button>(stocks, "btnOk").PerformClick();
            };
            string typed = null;
            RunForm("frmSearchItems", search =>
            {
                Get<Button>(search, "btnClose").PerformClick();
                picked = Get<TextBox>(search, "txtMainStock").Text + " " + Get<TextBox>(search, "txtMainName").Text;
                // user 33 types the third group's code
                utility.GetField("UserId").SetValue(null, 33);
                Get<TextBox>(search, "txtMainStock").Text = "00000003";
                // Leaving the code box looks up the typed code; for user 33 it fills in the name
                // Bakery.
                Call(search, "txtMainStock_Leave", search, EventArgs.Empty);
                typed = Get<TextBox>(search, "txtMainName").Text;
            }, () => new CashierDLL.frmSearchItems().ShowDialog());
            Assert.Equal(new[] { "00000001 Fruit", "00000002 Drinks", "00000003 Bakery" }, listed);
            Assert.Equal("00000002 Drinks", picked);
            Assert.Equal("Bakery", typed);
        }

        /// <summary>The stored form of a password: SHA-256 of its UTF-16 bytes in lower-case hex.</summary>
        private static string CashierDLL_Password(string password)
        {
            // x2 formats each byte as two lower-case hex digits, so the 32 hash bytes become 64
            // characters.
            using (var sha = System.Security.Cryptography.SHA256.Create())
                return string.Concat(sha.ComputeHash(System.Text.Encoding.Unicode.GetBytes(password)).Select(b => b.ToString("x2")));
        }

        /// <summary>Starts the cashier as the program does and signs in as ali, with the modules given licensed.</summary>
        private void RunLogin(int modules = 0)
        {
            // StartApp runs the cashier, and RunForm acts once the login form exists. StartApp is
            // given the current folder, the licensed modules and the one-station list in Stations.
            RunForm("frmLoginCahier", login =>
            {
                Get<TextBox>(login, "txtUserName").Text = "ali";
                Get<TextBox>(login, "txtPassword").Text = "secret";
                Get<Button>(login, "btnOk").PerformClick();
            }, () => CashierDLL.Startup.StartApp("", "", Directory.GetCurrentDirectory(), modules, "", "", Stations, "", ""));
        }

        // ---- helpers ----

        /// <summary>Fills the first row of a campaign grid with an item, quantity 1, 20% off.</summary>
        private static void PutItem(DataGridView grid, string code, string name, string unit, int unitId, double price)
        {
            // The grid is bound to a DataTable, so its first row is set through the table.
            var row = ((System.Data.DataTable)grid.DataSource).Rows[0];
            row["Code"] = code;
            row["Name"] = name;
            row["Unit"] = unit;
            row["UnitID"] = unitId;
            row["Price"] = price;
            row["OrgPrice"] = price;
            row["Qnty"] = 1.0;
            row["QntyPrice"] = price;
            // Worked example: a price of 2.5 gives a discount of 0.5 and 2.0 after it, and 24
            // gives 4.8 and 19.2.
            row["DiscountAmount"] = price * 0.2;
            row["DiscountPerc"] = 20.0;
            row["QntyPriceCamp"] = price * 0.8;
            row["Notes"] = "";
        }

        /// <summary>Creates the database as the replacement does and runs the statements on it.</summary>
        private void Fill(params string[] statements)
        {
            FillOn(Server, Db, statements);
        }

        private void FillOn(string server, string database, params string[] statements)
        {
            // The database type is found by name in the campaign manager's assembly, and its
            // static Open is called with a server and a database name. The cashier tests use it
            // for the cashier's data as well.
            Type db = typeof(CampaignsDLL.Startup).Assembly.GetType("Pervasive.PosDatabase", true);
            using (var con = (DbConnection)db.GetMethod("Open").Invoke(null, new object[] { server, database }))
            {
                // The statements run one by one in the order given, each as a non-query; a failing
                // statement throws and stops the rest.
                foreach (string sql in statements)
                    using (DbCommand cmd = con.CreateCommand())
                    {
                        cmd.CommandText = sql;
                        cmd.ExecuteNonQuery();
                    }
            }
        }

        private List<object[]> Rows(string sql)
        {
            return RowsOn(Server, Db, sql);
        }

        private List<object[]> RowsOn(string server, string database, string sql)
        {
            Type db = typeof(CampaignsDLL.Startup).Assembly.GetType("Pervasive.PosDatabase", true);
            var rows = new List<object[]>();
            using (var con = (DbConnection)db.GetMethod("Open").Invoke(null, new object[] { server, database }))
            using (DbCommand cmd = con.CreateCommand())
            {
                cmd.CommandText = sql;
                using (DbDataReader r = cmd.ExecuteReader())
                    while (r.Read())
                    {
                        // Each row becomes an object array of the column values as the provider
                        // returns them, so assertions compare those boxed values together with
                        // their types.
                        var row = new object[r.FieldCount];
                        r.GetValues(row);
                        rows.Add(row);
                    }
            }
            return rows;
        }

        /// <summary>
        /// Opens the campaign manager as the host does; act runs on it once it is shown. Message
        /// boxes are answered Yes/OK and their texts kept in messages; the manager is closed after.
        /// </summary>
        private void RunManager(string campaignCode, Action<Form> act)
        {
            RunForm("frmMain", act, () => CampaignsDLL.Startup.StartApp(campaignCode, 2, Server, Db));
        }

        private void RunForm(string formName, Action<Form> act, Action start)
        {
            // one timer answers the message boxes (also while act waits in one), the other acts
            // every window seen is disposed at the end, so that no finalizer closes it later
            var seen = new HashSet<Form>();
            // Every 100 ms this records the open forms so the finally block can dispose of them.
            // It also answers each message box by reading its private text field and setting
            // DialogResult to Yes, which ends the box's modal loop.
            var boxes = new Timer { Interval = 100 };
            boxes.Tick += (s, e) =>
            {
                seen.UnionWith(Application.OpenForms.Cast<Form>());
                seenNames.UnionWith(seen.Select(f => f.GetType().Name));
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToArray())
                {
                    messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                    box.DialogResult = DialogResult.Yes;
                }
            };
            // one timer per window expected, so that one can act while another waits in its own
            var shownTimers = new List<Timer>();
            // Takes a snapshot of whenShown at the start. Each timer keeps its entry's action, so
            // a later assignment to the key only arms that timer again.
            foreach (var entry in whenShown.ToArray())
            {
                var shownTimer = new Timer { Interval = 300 };
                shownTimer.Tick += (s, e) =>
                {
                    Form shown = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == entry.Key);
                    // The window has to be visible, and Remove succeeds only while the key is
                    // armed, so each arming acts at most once.
                    if (shown == null || !whenShown.Remove(entry.Key)) return;
                    try { entry.Value?.Invoke(shown); }
                    catch (Exception x) { shownFailure = x; }
                    // The window is closed whether or not the action failed, so the modal call
                    // that opened it returns.
                    shown.Close();
                };
                shownTimers.Add(shownTimer);
            }
            var timer = new Timer { Interval = 200 };
            bool done = false;
            Exception failure = null;
            timer.Tick += (s, e) =>
            {
                // The main form does not need to be visible yet.
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == formName);
                if (form == null) return;
                // The timer is stopped first, because act can open modal windows whose message
                // loops would run this tick again.
                timer.Stop();
                try { act(form); }
                catch (Exception x) { failure = x; }
                done = true;
                seen.UnionWith(Application.OpenForms.Cast<Form>());
                // Closing every open form, newest first, lets start() return; each of those forms
                // is already in seen for disposal.
                foreach (Form f in Application.OpenForms.Cast<Form>().Reverse().ToArray())
                    f.Close();
            };
            boxes.Start();
            shownTimers.ForEach(t => t.Start());
            timer.Start();
            // start blocks in the forms' message loop until the main timer closes them.
            try { start(); }
            finally
            {
                timer.Dispose();
                shownTimers.ForEach(t => t.Dispose());
                boxes.Dispose();
                foreach (Form f in seen)
                    f.Dispose();
            }
            // A failure in act takes precedence over one in a shown action. Either one is rethrown
            // with the message texts for context.
            if (failure == null) failure = shownFailure;
            if (failure != null) throw new Exception("in " + formName + ": " + failure.Message + " (messages: " + string.Join(" | ", messages) + ")", failure);
            // done is false if the named form never appeared.
            Assert.True(done, formName + " did not open (messages: " + string.Join(" | ", messages) + ")");
        }

        private static T Get<T>(object owner, string field)
        {
            // Finds public and non-public instance fields; the cast unboxes value types such as
            // bool and int.
            return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        private static void Set(object owner, string field, object value)
        {
            owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).SetValue(owner, value);
        }

        private static object Call(object owner, string method, params object[] args)
        {
            try
            {
                // Invoke wraps an exception thrown by the method, and unwrapping rethrows the
                // method's own exception, so tests catch and report that one.
                return owner.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(owner, args);
            }
            catch (TargetInvocationException x) { throw x.InnerException; }
        }
    }
}
