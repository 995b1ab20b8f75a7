using System;
using System.Diagnostics;
using PdfFileWriter;
using System.Drawing;

namespace BradaVan
{
    /// <summary>
    /// Writes one PDF page per image file, with a bookmark and a named location "Page{n}" on each
    /// page.
    /// </summary>
    class img2Pdf
    {
        // page attributes
        private const double PageWidth = 8.5;            // inches
        private const double PageHeight = 11.0;          // inches
        private const double Margin = 0;                 // inches
        private const double HeadingHeight = 0.5;        // inches

        // disply attributes
        private const double DispWidth = 8.5;
        private const double DispHeight = 11.0;

        private PdfDocument Document;
        private PdfPage Page;

        // fonts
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

        // outline structure: first-level bookmarks are annotations for each page.
        private PdfBookmark BookmarkRoot;
        private PdfBookmark FirstLevelBookmark;
        /// <summary>
        /// Never assigned in this class, so every bookmark points at y = 0 on its page.
        /// </summary>
        private double FirstLevelYPos;

        // Construction
        public img2Pdf()
        {
        }

        /// <summary>
        /// Loads the fonts.
        /// </summary>
        public void init_fonts()
        {
            // Must run after Document is created, since every font is registered with it. A
            // failure shows the exception and leaves the later fonts unset.
            try
            {
                ArialNormal = PdfFont.CreatePdfFont(Document,
                        "Arial", FontStyle.Bold, true);

                ArialBold = PdfFont.CreatePdfFont(Document,
                        "Arial", FontStyle.Bold, true);

                ArialItalic = PdfFont.CreatePdfFont(Document,
                        "Arial", FontStyle.Bold, true);

                ArialBoldItalic = PdfFont.CreatePdfFont(Document,
                        "Arial", FontStyle.Bold, true);

                TimesNormal = PdfFont.CreatePdfFont(Document,
                        "Times New Roman", FontStyle.Bold, true);

                TimesBold = PdfFont.CreatePdfFont(Document,
                        "Times New Roman", FontStyle.Bold, true);

                TimesItalic = PdfFont.CreatePdfFont(Document,
                        "Times New Roman", FontStyle.Bold, true);

                TimesBoldItalic = PdfFont.CreatePdfFont(Document,
                        "Times New Roman", FontStyle.Bold, true);

                LucidaNormal = PdfFont.CreatePdfFont(Document,
                        "Lucida Console", FontStyle.Bold, true);

                Comic = PdfFont.CreatePdfFont(Document,
                        "Comic Sans MS", FontStyle.Bold, true);

                Symbol = PdfFont.CreatePdfFont(Document,
                        "Wingdings", FontStyle.Bold, true);
            }
            catch (System.Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.ToString());
            }

        }

        /// <summary>
        /// Converts image files to a PDF file.
        /// Copies each image to fill the entire page.
        /// Adds an outline (bookmark) entry for each PDF page referring to the image.
        /// Optionally opens the PDF file in a suitable application.
        /// </summary>
        /// <param name="src">Input image files.</param>
        /// <param name="dest">Output PDF file.</param>
        /// <param name="openExe">Open the PDF file when done.</param>

        public void wmf2Pdf(string[] src, string dest, bool openExe)
        {
            Progressbar prgbar = new Progressbar(src.Length);
            int i;

            // The using statement assigns the Document field, which init_fonts and the page loop
            // read.
            using (Document = new PdfDocument(PageWidth, PageHeight, 
                UnitOfMeasure.Inch, dest))
            {
                try
                {
                    init_fonts();
                    BookmarkRoot = Document.GetBookmarksRoot();
                    prgbar.Show();
                    // i is 1-based so it doubles as the page number in the bookmark text; the
                    // matching image is src[i-1].
                    for (i = 1;i <= src.Length ; ++i)
                    {
                        // 
                        // set up the output page for the image and apply an 
                        // outline (bookmark) to the page
                        // 
                        Page = new PdfPage(Document);
                        PdfContents contents = new PdfContents(Page);

                        contents.SaveGraphicsState();
                        contents.RestoreGraphicsState();

                        string bkmark_text = string.Format("Page{0}", i);
                        // 10.5 is the FitH top coordinate in document units (inches) on an 11-inch
                        // page.
                        Page.AddLocationMarker(bkmark_text, LocMarkerScope.LocalDest,
                            DestFit.FitH, new double[] { 10.5, });

                        FirstLevelBookmark = BookmarkRoot.AddBookmark(bkmark_text, Page,
                            0, // x position
                            FirstLevelYPos, // y position
                            1.0, // zoom on page display
                            Color.Red,
                            PdfBookmark.TextStyle.Bold,
                            false);

                        // save graphics state
                        contents.SaveGraphicsState();

                        // Draw the image to full-size (clipped to page size)
                        PdfImageControl imageControl = new PdfImageControl();
                        // Resolution in pixels per inch used when the image is embedded.
                        imageControl.Resolution = 300;
                        PdfImage image = new PdfImage(Document, src[i-1], imageControl);

                        // Page size is 8.5 x 11 inches. The image is later drawn at -0.1, -0.1
                        // with a fixed 8.5 x 11 size, so it covers -0.1 to 8.4 horizontally and
                        // -0.1 to 10.9 vertically.
                        SizeD pageSize = Page.PageSize();

                        // set image size, position and clipping
                        image.ImageSizePosition(pageSize.Width, pageSize.Height, ContentAlignment.TopLeft);

                        // save graphics state
                        contents.SaveGraphicsState();

                        // Draw the image.
                        contents.DrawImage(image, -0.1, -0.1, 8.5, 11.0);

                        // restore graphics state
                        contents.RestoreGraphicsState();
                       
                        // Closes the save made before the image setup; the inner pair around
                        // DrawImage nests inside it.
                        contents.RestoreGraphicsState();

                        prgbar.StepIt();
                    }

                    prgbar.Close();
                    //
                    // write the PDF file
                    //
                    Document.CreateFile();
                    // CreateFile writes the PDF to dest, which must happen before the file is
                    // opened below.
                    Document.Dispose();

                    //
                    // open the PDF file in the default application
                    //
                    if (openExe)
                    {
                        // On .NET Framework a bare path in ProcessStartInfo opens through the
                        // shell, so dest launches in the viewer associated with .pdf.
                        Process p = new Process();
                        p.StartInfo = new ProcessStartInfo(dest);
                        p.Start();
                    }
                }
                finally
                {
                }
            }
        }
    }
}
