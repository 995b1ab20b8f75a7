/*
 * Offers two file utilities through IPelvalixTools0002: building a PDF from a semicolon-separated
 * list of image files through img2Pdf, and rewriting an HTML file so its company element holds a
 * given name. Each reports its outcome in ParamStruct.success, with the exception text in status.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Data.SqlClient;
using Newtonsoft.Json;
using System.IO.Ports;
using PosOnlineWinService;


namespace BradaVan
{
    public class PelvalixTools0002 : IPelvalixTools0002
    {
        public ParamStruct ImgToPdf(string src, string destinaton, int len, bool openExe)
        {
            try
            {
                

                img2Pdf iPdf = new img2Pdf();
                // "a.wmf;b.wmf" gives two source paths; the conversion, and whether the result is
                // opened afterwards, are left to wmf2Pdf and openExe.
                string[] ss = src.Split(new char[] { ';' });
                iPdf.wmf2Pdf(ss, destinaton, openExe);
            }
            catch (Exception x)
            {
                MessageBox.Show(x.ToString());
                return new ParamStruct { success = false, status = x.ToString() };
            }
            return new ParamStruct { success = true };
        }

        /// <summary>
        /// Copies filePath line by line into a temporary sibling, then deletes the original and
        /// moves the copy into its place. The temporary name swaps the extension for "_.html", so
        /// page.htm becomes page_.html. A path with no '.' makes Substring throw, which is returned
        /// as success false.
        /// </summary>
        public ParamStruct ModifyCompanyName(string filePath, string name)
        {
            try
            {
                string newFilePath = filePath;
           
                int lastIndex = newFilePath.LastIndexOf('.');

                newFilePath = filePath.Substring(0,lastIndex);
                newFilePath += "_.html";


                StreamWriter sw = new StreamWriter(newFilePath, false, Encoding.UTF8); ;

                StreamReader sr = new StreamReader(filePath, Encoding.UTF8);
                string line;

                string tmpl = "<div id=\"company\"";

                while (!sr.EndOfStream)
                {
                    line = sr.ReadLine();

                    int index = line.IndexOf(tmpl);
                    // Every line that contains the opening tag is replaced whole by the tag, the
                    // name and a closing div. Any other attributes and any text before or after it
                    // on that line are lost.
                    if (index >= 0)
                    {
                        line = tmpl + ">";
                        line += name;
                        line += "</div>";
                        
                    }
                    sw.WriteLine(line);
                }

                sw.Close();
                sr.Close();
                File.Delete(filePath);
                File.Move(newFilePath, filePath);

            }
            catch (Exception e)
            {
                return new ParamStruct { success = false, status = e.ToString() };
            }
            return new ParamStruct { success = true };
        }

    }//---class
}//---namespace
