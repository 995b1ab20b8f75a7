using System;
using System.Windows.Forms;
using System.Drawing;

using PdfFileWriter;

namespace QuasaVo
{
    /// <summary>
    /// Builds a Letter-size PDF with one image per page, plus a bookmark and a named location for
    /// each page.
    /// </summary>
    class img2Pdf
    {
        //====================
        // Private variables
        //====================

        // The document page dimensions  
        private const double PageWidth = 8.5;   // Letter
        private const double PageHeight = 11.0;

        // The Document being created
        private PdfDocument Document;
        // The current page in the Document
        private PdfPage Page;

        // The document fonts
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

        // Top-level Bookmark
        private PdfBookmark BookmarkRoot;
        private PdfBookmark FirstLevelBookmark;
        // Page location for the First-level bookmarks
        private double FirstLevelYPos = 0;

        // page lay-out constants
        private const double Margin = 0.0;       // Margins
        private const double HeadingHeight = 0.5;  // Page Heading

        private const double DispWidth = 8.5;
        private const double DispHeight = 11.0;
        public img2Pdf() { }
        /// <summary>
        /// Fonts are registered with the current Document, so this must run after Document is
        /// created. Errors are shown and not rethrown, which leaves the failing font and any later
        /// fonts null.
        /// </summary>
        public void init_fonts()
        {
            try
            {
                // embedded fonts
                ArialNormal = PdfFont.CreatePdfFont(Document, "Arial", FontStyle.Bold, true);
                ArialBold = PdfFont.CreatePdfFont(Document, "Arial", FontStyle.Bold, true);
                ArialItalic = PdfFont.CreatePdfFont(Document, "Arial", FontStyle.Bold, true);
                ArialBoldItalic = PdfFont.CreatePdfFont(Document, "Arial", FontStyle.Bold, true);

                // Actual Font with embedding
                TimesNormal = PdfFont.CreatePdfFont(Document, "Times New Roman", FontStyle.Bold, true);
                TimesBold = PdfFont.CreatePdfFont(Document, "Times New Roman", FontStyle.Bold, true);
                TimesItalic = PdfFont.CreatePdfFont(Document, "Times New Roman", FontStyle.Bold, true);
                TimesBoldItalic = PdfFont.CreatePdfFont(Document, "Times New Roman", FontStyle.Bold, true);
                LucidaNormal = PdfFont.CreatePdfFont(Document, "Lucida Console", FontStyle.Bold, true);
                Comic = PdfFont.CreatePdfFont(Document, "Comic Sans MS", FontStyle.Bold, true);
                Symbol = PdfFont.CreatePdfFont(Document, "Wingdings", FontStyle.Bold, true);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Writes images from src into the PDF at dest. When openExe is set, the finished file is
        /// opened with its associated program.
        /// </summary>
        public void wmf2Pdf(string[] src, string dest, bool openExe)
        {
            // The progress bar range is src.Length. It advances once per page.
            Progressbar pb = new Progressbar(src.Length);

            // Create the PdfDocument.
            using (Document = new PdfDocument(PageWidth, PageHeight, UnitOfMeasure.Inch, dest))
            {
                // Fonts used in this document are added to the Document Resources registry.
                init_fonts();

                // Access the document's bookmarks root collection.
                BookmarkRoot = Document.GetBookmarksRoot();


                pb.Show();

                for (int p = 1; p <= src.Length; p++)
                {
                    // Add a new page to the document.
                    Page = new PdfPage(Document);

                    // Create a PdfContents object for the page to hold graphics
                    // operations on the page.
                    PdfContents Contents = new PdfContents(Page);

                    Contents.SaveGraphicsState();
                    Contents.RestoreGraphicsState();

                    // The location and bookmark names are "Page1", "Page2" and so on, following
                    // the loop counter.
                    string Loc = string.Format("Page{0}", p);

                    Page.AddLocationMarker(Loc, LocMarkerScope.LocalDest, DestFit.FitH, new double[] { 10.5 });
                    // All bookmarks are added at the root at the same vertical position, in red
                    // bold type.
                    FirstLevelBookmark = BookmarkRoot.AddBookmark(Loc, Page, 0, FirstLevelYPos, 1.0, Color.Red, PdfBookmark.TextStyle.Bold, false);
                    Contents.SaveGraphicsState();

                    PdfImageControl PIC = new PdfImageControl();
                    // Image resolution in pixels per inch, used when the image is embedded.
                    PIC.Resolution = 500;
                    // Page p shows src[p - 1], so each page is offset by one from its index.
                    PdfImage image = new PdfImage(Document, src[p - 1], PIC);

                    // Size of the image is changed so that it fits in the given area.
                    SizeD PageAreaSize = Page.PageSize();
                    // Fits the image into the whole page area, anchored at the top left.
                    var ImageArea = image.ImageSizePosition(PageAreaSize.Width, PageAreaSize.Height, System.Drawing.ContentAlignment.TopLeft);

                    Contents.SaveGraphicsState();
                    // Draws at the top left of the page with the fitted image size, in the
                    // document's inch units.
                    Contents.DrawImage(image, 0, PageAreaSize.Height - ImageArea.Height, ImageArea.Width, ImageArea.Height);
                    Contents.RestoreGraphicsState();
                    Contents.RestoreGraphicsState();
                    pb.StepIt();
                }
                pb.Close();
                // The file must be written before it is launched below.
                Document.CreateFile();
                Document.Dispose();
                if (openExe)
                {
                    System.Diagnostics.Process p = new System.Diagnostics.Process();
                    // Passing a document path works because .NET Framework defaults
                    // UseShellExecute to true, so the shell opens the file with its associated
                    // program.
                    p.StartInfo = new System.Diagnostics.ProcessStartInfo(dest);

                    p.Start();
                }
            }// using
        }
    }
}
