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

        private void DownladFromServer()
        {
            if (threadDownloadInProgress) return;
            threadDownloadInProgress = true;
            OleDbDataReader reader = null;
            OleDbDataReader reader2 = null;
            btnRefresh.Image = CashierDLL.Properties.Resources.progress;
            btnRefresh.ImageAlign = ContentAlignment.MiddleRight;
            try
            {
                if (con2.State == ConnectionState.Closed) con2.Open();
                if (conDownload.State == ConnectionState.Closed) conDownload.Open();

                if (ServerDownloadTransaction != null)
                    return;

                #region stock

                string stockCode = "", sql = "";
                ClientDownloadTransaction = null;

                //get last new updated date in clients DB
                ServerDownloadTransaction = null;

                double StockLastDate = GetLastUpdateDate("stock");
                sql = "select * from stock where  lastUpdatedate > '" + StockLastDate.ToString() + "' order by lastUpdatedate";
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

                                stockCode = reader["StockID"].ToString();
                                sql = "delete from stock where StockID='" + stockCode + "'";

                                ClientDownloadCommand.CommandText = sql;
                                ClientDownloadCommand.Connection = conDownload;
                                ClientDownloadCommand.Transaction = ClientDownloadTransaction;
                                if (ClientDownloadCommand.ExecuteNonQuery() < 0)
                                {
                                    ClientDownloadAbort = true;
                                }

                                sql = "delete from units where Code='" + stockCode + "' and num >=0 and (PelvalixUnit>0 or PelvalixUnit=0)";

                                ClientDownloadCommand.CommandText = sql;
                                ClientDownloadCommand.Connection = conDownload;
                                ClientDownloadCommand.Transaction = ClientDownloadTransaction;
                                if (ClientDownloadCommand.ExecuteNonQuery() < 0)
                                {
                                    ClientDownloadAbort = true;
                                }

                                #region stock

                                sql = "select * from stock where StockID='" + stockCode + "'";

                                Utility.WriteLog(sql);
                                ServerDownloadCommand.CommandText = sql;
                                ServerDownloadCommand.Connection = con2;
                                reader2 = ServerDownloadCommand.ExecuteReader();
                                if (reader2.Read())
                                {
                                    #region

                                    DateTime? bdy = DateTime.Parse(reader2[39].ToString());
                                    DateTime? sup = DateTime.Parse(reader2[67].ToString());
                                    DateTime? sup2 = DateTime.Parse(reader2[68].ToString());
                                    DateTime? sup3 = DateTime.Parse(reader2[69].ToString());
                                    DateTime? lut = DateTime.Parse(reader2[83].ToString());

                                    {
                                        sql = "insert into stock values('" + reader2[0]?.ToString()
                                                 + "','" + reader2[1]?.ToString()
                                                 + "','" + reader2[2]?.ToString()
                                                 + "','" + reader2[3]?.ToString()
                                                 + "','" + reader2[4]?.ToString()
                                                 + "','" + reader2[5]?.ToString()
                                                 + "','" + reader2[6]?.ToString()
                                                 + "','" + reader2[7]?.ToString()
                                                 + "','" + reader2[8]?.ToString()
                                                 + "','" + reader2[9]?.ToString()
                                                 + "','" + reader2[10]?.ToString()
                                                 + "','" + reader2[11]?.ToString()
                                                 + "','" + reader2[12]?.ToString()
                                                 + "','" + reader2[13]?.ToString()
                                                 + "','" + reader2[14]?.ToString()
                                                 + "','" + reader2[15]?.ToString()
                                                 + "','" + reader2[16]?.ToString()
                                                 + "','" + reader2[17]?.ToString()
                                                 + "','" + reader2[18]?.ToString() //18
                                                 + "','" + reader2[19]?.ToString()
                                                 + "','" + reader2[20]?.ToString()
                                                 + "','" + reader2[21]?.ToString()
                                                 + "','" + reader2[22]?.ToString() //22
                                                 + "','" + reader2[23]?.ToString() //23
                                                 + "','" + reader2[24]?.ToString() //24
                                                 + "','" + reader2[25]?.ToString() //25
                                                 + "','" + reader2[26]?.ToString() //26
                                                 + "','" + reader2[27]?.ToString() //27
                                                 + "','" + reader2[28]?.ToString() //28
                                                 + "','" + reader2[29]?.ToString() //29
                                                 + "','" + reader2[30]?.ToString() //30
                                                 + "','" + reader2[31]?.ToString() //31
                                                 + "','" + reader2[32]?.ToString() //32
                                                 + "','" + reader2[33]?.ToString() //33
                                                 + "','" + reader2[34]?.ToString() //34
                                                 + "','" + reader2[35]?.ToString() //35
                                                 + "','" + reader2[36]?.ToString() //36
                                                 + "','" + reader2[37]?.ToString() //37
                                                 + "','" + reader2[38]?.ToString() //38
                                                 + "','" + bdy?.ToString("yyyy-MM-dd") //39
                                                 + "','" + reader2[40]?.ToString() //40
                                                 + "','" + reader2[41]?.ToString() //41
                                                 + "','" + reader2[42]?.ToString() //42
                                                 + "','" + reader2[43]?.ToString() //43
                                                 + "','" + reader2[44]?.ToString() //44
                                                 + "','" + reader2[45]?.ToString() //45
                                                 + "','" + reader2[46]?.ToString() //46
                                                 + "','" + reader2[47]?.ToString() //47
                                                 + "','" + reader2[48]?.ToString() //48
                                                 + "','" + reader2[49]?.ToString() //49
                                                 + "','" + reader2[50]?.ToString() //50
                                                 + "','" + reader2[51]?.ToString() //51
                                                 + "','" + reader2[52]?.ToString() //52
                                                 + "','" + reader2[53]?.ToString() //53
                                                 + "','" + reader2[54]?.ToString() //54
                                                 + "','" + reader2[55]?.ToString() //55
                                                 + "','" + reader2[56]?.ToString() //56
                                                 + "','" + reader2[57]?.ToString() //57
                                                 + "','" + reader2[58]?.ToString() //58
                                                 + "','" + reader2[59]?.ToString() //59
                                                 + "','" + reader2[60]?.ToString() //60
                                                 + "','" + reader2[61]?.ToString() //61
                                                 + "','" + reader2[62]?.ToString() //62
                                                 + "','" + reader2[63]?.ToString() //63
                                                 + "','" + reader2[64]?.ToString() //64
                                                 + "','" + reader2[65]?.ToString() //65
                                                 + "','" + reader2[66]?.ToString() //66
                                                 + "','" + sup?.ToString("yyyy-MM-dd")
                                                 + "','" + sup2?.ToString("yyyy-MM-dd")
                                                 + "','" + sup3?.ToString("yyyy-MM-dd")
                                                 + "','" + reader2[70]?.ToString()
                                                 + "','" + reader2[71]?.ToString()
                                                 + "','" + reader2[72]?.ToString()
                                                 + "','" + reader2[73]?.ToString()
                                                 + "','" + reader2[74]?.ToString()
                                                 + "','" + reader2[75]?.ToString()
                                                 + "','" + reader2[76]?.ToString()
                                                 + "','" + reader2[77]?.ToString()
                                                 + "','" + reader2[78]?.ToString()
                                                 + "','" + reader2[79]?.ToString()
                                                 + "','" + reader2[80]?.ToString()
                                                 + "','" + reader2[81]?.ToString()
                                                 + "','" + reader2[82]?.ToString()
                                                 + "','" + lut?.ToString("yyyy-MM-dd")
                                                 + "','" + reader2[84]?.ToString()
                                                 + "','" + reader2[85]?.ToString()
                                                 + "','" + reader2[86]?.ToString()
                                                 + "','" + reader2[87]?.ToString()
                                                 + "','" + reader2[88]?.ToString()
                                                 + "','" + reader2[89]?.ToString()
                                                 + "','" + reader2[90]?.ToString()
                                                 + "','" + reader2[91]?.ToString()
                                                 + "','" + reader2[92]?.ToString()
                                                 + "','" + reader2[93]?.ToString()
                                                 + "','" + reader2[94]?.ToString()
                                                 + "','" + reader2[95]?.ToString()
                                                 + "','" + reader2[96]?.ToString()
                                                 + "','" + reader2[97]?.ToString()
                                                 + "','" + reader2[98]?.ToString()
                                                 + "','" + reader2[99]?.ToString()
                                                 + "','" + reader2[100]?.ToString()
                                                 + "','" + reader2[101]?.ToString()
                                                 + "','" + reader2[102]?.ToString()
                                                 + "','" + reader2[103]?.ToString()
                                                 + "','" + reader2[104]?.ToString()
                                                 + "','" + reader2[105]?.ToString()
                                                 + "','" + reader2[106]?.ToString()
                                                 + "','" + reader2[107]?.ToString()
                                                 + "','" + reader2[108]?.ToString()
                                                 + "','" + reader2[109]?.ToString()
                                                 + "')";
                                        ClientDownloadCommand.CommandText = sql;
                                        Utility.WriteLog(sql);
                                        ClientDownloadCommand.Connection = conDownload;
                                        ClientDownloadCommand.Transaction = ClientDownloadTransaction;
                                        if (ClientDownloadCommand.ExecuteNonQuery() <= 0)
                                        {
                                            ClientDownloadAbort = true;
                                        }
                                    }
                                    #endregion

                                }
                                else
                                    ClientDownloadAbort = true;
                                reader2.Close();
                                #endregion

                                #region units
                                sql = "select * from units where code='" + stockCode + "' and num >=0 and (PelvalixUnit>0 or PelvalixUnit=0)";
                                ServerDownloadCommand.CommandText = sql;
                                ServerDownloadCommand.Connection = con2;
                                reader2 = ServerDownloadCommand.ExecuteReader();
                                while (reader2.Read())
                                {
                                    sql = "insert into units values('" + reader2[0]?.ToString() +
                                                  "','" + reader2[1]?.ToString() +
                                                  "','" + reader2[2]?.ToString() +
                                                  "','" + reader2[3]?.ToString() +
                                                  "'," + reader2[4]?.ToString() +
                                                  ",'" + reader2[5]?.ToString() +
                                                  "','" + reader2[6]?.ToString() +
                                                  "'," + reader2[7]?.ToString() +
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

                #region MStock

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

                                string Mpcode = reader2[0].ToString();

                                sql = "delete from Mstock where \"M.Stock ID\"='" + Mpcode + "'";

                                ClientDownloadCommand.CommandText = sql;
                                ClientDownloadCommand.Connection = conDownload;
                                ClientDownloadCommand.Transaction = ClientDownloadTransaction;
                                if (ClientDownloadCommand.ExecuteNonQuery() < 0)
                                {
                                    ClientDownloadAbort = true;
                                }
                                DateTime dt;
                                string eedate = "1990-01-01";
                                if (DateTime.TryParseExact(reader2[5].ToString(), "dd/MM/yyyy", (IFormatProvider)CultureInfo.CurrentCulture, DateTimeStyles.None, out dt) == true)
                                {
                                    eedate = dt.ToString("yyyy-MM-dd");
                                }

                                sql = "insert into MStock values('" + reader2[0]?.ToString() +
                                       "','" + reader2[1]?.ToString() +
                                       "','" + reader2[2]?.ToString() +
                                       "','" + reader2[3]?.ToString() +
                                       "','" + reader2[4]?.ToString() +
                                       "','" + eedate.ToString() + "'" +
                                       ",'" + reader2[6]?.ToString() +
                                       "','" + reader2[7]?.ToString() +
                                       "','" + reader2[8]?.ToString() +
                                       "','" + reader2[9]?.ToString() +
                                       "','" + reader2[10]?.ToString() +
                                       "','" + reader2[11]?.ToString() +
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

                if (reader != null && !reader.IsClosed) reader.Close();

                #region customer
                string custCode = "";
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
                                ClientDownloadTransaction = conDownload.BeginTransaction();

                                custCode = reader["Code"].ToString();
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

                                sql = "select * from customer where Code='" + custCode + "'";
                                ServerDownloadCommand.CommandText = sql;
                                ServerDownloadCommand.Connection = con2;
                                reader2 = ServerDownloadCommand.ExecuteReader();
                                if (reader2.Read())
                                {
                                    DateTime? bdy = DateTime.Parse(reader2[32].ToString());
                                    DateTime? d3 = DateTime.Parse(reader2[33].ToString());
                                    DateTime? m3 = DateTime.Parse(reader2[34].ToString());
                                    DateTime? m32 = DateTime.Parse(reader2[35].ToString());
                                    DateTime? supplierkycdate2 = DateTime.Parse(reader2[51].ToString());
                                    DateTime? lut = DateTime.Parse(reader2[82].ToString());
                                    DateTime? bnlut = DateTime.Parse(reader2[83].ToString());


                                    sql = "insert into customer values('" + reader2[0]?.ToString() +
                                       "','" + reader2[1]?.ToString() +
                                       "','" + reader2[2]?.ToString() +
                                       "','" + reader2[3]?.ToString() +
                                       "','" + reader2[4]?.ToString() +
                                       "','" + reader2[5]?.ToString() +
                                       "','" + reader2[6]?.ToString() +
                                       "','" + reader2[7]?.ToString() +
                                       "','" + reader2[8]?.ToString() +
                                       "','" + reader2[9]?.ToString() +
                                       "','" + reader2[10]?.ToString() +
                                       "','" + reader2[11]?.ToString() +
                                       "','" + reader2[12]?.ToString() +
                                       "','" + reader2[13]?.ToString() +
                                       "','" + reader2[14]?.ToString() +
                                       "','" + reader2[15]?.ToString() +
                                       "','" + reader2[16]?.ToString() +
                                       "','" + reader2[17]?.ToString() +
                                       "','" + reader2[18]?.ToString() +
                                       "','" + reader2[19]?.ToString() +
                                       "','" + reader2[20]?.ToString() +
                                       "','" + reader2[21]?.ToString() +
                                       "','" + reader2[22]?.ToString() +
                                       "','" + reader2[23]?.ToString() +
                                       "','" + reader2[24]?.ToString() +
                                       "','" + reader2[25]?.ToString() +
                                       "','" + reader2[26]?.ToString() +
                                       "','" + reader2[27]?.ToString() +
                                       "','" + reader2[28]?.ToString() +
                                       "','" + reader2[29]?.ToString() +
                                       "','" + reader2[30]?.ToString() +
                                       "','" + reader2[31]?.ToString() +
                                    "','" + bdy.Value.ToString("yyyy-MM-dd") +
                                    "','" + d3.Value.ToString("yyyy-MM-dd") +
                                    "','" + m3.Value.ToString("yyyy-MM-dd") +
                                    "','" + m32.Value.ToString("yyyy-MM-dd") +
                                       "','" + reader2[36]?.ToString() +
                                       "','" + reader2[37]?.ToString() +
                                       "','" + reader2[38]?.ToString() +
                                       "','" + reader2[39]?.ToString() +
                                       "','" + reader2[40]?.ToString() +
                                       "','" + reader2[41]?.ToString() +
                                       "','" + reader2[42]?.ToString() +
                                       "','" + reader2[43]?.ToString() +
                                       "','" + reader2[44]?.ToString() +
                                       "','" + reader2[45]?.ToString() +
                                       "','" + reader2[46]?.ToString() +
                                       "','" + reader2[47]?.ToString() +
                                       "','" + reader2[48]?.ToString() +
                                       "','" + reader2[49]?.ToString() +
                                       "','" + reader2[50]?.ToString() +
                                       "','" + supplierkycdate2.Value.ToString("yyyy-MM-dd") +
                                       "','" + reader2[52]?.ToString() +
                                       "','" + reader2[53]?.ToString() +
                                       "','" + reader2[54]?.ToString() +
                                       "','" + reader2[55]?.ToString() +
                                       "','" + reader2[56]?.ToString() +
                                       "','" + reader2[57]?.ToString() +
                                       "','" + reader2[58]?.ToString() +
                                       "','" + reader2[59]?.ToString() +
                                       "','" + reader2[60]?.ToString() +
                                       "','" + reader2[61]?.ToString() +
                                       "','" + reader2[62]?.ToString() +
                                       "','" + reader2[63]?.ToString() +
                                       "','" + reader2[64]?.ToString() +
                                       "','" + reader2[65]?.ToString() +
                                       "','" + reader2[66]?.ToString() +
                                       "','" + reader2[67]?.ToString() +
                                       "','" + reader2[68]?.ToString() +
                                       "','" + reader2[69]?.ToString() +
                                       "','" + reader2[70]?.ToString() +
                                       "','" + reader2[71]?.ToString() +
                                       "','" + reader2[72]?.ToString() +
                                       "','" + reader2[73]?.ToString() +
                                       "','" + reader2[74]?.ToString() +
                                       "','" + reader2[75]?.ToString() +
                                       "','" + reader2[76]?.ToString() +
                                       "','" + reader2[77]?.ToString() +
                                       "','" + reader2[78]?.ToString() +
                                       "','" + reader2[79]?.ToString() +
                                       "','" + reader2[80]?.ToString() +
                                       "','" + reader2[81]?.ToString() +
                                       "','" + lut.Value.ToString("yyyy-MM-dd") +
                                       "','" + bnlut.Value.ToString("yyyy-MM-dd") +
                                       "','" + reader2[84]?.ToString() +
                                       "','" + reader2[85]?.ToString() +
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
                                reader2.Close();



                                sql = "select * from Accounts where accountNumber='" + custCode + "'";

                                ServerDownloadCommand.CommandText = sql;
                                ServerDownloadCommand.Connection = con2;
                                reader2 = ServerDownloadCommand.ExecuteReader();
                                if (reader2.Read())
                                {
                                    DateTime? bdy = DateTime.Parse(reader2[9].ToString());


                                    sql = "insert into accounts values('" + reader2[0]?.ToString() + "','" +
                                        reader2[1]?.ToString() + "','" +
                                        reader2[2]?.ToString() + "','" +
                                        reader2[3]?.ToString() + "','" +
                                        reader2[4]?.ToString() + "','" +
                                        reader2[5]?.ToString() + "','" +
                                        reader2[6]?.ToString() + "','" +
                                        reader2[7]?.ToString() + "','" +
                                        reader2[8]?.ToString() + "','" +
                                        bdy?.ToString("yyyy-MM-dd") + "','" +
                                        reader2[10]?.ToString() + "','" +
                                        reader2[11]?.ToString() + "','" +
                                        reader2[12]?.ToString() + "','" +
                                        reader2[13]?.ToString() + "','" +
                                        reader2[14]?.ToString() + "','" +
                                        reader2[15]?.ToString() + "','" +
                                        reader2[16]?.ToString() + "','" +
                                        reader2[17]?.ToString() + "','" +
                                        reader2[18]?.ToString() + "','" +
                                        reader2[19]?.ToString() + "','" +
                                        reader2[20]?.ToString() + "','" +
                                        reader2[21]?.ToString() + "','" +
                                        reader2[22]?.ToString() + "','" +
                                        reader2[23]?.ToString() + "','" +
                                        reader2[24]?.ToString() + "','" +
                                        reader2[25]?.ToString() + "','" +
                                        reader2[26]?.ToString() + "','" +
                                        reader2[27]?.ToString() + "','" +
                                        reader2[28]?.ToString() + "','" +
                                        reader2[29]?.ToString() + "','" +
                                        reader2[30]?.ToString() + "','" +
                                        reader2[31]?.ToString() + "','" +
                                        reader2[32]?.ToString() + "','" +
                                        reader2[33]?.ToString() + "','" +
                                        reader2[34]?.ToString() + "','" +
                                        reader2[35]?.ToString() + "','" +
                                        reader2[36]?.ToString() + "','" +
                                        reader2[37]?.ToString() + "','" +
                                        reader2[38]?.ToString() + "','" +
                                        reader2[39]?.ToString() + "','" +
                                        reader2[40]?.ToString() + "')";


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
                                    DateTime? rd = DateTime.Parse(reader2[5].ToString());
                                    DateTime? rd2 = DateTime.Parse(reader2[6].ToString());
                                    DateTime? ldt = DateTime.Parse(reader2[7].ToString());

                                    sql = "insert into csinfo values('" + reader2[0]?.ToString() +
                                       "','" + reader2[1]?.ToString() +
                                       "','" + reader2[2]?.ToString() +
                                       "','" + reader2[3]?.ToString() +
                                       "','" + reader2[4]?.ToString() +
                                         "','" + rd.Value.ToString("yyyy-MM-dd") +
                                    "','" + rd2.Value.ToString("yyyy-MM-dd") +
                                    "','" + ldt.Value.ToString("yyyy-MM-dd") +
                                       "','" + reader2[8]?.ToString() +
                                       "','" + reader2[9]?.ToString() +
                                       "','" + reader2[10]?.ToString() +
                                       "','" + reader2[11]?.ToString() +
                                       "','" + reader2[12]?.ToString() +
                                       "','" + reader2[13]?.ToString() +
                                       "','" + reader2[14]?.ToString() +
                                       "','" + reader2[15]?.ToString() +
                                       "','" + reader2[16]?.ToString() +
                                       "','" + reader2[17]?.ToString() +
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
                                while (reader2.Read())
                                {
                                    DateTime ldt = DateTime.Parse(reader2[7].ToString());

                                    sql = "insert into balances values('" + reader2[0]?.ToString() +
                                       "','" + reader2[1]?.ToString() +
                                       "','" + reader2[2]?.ToString() +
                                       "','" + reader2[3]?.ToString() +
                                       "','" + reader2[4]?.ToString() +
                                       "','" + reader2[5]?.ToString() +
                                       "','" + reader2[6]?.ToString() +
                                       "','" + ldt.ToString("yyyy-MM-dd") +
                                          "','" + reader2[8]?.ToString() +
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
                                    DateTime ldt = DateTime.Parse(reader2[4].ToString());
                                    sql = "insert into userprms values('" + reader2[0]?.ToString() +
                                       "','" + reader2[1]?.ToString() +
                                       "','" + reader2[2]?.ToString() +
                                       "','" + reader2[3]?.ToString() +
                                          "','" + ldt.ToString("yyyy-MM-dd") +
                                       "','" + reader2[5]?.ToString() +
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
                                while (reader2.Read())
                                {
                                    sql = "insert into enamefl values('" + reader2[0]?.ToString() +
                                       "','" + reader2[1]?.ToString() +
                                       "','" + reader2[2]?.ToString() +
                                       "','" + reader2[3]?.ToString() +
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

                                banke = reader[0].ToString();
                                sql = "delete from Banks where code='" + banke + "'";

                                ClientDownloadCommand.CommandText = sql;
                                ClientDownloadCommand.Connection = conDownload;
                                ClientDownloadCommand.Transaction = ClientDownloadTransaction;
                                if (ClientDownloadCommand.ExecuteNonQuery() < 0)
                                {
                                    ClientDownloadAbort = true;
                                }

                                sql = "insert into Banks values('" + reader[0]?.ToString() +
                                              "','" + reader[1]?.ToString() +
                                              "','" + reader[2]?.ToString() +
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

                                branchee = reader[0].ToString();
                                sql = "delete from branches where code='" + branchee + "'";

                                ClientDownloadCommand.CommandText = sql;
                                ClientDownloadCommand.Connection = conDownload;
                                ClientDownloadCommand.Transaction = ClientDownloadTransaction;
                                if (ClientDownloadCommand.ExecuteNonQuery() < 0)
                                {
                                    ClientDownloadAbort = true;
                                }

                                sql = "insert into branches values('" + reader[0]?.ToString() +
                                              "','" + reader[1]?.ToString() +
                                              "','" + reader[2]?.ToString() +
                                              "','" + reader[3]?.ToString() +
                                              "','" + reader[4]?.ToString() + "'" +
                                              ",'" + reader[5]?.ToString() + "'" +
                                              ",'" + reader[6]?.ToString() + "'" +
                                              ",'" + reader[7]?.ToString() + "'" +
                                              ",'" + reader[8]?.ToString() + "'" +
                                              ",'" + reader[9]?.ToString() + "'" +
                                              ",'" + reader[10]?.ToString() + "'" +
                                              ",'" + reader[11]?.ToString() +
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

                                cardcode = reader[0].ToString();
                                sql = "delete from CardType where id='" + cardcode + "'";

                                ClientDownloadCommand.CommandText = sql;
                                ClientDownloadCommand.Connection = conDownload;
                                ClientDownloadCommand.Transaction = ClientDownloadTransaction;
                                if (ClientDownloadCommand.ExecuteNonQuery() < 0)
                                {
                                    ClientDownloadAbort = true;
                                }

                                sql = "insert into CardType values('" + reader[0]?.ToString() +
                                           "','" + reader[1]?.ToString() +
                                           "','" + reader[2]?.ToString() +
                                           "','" + reader[3]?.ToString() +
                                           "','" + reader[4]?.ToString() +
                                           "','" + reader[5]?.ToString() +
                                           "','" + reader[6]?.ToString() +
                                           "','" + reader[7]?.ToString() +
                                           "','" + reader[8]?.ToString() + "'" +
                                           ",'" + reader[9]?.ToString() + "'" +
                                           ",'" + reader[10]?.ToString() + "'" +
                                           ",'" + reader[11]?.ToString() + "'" +
                                           ",'" + reader[12]?.ToString() + "'" +
                                           ",'" + reader[13]?.ToString() + "'" +
                                           ",'" + reader[14]?.ToString() +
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
                string insertSql = "";
                string slqerr = "";
                sql = "SELECT * FROM multifl where typefile in (2,5,9,19,30,37,38,52,55,59,69,80,87,88)  or (typefile=500 and pos not in (226,227,228,229))  or (typefile=33 and pos in (151,152,153,186))";
                using (OleDbCommand cmd = new OleDbCommand(sql, con2))
                {
                    reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        #region

                        ClientDownloadAbort = false;
                        slqerr = "";
                        insertSql = "";
                        try
                        {
                            try
                            {
                                ClientDownloadTransaction = conDownload.BeginTransaction();

                                int typefilee;
                                int posee;

                                typefilee = Convert.ToInt32(reader[0]);
                                posee = Convert.ToInt32(reader[2]);

                                sql = "delete from multifl where typefile=" + typefilee.ToString() + " and pos=" + posee.ToString();
                                slqerr = sql;
                                ClientDownloadCommand.CommandText = sql;
                                ClientDownloadCommand.Connection = conDownload;
                                ClientDownloadCommand.Transaction = ClientDownloadTransaction;
                                if (ClientDownloadCommand.ExecuteNonQuery() < 0)
                                {
                                    ClientDownloadAbort = true;
                                }

                                sql = "insert into multifl values('" + reader[0]?.ToString() +
                                               "','" + reader[1]?.ToString() +
                                               "','" + reader[2]?.ToString() +
                                               "','" + reader[3]?.ToString() +
                                               "','" + reader[4]?.ToString() +
                                               "','" + reader[5]?.ToString() +
                                               "','" + reader[6]?.ToString() +
                                               "','" + reader[7]?.ToString() +
                                                     "','" + reader[8]?.ToString() + "'" +
                                               ",'" + reader[9]?.ToString() + "'" +
                                               ",'" + reader[10]?.ToString() + "'" +
                                               ",'" + reader[11]?.ToString() + "'" +
                                               ",'" + reader[12]?.ToString() + "'" +
                                               ",'" + reader[13]?.ToString() + "'" +
                                               ",'" + reader[14]?.ToString() + "'" +
                                               ",'" + reader[15]?.ToString() + "'" +
                                               ",'" + reader[16]?.ToString() + "'" +
                                               ",'" + reader[17]?.ToString() + "'" +
                                               ",'" + reader[18]?.ToString() + "'" +
                                               ",'" + reader[19]?.ToString() + "'" +
                                               ",'" + reader[20]?.ToString() + "'" +
                                               ",'" + reader[21]?.ToString() + "'" +
                                               ",'" + reader[22]?.ToString() + "'" +
                                               ",'" + reader[23]?.ToString() + "'" +
                                               ",'" + reader[24]?.ToString() +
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
                                ratedate = DateTime.Parse(reader[1].ToString());
                                sql = "delete from Rates where Currency='" + rateCurr + "' and date='" + ratedate.ToString("yyyy-MM-dd") + "'";

                                ClientDownloadCommand.CommandText = sql;
                                ClientDownloadCommand.Connection = conDownload;
                                ClientDownloadCommand.Transaction = ClientDownloadTransaction;
                                if (ClientDownloadCommand.ExecuteNonQuery() < 0)
                                {
                                    ClientDownloadAbort = true;
                                }

                                sql = "insert into Rates values('" + reader[0]?.ToString() +
                                "','" + ratedate.ToString("yyyy-MM-dd") +
                                     "','" + reader[2]?.ToString() +
                                     "','" + reader[3]?.ToString() +
                                     "','" + reader[4]?.ToString() +
                                     "','" + reader[5]?.ToString() +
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

                                string campaigncode = reader[1].ToString();

                                sql = "delete from camptbl where Code='" + campaigncode + "'";

                                ClientDownloadCommand.CommandText = sql;
                                ClientDownloadCommand.Connection = conDownload;
                                ClientDownloadCommand.Transaction = ClientDownloadTransaction;
                                if (ClientDownloadCommand.ExecuteNonQuery() < 0)
                                {
                                    ClientDownloadAbort = true;
                                }

                                sql = "delete from campitem where CampaignCode='" + campaigncode + "'";

                                ClientDownloadCommand.CommandText = sql;
                                ClientDownloadCommand.Connection = conDownload;
                                ClientDownloadCommand.Transaction = ClientDownloadTransaction;
                                if (ClientDownloadCommand.ExecuteNonQuery() < 0)
                                {
                                    ClientDownloadAbort = true;
                                }

                                #region server camp item

                                sql = "select * from campitem where campaignCode = '" + campaigncode + "'";

                                ServerDownloadCommand.CommandText = sql;
                                ServerDownloadCommand.Connection = con2;
                                reader2 = ServerDownloadCommand.ExecuteReader();
                                while (reader2.Read())
                                {
                                    sql = "insert into campitem values('" + reader2[0]?.ToString() +
                                       "','" + reader2[1]?.ToString() +
                                       "','" + reader2[2]?.ToString() +
                                       "','" + reader2[3]?.ToString() +
                                       "','" + reader2[4]?.ToString() +
                                       "','" + reader2[5]?.ToString() +
                                       "','" + reader2[6]?.ToString() +
                                       "','" + reader2[7]?.ToString() +
                                       "','" + reader2[8]?.ToString() +
                                       "','" + reader2[9]?.ToString() +
                                       "','" + reader2[10]?.ToString() +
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
                                DateTime ed1;
                                DateTime ed2;
                                DateTime ed4;

                                ed1 = DateTime.Parse(reader[3].ToString());
                                ed2 = DateTime.Parse(reader[4].ToString());
                                ed4 = DateTime.Parse(reader[8].ToString());

                                sql = "insert into Camptbl values('" + reader[0]?.ToString() +
                                    "','" + reader[1]?.ToString() +
                                    "','" + reader[2]?.ToString() +
                                    "','" + ed1.ToString("yyyy-MM-dd") +
                                    "','" + ed2.ToString("yyyy-MM-dd") +
                                    "','" + reader[5]?.ToString() +
                                    "','" + reader[6]?.ToString() +
                                    "','" + reader[7]?.ToString() +
                                    "','" + ed4.ToString("yyyy-MM-dd") +
                                    "','" + reader[9]?.ToString() +
                                    "','" + reader[10]?.ToString() +
                                    "','" + reader[11]?.ToString() +
                                    "','" + reader[12]?.ToString() +
                                    "','" + reader[13]?.ToString() +
                                    "','" + reader[14]?.ToString() +
                                    "','" + reader[15]?.ToString() +
                                    "','" + reader[16]?.ToString() +
                                    "','" + reader[17]?.ToString() +
                                         "','" + reader[18]?.ToString() +
                                         "','" + reader[19]?.ToString() +
                                         "','" + reader[20]?.ToString() +
                                         "','" + reader[21]?.ToString() +
                                         "','" + reader[22]?.ToString() +
                                         "','" + reader[23]?.ToString() +
                                         "','" + reader[24]?.ToString() +
                                         "','" + reader[25]?.ToString() +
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

                                string pos = reader[0].ToString();

                                sql = "delete from POSStat where POS='" + pos + "'";

                                ClientDownloadCommand.CommandText = sql;
                                ClientDownloadCommand.Connection = conDownload;
                                ClientDownloadCommand.Transaction = ClientDownloadTransaction;
                                if (ClientDownloadCommand.ExecuteNonQuery() < 0)
                                {
                                    ClientDownloadAbort = true;
                                }

                                sql = "insert into POSStat values('" + reader[0]?.ToString() +
                                      "','" + reader[1]?.ToString() +
                                      "','" + reader[2]?.ToString() +
                                      "','" + reader[3]?.ToString() +
                                      "','" + reader[4]?.ToString() +
                                      "','" + reader[5]?.ToString() +
                                      "','" + reader[6]?.ToString() +
                                      "','" + reader[7]?.ToString() +
                                      "','" + reader[8]?.ToString() +
                                      "','" + reader[9]?.ToString() + "'" +
                                      ",'" + reader[10]?.ToString() + "'" +
                                      ",'" + reader[11]?.ToString() + "'" +
                                      ",'" + reader[12]?.ToString() + "'" +
                                      ",'" + reader[13]?.ToString() + "'" +
                                      ",'" + reader[14]?.ToString() + "'" +
                                      ",'" + reader[15]?.ToString() + "'" +
                                      ",'" + reader[16]?.ToString() + "'" +
                                      ",'" + reader[17]?.ToString() + "'" +
                                      ",'" + reader[18]?.ToString() + "'" +
                                      ",'" + reader[19]?.ToString() + "'" +
                                      ",'" + reader[20]?.ToString() + "'" +
                                      ",'" + reader[21]?.ToString() + "'" +
                                      ",'" + reader[22]?.ToString() + "'" +
                                      ",'" + reader[23]?.ToString() + "'" +
                                      ",'" + reader[24]?.ToString() + "'" +
                                      ",'" + reader[25]?.ToString() + "'" +
                                      ",'" + reader[26]?.ToString() + "'" +
                                      ",'" + reader[27]?.ToString() + "'" +
                                      ",'" + reader[28]?.ToString() + "'" +
                                      ",'" + reader[29]?.ToString() + "'" +
                                      ",'" + reader[30]?.ToString() + "'" +
                                      ",'" + reader[31]?.ToString() + "'" +
                                      ",'" + reader[32]?.ToString() + "'" +
                                      ",'" + reader[33]?.ToString() + "'" +
                                      ",'" + reader[34]?.ToString() + "'" +
                                      ",'" + reader[35]?.ToString() + "'" +
                                      ",'" + reader[36]?.ToString() + "'" +
                                      ",'" + reader[37]?.ToString() + "'" +
                                      ",'" + reader[38]?.ToString() + "'" +
                                      ",'" + reader[39]?.ToString() + "'" +
                                      ",'" + reader[40]?.ToString() + "'" +
                                      ",'" + reader[41]?.ToString() + "'" +
                                      ",'" + reader[42]?.ToString() + "'" +
                                      ",'" + reader[43]?.ToString() + "'" +
                                      ",'" + reader[44]?.ToString() + "'" +
                                      ",'" + reader[45]?.ToString() + "'" +
                                      ",'" + reader[46]?.ToString() + "'" +
                                      ",'" + reader[47]?.ToString() + "'" +
                                      ",'" + reader[48]?.ToString() + "'" +
                                      ",'" + reader[49]?.ToString() + "'" +
                                      ",'" + reader[50]?.ToString() + "'" +
                                      ",'" + reader[51]?.ToString() + "'" +
                                      ",'" + reader[52]?.ToString() + "'" +
                                      ",'" + reader[53]?.ToString() + "'" +
                                      ",'" + reader[54]?.ToString() + "'" +
                                      ",'" + reader[55]?.ToString() + "'" +
                                      ",'" + reader[56]?.ToString() + "'" +
                                      ",'" + reader[57]?.ToString() + "'" +
                                      ",'" + reader[58]?.ToString() + "'" +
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
                Utility.WriteLog(ex.ToString());
                threadDownloadInProgress = false;
            }
            finally
            {
                con2.Close();
                conDownload.Close();
                threadDownloadInProgress = false;
                if (reader != null && !reader.IsClosed) reader.Close();
                if (reader2 != null && !reader2.IsClosed) reader2.Close();
                btnRefresh.Image = CashierDLL.Properties.Resources.invert;
                btnRefresh.ImageAlign = ContentAlignment.MiddleLeft;

            }
        }
        #endregion

    }
}
