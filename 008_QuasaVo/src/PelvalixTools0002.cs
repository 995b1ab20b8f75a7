/*
 * Builds PDFs from lists of file paths and rewrites HTML pages line by line. ImgToPdf hands a
 * semicolon-separated path list to img2Pdf.wmf2Pdf. ImgToPdfNew draws each image onto a one-page
 * PDF of its own, sets those in source order with the given PDF inputs, joins them through
 * MergePDFs into one fixed file and starts that file. ModifyCompanyName and AddToFavorite copy the
 * page into a sibling file ending in "_.html", changing matching lines on the way, then delete the
 * original and move the copy into its place. The four ParamStruct methods catch exceptions and
 * return their text as status.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;

using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using PdfSharp.Drawing;

namespace QuasaVo
{
    public class PelvalixTools0002 : IPelvalixTools0002
    {

        /// <summary>
        /// len is not read, and openExe is passed on unchanged. The blocking message box comes
        /// before the failure is returned, so the caller waits until it is dismissed.
        /// </summary>
        public ParamStruct ImgToPdf(string src, string destinaton, int len, bool openExe)
        {
            try
            {
                img2Pdf x = new img2Pdf();
                string[] PdfSource;
                PdfSource = src.Split(';');
                x.wmf2Pdf(PdfSource, destinaton, openExe);
                return new ParamStruct { success = true };
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return new ParamStruct { success = false, status = ex.ToString() };
            }
        }

        public ParamStruct ImgToPdfNew(string src, string destinaton, int len, bool openExe)
        {
            try
            {
                // Every call writes its merged result to this same path, and the per-file
                // intermediates sit in the same folder.
                string FINALFILECANVA = @"c:\elnono\common\tempPdfFile.pdf";
                string[] PdfSource;
                PdfSource = src.Split(';');
                string[] allExtsysts = { ".jpg", ".jpeg", ".tif", ".bmp", ".doc", ".docx", ".xls", ".xlsx", ".pdf", ".csv" };

                // Slots follow source positions and stay null for dropped files, which MergePDFs
                // skips. An entry at position 100 or later throws IndexOutOfRangeException, and
                // the catch returns it as a failure.
                string[] namestr = new string[100];
                int CheckExtIsExist;
                CheckExtIsExist = 0;

                // The last split entry is never visited: for "a.jpg;b.pdf;" the loop reads a.jpg
                // and b.pdf and leaves the empty tail alone.
                for (int j = 0; j < (PdfSource.Length - 1); j++)
                {
                    CheckExtIsExist = 0;
                    string fileItem = PdfSource[j];
                    string fileType = Path.GetExtension(fileItem).ToLowerInvariant();

                    foreach (string ext in allExtsysts)
                    {
                        if (fileType.Equals(ext))
                        {
                            CheckExtIsExist = 1;
                            break;
                        }
                    }
                    // Files whose extension matches no entry are dropped silently; the extension
                    // is lower-cased first, so ".JPG" matches.
                    if (CheckExtIsExist == 1)
                    {
                        if (!(fileType.Equals(".pdf")))
                        {
                            // Each converted image goes to its own path, named by its source
                            // position. Office and csv types also get such a path without being
                            // converted.
                            string PDFDestination = @"c:\elnono\common\toPDF" + j + ".PDF";
                            if (fileType.Equals(".jpg") || fileType.Equals(".png") || fileType.Equals(".tif") || fileType.Equals(".bmp") || fileType.Equals(".jpeg"))
                            {
                                string sourceFile = fileItem;

                                // DrawImage stretches the picture over the whole page from its
                                // top-left corner, whatever its aspect ratio. The int casts drop
                                // fractional points, so a width of 595.28 becomes 595.
                                PdfDocument document = new PdfDocument();
                                PdfPage page = document.AddPage();

                                XGraphics gfx = XGraphics.FromPdfPage(page);

                                DrawImage(gfx, sourceFile, 0, 0, (int)page.Width,
                                                             (int)page.Height);

                                if (File.Exists(PDFDestination))
                                {
                                    File.Delete(PDFDestination);
                                }
                                if (document.PageCount > 0)
                                {
                                    document.Save(PDFDestination);
                                   
                                }
                                document.Dispose();
                            }
                            else
                            {
                                // Office and csv types are not converted: an earlier file under
                                // this name must not stand in for them, so the merge fails.
                                File.Delete(PDFDestination);
                            }
                            namestr[j] = PDFDestination;
                        }
                        else
                        {
                            namestr[j] = fileItem;
                        }
                    }


                }

                // Pages are appended in slot order, so the merged file keeps the order of the
                // accepted inputs.
                MergePDFs(FINALFILECANVA, namestr);


                // The merged file is started rather than printed. If Process cannot start it, the
                // exception is reported like any other.
                Process printJob = new Process();
                printJob.StartInfo = new ProcessStartInfo(FINALFILECANVA);
                printJob.Start();

                return new ParamStruct { success = true };
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return new ParamStruct { success = false, status = ex.ToString() };
            }
        }
        

        /// <summary>
        /// The image is loaded from disk on every call and drawn into the given rectangle, measured
        /// in page points.
        /// </summary>
        void DrawImage(XGraphics gfx, String jpegsamplepath,
                       int x, int y, int width, int height)
        {
            XImage image = XImage.FromFile(jpegsamplepath);
            gfx.DrawImage(image, x, y, width, height);
        }

        /// <summary>
        /// Opens each non-empty path in import mode and appends all its pages, in array order, to a
        /// new document that is saved at targetPath. Null or empty entries are skipped, and a
        /// missing or unreadable PDF throws to the caller before anything is saved.
        /// </summary>
        public static void MergePDFs(string targetPath, params string[] pdfs)
        {
            using (PdfDocument targetDoc = new PdfDocument())
            {
                foreach (string pdf in pdfs)
                {
                    if (!string.IsNullOrEmpty(pdf))
                    {
                        // Import mode is what allows these pages to be added to targetDoc, and
                        // each source is disposed once its pages are added.
                        using (PdfDocument pdfDoc = PdfReader.Open(pdf, PdfDocumentOpenMode.Import))
                        {
                            for (int i = 0; i < pdfDoc.PageCount; i++)
                            {
                                targetDoc.AddPage(pdfDoc.Pages[i]);
                            }
                        }
                    }
                }

                targetDoc.Save(targetPath);
            }
        }



        /// <summary>
        /// Every line containing the company div opening becomes exactly &lt;div
        /// id="company"&gt;name&lt;/div&gt;, dropping any other text on that line, while other
        /// lines pass through. For "c:\site\page.htm" the copy is "c:\site\page_.html". A path with
        /// no '.' makes Substring throw, and that is returned as a failure.
        /// </summary>
        public ParamStruct ModifyCompanyName(string filePath, string name)
        {
            try
            {
                string newHtmlFile = filePath;
                int x = newHtmlFile.LastIndexOf('.');
                newHtmlFile = filePath.Substring(0, x);
                newHtmlFile += "_.html";

                StreamWriter newFile = new StreamWriter(newHtmlFile, false, System.Text.Encoding.UTF8);
                StreamReader sr = new StreamReader(filePath, System.Text.Encoding.UTF8);
                String myLine;
                String firstItemFind = "<div id=\"company\"";


                while (!sr.EndOfStream)
                {
                    myLine = sr.ReadLine();

                    if (myLine.IndexOf(firstItemFind) >= 0)
                    {
                        myLine = firstItemFind + ">";
                        myLine += name;
                        myLine += "</div>";
                    }

                    newFile.WriteLine(myLine);
                }
                // Both streams are closed before Delete and Move, because their open handles would
                // otherwise lock the files.
                newFile.Close();
                sr.Close();
                File.Delete(filePath);
                File.Move(newHtmlFile, filePath);

                return new ParamStruct { success = true };
            }
            catch (Exception ex)
            {
                return new ParamStruct { success = false, status = ex.ToString() };
            }
        }

        /// <summary>
        /// Every line that already links to ID is dropped and a new link is inserted before every
        /// "&lt;/td&gt;" line, so calling this twice keeps a single entry only where the old link
        /// sat on its own line.
        /// </summary>
        public ParamStruct AddToFavorite(string filePath, string ID,string name)
        {
            try
            {
                string newHtmlFile = filePath;
                int x = newHtmlFile.LastIndexOf('.');
                newHtmlFile = filePath.Substring(0, x);
                newHtmlFile += "_.html";

                StreamWriter newFile = new StreamWriter(newHtmlFile, false, System.Text.Encoding.UTF8);
                StreamReader sr = new StreamReader(filePath, System.Text.Encoding.UTF8);
                String myLine;
                String secondItemFind = "</td>";


                while (!sr.EndOfStream)
                {
                    myLine = sr.ReadLine();
                    // Trimming drops the indentation of every line written back, changed or not.
                    myLine = myLine.Trim();
                    if (!(myLine.Contains("href=\"=" + ID + "\"")))
                    {

                        // The whole "</td>" line is replaced. For ID "42" and name "Home",
                        // "<td>x</td>" becomes the row div, the link and a bare "</td>", so
                        // "<td>x" is lost. The embedded "\n" and WriteLine's own line end spread
                        // the block over four lines.
                        if (myLine.IndexOf(secondItemFind) >= 0)
                        {
                            myLine = "<div class=\"row\"> \n";
                            myLine += "<a class=\"button\" href=\"=" + ID + "\" style=\"flaot:right\">" + name + "</a> \n";
                            myLine += "</div> \n";
                            myLine += secondItemFind;

                        }
                        newFile.WriteLine(myLine);

                    }
                }
                newFile.Close();
                sr.Close();
                File.Delete(filePath);
                File.Move(newHtmlFile, filePath);

                return new ParamStruct { success = true };
            }
            catch (Exception ex)
            {
                return new ParamStruct { success = false, status = ex.ToString() };
            }
        }
    }
}
