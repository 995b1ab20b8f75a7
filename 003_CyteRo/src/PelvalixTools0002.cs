/*
 * Builds PDFs from images and edits HTML files in place. ImgToPdfSpire turns every WMF file in the
 * folder of the first listed path into one A4 page each. It renders them through WmfToBitmap at
 * 300 DPI, and can add a watermark and password-protect the result; a separate branch reopens such
 * a protected file instead. ImgToPdfNew converts each listed image to a one-page temp PDF, passes
 * listed PDFs through, merges them all with MergePDFs and opens the merged file. ModifyCompanyName
 * and AddToFavorite stream an HTML file line by line into a sibling temp file, then delete the
 * original and move the temp file into its place.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.IO;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using PdfSharp.Drawing;
using System.Linq;

namespace CyteRo
{
    public class PelvalixTools0002:IPelvalixTools0002
    {
        /// <summary>
        /// Rasterises a metafile to a white-backed bitmap tagged 300 DPI; only the stream and
        /// metafile are disposed here, so the caller owns the returned Bitmap.
        /// </summary>
        private Bitmap WmfToBitmap(string path)
        {
            // Load the WMF via stream so we can read the metafile header
            using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
            using (Metafile mf = new Metafile(fs))
            {
                MetafileHeader header = mf.GetMetafileHeader();

                // Use the actual DPI stored in the WMF, or default to 96
                float dpi = header.DpiX > 1 ? header.DpiX : 96f;
                float dpiY = header.DpiY > 1 ? header.DpiY : 96f;

                // Rescales the header bounds from the file's DPI to 300 DPI and truncates, e.g. a
                // bound 960 wide at 96 DPI gives 960 * 300 / 96 = 3000 pixels.
                int width = (int)(header.Bounds.Width * 300.0f / dpi);
                int height = (int)(header.Bounds.Height * 300.0f / dpiY);

                Bitmap bmp = new Bitmap(width, height);
                bmp.SetResolution(300, 300);  // Output at 300 DPI

                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.White);
                    // Pixel units make the destination rectangle below match the bitmap's own
                    // pixel size.
                    g.PageUnit = GraphicsUnit.Pixel;
                    g.SmoothingMode = SmoothingMode.AntiAlias;

                    // Draw the metafile into the bitmap
                    g.DrawImage(mf, new Rectangle(0, 0, width, height));
                }

                return bmp;
            }
        }

        public ParamStruct ImgToPdfSpire(string src, string destinaton, int len, bool openExe, int ForArchive, bool PrintDirect, int Orient)
        {
            try
            {
                FileInfo finfo = new FileInfo(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "license.elic.xml"));

                // With no source and len == -1 nothing is built: destinaton is opened with the
                // same @name@ password the archive branch sets, Encrypt is called with an empty
                // user password, and the result is saved to a fixed file in the common folder.
                // This branch reports success even when the library file is absent and nothing
                // happens.
                if ((string.IsNullOrEmpty(src))&&(len==-1))
                {
                    // this is a decrypt file to be archived
                    String xFileName = "c:\\isco\\common\\spire.pdf.dll";
                    if (System.IO.File.Exists(xFileName)) 
                    {
                        // The password is the destination's file name without extension between @
                        // signs, e.g. report.pdf gives @report@.
                        String s = "@" + System.IO.Path.GetFileNameWithoutExtension(destinaton) + "@";

                        bool isEncrypted = Spire.Pdf.PdfDocument.IsPasswordProtected(destinaton);
                        Spire.Pdf.PdfDocument docdecrypt = new Spire.Pdf.PdfDocument(destinaton, s);
                        String userpass = String.Empty;
                        
                        docdecrypt.Security.Encrypt(userpass);
                        docdecrypt.SaveToFile("c:\\isco\\common\\Decripted.pdf");

                    }
                    ParamStruct decryptedpram = new ParamStruct();
                    decryptedpram.success = true;
                    return decryptedpram; ;

                }

                img2Pdf v2 = new img2Pdf();
                string[] csvPageNumus = src.Split(';');

                String xFileName2 = "c:\\isco\\common\\spire.pdf.dll";
                // The Spire code runs only when this DLL file exists at that fixed location;
                // otherwise nothing is written and the method still returns success.
                if (System.IO.File.Exists(xFileName2))
                {
                    Spire.Pdf.PdfDocument doc = new Spire.Pdf.PdfDocument();
                    doc.PageSettings.SetMargins(0);
                    int y = 0;
                    int count = 0;
                    int extraSpace = 5;
                    // The first page is created before the loop, and later pages are added only
                    // between images, so n WMF files give n pages and an empty folder gives one
                    // blank page.
                    Spire.Pdf.PdfPageBase page = doc.Pages.Add(Spire.Pdf.PdfPageSize.A4, new Spire.Pdf.Graphics.PdfMargins (), Spire.Pdf.PdfPageRotateAngle.RotateAngle0, Orient == 0 ? Spire.Pdf.PdfPageOrientation.Portrait : Spire.Pdf.PdfPageOrientation.Landscape);

                    // Only the folder of the first src entry is used: every .wmf file in it
                    // becomes a page, ordered by creation time, whatever else src lists.
                    String directoryPath = Path.GetDirectoryName(csvPageNumus[0]);
                    string[] wmfFiles = Directory.GetFiles(directoryPath, "*.wmf");
                    string[] sortedWmfFiles = wmfFiles.OrderBy(f => File.GetCreationTime(f)).ToArray();
                    page.Rotation = Spire.Pdf.PdfPageRotateAngle.RotateAngle0;
                    int len1 = sortedWmfFiles.Length;

                    Spire.Pdf.Graphics.PdfTrueTypeFont font1 = new Spire.Pdf.Graphics.PdfTrueTypeFont(new Font("Arial", 50f, FontStyle.Regular), true);
                    String text = "Archive Copy";
                    SizeF textSize = font1.MeasureString(text);
                    // x and xx are the text's width and height times √2/4; they offset the
                    // translation below so the text, rotated by -45 degrees, is placed around the
                    // page centre.
                    float x = (float)(textSize.Width * Math.Sqrt(2) / 4);
                    float xx = (float)(textSize.Height * Math.Sqrt(2) / 4);
                    for (int i = 0; i < len1; i++)
                    {
                        // img is loaded only for its width and height; the bitmap from WmfToBitmap
                        // is what gets drawn.
                        System.Drawing.Image img = System.Drawing.Image.FromFile(sortedWmfFiles[i]);
                        Bitmap bmp = WmfToBitmap(sortedWmfFiles[i]);
                        Spire.Pdf.Graphics.PdfImage image = Spire.Pdf.Graphics.PdfImage.FromImage(bmp);
                        int w1 = img.Width;
                        int h1 = img.Height;

                        float maxWidth = 495;
                        float maxHeigt = 792;
                        // For landscape the dimensions are swapped and the fit box becomes 802 x
                        // 545 instead of 495 x 792.
                        if (Orient == 1)
                        {
                            int temp = w1;
                            w1 = h1;
                            h1 = temp;

                            maxWidth = 802;
                            maxHeigt = 545;

                        }

                        // Fits the image in the box while keeping its aspect ratio, e.g. 1000 x
                        // 1500 in portrait gives ratioX 0.495, ratioY 0.528, ratio 0.495, so the
                        // image becomes 495 x 742.5.
                        float ratioX = maxWidth / w1;
                        float ratioY = maxHeigt / h1;
                        float ratio = Math.Min(ratioX, ratioY);

                        // New width and height based on aspect ratio
                        float newWidth = w1 * ratio;
                        float newHeight = h1 * ratio;

                        // Centres on a 595 x 842 portrait A4 page; in the example X = (595 - 495)
                        // / 2 = 50 and Y = (842 - 742.5) / 2 = 49.75.
                        float X = (595 - newWidth) / 2;
                        float Y = (842 - newHeight) / 2;

                        // The parameter itself is overwritten, so once any image comes out wider
                        // than tall, every remaining image and every page added afterwards is
                        // treated as landscape.
                        if (newWidth > newHeight) Orient = 1;

                        if (Orient == 1)
                        {
                            // Landscape images ignore the computed fit and fill a fixed 750 x 500
                            // box at (50, 60).
                            page.Canvas.DrawImage(image, 50, 60, 750, 500);
                        }
                        else
                        {
                            // Portrait images start at the centred origin but are drawn 50 points
                            // larger than the fitted size in each direction.
                            page.Canvas.DrawImage(image, X, Y, newWidth + 50, newHeight + 50);
                        }                       

                        if (ForArchive == 1)
                        {
                            // Transparency and the transform are set after the image is drawn, so
                            // they shape only the watermark text on this page's canvas.
                            page.Canvas.SetTransparency(0.6f);
                            page.Canvas.TranslateTransform(page.Canvas.Size.Width / 2 - x - xx, page.Canvas.Size.Height / 2 + x - xx);
                            page.Canvas.RotateTransform(-45);
                            page.Canvas.DrawString(text, font1, Spire.Pdf.Graphics.PdfBrushes.DarkGray, 0, 0);
                        }
                        
                        y = y + image.Height + extraSpace;
                        // No page is added after the last image, so there is no trailing blank
                        // page.
                        if (i != len1 - 1)
                        {
                            page.AllowContainRightDocTemplates = true;
                            page = doc.Pages.Add(Spire.Pdf.PdfPageSize.A4, new Spire.Pdf.Graphics.PdfMargins(), Spire.Pdf.PdfPageRotateAngle.RotateAngle0, Orient == 0 ? Spire.Pdf.PdfPageOrientation.Portrait : Spire.Pdf.PdfPageOrientation.Landscape);
                            y = 0;
                        }
                    }

                    // Archive output is encrypted with the @name@ password and is never opened,
                    // whatever openExe says.
                    if (ForArchive == 1)
                    {
                        String s = "@" + System.IO.Path.GetFileNameWithoutExtension(destinaton) + "@";
                        doc.Security.Encrypt(s);
                        doc.SaveToFile(destinaton);
                    }
                    else
                    {
                        doc.SaveToFile(destinaton);
                        if (openExe)
                        {
                            // With an empty verb the saved PDF is started through the shell, which
                            // opens it in its associated program.
                            string verb = "";
                            System.Diagnostics.Process p = new System.Diagnostics.Process();
                            p.StartInfo = new System.Diagnostics.ProcessStartInfo()
                            {
                                Verb = verb,
                                FileName = destinaton
                            };
                            p.Start();
                        }

                    }
                }
        }
        catch (Exception e)
    {
        // The error is shown to the user and its full text is also returned in status.
        MessageBox.Show(e.ToString());
        ParamStruct pram5 = new ParamStruct();
        pram5.success = false;
        pram5.status = e.ToString();
        return pram5;
    }
    ParamStruct pram = new ParamStruct();
    pram.success = true;
    return pram;
}

/// <summary>
/// Each src entry with a supported extension becomes a PDF path in OrginalsrcArray at the same
/// index. Those paths are merged in order into one temp PDF in the common folder, which is then
/// opened.
/// </summary>
public ParamStruct ImgToPdfNew(string src, string destinaton, int len, bool openExe)
{
    try
    {
        const string desFolder = "c:\\isco\\common";

        var savedStringPDF = desFolder + @"\tempPdfFile.pdf";

        string[] csvPageNumus = src.Split(';');
        string[] suporttedExtentions = new string[] { ".jpg", ".jpeg", ".tif", ".bmp", ".doc", ".docx", ".xls", ".xlsx", ".pdf", ".csv" };

        // Slots are indexed by the entry's position in src, so an entry past the hundredth throws
        // and the call reports failure; skipped entries leave null slots, which MergePDFs ignores.
        string[] OrginalsrcArray = new string[100];
        int supportedFound = 0;
        // The last split entry is never processed, so src is expected to end with ';':
        // "a.jpg;b.pdf;" splits into three entries and only the first two are used.
        for (int i = 0; i < csvPageNumus.Length - 1; i++)
        {
            supportedFound = 0;
            string filePathOrginal = csvPageNumus[i];
            string fileExtension = Path.GetExtension(filePathOrginal).ToLowerInvariant();

            foreach (var ext in suporttedExtentions)
            {
                // The extension is lower-cased first, so ".JPG" counts as supported.
                if (fileExtension.Equals(ext))
                {
                    supportedFound = 1;
                    break;

                }
            }

            if (supportedFound == 1)
            {

                if ((!fileExtension.Equals(@".pdf")))
                {

                    // Each entry gets its own temp PDF, numbered by its place in src.
                    var temppdf = @"c:\isco\common\toPDF" + i + ".PDF";

                    if ((fileExtension.Equals(@".jpg")) || (fileExtension.Equals(@".png")) ||
                        (fileExtension.Equals(@".tif")) ||
                        (fileExtension.Equals(@".bmp")) || (fileExtension.Equals(@".jpeg")))
                    {
                        var rcntImgPath = filePathOrginal;
                        var filePathOriginal1 = filePathOrginal;
                        var filePathPDF = "CopyOf" + filePathOrginal;

                        var filepath = filePathOriginal1;
                        var pdfDoc = new PdfSharp.Pdf.PdfDocument();
                        PdfSharp.Pdf.PdfPage page = pdfDoc.AddPage();

                        PdfSharp.Drawing.XGraphics gfx = PdfSharp.Drawing.XGraphics.FromPdfPage(page);
                        // The image is stretched over the whole default page, ignoring its aspect
                        // ratio.
                        DrawImage(gfx, filePathOriginal1, 0, 0, (int)((double)page.Width), (int)((double)page.Height));

                        var tmpPdfPath = temppdf;
                        if (System.IO.File.Exists(temppdf))
                        {
                            System.IO.File.Delete(temppdf);;

                        }
                        if (pdfDoc.PageCount > 0)
                            pdfDoc.Save(tmpPdfPath);
                        pdfDoc.Dispose();
                    }
                    else
                    {
                        // Nothing converts these types: an earlier temp PDF under this name must
                        // not stand in for them, so the merge fails on the missing file.
                        System.IO.File.Delete(temppdf);
                        if ((fileExtension.Equals(@".docx")) || (fileExtension.Equals(@".doc")))
                        {

                        }
                        else
                        {
                            if ((fileExtension.Equals(@".xls")) || (fileExtension.Equals(@".xlsx")) ||
                                (fileExtension.Equals(@".csv")))
                            {
                            }
                            else
                            {

                            }
                        }
                    }//else
                    // Word, Excel and CSV entries also land here, with a temp PDF that nothing writes,
                    // so the merge throws and the call reports failure.
                    OrginalsrcArray[i] = temppdf;
                } //pdf else
                else
                {
                    // PDF entries are merged straight from their original location.
                    OrginalsrcArray[i] = filePathOrginal;
                }

            }//support
        }//for


        // Merging follows src order; a missing or unreadable file throws, and the whole call
        // fails.
        MergePDFs(savedStringPDF, OrginalsrcArray);

        System.Diagnostics.Process process = new System.Diagnostics.Process();
        process.StartInfo = new System.Diagnostics.ProcessStartInfo(savedStringPDF);
        process.Start();
    }
    catch (Exception ex)
    {
        MessageBox.Show(ex.ToString());
        ParamStruct pram5 = new ParamStruct();
        pram5.success = false;
        pram5.status = ex.ToString();
        return pram5;
    }
    ParamStruct pram = new ParamStruct();
    pram.success = true;
    return pram;
}

void DrawImage(PdfSharp.Drawing.XGraphics gfx, string jpegsamplepath, int x, int y, int width, int height)
{
    PdfSharp.Drawing.XImage xImage = PdfSharp.Drawing.XImage.FromFile(jpegsamplepath);
    gfx.DrawImage(xImage, x, y, width, height);
}

/// <summary>
/// Copies every page of each listed PDF, in order, into a new document saved to targetPath,
/// skipping null or empty entries; Import mode is what PdfSharp requires for adding a document's
/// pages to another document.
/// </summary>
public static void MergePDFs(string targetPath, params string[] pdfs)
{
    using (PdfSharp.Pdf.PdfDocument targetDoc = new PdfSharp.Pdf.PdfDocument())
    {
        foreach (string pdf in pdfs)
        {
            if (string.IsNullOrEmpty(pdf))
            {
                continue;
            }
            using (PdfSharp.Pdf.PdfDocument pdfDoc = PdfReader.Open(pdf, PdfDocumentOpenMode.Import))
            {
                for (int i = 0; i < pdfDoc.PageCount; i++)
                    targetDoc.AddPage(pdfDoc.Pages[i]);
            }
        }
        targetDoc.Save(targetPath);
    }
}

/// <summary>
/// Replaces every whole line that contains the opening of the company div with one div holding
/// name; any other content on such a line is lost.
/// </summary>
public ParamStruct ModifyCompanyName(string filePath, string name)
{
    try
    {
        string tmpFilePath = filePath;
        // The temp path is the path up to the last dot plus _.html, e.g. page.html gives
        // page_.html; a path with no dot gives -1 here, Substring throws, and failure is returned.
        int pos = tmpFilePath.LastIndexOf('.');
        tmpFilePath = filePath.Substring(0, pos);
        tmpFilePath += "_.html";
        StreamWriter destStream = new StreamWriter(tmpFilePath, false, System.Text.Encoding.UTF8);
        StreamReader origStream = new StreamReader(filePath, System.Text.Encoding.UTF8);
        string line;
        string key = "<div id=\"company\"";
        while (!(origStream.EndOfStream))
        {

            line = origStream.ReadLine();
            int found = line.IndexOf(key);
            if (found >= 0)
            {
                line = key + ">";
                line += name;
                line += "</div>";
            }
            destStream.WriteLine(line);

        }
        destStream.Close();
        origStream.Close();
        // Both streams are closed before the delete and move, since open handles would keep the
        // files locked.
        File.Delete(filePath);
        File.Move(tmpFilePath, filePath);
    }
    catch (Exception ex)
    {
        return new ParamStruct() { success = false, status = ex.ToString() };

    }
    return new ParamStruct() { success = true };

}

/// <summary>
/// Inserts a button row linking to ID with caption name before every &lt;/td&gt; and writes every
/// line trimmed.
/// </summary>
public ParamStruct AddToFavorite(string filePath, string ID, string name)
{
    try
    {
        string tmpFilePath = filePath;
        int pos = tmpFilePath.LastIndexOf('.');
        tmpFilePath = filePath.Substring(0, pos);
        tmpFilePath += "_.html";
        StreamWriter destStream = new StreamWriter(tmpFilePath, false, System.Text.Encoding.UTF8);
        StreamReader origStream = new StreamReader(filePath, System.Text.Encoding.UTF8);
        string line;
        string key = "</td>";
        while (!(origStream.EndOfStream))
        {

            line = origStream.ReadLine();
            line = line.Trim();

            // Removing existing lines that link to the ID first keeps the favourite from appearing
            // twice when the method is called again.
            if (line.Contains("href=\"=" + ID + "\"") == true)
            {
                continue;
            }
            // The whole line holding </td> is replaced, so anything else on it is dropped; the
            // embedded \n breaks make that one input line come out as four output lines.
            int found = line.IndexOf(key);
            if (found >= 0)
            {
                line = "<div class=\"row\"> \n";
                line = line + "<a class=\"button\" href=\"=" + ID + "\" style=\"flaot:right\">" + name + "</a> \n";
                line += "</div> \n";
                line += key;
            }
            destStream.WriteLine(line);

        }
        destStream.Close();
        origStream.Close();
        File.Delete(filePath);
        File.Move(tmpFilePath, filePath);
    }
    catch (Exception ex)
    {
        return new ParamStruct() { success = false, status = ex.ToString() };

    }
    return new ParamStruct() { success = true };

}

public PelvalixTools0002()
{
}
}
}
