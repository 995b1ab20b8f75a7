// Stand-in for the Debenu Quick PDF Library (DebenuPDFLibraryDLL1111.PDFLibrary), a commercial
// native PDF library that no registry serves. It keeps the library's model as 009 uses it: a set
// of loaded documents, each with an id, one of them selected, one page of it selected; the calls
// answer 1 for success and 0 for failure. The PDF work (load, page count, merge, delete, rotate,
// pages from images, save) is handed to PDFsharp. Custom printing keeps the printer settings the
// callers set and prints through System.Drawing.Printing; pages are printed from the JPEG images
// they hold (scanned pages), other page content is not rendered (PDFsharp renders nothing).
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Advanced;
using PdfSharp.Pdf.IO;

namespace DebenuPDFLibraryDLL1111
{
    public class PDFLibrary
    {
        private readonly DLL dll;
        private readonly int instanceID;
        private readonly Dictionary<int, PdfDocument> documents = new Dictionary<int, PdfDocument>();
        private readonly Dictionary<int, int> selectedPages = new Dictionary<int, int>();
        private readonly Dictionary<int, XImage> images = new Dictionary<int, XImage>();
        private readonly Dictionary<string, CustomPrinter> customPrinters = new Dictionary<string, CustomPrinter>();
        private readonly Dictionary<int, int> printerStatus = new Dictionary<int, int>();
        private int lastDocumentID;
        private int lastImageID;
        private int selectedImage;
        private int selectedDocument;

        public PDFLibrary(string dllFileName)
        {
            dll = new DLL(dllFileName);
            instanceID = dll.CreateLibrary();
            selectedDocument = NewDocument();
        }

        private PdfDocument Selected
        {
            get
            {
                PdfDocument doc;
                documents.TryGetValue(selectedDocument, out doc);
                return doc;
            }
        }

        private int Add(PdfDocument doc)
        {
            int id = ++lastDocumentID;
            documents[id] = doc;
            selectedPages[id] = doc.PageCount > 0 ? 1 : 0;
            selectedDocument = id;
            return id;
        }

        // ---- documents ----

        /// <summary>A new empty document, which becomes the selected one; returns its id.</summary>
        public int NewDocument()
        {
            return Add(new PdfDocument());
        }

        /// <summary>Loads a PDF file as a new document and selects it. 1 on success.</summary>
        public int LoadFromFile(string fileName, string password)
        {
            try
            {
                // Read whole, so that the file is not held open: callers delete it at once.
                MemoryStream stream = new MemoryStream(File.ReadAllBytes(fileName));
                PdfDocument doc = string.IsNullOrEmpty(password)
                    ? PdfReader.Open(stream, PdfDocumentOpenMode.Modify)
                    : PdfReader.Open(stream, password, PdfDocumentOpenMode.Modify);
                Add(doc);
                return 1;
            }
            catch (Exception)
            {
                // Missing, unreadable or not a PDF.
                return 0;
            }
        }

        public int SelectedDocument()
        {
            return selectedDocument;
        }

        public int SelectDocument(int documentID)
        {
            if (!documents.ContainsKey(documentID))
                return 0;
            selectedDocument = documentID;
            return 1;
        }

        /// <summary>
        /// Removes a document. The library always holds one: removing the last one leaves a new
        /// empty document selected; removing the selected one selects the first remaining.
        /// </summary>
        public int RemoveDocument(int documentID)
        {
            PdfDocument doc;
            if (!documents.TryGetValue(documentID, out doc))
                return 0;
            documents.Remove(documentID);
            selectedPages.Remove(documentID);
            doc.Dispose();
            if (documents.Count == 0)
                NewDocument();
            else if (selectedDocument == documentID)
                selectedDocument = documents.Keys.Min();
            return 1;
        }

        public int SaveToFile(string fileName)
        {
            PdfDocument doc = Selected;
            if (doc == null)
                return 0;
            try
            {
                if (doc.PageCount == 0)
                    doc.AddPage();
                doc.Save(fileName);
                return 1;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        // ---- pages ----

        public int PageCount()
        {
            PdfDocument doc = Selected;
            return doc == null ? 0 : doc.PageCount;
        }

        /// <summary>Selects a page of the selected document (1-based). 1 on success.</summary>
        public int SelectPage(int pageNumber)
        {
            PdfDocument doc = Selected;
            if (doc == null || pageNumber < 1 || pageNumber > doc.PageCount)
                return 0;
            selectedPages[selectedDocument] = pageNumber;
            return 1;
        }

        private int SelectedPage()
        {
            int page;
            return selectedPages.TryGetValue(selectedDocument, out page) ? page : 0;
        }

        private PdfPage CurrentPage
        {
            get
            {
                PdfDocument doc = Selected;
                int page = SelectedPage();
                return doc == null || page < 1 || page > doc.PageCount ? null : doc.Pages[page - 1];
            }
        }

        /// <summary>The selected page's rotation in degrees (0, 90, 180 or 270).</summary>
        public int PageRotation()
        {
            PdfPage page = CurrentPage;
            return page == null ? 0 : ((page.Rotate % 360) + 360) % 360;
        }

        /// <summary>Sets the selected page's rotation to a multiple of 90 degrees. 1 on success.</summary>
        public int RotatePage(int pageRotation)
        {
            PdfPage page = CurrentPage;
            if (page == null || pageRotation % 90 != 0)
                return 0;
            page.Rotate = ((pageRotation % 360) + 360) % 360;
            return 1;
        }

        /// <summary>Deletes pages from StartPage on; returns the pages left, or 0 on failure.</summary>
        public int DeletePages(int startPage, int pageCount)
        {
            PdfDocument doc = Selected;
            if (doc == null || startPage < 1 || pageCount < 1 || startPage > doc.PageCount)
                return 0;
            int last = Math.Min(doc.PageCount, startPage + pageCount - 1);
            for (int p = last; p >= startPage; p--)
                doc.Pages.RemoveAt(p - 1);
            selectedPages[selectedDocument] = doc.PageCount > 0 ? Math.Min(startPage, doc.PageCount) : 0;
            return doc.PageCount;
        }

        /// <summary>Moves the selected page to NewPosition (1-based). 1 on success.</summary>
        public int MovePage(int newPosition)
        {
            PdfDocument doc = Selected;
            int page = SelectedPage();
            if (doc == null || page < 1 || newPosition < 1 || newPosition > doc.PageCount)
                return 0;
            doc.Pages.MovePage(page - 1, newPosition - 1);
            selectedPages[selectedDocument] = newPosition;
            return 1;
        }

        /// <summary>Appends the pages of SecondDocumentID to FirstDocumentID, which stays selected.</summary>
        public int MergeDocuments(int firstDocumentID, int secondDocumentID)
        {
            PdfDocument first, second;
            if (!documents.TryGetValue(firstDocumentID, out first) || !documents.TryGetValue(secondDocumentID, out second))
                return 0;
            using (PdfDocument source = Reopen(second))
            {
                foreach (PdfPage page in source.Pages)
                    first.AddPage(page);
            }
            selectedDocument = firstDocumentID;
            return 1;
        }

        private static PdfDocument Reopen(PdfDocument doc)
        {
            MemoryStream stream = new MemoryStream();
            if (doc.PageCount == 0)
                return new PdfDocument();
            doc.Save(stream, false);
            stream.Position = 0;
            return PdfReader.Open(stream, PdfDocumentOpenMode.Import);
        }

        // ---- pages from images ----

        /// <summary>Loads an image file (JPEG, PNG, BMP, ...); returns its id, selected, or 0.</summary>
        public int AddImageFromFile(string fileName, int options)
        {
            try
            {
                XImage image = XImage.FromFile(fileName);
                images[++lastImageID] = image;
                selectedImage = lastImageID;
                return lastImageID;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        public int SelectImage(int imageID)
        {
            if (!images.ContainsKey(imageID))
                return 0;
            selectedImage = imageID;
            return 1;
        }

        /// <summary>Width of the selected image in points.</summary>
        public int ImageWidth()
        {
            XImage image;
            return images.TryGetValue(selectedImage, out image) ? (int)Math.Round(image.PointWidth) : 0;
        }

        public int ImageHeight()
        {
            XImage image;
            return images.TryGetValue(selectedImage, out image) ? (int)Math.Round(image.PointHeight) : 0;
        }

        /// <summary>Adds a page at the end of the selected document and selects it; returns its number.</summary>
        public int NewPage()
        {
            PdfDocument doc = Selected;
            if (doc == null)
                return 0;
            doc.AddPage();
            selectedPages[selectedDocument] = doc.PageCount;
            return doc.PageCount;
        }

        /// <summary>Sets the selected page's size in points.</summary>
        public int SetPageDimensions(double width, double height)
        {
            PdfPage page = CurrentPage;
            if (page == null || width <= 0 || height <= 0)
                return 0;
            page.Width = XUnit.FromPoint(width);
            page.Height = XUnit.FromPoint(height);
            return 1;
        }

        /// <summary>
        /// Draws the selected image on the selected page, in points; Top is measured from the
        /// page's bottom edge (the library's default origin).
        /// </summary>
        public int DrawImage(double left, double top, double width, double height)
        {
            XImage image;
            PdfPage page = CurrentPage;
            if (page == null || !images.TryGetValue(selectedImage, out image))
                return 0;
            using (XGraphics gfx = XGraphics.FromPdfPage(page))
                gfx.DrawImage(image, left, page.Height.Point - top, width, height);
            return 1;
        }

        // ---- custom printing ----

        /// <summary>The installed printers' names, each in double quotes, separated by commas.</summary>
        public string GetPrinterNames()
        {
            try
            {
                return string.Join(",", PrinterSettings.InstalledPrinters.Cast<string>().Select(n => "\"" + n + "\""));
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>A custom printer on PrinterName, whose settings SetupCustomPrinter changes; returns its name.</summary>
        public string NewCustomPrinter(string originalPrinterName)
        {
            string name = string.Format("QPL{0}:{1}", customPrinters.Count + 1, originalPrinterName);
            customPrinters[name] = new CustomPrinter { PrinterName = originalPrinterName };
            return name;
        }

        /// <summary>A printer with the settings SetupCustomPrinter gave it.</summary>
        private class CustomPrinter
        {
            public string PrinterName;
            public short Copies = 1;
            public int Resolution;
            public bool? Color;
            public Duplex Duplex = Duplex.Default;
            public bool? Landscape;

            /// <summary>The printer's settings; throws when the printer cannot be reached.</summary>
            public PrinterSettings ToSettings()
            {
                PrinterSettings settings = new PrinterSettings { PrinterName = PrinterName, Copies = Copies, Duplex = Duplex };
                if (Resolution > 0)
                    settings.DefaultPageSettings.PrinterResolution = new PrinterResolution { Kind = PrinterResolutionKind.Custom, X = Resolution, Y = Resolution };
                if (Color.HasValue)
                    settings.DefaultPageSettings.Color = Color.Value;
                if (Landscape.HasValue)
                    settings.DefaultPageSettings.Landscape = Landscape.Value;
                return settings;
            }
        }

        /// <summary>
        /// Changes a custom printer's setting: 4 copies, 5 resolution (DPI), 6 colour (1 mono,
        /// 2 colour), 7 duplex (1 simplex, 2 vertical, 3 horizontal), 11 orientation (1 portrait,
        /// 2 landscape). 1 on success.
        /// </summary>
        public int SetupCustomPrinter(string customPrinterName, int setting, int nValue)
        {
            CustomPrinter printer;
            if (!customPrinters.TryGetValue(customPrinterName, out printer))
                return 0;
            switch (setting)
            {
                case 4:
                    printer.Copies = (short)Math.Max(1, nValue);
                    break;
                case 5:
                    printer.Resolution = nValue;
                    break;
                case 6:
                    printer.Color = nValue == 2;
                    break;
                case 7:
                    printer.Duplex = nValue == 2 ? Duplex.Vertical : nValue == 3 ? Duplex.Horizontal : Duplex.Simplex;
                    break;
                case 11:
                    printer.Landscape = nValue == 2;
                    break;
                default:
                    return 0;
            }
            return 1;
        }

        /// <summary>Print options for PrintDocument: scaling, rotate-and-centre, the job's title.</summary>
        public int PrintOptions(int pageScaling, int autoRotateCenter, string title)
        {
            printOptions.Add(new PrintOption { Scaling = pageScaling, AutoRotateCenter = autoRotateCenter, Title = title });
            return printOptions.Count;
        }

        private class PrintOption
        {
            public int Scaling;
            public int AutoRotateCenter;
            public string Title;
        }

        private readonly List<PrintOption> printOptions = new List<PrintOption>();

        /// <summary>
        /// Answers a printer status request: 101 starts monitoring (1), 103 clears the last job's
        /// state, 402 stops monitoring; after a print, 305 printing, 306 printer not connected,
        /// 307 out of paper, 308 printed, 310 the printer could not print the document (1 = so).
        /// </summary>
        public int RequestPrinterStatus(int statusCommand)
        {
            switch (statusCommand)
            {
                case 101:
                    return 1;
                case 103:
                    printerStatus.Clear();
                    return 1;
                case 402:
                    return 1;
                default:
                    int value;
                    return printerStatus.TryGetValue(statusCommand, out value) ? value : 0;
            }
        }

        /// <summary>
        /// Prints pages StartPage..EndPage of the selected document on a printer (an installed
        /// printer's name, or a name NewCustomPrinter returned) with the options PrintOptions
        /// returned. 1 when the job was spooled.
        /// </summary>
        public int PrintDocument(string printerName, int startPage, int endPage, int options)
        {
            printerStatus.Clear();
            PdfDocument doc = Selected;
            if (doc == null || doc.PageCount == 0)
                return 0;
            CustomPrinter printer;
            if (!customPrinters.TryGetValue(printerName ?? "", out printer))
                printer = new CustomPrinter { PrinterName = printerName };
            PrinterSettings settings;
            try
            {
                settings = printer.ToSettings();
                if (!settings.IsValid)
                    throw new InvalidPrinterException(settings);
            }
            catch (Exception)
            {
                // No such printer, or no printing system to ask.
                printerStatus[306] = 1;
                return 0;
            }
            startPage = Math.Max(1, startPage);
            endPage = endPage < startPage ? doc.PageCount : Math.Min(endPage, doc.PageCount);
            PrintOption option = options >= 1 && options <= printOptions.Count ? printOptions[options - 1] : null;
            try
            {
                using (PrintDocument job = new PrintDocument())
                {
                    job.PrinterSettings = settings;
                    job.DocumentName = option != null && !string.IsNullOrEmpty(option.Title) ? option.Title : "PDF";
                    int page = startPage;
                    job.PrintPage += (s, e) =>
                    {
                        foreach (System.Drawing.Image image in PageImages(doc.Pages[page - 1]))
                            using (image)
                                e.Graphics.DrawImage(image, e.MarginBounds);
                        page++;
                        e.HasMorePages = page <= endPage;
                    };
                    printerStatus[305] = 1;
                    job.Print();
                }
                printerStatus[305] = 0;
                printerStatus[308] = 1;
                return 1;
            }
            catch (Exception)
            {
                printerStatus[305] = 0;
                printerStatus[310] = 1;
                return 0;
            }
        }

        /// <summary>The JPEG images that a page draws (the pages of scanned documents).</summary>
        private static IEnumerable<System.Drawing.Image> PageImages(PdfPage page)
        {
            PdfDictionary resources = page.Elements.GetDictionary("/Resources");
            PdfDictionary xObjects = resources == null ? null : resources.Elements.GetDictionary("/XObject");
            if (xObjects == null)
                yield break;
            foreach (PdfItem item in xObjects.Elements.Values)
            {
                PdfReference reference = item as PdfReference;
                PdfDictionary xObject = reference == null ? item as PdfDictionary : reference.Value as PdfDictionary;
                if (xObject == null || xObject.Stream == null || xObject.Elements.GetName("/Subtype") != "/Image")
                    continue;
                if (xObject.Elements.GetName("/Filter") != "/DCTDecode")
                    continue;
                yield return System.Drawing.Image.FromStream(new MemoryStream(xObject.Stream.Value));
            }
        }
    }
}
