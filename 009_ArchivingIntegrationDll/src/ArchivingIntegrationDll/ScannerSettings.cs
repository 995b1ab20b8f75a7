/*
 * Lets a user view and save scanner and connection settings, gated by a permission check. On load,
 * a user who is neither role index 0 nor allowed by the 'View Scanning Settings' lookup must pass
 * SubLogin; if that dialog is refused, setup is skipped and the Shown handler closes the form.
 * Otherwise the fixed color and duplex lists are filled, the TWAIN sources are listed, and the
 * stored values from Properties.Settings are restored. Picking a scanner opens that source, reads
 * its resolution items into the DPI list, and closes it; in remote mode the gateway port is
 * connected first and disconnected afterwards. The scanner-selection handler is detached whenever
 * the lists are changed in code, so those changes do not query the device.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using DebenuPDFLibraryDLL1111;
using Dynamsoft.DotNet.TWAIN;
using Dynamsoft.DotNet.TWAIN.Enums;
using ArchivingIntegrationDll.Properties;
using ElnonoUsbGateServerDLL;
using ELNONO_DB_Classes;





namespace ArchivingIntegrationDll
{
    public partial class ScannerSettings : Form
    {
        #region Variables
        /// <summary>
        /// Opened in the constructor; CheckUserSettings uses it for both permission queries.
        /// </summary>
        ELNONO_Connection _con;
        /// <summary>
        /// Set when SubLogin succeeds, so tsbSave_Click can save even when userHasPermissions
        /// returns false.
        /// </summary>
        bool Authenticated = false;
        /// <summary>
        /// Stays false until FillScanningSources has run, and until then
        /// rddl_ScannerName_SelectedIndexChanged does nothing.
        /// </summary>
        bool SourcesFilled = false;
        #endregion
        /// <summary>
        /// Cleared when SubLogin is refused; UserSettings_Load then skips all setup and
        /// ScannerSettings_Shown closes the form.
        /// </summary>
        bool show = true;
        #region Printer
        /// <summary>
        /// Replaced in the constructor by the instance that Util.Initiat_PdfLib returns.
        /// </summary>
        DebenuPDFLibraryDLL1111.PDFLibrary PDFDoc = new PDFLibrary("");
        #endregion

        #region Printer

        /// <summary>
        /// Read only by resource_printer_Click.
        /// </summary>
        System.Drawing.Printing.PrinterSettings Ps = new PrinterSettings();

        string PrinterName = "";

        #endregion


        #region Bixolon USB

        /// <summary>
        /// Connects to and disconnects from the port typed in tbx_PortNum, and lets the user pick a
        /// device in btn_SearchPorts_Click.
        /// </summary>
        Initiator USBinit = new Initiator();

        #endregion





        /// <summary>
        /// The connection is opened before the Load handler can run its permission checks, and the
        /// PDF library is set up after the controls exist.
        /// </summary>
        public ScannerSettings()
        {
            _con = Util.OpenConnection();
            InitializeComponent();
            PDFDoc = Util.Initiat_PdfLib(PDFDoc);
        }

        private void SetToolTips()
        {
            msrp_contentToolBar.ShowItemToolTips = true;
        }

        private void UserSettings_Load(object sender, EventArgs e)
        {


            // Role index 0 or a permitted setting skips the second login; otherwise its dialog
            // result sets both show and Authenticated.
            if (!userHasPermissions())
            {
                SubLogin sl = new SubLogin();
                if (sl.ShowDialog() == DialogResult.OK)
                {
                    show = true;
                    Authenticated = true;
                }

                else
                {
                    show = false;
                    Authenticated = false;
                }

            }
            if (show)
            {
                MouseEvents(msrp_contentToolBar);

                lbl_ScannerError.Text = "";
                // Must come before loadGroupBoxScanner, which selects index 0 in the color list
                // and writes stored indexes into these lists.
                FIllRadLists();

                loadGroupBoxScanner();
                SetToolTips();

                Util.SetRadListItemsAlignment(rddl_ScanerDpi);
                Util.SetRadListItemsAlignment(rddl_ScannerColor);
                Util.SetRadListItemsAlignment(rddl_ScannerName);
                Util.SetRadListItemsAlignment(rddl_ScanningDuplex);
            }
        }


        private void tsbSave_Click(object sender, EventArgs e)
        {
            // Permission is checked again on save; Authenticated covers a user admitted through
            // SubLogin.
            if (userHasPermissions() || Authenticated)
            {
                try
                {
                    // Used when the PDF resolution box is empty; stored as PdfRes.
                    int Res = 100;
                    // The text is parsed, so "300" stores 300; non-numeric text throws, and the
                    // catch shows the failure message.
                    if (!string.IsNullOrEmpty(rdsp_PdfRes.Text))
                    {
                        Res = Convert.ToInt32(rdsp_PdfRes.Text);
                    }

                    // Scanner values are saved only when at least one source was listed; any
                    // conversion failure skips the remaining assignments and both Save calls.
                    if (rddl_ScannerName.Items.Count > 0)
                    {
                        Properties.Settings.Default.ScannerNameIndex = rddl_ScannerName.SelectedIndex;
                        Properties.Settings.Default.ScannerDPI = Convert.ToInt32(rddl_ScanerDpi.Text);
                        Properties.Settings.Default.ScannerColor = rddl_ScannerColor.SelectedIndex;
                        // Index 0 maps to false and 1 to true, the same order used by FIllRadLists
                        // and loadStoredSettings.
                        Properties.Settings.Default.DuplexScanning = Convert.ToBoolean(rddl_ScanningDuplex.SelectedIndex);
                        Properties.Settings.Default.ScannerBrightness = Convert.ToInt32(rdsp_Brightness.Value);
                        Properties.Settings.Default.Save();
                        lbl_ScannerError.Text = "";
                    }
                    Properties.Settings.Default.IsRemote = Convert.ToBoolean(rdb_remote.Checked);
                    // Empty port or timeout text throws here; the TextChanged handlers leave these
                    // boxes either empty or holding an integer.
                    Properties.Settings.Default.PortNumber = Convert.ToInt32(tbx_PortNum.Text);
                    Properties.Settings.Default.TimeOut = Convert.ToInt32(tbx_timeout.Text);
                    Properties.Settings.Default.PdfRes = Res;
                    Properties.Settings.Default.Save();
                    ArchiveMessageBox.Show("تم الحفظ بنجاح");
                }
                catch (Exception ex)
                {
                    ArchiveMessageBox.Show("لم يتم الحفظ ، الرجاء التأكد من ادخال كافةالاعدادات");
                }

            }
        }

        /// <summary>
        /// Attaches hover handlers at three levels: the top items, their drop-down items, and those
        /// items' drop-downs; separators are skipped only at the top level.
        /// </summary>
        private void MouseEvents(object sender)
        {
            if (sender is MenuStrip)
            {

                foreach (var bar in (sender as MenuStrip).Items)
                {
                    if (!(bar is ToolStripSeparator))
                    {
                        (bar as ToolStripMenuItem).MouseEnter += new EventHandler(Bar_MouseEnter);
                        (bar as ToolStripMenuItem).MouseLeave += new EventHandler(Bar_MouseLeave);
                        foreach (var item in (bar as ToolStripMenuItem).DropDownItems)
                        {
                            (item as ToolStripMenuItem).MouseEnter += new EventHandler(Bar_MouseEnter);
                            (item as ToolStripMenuItem).MouseLeave += new EventHandler(Bar_MouseLeave);
                            foreach (var subItem in (item as ToolStripMenuItem).DropDownItems)
                            {
                                (subItem as ToolStripMenuItem).MouseEnter += new EventHandler(Bar_MouseEnter);
                                (subItem as ToolStripMenuItem).MouseLeave += new EventHandler(Bar_MouseLeave);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Hover styling on entry is delegated to Util.
        /// </summary>
        private void Bar_MouseEnter(object sender, EventArgs e)
        {
            Util.Bar_MouseEnter(sender);
    }

        /// <summary>
        /// Hover styling on exit is delegated to Util.
        /// </summary>
        private void Bar_MouseLeave(object sender, EventArgs e)
        {
            Util.Bar_MouseLeave(sender);
        }

        /// <summary>
        /// Gives the focused TextBox a highlight color.
        /// </summary>
        private void txt_dpi_Enter(object sender, EventArgs e)
        {
            (sender as TextBox).BackColor = Color.FromArgb(251, 224, 190);
        }

        /// <summary>
        /// Returns the TextBox to white when it loses focus.
        /// </summary>
        private void txt_dpi_Leave(object sender, EventArgs e)
        {
            (sender as TextBox).BackColor = Color.White;
        }

        private void tsbExit_Click(object sender, EventArgs e)
        {
            // Closes the form without saving anything.
            Close();
        }

        private bool userHasPermissions()
        {
            // Role index 0 bypasses the database lookup.
            if (Util.loginUserRoleIndex == 0 || CheckUserSettings())
                return true;
            else
                return false;
        }

        /// <summary>
        /// Starts from the default value of the setting, then lets each user row whose ItemID
        /// matches the default's ID override it, so the last match wins. For example, a default of
        /// "False" with a matching user row of "True" returns true. An empty default table or a
        /// value that is not a boolean throws.
        /// </summary>
        private bool CheckUserSettings()
        {
            string filter = "Item = 'View Scanning Settings'";
            bool output = false;

            DataTable dtDefault = BusinessLayer.DefaultSettings.GetData(_con, 0, filter, true, null, Util.UserId);
            output = bool.Parse(dtDefault.Rows[0]["DefaultValue"].ToString());
            DataTable dtUser = BusinessLayer.User_ItemsSettings.GetData(_con, BusinessLayer.User_ItemsSettings.StoreProcedures.MembersByID, true, null, Util.UserId, Util.UserId);
            for (int i = 0; i < dtUser.Rows.Count; i++)
            {
                if (int.Parse(dtUser.Rows[i]["ItemID"].ToString()) == int.Parse(dtDefault.Rows[0]["ID"].ToString()))
                {
                    output = bool.Parse(dtUser.Rows[i]["Value"].ToString());
                }
            }
            return output;

        }
        private void loadGroupBoxScanner()
        {
            grbx_ScannSettings.Visible = true;
            // Stored in shared Util state, so it is replaced each time this runs; the selection
            // handler later uses it to open the chosen source.
            Util.dynamicDotNetTwain = new DynamicDotNetTwain("YOUR_DYNAMSOFT_PRODUCT_KEY");
            FillScanningSources();
            if (rddl_ScannerName.Items.Count > 0)
            {
                // Gives the color list a selection even when no scanner index was stored.
                rddl_ScannerColor.SelectedIndex = 0;


                loadStoredSettings();
            }
            else
            {
                // With no sources, every scanner control is disabled and the error label explains
                // why.
                rddl_ScannerName.Enabled = false;
                rddl_ScanerDpi.Enabled = false;
                rddl_ScannerColor.Enabled = false;
                rddl_ScanningDuplex.Enabled = false;
                rdsp_Brightness.Enabled = false;
                lbl_ScannerError.Text = "لم يتم العثور على ماسحات ضوئية";
            }
        }
        private void FillScanningSources()
        {
            rddl_ScannerName.Items.Clear();
            // Detached while items are added so that no source is opened; removing before
            // re-adding keeps a single subscription.
            rddl_ScannerName.SelectedIndexChanged -= rddl_ScannerName_SelectedIndexChanged;
            // Items are added in source order, so a list index equals the source index passed to
            // SelectSourceByIndex.
            for (int i = 0; i < Util.dynamicDotNetTwain.SourceCount; i++)
            {
                rddl_ScannerName.Items.Add(Util.dynamicDotNetTwain.SourceNameItems((short)i));
            }
            rddl_ScannerName.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(rddl_ScannerName_SelectedIndexChanged);
            // From now on, selection changes query the device.
            SourcesFilled = true;
        }
        private void loadStoredSettings()
        {
            // Detached so that restoring the stored index does not open the source; as a result
            // the DPI list is still empty after the first load.
            rddl_ScannerName.SelectedIndexChanged -= rddl_ScannerName_SelectedIndexChanged;
            rdsp_PdfRes.Value = Properties.Settings.Default.PdfRes;

            // A value of -1 means no scanner was saved; in that case only PdfRes and the
            // connection fields are restored.
            if (Properties.Settings.Default.ScannerNameIndex != -1)
            {
                rddl_ScannerName.SelectedIndex = Properties.Settings.Default.ScannerNameIndex;
                rddl_ScannerColor.SelectedIndex = Properties.Settings.Default.ScannerColor;
                rdsp_Brightness.Value = Properties.Settings.Default.ScannerBrightness;
                // Picks the entry equal to the stored DPI; a stored 300 with items
                // "100","200","300" selects index 2.
                for (int i = 0; i < rddl_ScanerDpi.Items.Count; i++)
                {
                    if (int.Parse(rddl_ScanerDpi.Items[i].Text) == Properties.Settings.Default.ScannerDPI)
                    {
                        rddl_ScanerDpi.SelectedIndex = i;
                        break;
                    }
                }
                // When the DPI list is empty, the stored DPI is written as text so that
                // tsbSave_Click can parse it back.
                if (rddl_ScanerDpi.Items.Count == 0)
                {
                    rddl_ScanerDpi.Text = Properties.Settings.Default.ScannerDPI.ToString();
                }
                if (Properties.Settings.Default.DuplexScanning)
                {
                    rddl_ScanningDuplex.SelectedIndex = 1;
                }
                else
                {
                    rddl_ScanningDuplex.SelectedIndex = 0;
                }
            }
            rddl_ScannerName.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(rddl_ScannerName_SelectedIndexChanged);
            rdb_remote.Checked = ArchivingIntegrationDll.Properties.Settings.Default.IsRemote;
            // Setting rdb_Local.Checked raises rdb_Local_CheckedChanged, which enables the port
            // controls and the remote Click handler to match.
            rdb_Local.Checked = !rdb_remote.Checked;
            tbx_PortNum.Text = ArchivingIntegrationDll.Properties.Settings.Default.PortNumber.ToString();
            tbx_timeout.Text = ArchivingIntegrationDll.Properties.Settings.Default.TimeOut.ToString();
        }

        private void ConectDevice()
        {
            // Uses the stored timeout, not the current text of tbx_timeout.
            USBinit.AutoConnect(tbx_PortNum.Text, "", Properties.Settings.Default.TimeOut, 1);
        }

        private void disConectDevice()
        {
            // Disconnects only when the port reports that it is connected.
            if (USBinit.CheckConnected(tbx_PortNum.Text))
                USBinit.AutoDisconnect(tbx_PortNum.Text);
        }

        /// <summary>
        /// Rebuilds the DPI list from the newly selected source, so any earlier DPI selection is
        /// lost.
        /// </summary>
        private void rddl_ScannerName_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            if (SourcesFilled)
            {
                bool isConnected = true;

                rddl_ScanerDpi.Items.Clear();
                int itemCount;

                try
                {
                    if (rdb_remote.Checked)
                    {

                        // An empty port shows a message, but the code still goes on to open the
                        // source.
                        if (string.IsNullOrEmpty(tbx_PortNum.Text))
                        {
                            ArchiveMessageBox.Show("الرجاء ادخال رقم المنفذ");
                        }
                        else
                        {
                            using (frmWait fw = new frmWait(new Action(ConectDevice), "جاري الاتصال بالماسح الضوئي"))
                            {
                                fw.ShowDialog(this);
                            }

                            isConnected = true;
                        }



                    }
                    if (rdb_remote.Checked && !isConnected)
                    {
                        ArchiveMessageBox.Show("جهاز الماسح الضوئي غير متصل");
                    }

                    // The chosen index is kept in Util for other users of the shared TWAIN object;
                    // the source is opened only long enough to read the capability.
                    Util.scannerSourceIndex = rddl_ScannerName.SelectedIndex;
                    Util.dynamicDotNetTwain.SelectSourceByIndex(Util.scannerSourceIndex);
                    Util.dynamicDotNetTwain.OpenSource();
                    Util.dynamicDotNetTwain.Capability = TWCapability.ICAP_YRESOLUTION;
                    Util.dynamicDotNetTwain.CapType = TWCapType.TWTY_BOOL;
                    Util.dynamicDotNetTwain.CapGet();

                    itemCount = Util.dynamicDotNetTwain.CapNumItems;

                    // Each capability item becomes one DPI entry, holding the item's string form.
                    for (int i = 0; i < itemCount; i++)
                    {
                        rddl_ScanerDpi.Items.Add(Util.dynamicDotNetTwain.GetCapItems(i).ToString());
                    }
                    Util.dynamicDotNetTwain.CloseSource();
                    // A source that reports no resolutions leaves the list empty and unselected.
                    if (rddl_ScanerDpi.Items.Count > 0)
                        rddl_ScanerDpi.SelectedIndex = 0;
                    // Each new scanner resets the color to the first entry.
                    rddl_ScannerColor.SelectedIndex = 0;

                    // The disconnect runs under a wait dialog only when the port is still
                    // connected after the query.
                    if (rdb_remote.Checked && isConnected && USBinit.CheckConnected(tbx_PortNum.Text))
                    {
                        using (frmWait fw = new frmWait(new Action(disConectDevice), "جاري قطع الاتصال بالماسح الضوئي"))
                        {
                            fw.ShowDialog(this);
                        }
                    }
                }
                catch (TwainException ex)
                {
                    // On a TWAIN error the port is disconnected directly, without a wait dialog,
                    // before the message appears.
                    if (rdb_remote.Checked && isConnected && USBinit.CheckConnected(tbx_PortNum.Text))
                    {
                        USBinit.AutoDisconnect(tbx_PortNum.Text);
                    }
                    MessageBox.Show(ex.Message);
                }
            }
        }

        private void resource_printer_Click(object sender, EventArgs e)
        {
            // Shows the printer name and its resolution count.
            ArchiveMessageBox.Show(Ps.PrinterName + ">>  " + Ps.PrinterResolutions.Count);
        }

        private void FIllRadLists()
        {
            // Replaces the items set in the designer; these orders define the stored ScannerColor
            // index and the duplex boolean.
            rddl_ScannerColor.Items.Clear();
            rddl_ScanningDuplex.Items.Clear();
            rddl_ScanningDuplex.Items.Add("وجه واحد");
            rddl_ScanningDuplex.Items.Add("وجهين");
            rddl_ScannerColor.Items.Add("ابيض واسود");
            rddl_ScannerColor.Items.Add("رمادي");
            rddl_ScannerColor.Items.Add("ملون");

        }

        private void ScannerSettings_Shown(object sender, EventArgs e)
        {
            // Load skipped setup for a refused login, so the form closes as soon as it is shown.
            if (!show)
            {
                Close();
            }
        }

        private void rdb_Local_CheckedChanged(object sender, EventArgs e)
        {
            if (rdb_Local.Checked)
            {
                // Local mode disables the port fields and the search button, and detaches the
                // remote Click handler so clicking Remote does not prompt for a device.
                tbx_PortNum.Enabled = false;
                tbx_timeout.Enabled = false;
                btn_SearchPorts.Enabled = false;
                // Removed here and removed before it is added again, so the Click handler is
                // attached at most once.
                rdb_remote.Click -= new EventHandler(rdb_remote_Click);
            }
            else
            {
                tbx_PortNum.Enabled = true;
                tbx_timeout.Enabled = true;
                btn_SearchPorts.Enabled = true;
                rdb_remote.Click -= new EventHandler(rdb_remote_Click);
                rdb_remote.Click += new EventHandler(rdb_remote_Click);
            }
        }

        private void btn_SearchPorts_Click(object sender, EventArgs e)
        {
            // An empty or blank result means no device was chosen and the port is left as it is.
            string p = USBinit.SelectDevice(1, 1);
            if (p.Trim() != "")
            {

                string temp = "";
                tbx_PortNum.Text = "";

                // Takes the five characters after "RDP", or after the first ":", and keeps only
                // the digits. For example, "x:1234 y" gives "1234 ", which becomes "1234"; each
                // appended digit raises TextChanged, and partial values such as "12" parse and are
                // kept.
                if (p.Trim().Contains("RDP"))
                {
                    int index = p.Trim().IndexOf("RDP");
                    temp = p.Substring(index + 3, 5);
                }
                else if (p.Trim().Contains(":"))
                {
                    int index = p.Trim().IndexOf(":");
                    temp = p.Substring(index + 1, 5);
                }
                for (int i = 0; i < temp.Trim().Length; i++)
                {
                    if (char.IsDigit(temp[i]))
                    {
                        tbx_PortNum.Text += temp[i].ToString();
                    }
                }
            }
        }

        private void rdb_remote_Click(object sender, EventArgs e)
        {
            // Uses a fresh Initiator with the same port parsing as btn_SearchPorts_Click, then
            // refills the source list, which leaves no scanner selected.
            ElnonoUsbGateServerDLL.Initiator ini = new ElnonoUsbGateServerDLL.Initiator();
            string p = ini.SelectDevice(1, 1);
            if (p.Trim() != "")
            {

                string temp = "";
                tbx_PortNum.Text = "";

                if (p.Trim().Contains("RDP"))
                {
                    int index = p.Trim().IndexOf("RDP");
                    temp = p.Substring(index + 3, 5);
                }
                else if (p.Trim().Contains(":"))
                {
                    int index = p.Trim().IndexOf(":");
                    temp = p.Substring(index + 1, 5);
                }
                for (int i = 0; i < temp.Trim().Length; i++)
                {
                    if (char.IsDigit(temp[i]))
                    {
                        tbx_PortNum.Text += temp[i].ToString();
                    }
                }
            }
            FillScanningSources();
        }

        private void tbx_PortNum_TextChanged(object sender, EventArgs e)
        {
            int tempInt = 0;
            // Text that is not an integer is cleared completely, so "12a" becomes "" rather than
            // "12".
            if (string.IsNullOrEmpty(tbx_PortNum.Text))
            {
                tbx_PortNum.Text = "";
            }
            else if (!int.TryParse(tbx_PortNum.Text, out tempInt))
            {
                tbx_PortNum.Text = "";
            }
        }

        private void tbx_timeout_TextChanged(object sender, EventArgs e)
        {
            int tempInt = 0;
            // Clears non-integer text in the same way as the port box, keeping the timeout
            // parseable for tsbSave_Click.
            if (string.IsNullOrEmpty(tbx_timeout.Text))
            {
                tbx_timeout.Text = "";
            }
            else if (!int.TryParse(tbx_timeout.Text, out tempInt))
            {
                tbx_timeout.Text = "";
            }
        }
    }
}
