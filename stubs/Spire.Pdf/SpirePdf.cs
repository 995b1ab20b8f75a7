// Stand-in for the Spire.PDF library, which no registry serves. It holds only the members the
// tool DLL's ImgToPdfSpire calls and does their work through PDFsharp: A4 pages, images and a
// rotated, half-transparent text drawn on a page's canvas (top left origin, points), password
// encryption, opening a protected file with its password, and saving.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf.IO;
using Spire.Pdf.Graphics;

namespace Spire.Pdf
{
    public enum PdfPageRotateAngle { RotateAngle0 = 0, RotateAngle90 = 90, RotateAngle180 = 180, RotateAngle270 = 270 }
    public enum PdfPageOrientation { Portrait = 0, Landscape = 1 }

    public static class PdfPageSize
    {
        public static readonly SizeF A4 = new SizeF(595f, 842f);
    }

    public class PdfDocument : IDisposable
    {
        internal readonly PdfSharp.Pdf.PdfDocument Pdf;

        public PdfDocument()
        {
            Pdf = new PdfSharp.Pdf.PdfDocument();
            Pages = new PdfPageCollection(this);
            Security = new PdfSecurity(this);
        }

        /// <summary>Opens a protected PDF with its password.</summary>
        public PdfDocument(string filename, string password)
        {
            Pdf = PdfReader.Open(filename, password, PdfDocumentOpenMode.Modify);
            Pages = new PdfPageCollection(this);
            Security = new PdfSecurity(this);
        }

        public PdfPageCollection Pages { get; }
        public PdfSecurity Security { get; }
        public PdfPageSettings PageSettings { get; } = new PdfPageSettings();

        /// <summary>True when the file cannot be opened without a password.</summary>
        public static bool IsPasswordProtected(string fileName)
        {
            try
            {
                using (PdfReader.Open(fileName, PdfDocumentOpenMode.Import)) { }
                return false;
            }
            catch (PdfReaderException)
            {
                return true;
            }
        }

        public void SaveToFile(string filename)
        {
            Pages.Flush();
            Pdf.Save(filename);
        }

        public void Dispose() { Pdf.Dispose(); }
    }

    public class PdfSecurity
    {
        private readonly PdfDocument document;
        internal PdfSecurity(PdfDocument document) { this.document = document; }

        /// <summary>Protects the file with the password; an empty one leaves it unprotected.</summary>
        public void Encrypt(string openPassword)
        {
            if (string.IsNullOrEmpty(openPassword))
                document.Pdf.SecurityHandler.SetEncryptionToNoneAndResetPasswords();
            else
                document.Pdf.SecuritySettings.UserPassword = openPassword;
        }
    }

    public class PdfPageSettings
    {
        public float Margin { get; private set; }
        /// <summary>
        /// The margin is only stored here; Pages.Add and the canvas never read it, so it does not
        /// shift what is drawn as Spire.PDF's page settings do.
        /// </summary>
        public void SetMargins(float margin) { Margin = margin; }
    }

    public class PdfPageCollection
    {
        private readonly PdfDocument document;
        private readonly List<PdfPageBase> pages = new List<PdfPageBase>();
        internal PdfPageCollection(PdfDocument document) { this.document = document; }

        /// <summary>
        /// The margins argument is ignored and drawing starts at the page corner, unlike Spire.PDF,
        /// which keeps the canvas inside the margins. Landscape swaps the size, so A4 gives an 842
        /// by 595 point page.
        /// </summary>
        public PdfPageBase Add(SizeF size, PdfMargins margins, PdfPageRotateAngle rotation, PdfPageOrientation orientation)
        {
            PdfSharp.Pdf.PdfPage page = document.Pdf.AddPage();
            bool landscape = orientation == PdfPageOrientation.Landscape;
            page.Width = XUnit.FromPoint(landscape ? size.Height : size.Width);
            page.Height = XUnit.FromPoint(landscape ? size.Width : size.Height);
            page.Rotate = (int)rotation;
            PdfPageBase result = new PdfPageBase(page);
            pages.Add(result);
            return result;
        }

        internal void Flush()
        {
            foreach (PdfPageBase page in pages)
                page.Canvas.Flush();
        }
    }

    public class PdfPageBase
    {
        private readonly PdfSharp.Pdf.PdfPage page;
        internal PdfPageBase(PdfSharp.Pdf.PdfPage page) { this.page = page; Canvas = new PdfCanvas(page); }

        public PdfCanvas Canvas { get; }
        /// <summary>
        /// This flag is stored only and changes nothing in this stub.
        /// </summary>
        public bool AllowContainRightDocTemplates { get; set; }
        public PdfPageRotateAngle Rotation
        {
            get { return (PdfPageRotateAngle)page.Rotate; }
            set { page.Rotate = (int)value; }
        }
    }

    public class PdfCanvas
    {
        private readonly PdfSharp.Pdf.PdfPage page;
        private XGraphics gfx;
        private float alpha = 1f;

        internal PdfCanvas(PdfSharp.Pdf.PdfPage page) { this.page = page; }

        private XGraphics Gfx { get { return gfx ?? (gfx = XGraphics.FromPdfPage(page)); } }

        public SizeF Size { get { return new SizeF((float)page.Width.Point, (float)page.Height.Point); } }

        public void DrawImage(PdfImage image, float x, float y, float width, float height)
        {
            Gfx.DrawImage(image.Image, x, y, width, height);
        }

        /// <summary>
        /// The alpha is used only for DrawString's colour and DrawImage ignores it, whereas
        /// Spire.PDF's transparency applies to all later drawing on the canvas.
        /// </summary>
        public void SetTransparency(float alpha) { this.alpha = alpha; }
        public void TranslateTransform(float offsetX, float offsetY) { Gfx.TranslateTransform(offsetX, offsetY); }
        public void RotateTransform(float angle) { Gfx.RotateTransform(angle); }

        public void DrawString(string s, PdfTrueTypeFont font, PdfBrush brush, float x, float y)
        {
            XColor color = XColor.FromArgb((int)(alpha * 255), brush.Color.R, brush.Color.G, brush.Color.B);
            Gfx.DrawString(s, font.XFont, new XSolidBrush(color), x, y, XStringFormats.TopLeft);
        }

        internal void Flush()
        {
            if (gfx != null) { gfx.Dispose(); gfx = null; }
        }
    }
}

namespace Spire.Pdf.Graphics
{
    public class PdfMargins
    {
        public float Left, Top, Right, Bottom;
    }

    public class PdfBrush
    {
        internal readonly Color Color;
        internal PdfBrush(Color color) { Color = color; }
    }

    public static class PdfBrushes
    {
        public static PdfBrush DarkGray { get { return new PdfBrush(Color.DarkGray); } }
    }

    public class PdfImage
    {
        internal readonly XImage Image;
        private PdfImage(XImage image) { Image = image; }

        public int Width { get { return Image.PixelWidth; } }
        public int Height { get { return Image.PixelHeight; } }

        public static PdfImage FromImage(Image image)
        {
            MemoryStream png = new MemoryStream();
            image.Save(png, System.Drawing.Imaging.ImageFormat.Png);
            png.Position = 0;
            return new PdfImage(XImage.FromStream(png));
        }
    }

    public class PdfTrueTypeFont
    {
        private readonly Font font;
        internal readonly XFont XFont;

        public PdfTrueTypeFont(Font font, bool unicode)
        {
            this.font = font;
            SystemFontResolver.Install();
            XFont = new XFont(font.FontFamily.Name, font.SizeInPoints,
                (font.Bold ? XFontStyleEx.Bold : XFontStyleEx.Regular) | (font.Italic ? XFontStyleEx.Italic : XFontStyleEx.Regular));
        }

        /// <summary>The text's size in points.</summary>
        public SizeF MeasureString(string text)
        {
            using (Bitmap bmp = new Bitmap(1, 1))
            using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bmp))
            {
                g.PageUnit = GraphicsUnit.Point;
                return g.MeasureString(text, font);
            }
        }
    }

    /// <summary>Gives PDFsharp the machine's TrueType fonts: the named family where one is found,
    /// else the first sans font.</summary>
    internal class SystemFontResolver : IFontResolver
    {
        private static readonly string[] Folders = { "/usr/share/fonts", "/usr/local/share/fonts",
            Environment.GetFolderPath(Environment.SpecialFolder.Fonts) };

        internal static void Install()
        {
            if (GlobalFontSettings.FontResolver == null)
                GlobalFontSettings.FontResolver = new SystemFontResolver();
        }

        private static List<string> files;

        private static List<string> Files()
        {
            if (files == null)
            {
                files = new List<string>();
                foreach (string folder in Folders)
                    if (!string.IsNullOrEmpty(folder) && Directory.Exists(folder))
                        files.AddRange(Directory.GetFiles(folder, "*.ttf", SearchOption.AllDirectories));
            }
            return files;
        }

        public FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic)
        {
            string wanted = familyName.Replace(" ", "").ToLowerInvariant();
            string found = Files().Find(f => Path.GetFileNameWithoutExtension(f).ToLowerInvariant() == wanted + (bold ? "bd" : ""))
                        ?? Files().Find(f => Path.GetFileNameWithoutExtension(f).ToLowerInvariant() == wanted)
                        ?? Files().Find(f => Path.GetFileNameWithoutExtension(f) == (bold ? "DejaVuSans-Bold" : "DejaVuSans"))
                        ?? (Files().Count > 0 ? Files()[0] : null);
            return found == null ? null : new FontResolverInfo(found);
        }

        public byte[] GetFont(string faceName)
        {
            return File.ReadAllBytes(faceName);
        }
    }
}
