/*
 * Shows a printer-settings dialog and saves the user's choices to the application settings. On
 * load it lists printer names from the PDF library and reselects the last saved printer. Each
 * printer selection refills the resolution list from System.Drawing.Printing and resets the other
 * choices to their first entries. The radio buttons set PrintPageSettings, and OK saves the
 * choices, sets Util.isPrinterSelected and closes with DialogResult.OK, after which callers can
 * read PrintPageSettings and SpecificPageNum.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using DebenuPDFLibraryDLL1111;

namespace ArchivingIntegrationDll
{
    public partial class PrintingSettings : Form
    {
        PDFLibrary PDFDoc = new PDFLibrary("");
        /// <summary>
        /// Repointed at the chosen printer on every selection; btn_ok_Click indexes its
        /// PrinterResolutions by the DPI list index, which lines up because the list is filled in
        /// the same order.
        /// </summary>
        PrinterSettings Ps = new PrinterSettings();

        /// <summary>
        /// 1 means all pages, 2 the current page, 3 a specific page; it starts at 1 to match
        /// rbtn_allPages being checked by default.
        /// </summary>
        public int PrintPageSettings = 1;
        public int SpecificPageNum;
        /// <summary>
        /// Set only by the counted constructor; it is the upper bound for the page number accepted
        /// in tbx_PageNumber_TextChanged.
        /// </summary>
        public int DocumentPagesCount;
        string PrinterName = "";
        public PrintingSettings()
        {
            this.InitializeComponent();
            PDFDoc = Util.Initiat_PdfLib(PDFDoc);
        }
        public PrintingSettings(int DocPagesCount)
        {
            this.InitializeComponent();
            PDFDoc = Util.Initiat_PdfLib(PDFDoc);
            this.DocumentPagesCount = DocPagesCount;
        }

        private void PrintingSettings_Load(object sender, EventArgs e)
        {
            // LoadPrinters must run first: its selection of index 0 fires the selection handler
            // that fills the DPI list, and only then can FillPrinterProperties move to the saved
            // printer.
            LoadPrinters();
            FillPrinterProperties();
        }

        private void FillPrinterProperties()
        {
            // The match is on exact text; with no match the first printer chosen by LoadPrinters
            // stays selected.
            if (!string.IsNullOrEmpty(Properties.Settings.Default.PrinterName))
            {
                for (int i = 0; i < rddl_PrinterName.Items.Count; i++)
                {
                    if (rddl_PrinterName.Items[i].Text == Properties.Settings.Default.PrinterName)
                    {
                        rddl_PrinterName.SelectedIndex = i;
                        break;
                    }
                }
            }
        }

        private void LoadPrinters()
        {
            // Retrieve the names of the printers available.
            string[] Printers = PDFDoc.GetPrinterNames().Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < Printers.Length; i++)
            {
                // Each entry loses its first and last character, so an entry must be at least two
                // characters long; one of length 1 would make the second Remove throw.
                Printers[i] = Printers[i].Remove(0, 1);
                Printers[i] = Printers[i].Remove((Printers[i].Length - 1), 1);
                rddl_PrinterName.Items.Add(Printers[i]);
            }
            if (rddl_PrinterName.Items.Count > 0)
            {
                rddl_PrinterName.SelectedIndex = 0;
            }
        }

        private void rddl_PrinterName_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            rddl_PrinterDpi.Items.Clear();
            rddl_PrinterDpi.Enabled = true;
            rddl_PrinterColor.Enabled = true;
            rddl_Duplex.Enabled = true;
            rddl_PrinterOrientation.Enabled = true;
            nup_NumberofCopies.Enabled = true;
            Ps.PrinterName = rddl_PrinterName.Text;
            PrinterName = rddl_PrinterName.Text;
            // Each entry reads as kind, X and Y, for example "Custom 600 X 600".
            foreach (PrinterResolution resolution in Ps.PrinterResolutions)
            {
                rddl_PrinterDpi.Items.Add(resolution.Kind + " " + resolution.X + " X " + resolution.Y);
            }
            rddl_PrinterColor.SelectedIndex = 0;
            rddl_PrinterDpi.SelectedIndex = 0;
            rddl_PrinterOrientation.SelectedIndex = 0;
            rddl_Duplex.SelectedIndex = 0;
            nup_NumberofCopies.Value = 1;
        }

        /// <summary>
        /// All three radio buttons share this handler, and it fires on unchecking as well as
        /// checking, so the textbox is disabled first and re-enabled only for a specific page.
        /// </summary>
        private void RadioButtton_CheckedChanged(object sender, EventArgs e)
        {
            tbx_PageNumber.Enabled = false;
            if (rbtn_allPages.Checked == true)
            {
                PrintPageSettings = 1;
            }
            else if (rbtn_CurrentPage.Checked == true)
            {
                PrintPageSettings = 2;
            }
            else if (rbtn_SpecificPage.Checked == true)
            {
                PrintPageSettings = 3;
                tbx_PageNumber.Enabled = true;
            }
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            if (rddl_PrinterName.SelectedIndex > -1)
            {
                // A non-numeric page number makes Convert throw into the outer catch; failures
                // while saving settings are caught by the inner try instead.
                try
                {
                    if (PrintPageSettings == 3)
                    {
                        SpecificPageNum = Convert.ToInt32(tbx_PageNumber.Text);
                    }
                    try
                    {
                        Properties.Settings.Default.PrinterName = PrinterName;
                        Properties.Settings.Default.PrinterNumberOfCopies = (int)nup_NumberofCopies.Value;
                        // Indexes 0 to 3 are saved as 1 to 4; a higher index saves that
                        // resolution's X value, for example index 5 saves PrinterResolutions[5].X.
                        if (rddl_PrinterDpi.SelectedIndex > 3)
                        {
                            Properties.Settings.Default.PrinterDPI = Ps.PrinterResolutions[rddl_PrinterDpi.SelectedIndex].X;
                        }
                        else
                        {
                            Properties.Settings.Default.PrinterDPI = (rddl_PrinterDpi.SelectedIndex + 1);
                        }
                        // Color, orientation and duplex are stored 1-based, so the second item of
                        // each list is saved as 2.
                        Properties.Settings.Default.PrinterColor = (rddl_PrinterColor.SelectedIndex + 1);
                        Properties.Settings.Default.PrinterOrientation = (rddl_PrinterOrientation.SelectedIndex + 1);
                        Properties.Settings.Default.PrinterDuplex = (rddl_Duplex.SelectedIndex + 1);
                        Properties.Settings.Default.Save();

                        if (!string.IsNullOrEmpty(Properties.Settings.Default.PrinterName))
                        {
                            Util.isPrinterSelected = true;
                        }

                        this.DialogResult = System.Windows.Forms.DialogResult.OK;
                        this.Close();
                    }
                    catch (Exception)
                    {
                        ArchiveMessageBox.Show("لم يتم الحفظ يرجى التاكد من ادخال جميع القيم");
                    }

                }
                catch
                {
                    ArchiveMessageBox.Show("الرجاء ادخال رقم الصفحة المراد طباعتها");
                }

            }
            else
            {
                ArchiveMessageBox.Show("الرجاء اختيار اسم الطابعة");
                Util.isPrinterSelected = false;
            }
        }

        private void tbx_PageNumber_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(tbx_PageNumber.Text))
            {
                return;
            }
            try
            {
                SpecificPageNum = Convert.ToInt32(tbx_PageNumber.Text);
                // With DocumentPagesCount 5, typing 7 shows the range message and clears the box;
                // the clear fires this handler again, which returns early on the empty text.
                if (SpecificPageNum < 1 || SpecificPageNum > DocumentPagesCount)
                {
                    ArchiveMessageBox.Show("الرجاء ادخال رقم يتوافق مع عدد صفحات الملف");
                    tbx_PageNumber.Clear();
                }
            }
            catch
            {
                ArchiveMessageBox.Show("الرجاء ادخال رقم صحيح");
                tbx_PageNumber.Clear();
            }
        }
        #region Mouse Events

        /// <summary>
        /// Both buttons share these handlers; MouseLeave restores the designer's colors.
        /// </summary>
        private void btn_ok_MouseEnter(object sender, EventArgs e)
        {
            (sender as Button).BackColor = Color.FromArgb(252, 157, 36);
            (sender as Button).ForeColor = Color.White;
            (sender as Button).FlatAppearance.BorderColor = Color.FromArgb(252, 157, 36);
        }
        private void btn_ok_MouseLeave(object sender, EventArgs e)
        {
            (sender as Button).BackColor = Color.FromArgb(244, 178, 95);
            (sender as Button).ForeColor = Color.FromArgb(75, 74, 74);
            (sender as Button).FlatAppearance.BorderColor = Color.FromArgb(244, 178, 95);
        }
        #endregion
    }
}
