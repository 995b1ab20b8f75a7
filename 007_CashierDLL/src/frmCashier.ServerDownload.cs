/*
 * Copies data from the database behind con2 into the one behind conDownload, one source row at a
 * time. DownladFromServer walks ten sections in a fixed order: stock with units, MStock, customer
 * with five dependent tables, Banks, branches, CardType, multifl, Rates, camptbl with campitem,
 * and POSStat. Five of these sections read only rows whose lastUpdatedate is above a watermark
 * from GetLastUpdateDate; the other five copy every row. For each source row it opens a
 * transaction on conDownload, deletes the matching local rows, rebuilds them with INSERT text
 * built through SqlText and ParseDate, and commits only if no step set ClientDownloadAbort. The
 * fields threadDownloadInProgress, ClientDownloadTransaction and ClientDownloadAbort, and the two
 * shared command objects, carry state between these steps.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Data.OleDb;
using System.Net.Sockets;
using ZXing;
using System.Globalization;
using SendEmailDLL;
using System.Security.AccessControl;

namespace CashierDLL
{
    public partial class frmCashier : System.Windows.Forms.Form
    {
        #region Methods

        /// <summary>
        /// Runs one full download pass. Its only results are the rows written through conDownload
        /// and the lines sent to Utility.WriteLog. Every source row gets its own transaction, so a
        /// failing row is rolled back alone and the loop moves on to the next row. Only an
        /// exception outside the per-row try blocks ends the pass early, and rows committed before
        /// that point stay committed.
        /// </summary>
        private void DownladFromServer()
        {
            // Reentrancy guard: a call made while a pass is running returns at once, without
            // touching the button or the connections. The finally below clears the flag on every
            // exit from the try, including the early return further down, so a later call can
            // start again.
            if (threadDownloadInProgress) return;
            threadDownloadInProgress = true;
            // reader holds the outer row set of the current section and reader2 holds the per-row
            // lookups. Both are declared here so the outer finally can close whichever one is
            // still open.
            OleDbDataReader reader = null;
            OleDbDataReader reader2 = null;
            // The button shows the progress image for as long as the pass lasts. The outer finally
            // puts back the other image and alignment, however the pass ends.
            btnRefresh.Image = CashierDLL.Properties.Resources.progress;
            btnRefresh.ImageAlign = ContentAlignment.MiddleRight;
            try
            {
                // Every SELECT runs on con2 and every DELETE and INSERT runs on conDownload. Each
                // connection is opened only if it is closed, and the finally closes both, so each
                // pass opens and closes them.
                if (con2.State == ConnectionState.Closed) con2.Open();
                if (conDownload.State == ConnectionState.Closed) conDownload.Open();

                // If ServerDownloadTransaction is already set, the pass stops here. Because this
                // return sits inside the try, the finally still closes both connections, clears
                // threadDownloadInProgress and resets the button. Past this point the field is
                // known to be null, so the assignment below only confirms that.
                if (ServerDownloadTransaction != null)
                    return;

                #region stock

                // stockCode and sql are reused for every row. sql is overwritten with each
                // statement before that statement runs.
                string stockCode = "", sql = "";
                // Clearing the field means that if BeginTransaction fails on the very first row,
                // that row's finally sees null and does not commit or roll back a transaction left
                // over from an earlier pass.
                ClientDownloadTransaction = null;

                //get last new updated date in clients DB
                ServerDownloadTransaction = null;

                // Only stock rows whose lastUpdatedate is above this value are processed in this
                // pass.
                double StockLastDate = GetLastUpdateDate("stock");
                // The double becomes text through ToString(), which uses the current culture's
                // decimal separator. Example: a watermark of 45000.25 gives the filter
                // lastUpdatedate > '45000.25'. Sorting by lastUpdatedate applies the changed items
                // oldest first.
                sql = "select * from stock where  lastUpdatedate > '" + StockLastDate.ToString() + "' order by lastUpdatedate";
                using (OleDbCommand cmd = new OleDbCommand(sql, con2))
                {
                    // This outer reader stays open on con2 for the whole stock loop. Meanwhile
                    // ServerDownloadCommand opens further readers on the same connection for each
                    // item.
                    reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        #region

                        // The abort flag starts false for every row. Any step below that sets it
                        // makes this row's finally roll back the whole row instead of committing
                        // it.
                        ClientDownloadAbort = false;
                        try
                        {
                            try
                            {
                                // One transaction per stock item covers its stock row and all its
                                // units. If any insert for the item fails, the deletes below are
                                // undone together with it.
                                ClientDownloadTransaction = conDownload.BeginTransaction();

                                stockCode = reader["StockID"].ToString();
                                // An item is replaced by a delete followed by an insert. A delete
                                // that finds nothing returns 0, which is not below zero, so an
                                // item with no local copy yet does not abort.
                                sql = "delete from stock where StockID='" + stockCode + "'";

                                // The shared ClientDownloadCommand is pointed at conDownload and
                                // the current transaction before every statement. An OleDb command
                                // on a connection with a pending transaction has to carry that
                                // transaction, or it throws.
                                ClientDownloadCommand.CommandText = sql;
                                ClientDownloadCommand.Connection = conDownload;
                                ClientDownloadCommand.Transaction = ClientDownloadTransaction;
                                if (ClientDownloadCommand.ExecuteNonQuery() < 0)
                                {
                                    ClientDownloadAbort = true;
                                }

                                // This delete uses the same filter as the units query further
                                // down, so only the units that will be copied again are removed.
                                // PelvalixUnit>0 or PelvalixUnit=0 means non-negative. A unit with
                                // a negative or NULL PelvalixUnit, or with num below zero, is
                                // neither deleted nor copied, and its local row stays as it is.
                                sql = "delete from units where Code='" + stockCode + "' and num >=0 and (PelvalixUnit>0 or PelvalixUnit=0)";

                                ClientDownloadCommand.CommandText = sql;
                                ClientDownloadCommand.Connection = conDownload;
                                ClientDownloadCommand.Transaction = ClientDownloadTransaction;
                                if (ClientDownloadCommand.ExecuteNonQuery() < 0)
                                {
                                    ClientDownloadAbort = true;
                                }

                                #region stock

                                // The full stock row is fetched again by StockID instead of being
                                // read from the outer reader. Every value below is taken by column
                                // position, so the source column order must match the target
                                // table's column order.
                                sql = "select * from stock where StockID='" + stockCode + "'";

                                // In the stock section only this SELECT and the INSERT are logged.
                                // The deletes and the units statements are not.
                                Utility.WriteLog(sql);
                                ServerDownloadCommand.CommandText = sql;
                                // ServerDownloadCommand is given no transaction. The lookups on
                                // con2 are plain reads, outside the write transaction on
                                // conDownload.
                                ServerDownloadCommand.Connection = con2;
                                reader2 = ServerDownloadCommand.ExecuteReader();
                                // If the item is no longer found on con2, the abort flag rolls
                                // back the deletes above. The local stock row and its units then
                                // stay as they were.
                                if (reader2.Read())
                                {
                                    #region

                                    // Columns 39, 67, 68, 69 and 83 are treated as dates.
                                    // ParseDate turns each one into a DateTime?, and the insert
                                    // writes it as yyyy-MM-dd. A NULL or empty value becomes null,
                                    // and null?.ToString(...) adds nothing to the string, so the
                                    // target receives ''. Text that DateTime.Parse cannot read
                                    // throws, and the item is rolled back.
                                    DateTime? bdy = ParseDate(reader2[39]);
                                    DateTime? sup = ParseDate(reader2[67]);
                                    DateTime? sup2 = ParseDate(reader2[68]);
                                    DateTime? sup3 = ParseDate(reader2[69]);
                                    DateTime? lut = ParseDate(reader2[83]);

                                    {
                                        // The VALUES list is positional: 110 entries, columns 0 to
                                        // 109, each wrapped in single quotes, numbers included.
                                        // Adding, removing or moving a column in either stock
                                        // table means editing this list in the same order. If the
                                        // count does not match the target, the insert throws and
                                        // the item is rolled back.
                                        sql = "insert into stock values('" + SqlText(reader2[0])
                                                 + "','" + SqlText(reader2[1])
                                                 + "','" + SqlText(reader2[2])
                                                 + "','" + SqlText(reader2[3])
                                                 + "','" + SqlText(reader2[4])
                                                 + "','" + SqlText(reader2[5])
                                                 + "','" + SqlText(reader2[6])
                                                 + "','" + SqlText(reader2[7])
                                                 + "','" + SqlText(reader2[8])
                                                 + "','" + SqlText(reader2[9])
                                                 + "','" + SqlText(reader2[10])
                                                 + "','" + SqlText(reader2[11])
                                                 + "','" + SqlText(reader2[12])
                                                 + "','" + SqlText(reader2[13])
                                                 + "','" + SqlText(reader2[14])
                                                 + "','" + SqlText(reader2[15])
                                                 + "','" + SqlText(reader2[16])
                                                 + "','" + SqlText(reader2[17])
                                                 + "','" + SqlText(reader2[18]) //18
                                                 + "','" + SqlText(reader2[19])
                                                 + "','" + SqlText(reader2[20])
                                                 + "','" + SqlText(reader2[21])
                                                 + "','" + SqlText(reader2[22]) //22
                                                 + "','" + SqlText(reader2[23]) //23
                                                 + "','" + SqlText(reader2[24]) //24
                                                 + "','" + SqlText(reader2[25]) //25
                                                 + "','" + SqlText(reader2[26]) //26
                                                 + "','" + SqlText(reader2[27]) //27
                                                 + "','" + SqlText(reader2[28]) //28
                                                 + "','" + SqlText(reader2[29]) //29
                                                 + "','" + SqlText(reader2[30]) //30
                                                 + "','" + SqlText(reader2[31]) //31
                                                 + "','" + SqlText(reader2[32]) //32
                                                 + "','" + SqlText(reader2[33]) //33
                                                 + "','" + SqlText(reader2[34]) //34
                                                 + "','" + SqlText(reader2[35]) //35
                                                 + "','" + SqlText(reader2[36]) //36
                                                 + "','" + SqlText(reader2[37]) //37
                                                 + "','" + SqlText(reader2[38]) //38
                                                 + "','" + bdy?.ToString("yyyy-MM-dd") //39
                                                 + "','" + SqlText(reader2[40]) //40
                                                 + "','" + SqlText(reader2[41]) //41
                                                 + "','" + SqlText(reader2[42]) //42
                                                 + "','" + SqlText(reader2[43]) //43
                                                 + "','" + SqlText(reader2[44]) //44
                                                 + "','" + SqlText(reader2[45]) //45
                                                 + "','" + SqlText(reader2[46]) //46
                                                 + "','" + SqlText(reader2[47]) //47
                                                 + "','" + SqlText(reader2[48]) //48
                                                 + "','" + SqlText(reader2[49]) //49
                                                 + "','" + SqlText(reader2[50]) //50
                                                 + "','" + SqlText(reader2[51]) //51
                                                 + "','" + SqlText(reader2[52]) //52
                                                 + "','" + SqlText(reader2[53]) //53
                                                 + "','" + SqlText(reader2[54]) //54
                                                 + "','" + SqlText(reader2[55]) //55
                                                 + "','" + SqlText(reader2[56]) //56
                                                 + "','" + SqlText(reader2[57]) //57
                                                 + "','" + SqlText(reader2[58]) //58
                                                 + "','" + SqlText(reader2[59]) //59
                                                 + "','" + SqlText(reader2[60]) //60
                                                 + "','" + SqlText(reader2[61]) //61
                                                 + "','" + SqlText(reader2[62]) //62
                                                 + "','" + SqlText(reader2[63]) //63
                                                 + "','" + SqlText(reader2[64]) //64
                                                 + "','" + SqlText(reader2[65]) //65
                                                 + "','" + SqlText(reader2[66]) //66
                                                 + "','" + sup?.ToString("yyyy-MM-dd")
                                                 + "','" + sup2?.ToString("yyyy-MM-dd")
                                                 + "','" + sup3?.ToString("yyyy-MM-dd")
                                                 + "','" + SqlText(reader2[70])
                                                 + "','" + SqlText(reader2[71])
                                                 + "','" + SqlText(reader2[72])
                                                 + "','" + SqlText(reader2[73])
                                                 + "','" + SqlText(reader2[74])
                                                 + "','" + SqlText(reader2[75])
                                                 + "','" + SqlText(reader2[76])
                                                 + "','" + SqlText(reader2[77])
                                                 + "','" + SqlText(reader2[78])
                                                 + "','" + SqlText(reader2[79])
                                                 + "','" + SqlText(reader2[80])
                                                 + "','" + SqlText(reader2[81])
                                                 + "','" + SqlText(reader2[82])
                                                 + "','" + lut?.ToString("yyyy-MM-dd")
                                                 + "','" + SqlText(reader2[84])
                                                 + "','" + SqlText(reader2[85])
                                                 + "','" + SqlText(reader2[86])
                                                 + "','" + SqlText(reader2[87])
                                                 + "','" + SqlText(reader2[88])
                                                 + "','" + SqlText(reader2[89])
                                                 + "','" + SqlText(reader2[90])
                                                 + "','" + SqlText(reader2[91])
                                                 + "','" + SqlText(reader2[92])
                                                 + "','" + SqlText(reader2[93])
                                                 + "','" + SqlText(reader2[94])
                                                 + "','" + SqlText(reader2[95])
                                                 + "','" + SqlText(reader2[96])
                                                 + "','" + SqlText(reader2[97])
                                                 + "','" + SqlText(reader2[98])
                                                 + "','" + SqlText(reader2[99])
                                                 + "','" + SqlText(reader2[100])
                                                 + "','" + SqlText(reader2[101])
                                                 + "','" + SqlText(reader2[102])
                                                 + "','" + SqlText(reader2[103])
                                                 + "','" + SqlText(reader2[104])
                                                 + "','" + SqlText(reader2[105])
                                                 + "','" + SqlText(reader2[106])
                                                 + "','" + SqlText(reader2[107])
                                                 + "','" + SqlText(reader2[108])
                                                 + "','" + SqlText(reader2[109])
                                                 + "')";
                                        ClientDownloadCommand.CommandText = sql;
                                        // The whole insert text is logged before it runs, so a
                                        // failing statement can be read back from the log.
                                        Utility.WriteLog(sql);
                                        ClientDownloadCommand.Connection = conDownload;
                                        ClientDownloadCommand.Transaction = ClientDownloadTransaction;
                                        // An insert that reports no affected row counts as a
                                        // failure. The deletes, by contrast, abort only on a
                                        // negative count.
                                        if (ClientDownloadCommand.ExecuteNonQuery() <= 0)
                                        {
                                            ClientDownloadAbort = true;
                                        }
                                    }
                                    #endregion

                                }
                                else
                                    ClientDownloadAbort = true;
                                // Closing reader2 here frees it before the same command runs the
                                // units query.
                                reader2.Close();
                                #endregion

                                #region units
                                sql = "select * from units where code='" + stockCode + "' and num >=0 and (PelvalixUnit>0 or PelvalixUnit=0)";
                                ServerDownloadCommand.CommandText = sql;
                                ServerDownloadCommand.Connection = con2;
                                reader2 = ServerDownloadCommand.ExecuteReader();
                                // Every matching unit is inserted inside the item's transaction.
                                // An item with no units is not an error; the loop simply runs zero
                                // times.
                                while (reader2.Read())
                                {
                                    // Columns 4 and 7 are written as bare literals without quotes;
                                    // the other six are quoted. A NULL in either of those two
                                    // columns becomes an empty string, which leaves an empty slot
                                    // such as ,, in the VALUES list. The statement then throws and
                                    // the catch rolls back the whole stock item, stock row
                                    // included.
                                    sql = "insert into units values('" + SqlText(reader2[0]) +
                                                  "','" + SqlText(reader2[1]) +
                                                  "','" + SqlText(reader2[2]) +
                                                  "','" + SqlText(reader2[3]) +
                                                  "'," + SqlText(reader2[4]) +
                                                  ",'" + SqlText(reader2[5]) +
                                                  "','" + SqlText(reader2[6]) +
                                                  "'," + SqlText(reader2[7]) +
                                                  ")";
                                    ClientDownloadCommand.CommandText = sql;
                                    ClientDownloadCommand.Connection = conDownload;
                                    ClientDownloadCommand.Transaction = ClientDownloadTransaction;
                                    if (ClientDownloadCommand.ExecuteNonQuery() <= 0)
                                    {
                                        ClientDownloadAbort = true;
                                    }
                                }
                                reader2.Close();
                                #endregion

                            }
                            catch (Exception ex)
                            {
                                // Any exception in the item's statements is logged with its stack
                                // trace and marks the row for rollback. reader2 is closed so the
                                // next item's lookup can use it again.
                                Utility.WriteLog(ex.ToString());
                                ClientDownloadAbort = true;
                                if (reader2 != null && !reader2.IsClosed) reader2.Close();
                            }
                        }
                        finally
                        {
                            // The transaction is null only if none was started in this pass.
                            // Otherwise it is committed or rolled back according to the flag,
                            // which ends this item's unit of work before the next row begins a new
                            // one.
                            if (ClientDownloadTransaction != null)
                            {
                                if (!ClientDownloadAbort)
                                {
                                    ClientDownloadTransaction.Commit();
                                }
                                else
                                {
                                    ClientDownloadTransaction.Rollback();
                                }
                            }
                            // Closes reader2 on any path that still has it open, before the next
                            // item reuses the variable.
                            if (reader2 != null && !reader2.IsClosed) reader2.Close();
                        }

                        #endregion
                    }

                }
                #endregion

                #region MStock

                // MStock has no watermark, so every row is copied on each pass that reaches this
                // section. The loop runs on reader2 because its body makes no nested lookup. The
                // stock section's reader is still open at this point and is closed only after this
                // loop.
                sql = "select * from Mstock";

                using (OleDbCommand cmd = new OleDbCommand(sql, con2))
                {
                    reader2 = cmd.ExecuteReader();
                    while (reader2.Read())
                    {
                        #region

                        ClientDownloadAbort = false;
                        try
                        {
                            try
                            {
                                ClientDownloadTransaction = conDownload.BeginTransaction();

                                // The key is column 0 of the source row, and the same value is
                                // written back as the first value of the insert.
                                string Mpcode = reader2[0].ToString();

                                // The key column's name contains a space and a dot, so it is
                                // quoted with double quotes.
                                sql = "delete from Mstock where \"M.Stock ID\"='" + Mpcode + "'";

                                ClientDownloadCommand.CommandText = sql;
                                ClientDownloadCommand.Connection = conDownload;
                                ClientDownloadCommand.Transaction = ClientDownloadTransaction;
                                if (ClientDownloadCommand.ExecuteNonQuery() < 0)
                                {
                                    ClientDownloadAbort = true;
                                }
                                // Column 5 holds a date as day/month/year text. TryParseExact
                                // accepts only that exact pattern, and "/" in the pattern stands
                                // for the current culture's date separator. A match is rewritten
                                // in year-month-day order. Anything else, including an empty
                                // value, falls back to the fixed literal above instead of failing
                                // the row.
                                DateTime dt;
                                string eedate = "1990-01-01";
                                if (DateTime.TryParseExact(reader2[5].ToString(), "dd/MM/yyyy", (IFormatProvider)CultureInfo.CurrentCulture, DateTimeStyles.None, out dt) == true)
                                {
                                    eedate = dt.ToString("yyyy-MM-dd");
                                }

                                // Twelve positional values, columns 0 to 11, with column 5
                                // replaced by the converted date. Unlike stock, the values come
                                // straight from the loop's own row set, not from a second lookup.
                                sql = "insert into MStock values('" + SqlText(reader2[0]) +
                                       "','" + SqlText(reader2[1]) +
                                       "','" + SqlText(reader2[2]) +
                                       "','" + SqlText(reader2[3]) +
                                       "','" + SqlText(reader2[4]) +
                                       "','" + eedate.ToString() + "'" +
                                       ",'" + SqlText(reader2[6]) +
                                       "','" + SqlText(reader2[7]) +
                                       "','" + SqlText(reader2[8]) +
                                       "','" + SqlText(reader2[9]) +
                                       "','" + SqlText(reader2[10]) +
                                       "','" + SqlText(reader2[11]) +
                                       "')";


                                ClientDownloadCommand.CommandText = sql;
                                ClientDownloadCommand.Connection = conDownload;
                                ClientDownloadCommand.Transaction = ClientDownloadTransaction;
                                if (ClientDownloadCommand.ExecuteNonQuery() <= 0)
                                {
                                    ClientDownloadAbort = true;
                                }
                            }
                            catch (Exception ex)
                            {
                                // Unlike the stock section, this catch leaves reader2 open. Here
                                // reader2 is the loop's own row set, and it must stay open for the
                                // next row.
                                Utility.WriteLog(ex.ToString());
                                ClientDownloadAbort = true;
                            }
                        }
                        finally
                        {
                            if (ClientDownloadTransaction != null)
                            {
                                if (!ClientDownloadAbort)
                                {
                                    ClientDownloadTransaction.Commit();
                                }
                                else
                                {
                                    ClientDownloadTransaction.Rollback();
                                }
                            }
                        }

                        #endregion
                    }

                }
                #endregion

                // The stock row set is closed only now, after the MStock loop and before reader is
                // reassigned to the customer query.
                if (reader != null && !reader.IsClosed) reader.Close();

                #region customer
                string custCode = "";
                // Customer rows use their own watermark. They are filtered and ordered by
                // lastUpdatedate the same way as stock, using the same culture-dependent text form
                // of the double.
                double csLastDate = GetLastUpdateDate("customer");
                sql = "select * from customer where lastUpdatedate > '" + csLastDate.ToString() + "' order by lastUpdatedate";

                using (OleDbCommand cmd = new OleDbCommand(sql, con2))
                {
                    reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        #region

                        ClientDownloadAbort = false;
                        try
                        {
                            try
                            {
                                // One transaction per customer covers six tables. All six local
                                // copies are deleted first and then rebuilt from con2, so a
                                // failure in any one of them restores all six.
                                ClientDownloadTransaction = conDownload.BeginTransaction();

                                custCode = reader["Code"].ToString();
                                // Six deletes follow, all keyed by this customer code: customer,
                                // csinfo, balances, enamefl and userprms by Code, and accounts by
                                // accountNumber. As with stock, a delete that finds no rows
                                // returns 0 and does not abort.
                                sql = "delete from customer where Code='" + custCode + "'";

                                ClientDownloadCommand.CommandText = sql;
                                ClientDownloadCommand.Connection = conDownload;
                                ClientDownloadCommand.Transaction = ClientDownloadTransaction;
                                if (ClientDownloadCommand.ExecuteNonQuery() < 0)
                                {
                                    ClientDownloadAbort = true;
                                }
                                sql = "delete from accounts where accountNumber='" + custCode + "'";

                                ClientDownloadCommand.CommandText = sql;
                                ClientDownloadCommand.Connection = conDownload;
                                ClientDownloadCommand.Transaction = ClientDownloadTransaction;
                                if (ClientDownloadCommand.ExecuteNonQuery() < 0)
                                {
                                    ClientDownloadAbort = true;
                                }
                                sql = "delete from csinfo where Code='" + custCode + "'";

                                ClientDownloadCommand.CommandText = sql;
                                ClientDownloadCommand.Connection = conDownload;
                                ClientDownloadCommand.Transaction = ClientDownloadTransaction;
                                if (ClientDownloadCommand.ExecuteNonQuery() < 0)
                                {
                                    ClientDownloadAbort = true;
                                }
                                sql = "delete from balances where Code='" + custCode + "'";

                                ClientDownloadCommand.CommandText = sql;
                                ClientDownloadCommand.Connection = conDownload;
                                ClientDownloadCommand.Transaction = ClientDownloadTransaction;
                                if (ClientDownloadCommand.ExecuteNonQuery() < 0)
                                {
                                    ClientDownloadAbort = true;
                                }
                                sql = "delete from enamefl where Code='" + custCode + "'";

                                ClientDownloadCommand.CommandText = sql;
                                ClientDownloadCommand.Connection = conDownload;
                                ClientDownloadCommand.Transaction = ClientDownloadTransaction;
                                if (ClientDownloadCommand.ExecuteNonQuery() < 0)
                                {
                                    ClientDownloadAbort = true;
                                }
                                sql = "delete from userprms where Code='" + custCode + "'";

                                ClientDownloadCommand.CommandText = sql;
                                ClientDownloadCommand.Connection = conDownload;
                                ClientDownloadCommand.Transaction = ClientDownloadTransaction;
                                if (ClientDownloadCommand.ExecuteNonQuery() < 0)
                                {
                                    ClientDownloadAbort = true;
                                }

                                // The customer row is read again by code. If it has gone from
                                // con2, the row is rolled back, which restores all six local
                                // tables, not just customer.
                                sql = "select * from customer where Code='" + custCode + "'";
                                ServerDownloadCommand.CommandText = sql;
                                ServerDownloadCommand.Connection = con2;
                                reader2 = ServerDownloadCommand.ExecuteReader();
                                if (reader2.Read())
                                {
                                    // Seven columns are dates: 32 to 35, 51, 82 and 83. Each is
                                    // written as yyyy-MM-dd, or as '' when empty. The insert lists
                                    // 86 positional values, columns 0 to 85, so it must follow the
                                    // customer table layout exactly.
                                    DateTime? bdy = ParseDate(reader2[32]);
                                    DateTime? d3 = ParseDate(reader2[33]);
                                    DateTime? m3 = ParseDate(reader2[34]);
                                    DateTime? m32 = ParseDate(reader2[35]);
                                    DateTime? supplierkycdate2 = ParseDate(reader2[51]);
                                    DateTime? lut = ParseDate(reader2[82]);
                                    DateTime? lastUpdate2 = ParseDate(reader2[83]);


                                    sql = "insert into customer values('" + SqlText(reader2[0]) +
                                       "','" + SqlText(reader2[1]) +
                                       "','" + SqlText(reader2[2]) +
                                       "','" + SqlText(reader2[3]) +
                                       "','" + SqlText(reader2[4]) +
                                       "','" + SqlText(reader2[5]) +
                                       "','" + SqlText(reader2[6]) +
                                       "','" + SqlText(reader2[7]) +
                                       "','" + SqlText(reader2[8]) +
                                       "','" + SqlText(reader2[9]) +
                                       "','" + SqlText(reader2[10]) +
                                       "','" + SqlText(reader2[11]) +
                                       "','" + SqlText(reader2[12]) +
                                       "','" + SqlText(reader2[13]) +
                                       "','" + SqlText(reader2[14]) +
                                       "','" + SqlText(reader2[15]) +
                                       "','" + SqlText(reader2[16]) +
                                       "','" + SqlText(reader2[17]) +
                                       "','" + SqlText(reader2[18]) +
                                       "','" + SqlText(reader2[19]) +
                                       "','" + SqlText(reader2[20]) +
                                       "','" + SqlText(reader2[21]) +
                                       "','" + SqlText(reader2[22]) +
                                       "','" + SqlText(reader2[23]) +
                                       "','" + SqlText(reader2[24]) +
                                       "','" + SqlText(reader2[25]) +
                                       "','" + SqlText(reader2[26]) +
                                       "','" + SqlText(reader2[27]) +
                                       "','" + SqlText(reader2[28]) +
                                       "','" + SqlText(reader2[29]) +
                                       "','" + SqlText(reader2[30]) +
                                       "','" + SqlText(reader2[31]) +
                                    "','" + bdy?.ToString("yyyy-MM-dd") +
                                    "','" + d3?.ToString("yyyy-MM-dd") +
                                    "','" + m3?.ToString("yyyy-MM-dd") +
                                    "','" + m32?.ToString("yyyy-MM-dd") +
                                       "','" + SqlText(reader2[36]) +
                                       "','" + SqlText(reader2[37]) +
                                       "','" + SqlText(reader2[38]) +
                                       "','" + SqlText(reader2[39]) +
                                       "','" + SqlText(reader2[40]) +
                                       "','" + SqlText(reader2[41]) +
                                       "','" + SqlText(reader2[42]) +
                                       "','" + SqlText(reader2[43]) +
                                       "','" + SqlText(reader2[44]) +
                                       "','" + SqlText(reader2[45]) +
                                       "','" + SqlText(reader2[46]) +
                                       "','" + SqlText(reader2[47]) +
                                       "','" + SqlText(reader2[48]) +
                                       "','" + SqlText(reader2[49]) +
                                       "','" + SqlText(reader2[50]) +
                                       "','" + supplierkycdate2?.ToString("yyyy-MM-dd") +
                                       "','" + SqlText(reader2[52]) +
                                       "','" + SqlText(reader2[53]) +
                                       "','" + SqlText(reader2[54]) +
                                       "','" + SqlText(reader2[55]) +
                                       "','" + SqlText(reader2[56]) +
                                       "','" + SqlText(reader2[57]) +
                                       "','" + SqlText(reader2[58]) +
                                       "','" + SqlText(reader2[59]) +
                                       "','" + SqlText(reader2[60]) +
                                       "','" + SqlText(reader2[61]) +
                                       "','" + SqlText(reader2[62]) +
                                       "','" + SqlText(reader2[63]) +
                                       "','" + SqlText(reader2[64]) +
                                       "','" + SqlText(reader2[65]) +
                                       "','" + SqlText(reader2[66]) +
                                       "','" + SqlText(reader2[67]) +
                                       "','" + SqlText(reader2[68]) +
                                       "','" + SqlText(reader2[69]) +
                                       "','" + SqlText(reader2[70]) +
                                       "','" + SqlText(reader2[71]) +
                                       "','" + SqlText(reader2[72]) +
                                       "','" + SqlText(reader2[73]) +
                                       "','" + SqlText(reader2[74]) +
                                       "','" + SqlText(reader2[75]) +
                                       "','" + SqlText(reader2[76]) +
                                       "','" + SqlText(reader2[77]) +
                                       "','" + SqlText(reader2[78]) +
                                       "','" + SqlText(reader2[79]) +
                                       "','" + SqlText(reader2[80]) +
                                       "','" + SqlText(reader2[81]) +
                                       "','" + lut?.ToString("yyyy-MM-dd") +
                                       "','" + lastUpdate2?.ToString("yyyy-MM-dd") +
                                       "','" + SqlText(reader2[84]) +
                                       "','" + SqlText(reader2[85]) +
                                       "')";
                                    ClientDownloadCommand.CommandText = sql;
                                    ClientDownloadCommand.Connection = conDownload;
                                    ClientDownloadCommand.Transaction = ClientDownloadTransaction;
                                    if (ClientDownloadCommand.ExecuteNonQuery() <= 0)
                                    {
                                        ClientDownloadAbort = true;
                                    }
                                }
                                else
                                    ClientDownloadAbort = true;
                                // Closing reader2 frees it for the accounts lookup. The same
                                // command and variable serve all five dependent tables in turn.
                                reader2.Close();



                                // The dependent tables are optional. Unlike the customer row, a
                                // missing account or csinfo row on con2 inserts nothing and does
                                // not abort, so the local copy of that table stays deleted once
                                // the transaction commits.
                                sql = "select * from Accounts where accountNumber='" + custCode + "'";

                                ServerDownloadCommand.CommandText = sql;
                                ServerDownloadCommand.Connection = con2;
                                reader2 = ServerDownloadCommand.ExecuteReader();
                                if (reader2.Read())
                                {
                                    // Column 9 is the only date among the 41 account values,
                                    // columns 0 to 40.
                                    DateTime? bdy = ParseDate(reader2[9]);


                                    sql = "insert into accounts values('" + SqlText(reader2[0]) + "','" +
                                        SqlText(reader2[1]) + "','" +
                                        SqlText(reader2[2]) + "','" +
                                        SqlText(reader2[3]) + "','" +
                                        SqlText(reader2[4]) + "','" +
                                        SqlText(reader2[5]) + "','" +
                                        SqlText(reader2[6]) + "','" +
                                        SqlText(reader2[7]) + "','" +
                                        SqlText(reader2[8]) + "','" +
                                        bdy?.ToString("yyyy-MM-dd") + "','" +
                                        SqlText(reader2[10]) + "','" +
                                        SqlText(reader2[11]) + "','" +
                                        SqlText(reader2[12]) + "','" +
                                        SqlText(reader2[13]) + "','" +
                                        SqlText(reader2[14]) + "','" +
                                        SqlText(reader2[15]) + "','" +
                                        SqlText(reader2[16]) + "','" +
                                        SqlText(reader2[17]) + "','" +
                                        SqlText(reader2[18]) + "','" +
                                        SqlText(reader2[19]) + "','" +
                                        SqlText(reader2[20]) + "','" +
                                        SqlText(reader2[21]) + "','" +
                                        SqlText(reader2[22]) + "','" +
                                        SqlText(reader2[23]) + "','" +
                                        SqlText(reader2[24]) + "','" +
                                        SqlText(reader2[25]) + "','" +
                                        SqlText(reader2[26]) + "','" +
                                        SqlText(reader2[27]) + "','" +
                                        SqlText(reader2[28]) + "','" +
                                        SqlText(reader2[29]) + "','" +
                                        SqlText(reader2[30]) + "','" +
                                        SqlText(reader2[31]) + "','" +
                                        SqlText(reader2[32]) + "','" +
                                        SqlText(reader2[33]) + "','" +
                                        SqlText(reader2[34]) + "','" +
                                        SqlText(reader2[35]) + "','" +
                                        SqlText(reader2[36]) + "','" +
                                        SqlText(reader2[37]) + "','" +
                                        SqlText(reader2[38]) + "','" +
                                        SqlText(reader2[39]) + "','" +
                                        SqlText(reader2[40]) + "')";


                                    ClientDownloadCommand.CommandText = sql;
                                    ClientDownloadCommand.Connection = conDownload;
                                    ClientDownloadCommand.Transaction = ClientDownloadTransaction;
                                    if (ClientDownloadCommand.ExecuteNonQuery() <= 0)
                                    {
                                        ClientDownloadAbort = true;
                                    }
                                }
                                reader2.Close();

                                sql = "select * from csinfo where code='" + custCode + "'";

                                ServerDownloadCommand.CommandText = sql;
                                ServerDownloadCommand.Connection = con2;
                                reader2 = ServerDownloadCommand.ExecuteReader();
                                if (reader2.Read())
                                {
                                    // csinfo rows have 18 values, columns 0 to 17, with dates in
                                    // columns 5, 6 and 7. Only the first matching row is copied,
                                    // because this is an if and not a loop.
                                    DateTime? rd = ParseDate(reader2[5]);
                                    DateTime? rd2 = ParseDate(reader2[6]);
                                    DateTime? ldt = ParseDate(reader2[7]);

                                    sql = "insert into csinfo values('" + SqlText(reader2[0]) +
                                       "','" + SqlText(reader2[1]) +
                                       "','" + SqlText(reader2[2]) +
                                       "','" + SqlText(reader2[3]) +
                                       "','" + SqlText(reader2[4]) +
                                         "','" + rd?.ToString("yyyy-MM-dd") +
                                    "','" + rd2?.ToString("yyyy-MM-dd") +
                                    "','" + ldt?.ToString("yyyy-MM-dd") +
                                       "','" + SqlText(reader2[8]) +
                                       "','" + SqlText(reader2[9]) +
                                       "','" + SqlText(reader2[10]) +
                                       "','" + SqlText(reader2[11]) +
                                       "','" + SqlText(reader2[12]) +
                                       "','" + SqlText(reader2[13]) +
                                       "','" + SqlText(reader2[14]) +
                                       "','" + SqlText(reader2[15]) +
                                       "','" + SqlText(reader2[16]) +
                                       "','" + SqlText(reader2[17]) +
                                       "')";
                                    ClientDownloadCommand.CommandText = sql;
                                    ClientDownloadCommand.Connection = conDownload;
                                    ClientDownloadCommand.Transaction = ClientDownloadTransaction;
                                    if (ClientDownloadCommand.ExecuteNonQuery() <= 0)
                                    {
                                        ClientDownloadAbort = true;
                                    }
                                }
                                reader2.Close();

                                sql = "select * from balances where code='" + custCode + "'";

                                ServerDownloadCommand.CommandText = sql;
                                ServerDownloadCommand.Connection = con2;
                                reader2 = ServerDownloadCommand.ExecuteReader();
                                // A customer can have several balances rows, and each one is
                                // inserted. Each row has 9 values, with the date in column 7. Zero
                                // rows on con2 leave the customer with no local balances.
                                while (reader2.Read())
                                {
                                    DateTime? ldt = ParseDate(reader2[7]);

                                    sql = "insert into balances values('" + SqlText(reader2[0]) +
                                       "','" + SqlText(reader2[1]) +
                                       "','" + SqlText(reader2[2]) +
                                       "','" + SqlText(reader2[3]) +
                                       "','" + SqlText(reader2[4]) +
                                       "','" + SqlText(reader2[5]) +
                                       "','" + SqlText(reader2[6]) +
                                       "','" + ldt?.ToString("yyyy-MM-dd") +
                                          "','" + SqlText(reader2[8]) +
                                       "')";
                                    ClientDownloadCommand.CommandText = sql;
                                    ClientDownloadCommand.Connection = conDownload;
                                    ClientDownloadCommand.Transaction = ClientDownloadTransaction;
                                    if (ClientDownloadCommand.ExecuteNonQuery() <= 0)
                                    {
                                        ClientDownloadAbort = true;
                                    }
                                }
                                reader2.Close();
                                sql = "select * from userprms where code='" + custCode + "' ";

                                ServerDownloadCommand.CommandText = sql;
                                ServerDownloadCommand.Connection = con2;
                                reader2 = ServerDownloadCommand.ExecuteReader();
                                while (reader2.Read())
                                {
                                    // userprms rows have 6 values, with column 4 as a date. Every
                                    // row for the code is copied.
                                    DateTime? ldt = ParseDate(reader2[4]);
                                    sql = "insert into userprms values('" + SqlText(reader2[0]) +
                                       "','" + SqlText(reader2[1]) +
                                       "','" + SqlText(reader2[2]) +
                                       "','" + SqlText(reader2[3]) +
                                          "','" + ldt?.ToString("yyyy-MM-dd") +
                                       "','" + SqlText(reader2[5]) +
                                       "')";
                                    ClientDownloadCommand.CommandText = sql;
                                    ClientDownloadCommand.Connection = conDownload;
                                    ClientDownloadCommand.Transaction = ClientDownloadTransaction;
                                    if (ClientDownloadCommand.ExecuteNonQuery() <= 0)
                                    {
                                        ClientDownloadAbort = true;
                                    }
                                }
                                reader2.Close();
                                sql = "select * from enamefl where code='" + custCode + "'";

                                ServerDownloadCommand.CommandText = sql;
                                ServerDownloadCommand.Connection = con2;
                                reader2 = ServerDownloadCommand.ExecuteReader();
                                // enamefl rows are four plain quoted values. Every row for the
                                // code is copied.
                                while (reader2.Read())
                                {
                                    sql = "insert into enamefl values('" + SqlText(reader2[0]) +
                                       "','" + SqlText(reader2[1]) +
                                       "','" + SqlText(reader2[2]) +
                                       "','" + SqlText(reader2[3]) +
                                       "')";
                                    ClientDownloadCommand.CommandText = sql;
                                    ClientDownloadCommand.Connection = conDownload;
                                    ClientDownloadCommand.Transaction = ClientDownloadTransaction;
                                    if (ClientDownloadCommand.ExecuteNonQuery() <= 0)
                                    {
                                        ClientDownloadAbort = true;
                                    }
                                }
                                reader2.Close();

                            }
                            catch (Exception ex)
                            {
                                // Logs the error and rolls back all six tables for this customer.
                                // reader2 is closed so the next customer's lookups can use it
                                // again.
                                Utility.WriteLog(ex.ToString());
                                ClientDownloadAbort = true;
                                if (reader2 != null && !reader2.IsClosed) reader2.Close();
                            }
                        }
                        finally
                        {
                            if (ClientDownloadTransaction != null)
                            {
                                if (!ClientDownloadAbort)
                                {
                                    ClientDownloadTransaction.Commit();
                                }
                                else
                                {
                                    ClientDownloadTransaction.Rollback();
                                }
                            }
                            if (reader2 != null && !reader2.IsClosed) reader2.Close();
                        }

                        #endregion
                    }
                }
                #endregion

                #region banks
                // Banks, branches and CardType are each copied in full on every pass that reaches
                // them. Each row is keyed by column 0 and rebuilt from the outer row set alone,
                // with no second lookup.
                string banke = "";
                sql = "select * from Banks";
                using (OleDbCommand cmd = new OleDbCommand(sql, con2))
                {
                    reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        #region

                        ClientDownloadAbort = false;
                        try
                        {
                            try
                            {
                                ClientDownloadTransaction = conDownload.BeginTransaction();

                                // The key is taken as raw text from column 0 and matched against
                                // the target's code column.
                                banke = reader[0].ToString();
                                sql = "delete from Banks where code='" + banke + "'";

                                ClientDownloadCommand.CommandText = sql;
                                ClientDownloadCommand.Connection = conDownload;
                                ClientDownloadCommand.Transaction = ClientDownloadTransaction;
                                if (ClientDownloadCommand.ExecuteNonQuery() < 0)
                                {
                                    ClientDownloadAbort = true;
                                }

                                // Three quoted values, columns 0 to 2.
                                sql = "insert into Banks values('" + SqlText(reader[0]) +
                                              "','" + SqlText(reader[1]) +
                                              "','" + SqlText(reader[2]) +
                                              "')";
                                ClientDownloadCommand.CommandText = sql;
                                ClientDownloadCommand.Connection = conDownload;
                                ClientDownloadCommand.Transaction = ClientDownloadTransaction;
                                if (ClientDownloadCommand.ExecuteNonQuery() <= 0)
                                {
                                    ClientDownloadAbort = true;
                                }
                            }
                            catch (Exception ex)
                            {
                                Utility.WriteLog(ex.ToString());
                                ClientDownloadAbort = true;
                            }
                        }
                        finally
                        {
                            if (ClientDownloadTransaction != null)
                            {
                                if (!ClientDownloadAbort)
                                {
                                    ClientDownloadTransaction.Commit();
                                }
                                else
                                {
                                    ClientDownloadTransaction.Rollback();
                                }
                            }
                        }

                        #endregion
                    }

                }
                #endregion

                #region branches
                string branchee = "";
                sql = "select * from branches";
                using (OleDbCommand cmd = new OleDbCommand(sql, con2))
                {
                    reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        #region

                        ClientDownloadAbort = false;
                        try
                        {
                            try
                            {
                                ClientDownloadTransaction = conDownload.BeginTransaction();

                                // A branch is keyed by column 0, matched against code, and
                                // rewritten as 12 quoted values, columns 0 to 11.
                                branchee = reader[0].ToString();
                                sql = "delete from branches where code='" + branchee + "'";

                                ClientDownloadCommand.CommandText = sql;
                                ClientDownloadCommand.Connection = conDownload;
                                ClientDownloadCommand.Transaction = ClientDownloadTransaction;
                                if (ClientDownloadCommand.ExecuteNonQuery() < 0)
                                {
                                    ClientDownloadAbort = true;
                                }

                                sql = "insert into branches values('" + SqlText(reader[0]) +
                                              "','" + SqlText(reader[1]) +
                                              "','" + SqlText(reader[2]) +
                                              "','" + SqlText(reader[3]) +
                                              "','" + SqlText(reader[4]) + "'" +
                                              ",'" + SqlText(reader[5]) + "'" +
                                              ",'" + SqlText(reader[6]) + "'" +
                                              ",'" + SqlText(reader[7]) + "'" +
                                              ",'" + SqlText(reader[8]) + "'" +
                                              ",'" + SqlText(reader[9]) + "'" +
                                              ",'" + SqlText(reader[10]) + "'" +
                                              ",'" + SqlText(reader[11]) +
                                              "')";
                                ClientDownloadCommand.CommandText = sql;
                                ClientDownloadCommand.Connection = conDownload;
                                ClientDownloadCommand.Transaction = ClientDownloadTransaction;
                                if (ClientDownloadCommand.ExecuteNonQuery() <= 0)
                                {
                                    ClientDownloadAbort = true;
                                }
                            }
                            catch (Exception ex)
                            {
                                Utility.WriteLog(ex.ToString());
                                ClientDownloadAbort = true;
                            }
                        }
                        finally
                        {
                            if (ClientDownloadTransaction != null)
                            {
                                if (!ClientDownloadAbort)
                                {
                                    ClientDownloadTransaction.Commit();
                                }
                                else
                                {
                                    ClientDownloadTransaction.Rollback();
                                }
                            }
                        }

                        #endregion
                    }

                }
                #endregion

                #region CardType
                string cardcode = "";
                sql = "select * from CardType";
                using (OleDbCommand cmd = new OleDbCommand(sql, con2))
                {
                    reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        #region

                        ClientDownloadAbort = false;
                        try
                        {
                            try
                            {
                                ClientDownloadTransaction = conDownload.BeginTransaction();

                                // A card type is keyed by column 0, matched against id, and
                                // rewritten as 15 quoted values, columns 0 to 14.
                                cardcode = reader[0].ToString();
                                sql = "delete from CardType where id='" + cardcode + "'";

                                ClientDownloadCommand.CommandText = sql;
                                ClientDownloadCommand.Connection = conDownload;
                                ClientDownloadCommand.Transaction = ClientDownloadTransaction;
                                if (ClientDownloadCommand.ExecuteNonQuery() < 0)
                                {
                                    ClientDownloadAbort = true;
                                }

                                sql = "insert into CardType values('" + SqlText(reader[0]) +
                                           "','" + SqlText(reader[1]) +
                                           "','" + SqlText(reader[2]) +
                                           "','" + SqlText(reader[3]) +
                                           "','" + SqlText(reader[4]) +
                                           "','" + SqlText(reader[5]) +
                                           "','" + SqlText(reader[6]) +
                                           "','" + SqlText(reader[7]) +
                                           "','" + SqlText(reader[8]) + "'" +
                                           ",'" + SqlText(reader[9]) + "'" +
                                           ",'" + SqlText(reader[10]) + "'" +
                                           ",'" + SqlText(reader[11]) + "'" +
                                           ",'" + SqlText(reader[12]) + "'" +
                                           ",'" + SqlText(reader[13]) + "'" +
                                           ",'" + SqlText(reader[14]) +
                                           "')";
                                ClientDownloadCommand.CommandText = sql;
                                ClientDownloadCommand.Connection = conDownload;
                                ClientDownloadCommand.Transaction = ClientDownloadTransaction;
                                if (ClientDownloadCommand.ExecuteNonQuery() <= 0)
                                {
                                    ClientDownloadAbort = true;
                                }
                            }
                            catch (Exception ex)
                            {
                                Utility.WriteLog(ex.ToString());
                                ClientDownloadAbort = true;
                            }
                        }
                        finally
                        {
                            if (ClientDownloadTransaction != null)
                            {
                                if (!ClientDownloadAbort)
                                {
                                    ClientDownloadTransaction.Commit();
                                }
                                else
                                {
                                    ClientDownloadTransaction.Rollback();
                                }
                            }
                        }

                        #endregion
                    }

                }
                #endregion


                #region multifl
                // insertSql and slqerr hold the last delete and insert text of the current row, so
                // the catch can write them to the log.
                string insertSql = "";
                string slqerr = "";
                // multifl rows are selected by typefile and pos: every row of the fourteen listed
                // typefile values, typefile 500 except pos 226 to 229, and typefile 33 only at pos
                // 151, 152, 153 and 186. Every selected row is copied on each pass, with no
                // watermark. Since the delete below works row by row, local rows outside this
                // filter are never touched.
                sql = "SELECT * FROM multifl where typefile in (2,5,9,19,30,37,38,52,55,59,69,80,87,88)  or (typefile=500 and pos not in (226,227,228,229))  or (typefile=33 and pos in (151,152,153,186))";
                using (OleDbCommand cmd = new OleDbCommand(sql, con2))
                {
                    reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        #region

                        ClientDownloadAbort = false;
                        // Both holders are cleared for every row, so a failure logs only that
                        // row's statements. If the delete throws, insertSql is still empty and
                        // only the delete text is logged.
                        slqerr = "";
                        insertSql = "";
                        try
                        {
                            try
                            {
                                ClientDownloadTransaction = conDownload.BeginTransaction();

                                int typefilee;
                                int posee;

                                // typefile comes from column 0 and pos from column 2, and both are
                                // converted to int. A NULL or non-numeric value makes
                                // Convert.ToInt32 throw, and the row is logged and rolled back
                                // before anything is deleted.
                                typefilee = Convert.ToInt32(reader[0]);
                                posee = Convert.ToInt32(reader[2]);

                                // Both numbers are written unquoted because they are ints. A row
                                // is identified by the pair, so two rows with the same pos but
                                // different typefile values are separate rows.
                                sql = "delete from multifl where typefile=" + typefilee.ToString() + " and pos=" + posee.ToString();
                                slqerr = sql;
                                ClientDownloadCommand.CommandText = sql;
                                ClientDownloadCommand.Connection = conDownload;
                                ClientDownloadCommand.Transaction = ClientDownloadTransaction;
                                if (ClientDownloadCommand.ExecuteNonQuery() < 0)
                                {
                                    ClientDownloadAbort = true;
                                }

                                // 25 positional quoted values, columns 0 to 24.
                                sql = "insert into multifl values('" + SqlText(reader[0]) +
                                               "','" + SqlText(reader[1]) +
                                               "','" + SqlText(reader[2]) +
                                               "','" + SqlText(reader[3]) +
                                               "','" + SqlText(reader[4]) +
                                               "','" + SqlText(reader[5]) +
                                               "','" + SqlText(reader[6]) +
                                               "','" + SqlText(reader[7]) +
                                                     "','" + SqlText(reader[8]) + "'" +
                                               ",'" + SqlText(reader[9]) + "'" +
                                               ",'" + SqlText(reader[10]) + "'" +
                                               ",'" + SqlText(reader[11]) + "'" +
                                               ",'" + SqlText(reader[12]) + "'" +
                                               ",'" + SqlText(reader[13]) + "'" +
                                               ",'" + SqlText(reader[14]) + "'" +
                                               ",'" + SqlText(reader[15]) + "'" +
                                               ",'" + SqlText(reader[16]) + "'" +
                                               ",'" + SqlText(reader[17]) + "'" +
                                               ",'" + SqlText(reader[18]) + "'" +
                                               ",'" + SqlText(reader[19]) + "'" +
                                               ",'" + SqlText(reader[20]) + "'" +
                                               ",'" + SqlText(reader[21]) + "'" +
                                               ",'" + SqlText(reader[22]) + "'" +
                                               ",'" + SqlText(reader[23]) + "'" +
                                               ",'" + SqlText(reader[24]) +
                                               "')";
                                insertSql = sql;
                                ClientDownloadCommand.CommandText = sql;
                                ClientDownloadCommand.Connection = conDownload;
                                ClientDownloadCommand.Transaction = ClientDownloadTransaction;
                                if (ClientDownloadCommand.ExecuteNonQuery() <= 0)
                                {
                                    ClientDownloadAbort = true;
                                }
                            }
                            catch (Exception ex)
                            {
                                // The exception text is logged with the delete statement appended,
                                // followed by the insert statement on its own line, so the log
                                // shows which row failed.
                                Utility.WriteLog(ex.ToString() + slqerr);
                                Utility.WriteLog(insertSql);
                                ClientDownloadAbort = true;
                            }
                        }
                        finally
                        {
                            if (ClientDownloadTransaction != null)
                            {
                                if (!ClientDownloadAbort)
                                {
                                    ClientDownloadTransaction.Commit();
                                }
                                else
                                {
                                    ClientDownloadTransaction.Rollback();
                                }
                            }
                        }

                        #endregion
                    }

                }
                #endregion

                #region Rates
                string rateCurr = "";
                DateTime ratedate;

                // Rates uses its own watermark, stored back in StockLastDate. This query has no
                // ORDER BY, so rows come in whatever order con2 returns them.
                StockLastDate = GetLastUpdateDate("Rates");

                sql = "SELECT * FROM Rates where lastupdatedate >'" + StockLastDate.ToString() + "'";

                using (OleDbCommand cmd = new OleDbCommand(sql, con2))
                {
                    reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        #region

                        ClientDownloadAbort = false;
                        try
                        {
                            try
                            {
                                ClientDownloadTransaction = conDownload.BeginTransaction();

                                rateCurr = reader[0].ToString();
                                // Column 1 is parsed with DateTime.Parse under the current
                                // culture. An empty or unreadable value throws before the delete,
                                // and the row is rolled back. A rate replaces every local row with
                                // the same currency and the same day written as yyyy-MM-dd.
                                ratedate = DateTime.Parse(reader[1].ToString());
                                sql = "delete from Rates where Currency='" + rateCurr + "' and date='" + ratedate.ToString("yyyy-MM-dd") + "'";

                                ClientDownloadCommand.CommandText = sql;
                                ClientDownloadCommand.Connection = conDownload;
                                ClientDownloadCommand.Transaction = ClientDownloadTransaction;
                                if (ClientDownloadCommand.ExecuteNonQuery() < 0)
                                {
                                    ClientDownloadAbort = true;
                                }

                                // Six values: column 1 is rewritten as yyyy-MM-dd, and the other
                                // five are copied as quoted text.
                                sql = "insert into Rates values('" + SqlText(reader[0]) +
                                "','" + ratedate.ToString("yyyy-MM-dd") +
                                     "','" + SqlText(reader[2]) +
                                     "','" + SqlText(reader[3]) +
                                     "','" + SqlText(reader[4]) +
                                     "','" + SqlText(reader[5]) +
                                     "')";
                                ClientDownloadCommand.CommandText = sql;
                                ClientDownloadCommand.Connection = conDownload;
                                ClientDownloadCommand.Transaction = ClientDownloadTransaction;
                                if (ClientDownloadCommand.ExecuteNonQuery() <= 0)
                                {
                                    ClientDownloadAbort = true;
                                }
                            }
                            catch (Exception ex)
                            {
                                Utility.WriteLog(ex.ToString());
                                ClientDownloadAbort = true;
                            }
                        }
                        finally
                        {
                            if (ClientDownloadTransaction != null)
                            {
                                if (!ClientDownloadAbort)
                                {
                                    ClientDownloadTransaction.Commit();
                                }
                                else
                                {
                                    ClientDownloadTransaction.Rollback();
                                }
                            }
                        }

                        #endregion
                    }

                }
                #endregion
                #region camptbl

                string cpLastDate = "";


                // The camptbl watermark is turned into text straight away. The query compares
                // against it the same way the stock filter does.
                cpLastDate = GetLastUpdateDate("camptbl").ToString();

                sql = "select * from camptbl where lastUpdatedate > '" + cpLastDate + "' order by lastUpdatedate";

                using (OleDbCommand cmd = new OleDbCommand(sql, con2))
                {
                    reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        #region

                        ClientDownloadAbort = false;
                        try
                        {
                            try
                            {
                                ClientDownloadTransaction = conDownload.BeginTransaction();

                                // A campaign is keyed by column 1, not column 0. Its camptbl row
                                // and all its campitem rows are deleted and rebuilt inside one
                                // transaction.
                                string campaigncode = reader[1].ToString();

                                sql = "delete from camptbl where Code='" + campaigncode + "'";

                                ClientDownloadCommand.CommandText = sql;
                                ClientDownloadCommand.Connection = conDownload;
                                ClientDownloadCommand.Transaction = ClientDownloadTransaction;
                                if (ClientDownloadCommand.ExecuteNonQuery() < 0)
                                {
                                    ClientDownloadAbort = true;
                                }

                                // Items are removed by CampaignCode. A campaign that has no items
                                // left on con2 ends up with none locally.
                                sql = "delete from campitem where CampaignCode='" + campaigncode + "'";

                                ClientDownloadCommand.CommandText = sql;
                                ClientDownloadCommand.Connection = conDownload;
                                ClientDownloadCommand.Transaction = ClientDownloadTransaction;
                                if (ClientDownloadCommand.ExecuteNonQuery() < 0)
                                {
                                    ClientDownloadAbort = true;
                                }

                                #region server camp item

                                // Campaign items are copied before the campaign row itself, using
                                // reader2 while the outer camptbl reader stays open. Each item has
                                // 11 values, columns 0 to 10.
                                sql = "select * from campitem where campaignCode = '" + campaigncode + "'";

                                ServerDownloadCommand.CommandText = sql;
                                ServerDownloadCommand.Connection = con2;
                                reader2 = ServerDownloadCommand.ExecuteReader();
                                while (reader2.Read())
                                {
                                    sql = "insert into campitem values('" + SqlText(reader2[0]) +
                                       "','" + SqlText(reader2[1]) +
                                       "','" + SqlText(reader2[2]) +
                                       "','" + SqlText(reader2[3]) +
                                       "','" + SqlText(reader2[4]) +
                                       "','" + SqlText(reader2[5]) +
                                       "','" + SqlText(reader2[6]) +
                                       "','" + SqlText(reader2[7]) +
                                       "','" + SqlText(reader2[8]) +
                                       "','" + SqlText(reader2[9]) +
                                       "','" + SqlText(reader2[10]) +
                                       "')";
                                    ClientDownloadCommand.CommandText = sql;
                                    ClientDownloadCommand.Connection = conDownload;
                                    ClientDownloadCommand.Transaction = ClientDownloadTransaction;
                                    if (ClientDownloadCommand.ExecuteNonQuery() <= 0)
                                    {
                                        ClientDownloadAbort = true;
                                    }
                                }
                                reader2.Close();

                                #endregion
                                DateTime startDate;
                                DateTime endDate;
                                DateTime stopDate;

                                // Columns 3, 4 and 8 go through DateTime.Parse directly, not
                                // ParseDate. An empty or NULL value therefore throws
                                // FormatException and rolls back the campaign together with the
                                // items already inserted above.
                                startDate = DateTime.Parse(reader[3].ToString());
                                endDate = DateTime.Parse(reader[4].ToString());
                                stopDate = DateTime.Parse(reader[8].ToString());

                                // 26 positional values, columns 0 to 25, with the three dates
                                // written as yyyy-MM-dd.
                                sql = "insert into Camptbl values('" + SqlText(reader[0]) +
                                    "','" + SqlText(reader[1]) +
                                    "','" + SqlText(reader[2]) +
                                    "','" + startDate.ToString("yyyy-MM-dd") +
                                    "','" + endDate.ToString("yyyy-MM-dd") +
                                    "','" + SqlText(reader[5]) +
                                    "','" + SqlText(reader[6]) +
                                    "','" + SqlText(reader[7]) +
                                    "','" + stopDate.ToString("yyyy-MM-dd") +
                                    "','" + SqlText(reader[9]) +
                                    "','" + SqlText(reader[10]) +
                                    "','" + SqlText(reader[11]) +
                                    "','" + SqlText(reader[12]) +
                                    "','" + SqlText(reader[13]) +
                                    "','" + SqlText(reader[14]) +
                                    "','" + SqlText(reader[15]) +
                                    "','" + SqlText(reader[16]) +
                                    "','" + SqlText(reader[17]) +
                                         "','" + SqlText(reader[18]) +
                                         "','" + SqlText(reader[19]) +
                                         "','" + SqlText(reader[20]) +
                                         "','" + SqlText(reader[21]) +
                                         "','" + SqlText(reader[22]) +
                                         "','" + SqlText(reader[23]) +
                                         "','" + SqlText(reader[24]) +
                                         "','" + SqlText(reader[25]) +
                                    "')";


                                ClientDownloadCommand.CommandText = sql;
                                ClientDownloadCommand.Connection = conDownload;
                                ClientDownloadCommand.Transaction = ClientDownloadTransaction;
                                if (ClientDownloadCommand.ExecuteNonQuery() <= 0)
                                {
                                    ClientDownloadAbort = true;
                                }
                            }
                            catch (Exception ex)
                            {
                                Utility.WriteLog(ex.ToString());
                                ClientDownloadAbort = true;
                            }

                        }
                        finally
                        {
                            if (ClientDownloadTransaction != null)
                            {
                                if (!ClientDownloadAbort)
                                {
                                    ClientDownloadTransaction.Commit();
                                }
                                else
                                {
                                    ClientDownloadTransaction.Rollback();
                                }
                            }
                        }

                        #endregion
                    }

                }
                #endregion

                #region POSStat
                // POSStat rows above their own watermark are applied oldest first. Each is keyed
                // by column 0 and rewritten as 59 quoted values, columns 0 to 58.
                double poststlt = GetLastUpdateDate("POSStat");
                sql = "select * from POSStat where lastUpdatedate > '" + poststlt.ToString() + "' order by lastUpdatedate";

                using (OleDbCommand cmd = new OleDbCommand(sql, con2))
                {
                    reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        #region

                        ClientDownloadAbort = false;
                        try
                        {
                            try
                            {
                                ClientDownloadTransaction = conDownload.BeginTransaction();

                                // The key is column 0 as text, matched against the POS column.
                                string pos = reader[0].ToString();

                                sql = "delete from POSStat where POS='" + pos + "'";

                                ClientDownloadCommand.CommandText = sql;
                                ClientDownloadCommand.Connection = conDownload;
                                ClientDownloadCommand.Transaction = ClientDownloadTransaction;
                                if (ClientDownloadCommand.ExecuteNonQuery() < 0)
                                {
                                    ClientDownloadAbort = true;
                                }

                                sql = "insert into POSStat values('" + SqlText(reader[0]) +
                                      "','" + SqlText(reader[1]) +
                                      "','" + SqlText(reader[2]) +
                                      "','" + SqlText(reader[3]) +
                                      "','" + SqlText(reader[4]) +
                                      "','" + SqlText(reader[5]) +
                                      "','" + SqlText(reader[6]) +
                                      "','" + SqlText(reader[7]) +
                                      "','" + SqlText(reader[8]) +
                                      "','" + SqlText(reader[9]) + "'" +
                                      ",'" + SqlText(reader[10]) + "'" +
                                      ",'" + SqlText(reader[11]) + "'" +
                                      ",'" + SqlText(reader[12]) + "'" +
                                      ",'" + SqlText(reader[13]) + "'" +
                                      ",'" + SqlText(reader[14]) + "'" +
                                      ",'" + SqlText(reader[15]) + "'" +
                                      ",'" + SqlText(reader[16]) + "'" +
                                      ",'" + SqlText(reader[17]) + "'" +
                                      ",'" + SqlText(reader[18]) + "'" +
                                      ",'" + SqlText(reader[19]) + "'" +
                                      ",'" + SqlText(reader[20]) + "'" +
                                      ",'" + SqlText(reader[21]) + "'" +
                                      ",'" + SqlText(reader[22]) + "'" +
                                      ",'" + SqlText(reader[23]) + "'" +
                                      ",'" + SqlText(reader[24]) + "'" +
                                      ",'" + SqlText(reader[25]) + "'" +
                                      ",'" + SqlText(reader[26]) + "'" +
                                      ",'" + SqlText(reader[27]) + "'" +
                                      ",'" + SqlText(reader[28]) + "'" +
                                      ",'" + SqlText(reader[29]) + "'" +
                                      ",'" + SqlText(reader[30]) + "'" +
                                      ",'" + SqlText(reader[31]) + "'" +
                                      ",'" + SqlText(reader[32]) + "'" +
                                      ",'" + SqlText(reader[33]) + "'" +
                                      ",'" + SqlText(reader[34]) + "'" +
                                      ",'" + SqlText(reader[35]) + "'" +
                                      ",'" + SqlText(reader[36]) + "'" +
                                      ",'" + SqlText(reader[37]) + "'" +
                                      ",'" + SqlText(reader[38]) + "'" +
                                      ",'" + SqlText(reader[39]) + "'" +
                                      ",'" + SqlText(reader[40]) + "'" +
                                      ",'" + SqlText(reader[41]) + "'" +
                                      ",'" + SqlText(reader[42]) + "'" +
                                      ",'" + SqlText(reader[43]) + "'" +
                                      ",'" + SqlText(reader[44]) + "'" +
                                      ",'" + SqlText(reader[45]) + "'" +
                                      ",'" + SqlText(reader[46]) + "'" +
                                      ",'" + SqlText(reader[47]) + "'" +
                                      ",'" + SqlText(reader[48]) + "'" +
                                      ",'" + SqlText(reader[49]) + "'" +
                                      ",'" + SqlText(reader[50]) + "'" +
                                      ",'" + SqlText(reader[51]) + "'" +
                                      ",'" + SqlText(reader[52]) + "'" +
                                      ",'" + SqlText(reader[53]) + "'" +
                                      ",'" + SqlText(reader[54]) + "'" +
                                      ",'" + SqlText(reader[55]) + "'" +
                                      ",'" + SqlText(reader[56]) + "'" +
                                      ",'" + SqlText(reader[57]) + "'" +
                                      ",'" + SqlText(reader[58]) + "'" +
                                      "')";
                                ClientDownloadCommand.CommandText = sql;
                                ClientDownloadCommand.Connection = conDownload;
                                ClientDownloadCommand.Transaction = ClientDownloadTransaction;
                                if (ClientDownloadCommand.ExecuteNonQuery() <= 0)
                                {
                                    ClientDownloadAbort = true;
                                }
                            }
                            catch (Exception ex)
                            {
                                Utility.WriteLog(ex.ToString());
                                ClientDownloadAbort = true;
                            }
                        }
                        finally
                        {
                            if (ClientDownloadTransaction != null)
                            {
                                if (!ClientDownloadAbort)
                                {
                                    ClientDownloadTransaction.Commit();
                                }
                                else
                                {
                                    ClientDownloadTransaction.Rollback();
                                }
                            }
                        }

                        #endregion
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // An exception outside the per-row blocks ends the pass. Examples are a failing
                // section query, GetLastUpdateDate throwing, or a Commit or Rollback that throws
                // inside a row's finally. The sections after that point are skipped until the next
                // call, and rows already committed stay.
                Utility.WriteLog(ex.ToString());
                threadDownloadInProgress = false;
            }
            finally
            {
                // Runs on every exit from the try, including the early return and the outer catch.
                // Both connections end closed and the guard flag is cleared even after a failure.
                con2.Close();
                conDownload.Close();
                threadDownloadInProgress = false;
                if (reader != null && !reader.IsClosed) reader.Close();
                if (reader2 != null && !reader2.IsClosed) reader2.Close();
                // Puts back the idle image and left alignment in place of the progress image set
                // at the start.
                btnRefresh.Image = CashierDLL.Properties.Resources.invert;
                btnRefresh.ImageAlign = ContentAlignment.MiddleLeft;

            }
        }

        /// <summary>
        /// Turns a column value into a nullable date for the insert builders. null and DBNull both
        /// end as null, because DBNull's ToString() returns an empty string. Any other text goes to
        /// DateTime.Parse under the current culture and throws FormatException if unreadable, which
        /// each caller's per-row catch turns into a rollback.
        /// </summary>
        private static DateTime? ParseDate(object value)
        {
            string s = value?.ToString();
            return string.IsNullOrEmpty(s) ? (DateTime?)null : DateTime.Parse(s);
        }

        /// <summary>
        /// Prepares a column value for use inside a single-quoted SQL literal by doubling each
        /// single quote, so the text a'b becomes a''b. null gives null and DBNull gives an empty
        /// string, and both appear as '' once concatenated, so a NULL on con2 is written as an
        /// empty string. Numbers and dates are converted with ToString() under the current culture.
        /// </summary>
        private static string SqlText(object value)
        {
            return value?.ToString().Replace("'", "''");
        }
        #endregion

    }
}
