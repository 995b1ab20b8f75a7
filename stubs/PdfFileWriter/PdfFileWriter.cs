// Stand-in for the PdfFileWriter library, which no registry serves. It holds only the members the
// tool DLL's img2Pdf calls and does their work through PDFsharp: pages of the document's size,
// images drawn from any file System.Drawing reads, one outline entry (bookmark) per call, and
// CreateFile writing the PDF. Positions are in the document's unit, from the page's bottom left.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace PdfFileWriter
{
    public enum UnitOfMeasure { Point, Inch, cm, mm, m, km }
    public enum LocMarkerScope { LocalToPage, LocalToDocument, NamedDest }
    public enum DestFit { Fit, FitH, FitV, FitR, FitB, FitBH, FitBV }

    public struct SizeD
    {
        public double Width;
        public double Height;
        public SizeD(double width, double height) { Width = width; Height = height; }
    }

    public class PdfRectangle
    {
        public double Left, Bottom, Right, Top;
        public PdfRectangle(double left, double bottom, double right, double top) { Left = left; Bottom = bottom; Right = right; Top = top; }
    }

    public class PdfDocument : IDisposable
    {
        internal readonly PdfSharp.Pdf.PdfDocument Pdf = new PdfSharp.Pdf.PdfDocument();
        internal readonly double Scale;
        internal readonly SizeD Size;
        private readonly string fileName;
        private PdfBookmark root;

        public PdfDocument(double width, double height, UnitOfMeasure unit, string fileName)
        {
            Scale = unit == UnitOfMeasure.Inch ? 72.0 : unit == UnitOfMeasure.cm ? 72.0 / 2.54
                  : unit == UnitOfMeasure.mm ? 72.0 / 25.4 : unit == UnitOfMeasure.m ? 7200.0 / 2.54
                  : unit == UnitOfMeasure.km ? 7200000.0 / 2.54 : 1.0;
            Size = new SizeD(width, height);
            this.fileName = fileName;
        }

        public PdfBookmark GetBookmarksRoot()
        {
            return root ?? (root = new PdfBookmark(Pdf.Outlines));
        }

        public void CreateFile()
        {
            foreach (PdfContents contents in Contents)
                contents.Dispose();
            Contents.Clear();
            Pdf.Save(fileName);
        }

        internal readonly List<PdfContents> Contents = new List<PdfContents>();

        public void Dispose()
        {
            Pdf.Dispose();
        }
    }

    public class PdfPage
    {
        internal readonly PdfSharp.Pdf.PdfPage Page;
        internal readonly PdfDocument Document;
        internal readonly Dictionary<string, double[]> Markers = new Dictionary<string, double[]>();

        public PdfPage(PdfDocument document)
        {
            Document = document;
            Page = document.Pdf.AddPage();
            Page.Width = XUnit.FromPoint(document.Size.Width * document.Scale);
            Page.Height = XUnit.FromPoint(document.Size.Height * document.Scale);
        }

        public SizeD PageSize()
        {
            return Document.Size;
        }

        /// <summary>Records a named place on the page; its name must be new.</summary>
        public void AddLocationMarker(string locMarkerName, LocMarkerScope scope, DestFit fitArg, params double[] sideArg)
        {
            // Only sideArg is stored under the name; scope and fitArg are ignored, and nothing of
            // the marker reaches the saved PDF, whereas the library writes it into the file as a
            // destination.
            Markers.Add(locMarkerName, sideArg);
        }
    }

    public class PdfContents : IDisposable
    {
        private readonly PdfPage page;
        private readonly XGraphics gfx;
        private readonly Stack<XGraphicsState> states = new Stack<XGraphicsState>();

        public PdfContents(PdfPage page)
        {
            this.page = page;
            gfx = XGraphics.FromPdfPage(page.Page);
            page.Document.Contents.Add(this);
        }

        public void SaveGraphicsState() { states.Push(gfx.Save()); }

        public void RestoreGraphicsState() { if (states.Count > 0) gfx.Restore(states.Pop()); }

        /// <summary>Draws the image in the rectangle whose bottom left corner is (x, y).</summary>
        public void DrawImage(PdfImage image, double originX, double originY, double width, double height)
        {
            double scale = page.Document.Scale;
            double top = page.Document.Size.Height - originY - height;
            gfx.DrawImage(image.Image, originX * scale, top * scale, width * scale, height * scale);
        }

        public void Dispose() { gfx.Dispose(); }
    }

    public class PdfImageControl
    {
        /// <summary>Pixels per inch of the image written to the PDF; 0 keeps the source's.</summary>
        public double Resolution;
    }

    public class PdfImage
    {
        internal readonly XImage Image;
        private readonly double widthInch, heightInch;

        public PdfImage(PdfDocument document, string imageFileName, PdfImageControl imageControl)
        {
            using (System.Drawing.Image source = System.Drawing.Image.FromFile(imageFileName))
            {
                float dpiX = source.HorizontalResolution > 1 ? source.HorizontalResolution : 96f;
                float dpiY = source.VerticalResolution > 1 ? source.VerticalResolution : 96f;
                widthInch = source.Width / dpiX;
                heightInch = source.Height / dpiY;
                double dpi = imageControl != null && imageControl.Resolution > 0 ? imageControl.Resolution : dpiX;
                int w = Math.Max(1, (int)Math.Round(widthInch * dpi));
                int h = Math.Max(1, (int)Math.Round(heightInch * dpi));
                using (Bitmap bmp = new Bitmap(w, h))
                {
                    using (Graphics g = Graphics.FromImage(bmp))
                    {
                        g.Clear(Color.White);
                        g.DrawImage(source, new Rectangle(0, 0, w, h));
                    }
                    MemoryStream png = new MemoryStream();
                    bmp.Save(png, ImageFormat.Png);
                    png.Position = 0;
                    Image = XImage.FromStream(png);
                }
            }
        }

        /// <summary>The largest rectangle of the image's shape that fits the given width and height.</summary>
        public PdfRectangle ImageSizePosition(double width, double height, ContentAlignment alignment)
        {
            double ratio = Math.Min(width / widthInch, height / heightInch);
            double w = widthInch * ratio, h = heightInch * ratio;
            double left = (alignment == ContentAlignment.TopCenter || alignment == ContentAlignment.MiddleCenter || alignment == ContentAlignment.BottomCenter) ? (width - w) / 2
                        : (alignment == ContentAlignment.TopRight || alignment == ContentAlignment.MiddleRight || alignment == ContentAlignment.BottomRight) ? width - w : 0;
            double bottom = (alignment == ContentAlignment.MiddleLeft || alignment == ContentAlignment.MiddleCenter || alignment == ContentAlignment.MiddleRight) ? (height - h) / 2
                          : (alignment == ContentAlignment.TopLeft || alignment == ContentAlignment.TopCenter || alignment == ContentAlignment.TopRight) ? height - h : 0;
            return new PdfRectangle(left, bottom, left + w, bottom + h);
        }
    }

    public class PdfFont
    {
        public readonly string FontFamilyName;
        public readonly FontStyle Style;

        private PdfFont(string fontFamilyName, FontStyle style) { FontFamilyName = fontFamilyName; Style = style; }

        /// <summary>
        /// The document and embed arguments are ignored and no font data is read, whereas the
        /// library's font joins the document and embeds its glyphs when embed is true.
        /// </summary>
        public static PdfFont CreatePdfFont(PdfDocument document, string fontFamilyName, FontStyle fontStyle, bool embed)
        {
            return new PdfFont(fontFamilyName, fontStyle);
        }
    }

    public class PdfBookmark
    {
        public enum TextStyle { Normal = 0, Italic = 1, Bold = 2, BoldItalic = 3 }

        private readonly PdfSharp.Pdf.PdfOutlineCollection children;

        internal PdfBookmark(PdfSharp.Pdf.PdfOutlineCollection children) { this.children = children; }

        /// <summary>Adds an outline entry under this one that opens the page.</summary>
        public PdfBookmark AddBookmark(string title, PdfPage page, double xPos, double yPos, double zoom, Color paint, TextStyle textStyle, bool openEntries)
        {
            // xPos, yPos and zoom are ignored, so the entry points at the page without the
            // position and zoom that the library puts in its destination.
            PdfOutline outline = children.Add(title, page.Page, openEntries);
            outline.TextColor = XColor.FromArgb(paint.ToArgb());
            outline.Style = (PdfOutlineStyle)(int)textStyle;
            return new PdfBookmark(outline.Outlines);
        }
    }
}
