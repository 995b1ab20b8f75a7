/*
 * Turns a list of image files into a PDF with PdfFileWriter. Each image goes on its own US Letter
 * page, and each page gets a bookmark. wmf2Pdf creates the document and stores it in the shared
 * Document field. It then calls init_fonts, which builds its fonts against that field, so the
 * document must exist first. A progress bar steps once per image. After the file is written, it
 * can be opened or sent to the printer through the shell.
 */
using System;
using System.Windows.Forms;
using PdfFileWriter;
using System.Drawing;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace CyteRo
{
    public class img2Pdf
    {
        /// <summary>
        /// Sizes are in inches because the document is created with UnitOfMeasure.Inch: 8.5 x 11 is
        /// US Letter.
        /// </summary>
        private const double PageWidth = 8.5;
        private const double PageHeight = 11;
        private const double Margin = 0.0;
        private const double HeadingHeight = 0.5;
        private const double DispWidth = 8.5;
        private const double DispHeight = 11;

        /// <summary>
        /// Set by wmf2Pdf before init_fonts runs; init_fonts reads it to create each font for this
        /// document.
        /// </summary>
        private PdfDocument Document;
        private PdfPage Page;
        private PdfFont ArialNormal;
        private PdfFont ArialBold;
        private PdfFont ArialItalic;
        private PdfFont ArialBoldItalic;
        private PdfFont TimesNormal;
        private PdfFont TimesBold;
        private PdfFont TimesItalic;
        private PdfFont TimesBoldItalic;
        private PdfFont LucidaNormal;
        private PdfFont Comic;
        private PdfFont Symbol;

        private PdfBookmark BookmarkRoot;
        private PdfBookmark FirstLevelBookmark;
        private double FirstLevelYPos;
       
        public img2Pdf()
        {
        }

        /// <summary>
        /// Each font is created inside the current Document. Calling this before Document is set
        /// gives the PdfFont calls a null document. Failures are shown in a message box rather than
        /// thrown.
        /// </summary>
        public void init_fonts()
        {
            try
            {
                ArialNormal = PdfFont.CreatePdfFont(Document, "Arial", System.Drawing.FontStyle.Bold, true);
                ArialBold = PdfFont.CreatePdfFont(Document, "Arial", System.Drawing.FontStyle.Bold, true);
                ArialItalic = PdfFont.CreatePdfFont(Document, "Arial", System.Drawing.FontStyle.Bold, true);
                ArialBoldItalic = PdfFont.CreatePdfFont(Document, "Arial", System.Drawing.FontStyle.Bold, true);
                TimesNormal = PdfFont.CreatePdfFont(Document, "Times New Roman", System.Drawing.FontStyle.Bold, true);
                TimesBold = PdfFont.CreatePdfFont(Document, "Times New Roman", System.Drawing.FontStyle.Bold, true);
                TimesItalic = PdfFont.CreatePdfFont(Document, "Times New Roman", System.Drawing.FontStyle.Bold, true);
                TimesBoldItalic = PdfFont.CreatePdfFont(Document, "Times New Roman", System.Drawing.FontStyle.Bold, true);
                LucidaNormal = PdfFont.CreatePdfFont(Document, "Lucida Console", System.Drawing.FontStyle.Bold, true);
                Comic = PdfFont.CreatePdfFont(Document, "Comic Sans MS", System.Drawing.FontStyle.Bold, true);
                Symbol = PdfFont.CreatePdfFont(Document, "Wingdings", System.Drawing.FontStyle.Bold, true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Creates a PDF document with one page per source image and
        /// optionally opens or prints it.
        /// </summary>
        public void wmf2Pdf(string[] src, string dest, bool openExe,bool PrinDirect)
        {
            // Empty entries (a list split on ';' that ends with ';') are left out. The progress bar
            // has one step per image. An empty src still writes a PDF with no pages.
            src = Array.FindAll(src, s => s.Trim() != "");
            Progressbar pbar = new Progressbar(src.Length);
            // doc holds the same object as Document, so the finally block can dispose it even when
            // a step inside the try throws.
            PdfDocument doc = Document = new PdfDocument(PageWidth, PageHeight, PdfFileWriter.UnitOfMeasure.Inch, dest);

            try
            {

                init_fonts();
                //Create a bookmark tree with a single root item.
                //Store the root item in a field for easier access later.
                BookmarkRoot = Document.GetBookmarksRoot();
                pbar.Show();
                // The loop counter is 1-based for the page labels, so images are read as src[i -
                // 1].
                for (int i = 1; i <= src.Length; i++)
                {
                    //associate a page object with the document
                    Page = new PdfPage(Document);

                    // create a graphics object to draw in the page
                    PdfContents cb = new PdfContents(Page);
                    cb.SaveGraphicsState();

                    cb.RestoreGraphicsState();

                    // The marker and bookmark are named "Page1", "Page2", and so on. The bookmark
                    // uses FirstLevelYPos, which keeps its default 0.0 because nothing in this
                    // class assigns it.
                    string pos1 = string.Format("Page{0}",i);
                    Page.AddLocationMarker(pos1, LocMarkerScope.LocalToPage, DestFit.FitH, new double[] { 10.5 });
                    FirstLevelBookmark = BookmarkRoot.AddBookmark(pos1, Page, 0, FirstLevelYPos, 1, Color.Red, PdfBookmark.TextStyle.Bold, false);

                    cb.SaveGraphicsState();
                    PdfImageControl Control = new PdfImageControl();
                    // Sets the resolution used for the image.
                    Control.Resolution = 500;

                    PdfImage dpimg = new PdfImage(Document, src[i - 1], Control);

                    cb.SaveGraphicsState();
                    SizeD SizePage = Page.PageSize();
                    // Asks for the rectangle the image takes within the full page size, aligned to
                    // the top-left. The width and height passed to DrawImage are then Right - Left
                    // and Top - Bottom.
                    PdfRectangle imagesize = dpimg.ImageSizePosition(SizePage.Width, SizePage.Height, System.Drawing.ContentAlignment.TopLeft);
                    // Paint the Image onto the Document.
                    cb.DrawImage(dpimg, imagesize.Left, imagesize.Bottom, imagesize.Right - imagesize.Left, imagesize.Top - imagesize.Bottom);
                    cb.RestoreGraphicsState();
                    
                    cb.RestoreGraphicsState();

                    pbar.StepIt();
                }

                pbar.Close();
                // Writes the PDF to dest; this must happen before the file is opened below.
                Document.CreateFile();
                Document.Dispose();
                if (openExe)
                {
                    string pp = "";
                    // The "print" verb sends the file to its registered print handler, while an
                    // empty verb opens it with the default application.
                    if (PrinDirect)
                        pp = "print";
                    else
                        pp = "";
                    Process proc = new System.Diagnostics.Process();
                    proc.StartInfo = new System.Diagnostics.ProcessStartInfo()
                    {
                        Verb = pp,
                        FileName = dest
                    };
                    proc.Start();
                }

            }
            finally
            {
                // Disposes the document if the method leaves early through an exception.
                if (doc != null)
                    doc.Dispose();
            }
        }
    }
}
