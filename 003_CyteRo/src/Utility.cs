using System;
using System.IO;
using System.Windows.Forms;

namespace CyteRo
{
    static class Utility
    {
        /// <summary>
        /// Appends the text to the day's log file, LogFiles\dd-MM-yyyy.txt under the start folder,
        /// after a line with the time. A failure to write is ignored, so logging never stops a job.
        /// </summary>
        public static void WriteLog(string text)
        {
            StreamWriter sw = null;
            try
            {
                string logPath = Path.Combine(Application.StartupPath, "LogFiles");
                Directory.CreateDirectory(logPath);
                string logFile = logPath + @"\" + DateTime.Now.Day.ToString("00") + "-" +
                                 DateTime.Now.Month.ToString("00") + "-" + DateTime.Now.Year.ToString() + ".txt";
                sw = new StreamWriter(logFile, true);
                sw.WriteLine(" ********** " + DateTime.Now.ToString() + " **********");
                sw.WriteLine(text);
            }
            catch (Exception)
            {
            }
            finally
            {
                if (sw != null)
                    sw.Close();
            }
        }
    }
}
