/*
 * Holds the campaigns module's shared static settings and helpers for files, conversions and UI
 * text. The static fields act as global state: _system is read by GridProper.SetGridColor to pick
 * its palette, and _systemLanguage decides whether GetTextLang translates. File helpers work under
 * the process's current working directory. WriteLog appends to a per-day file in
 * CampaignsLogFiles, while the scale exports write tab-separated PLU.txt and Hotkey.txt files into
 * ScaleFiles from DataGridView rows, returning the path, or an empty string on failure.
 * DataTableConverter turns a list of objects into a DataTable through reflection over public
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using System.IO;

namespace CampaignsDLL
{
    class Utility
    {
        public static bool _isUserAdmin = false;
        /// <summary>
        /// Defaults to POS, so grids styled before any other assignment get the POS palette.
        /// </summary>
        public static SystemCode _system = SystemCode.POS;
        public static string ServerName = "localhost";
        public static string DBName ="data";
        
        /// <summary>
        /// With the default Arabic value, GetTextLang returns its input unchanged.
        /// </summary>
        public static SystemLanguage _systemLanguage = SystemLanguage.Arabic;
        public static string appName = "بيع بالتجزئة";
        public static string strExt = "jpg";
        public static List<Item> listOfItem;
                                       
        /// <summary>
        /// Returns the current culture's short date pattern string, not a formatted date; the
        /// result changes with the thread culture.
        /// </summary>
        public static string GetDateFormatedString()
        {
            return System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
        }

        /// <summary>
        /// Appends the text under a timestamp banner to a log file named from the current day,
        /// month and year, giving one file per day; day and month are zero-padded, so day 5 of
        /// month 3 gives a name starting "05-03-".
        /// </summary>
        public static void WriteLog(string text)
        {            
            StreamWriter file = null;
            // Any failure, such as a folder that cannot be written, is swallowed so that logging
            // never throws into the caller.
            try
            {
                string currDirectory = Directory.GetCurrentDirectory();
                string folderPath = System.IO.Path.Combine(currDirectory, "CampaignsLogFiles");
                // CreateDirectory leaves an existing folder as it is, so calling it on every write
                // does no harm.
                System.IO.Directory.CreateDirectory(folderPath);
                string filePath = folderPath + "\\" + DateTime.Now.Day.ToString("00") + "-" + DateTime.Now.Month.ToString("00") + "-" + DateTime.Now.Year + ".txt";
                // The true argument opens the file in append mode, so entries from the same day
                // accumulate in one file.
                file = new StreamWriter(filePath, true);
                file.WriteLine(" ********** " + DateTime.Now.ToString() + " **********");
                file.WriteLine(text);
            }
            catch (Exception)
            {

            }
            finally
            {
                // Closing in finally flushes and releases the file even when a write fails.
                if (file != null)
                    file.Close();
            }
        }

        /// <summary>
        /// Ensures ScaleFiles exists and returns the PLU.txt path without creating or clearing the
        /// file; failures throw to the caller, and CreatePLUFile catches them.
        /// </summary>
        public static string PreparePluFile()
        {
            string currDirectory = Directory.GetCurrentDirectory();
            string folderPath = System.IO.Path.Combine(currDirectory, "ScaleFiles");
            System.IO.Directory.CreateDirectory(folderPath);
            string filePath = folderPath + "\\PLU.txt";
            return filePath;
        }

        /// <summary>
        /// Ensures ScaleFiles exists and empties PLU_Upload.txt if it is already there; a missing
        /// file is not created.
        /// </summary>
        public static string PreparePluFile_Upload()
        {
            string result = "";
            // If folder creation fails, the result stays empty; if only the clearing fails, the
            // path has already been set and is still returned.
            try
            {
                string currDirectory = Directory.GetCurrentDirectory();
                string folderPath = System.IO.Path.Combine(currDirectory, "ScaleFiles");
                System.IO.Directory.CreateDirectory(folderPath);
                result = folderPath + "\\PLU_Upload.txt";
                if (File.Exists(result))
                    File.WriteAllText(result, string.Empty);
            }
            catch (Exception)
            {
            }
            return result;
        }
        /// <summary>
        /// Writes a tab-separated PLU.txt with a 34-column header and one line per grid row that
        /// has an LFCode, returning the file path, or an empty string after logging any exception.
        /// </summary>
        public static string CreatePLUFile(DataGridView grid)
        {
            string result = "";
            StreamWriter file = null;
            try
            {
                string filePath = PreparePluFile();
                // The false argument overwrites any earlier export, and Encoding.UTF8 writes a
                // byte order mark ahead of the text.
                file = new StreamWriter(filePath, false, Encoding.UTF8);
                string strLine = "";
                strLine += "ID" + "\t";
                strLine += "ItemCode" + "\t";
                strLine += "DepartmentID" + "\t";
                strLine += "GroupID" + "\t";
                strLine += "Name1" + "\t";
                strLine += "Name2" + "\t";
                strLine += "Name3" + "\t";
                strLine += "Price" + "\t";
                strLine += "UnitID" + "\t";
                strLine += "BarcodeType1" + "\t";
                strLine += "BarcodeType2" + "\t";
                strLine += "Label1ID" + "\t";
                strLine += "Label2ID" + "\t";
                strLine += "ProducedDate" + "\t";
                strLine += "FreshnessDate" + "\t";
                strLine += "ValidDate" + "\t";
                strLine += "PackageType" + "\t";
                strLine += "PackageWeight" + "\t";
                strLine += "PackagePrice" + "\t";
                strLine += "PackageRange" + "\t";
                strLine += "PackageDays" + "\t";
                strLine += "PackageHours" + "\t";
                strLine += "DiscountID" + "\t";
                strLine += "DiscountRate" + "\t";
                strLine += "TareID" + "\t";
                strLine += "TareValue" + "\t";
                strLine += "LimitPrice" + "\t";
                strLine += "Flag1" + "\t";
                strLine += "Flag2" + "\t";
                strLine += "Flag3" + "\t";
                strLine += "ProducedDataRule" + "\t";
                strLine += "FreshnessDateFrom" + "\t";
                strLine += "ValidDateFrom" + "\t";
                strLine += "PackageDateFrom";
                file.WriteLine(strLine);

                strLine = "";                

                for (int i = 0; i < grid.Rows.Count; i++)
                {
                    strLine = "";

                    // Convert.ToString turns a null cell into an empty string, so rows whose
                    // LFCode is null, empty or "0" are left out of the file.
                    if (Convert.ToString(grid.Rows[i].Cells["LFCode"].Value) == "" || Convert.ToString(grid.Rows[i].Cells["LFCode"].Value) == "0")
                    {
                        continue;
                    }

                    // LFCode fills the ID column; the other raw cell values are concatenated as
                    // they are, so a null value becomes an empty field.
                    strLine += grid.Rows[i].Cells["LFCode"].Value + "\t";
                    strLine += grid.Rows[i].Cells["ItemCode"].Value + "\t";

                    strLine += grid.Rows[i].Cells["DepartmentID"].Value + "\t";
                    // GroupID is always 1, and the Name2 and Name3 fields that follow are a single
                    // space each.
                    strLine += "1" + "\t";
                    
                   strLine += Convert.ToString(grid.Rows[i].Cells["Name1"].Value).Trim() + "\t";
                    strLine += " " + "\t";
                    strLine += " " + "\t";
                    double price = 0;
                    // An empty or unparsable price leaves price at 0; the number is parsed and
                    // written with the current culture's formatting, so it reads 12.5 or 12,5
                    // depending on the decimal separator.
                    double.TryParse(Convert.ToString(grid.Rows[i].Cells["Price"].Value), out price);
                    strLine += price + "\t";

                    // A data line matches the 34 header columns only when both the UnitID and
                    // PackageType cells are combo box cells, since each of those fields is written
                    // only in that case.
                    DataGridViewComboBoxCell cellUnitID = grid.Rows[i].Cells["UnitID"] as DataGridViewComboBoxCell;
                    if (cellUnitID != null)
                        strLine += cellUnitID.Value + "\t";

                    strLine += grid.Rows[i].Cells["BarcodeType1"].Value + "\t";
                    // Fields 11 to 16 follow the header order: BarcodeType2 0, Label1ID 1,
                    // Label2ID 0 and three zero date fields.
                    strLine += "0" + "\t";
                    strLine += "1" + "\t";
                    strLine += "0" + "\t";
                    strLine += "0" + "\t";
                    strLine += "0" + "\t";
                    strLine += "0" + "\t";
                    
                    // The same variable is reused for the PackageType combo cell, which fills
                    // header column 17.
                    cellUnitID = grid.Rows[i].Cells["PackageType"] as DataGridViewComboBoxCell;
                    if (cellUnitID != null)
                        strLine += cellUnitID.Value + "\t";

                    // The remaining 17 fields, PackageWeight through PackageDateFrom, are all
                    // written as 0, the last one without a trailing tab.
                    strLine += "0" + "\t";
                    strLine += "0" + "\t";
                    strLine += "0" + "\t";
                    strLine += "0" + "\t";
                    strLine += "0" + "\t";
                    strLine += "0" + "\t";
                    strLine += "0" + "\t";
                    strLine += "0" + "\t";
                    strLine += "0" + "\t";
                    strLine += "0" + "\t";
                    strLine += "0" + "\t";

                    strLine += "0" + "\t";
                    
                    strLine += "0" + "\t";
                    strLine += "0" + "\t";
                        strLine += 0 + "\t";

                    strLine += "0" + "\t";

                    strLine += "0";
                    file.WriteLine(strLine);
                }
                // The path is set only after every row is written, so any exception leaves the
                // result empty.
                result = filePath;
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
            finally
            {
                if (file != null)
                    file.Close();
            }
            return result;
        }
        /// <summary>
        /// Writes Hotkey.txt in ScaleFiles with 11 tab-separated columns and one line per row whose
        /// LFCode is non-empty and not "0", mapping each row to a keyboard button; returns the
        /// path, or an empty string after logging an exception.
        /// </summary>
        public static string CreateHotkeyFile(DataGridView grid)
        {
            string result = "";
            StreamWriter file = null;
            try
            {
                /*
                [Columns]
                DepartmentID = 0
                KeyboardID = 17
                ButtonIndex = 1
                ButtonValue = 1
                BackgroundColor = 16777215
                FontColor = 0
                FontSize = 9
                FontName = Segoe UI
                FontStyle = 0
                IsFunKey = 0
                IsShowPLUCode = 0
                 */
                string currDirectory = Directory.GetCurrentDirectory();
                string folderPath = System.IO.Path.Combine(currDirectory, "ScaleFiles");
                System.IO.Directory.CreateDirectory(folderPath);
                string filePath = folderPath + "\\Hotkey.txt";
                // Overwrites any earlier Hotkey.txt rather than appending to it.
                file = new StreamWriter(filePath, false, Encoding.UTF8);
                string strLine = "";

                strLine += "DepartmentID" + "\t";
                strLine += "KeyboardID" + "\t";
                strLine += "ButtonIndex" + "\t";
                strLine += "ButtonValue" + "\t";
                strLine += "BackgroundColor" + "\t";
                strLine += "FontColor" + "\t";
                strLine += "FontSize" + "\t";
                strLine += "FontName" + "\t";
                strLine += "FontStyle" + "\t";
                strLine += "IsFunKey" + "\t";
                strLine += "IsShowPLUCode";
                file.WriteLine(strLine);
                strLine = "";

                for (int i = 0; i < grid.Rows.Count; i++)
                {
                    if (Convert.ToString(grid.Rows[i].Cells["LFCode"].Value) == "" || Convert.ToString(grid.Rows[i].Cells["LFCode"].Value) == "0")
                    {
                        continue;
                    }
                    strLine = "";

                    // DepartmentID 0 and KeyboardID 17 are the same on every line, matching the
                    // sample in the block comment above.
                    strLine += "0" + "\t";
                    strLine += "17" + "\t";
                    // The button index comes from the row header cell's value, so the grid's row
                    // headers must be filled; a null header value gives an empty field.
                    strLine += grid.Rows[i].HeaderCell.Value + "\t";
                    // The button value is the same LFCode that PLU.txt writes as the item ID,
                    // which ties each key to its PLU line.
                    strLine += grid.Rows[i].Cells["LFCode"].Value + "\t";
                    // The colour, font and flag fields that follow are the constant values shown
                    // in the sample.
                    strLine += "16777215" + "\t"; //BackgroundColor
                    strLine += "0" + "\t";
                    strLine += "9" + "\t";
                    strLine += "Segoe UI" + "\t";
                    strLine += "0" + "\t";
                    strLine += "0" + "\t";
                    strLine += "0";

                    file.WriteLine(strLine);
                }
                result = filePath;
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
            finally
            {
                if (file != null)
                    file.Close();
            }
            return result;
        }
        
        /// <summary>
        /// Treats epochTime as milliseconds since the start of 1970 UTC and returns it converted to
        /// the machine's local time; one exact input value is instead mapped straight to the date
        /// parsed from the literal.
        /// </summary>
        public static DateTime FromUnixEpoch(long epochTime)
        {
            if (epochTime == -2208902401000)
                return DateTime.Parse("1/1/1900");
            DateTime epochStart = new DateTime(1970, 01, 01, 0, 0, 0, DateTimeKind.Utc);
            // For example, 86400000 adds one day to the UTC epoch start before ToLocalTime shifts
            // it by the local offset.
            DateTime dt = epochStart.AddMilliseconds(epochTime).ToLocalTime();
            
            return dt;
        }

        /// <summary>
        /// Adds an Int32 "Ser" column as the first column, numbered 1 to n in row order, and
        /// returns the same table it was given.
        /// </summary>
        public static DataTable AddIncrementColumn(DataTable dt)
        {
            // A null table throws inside the try; the exception is logged and the null is
            // returned.
            try
            {
                // A table that already has "Ser" comes back unchanged and unrenumbered, so a
                // second call does not add another column.
                if (dt.Columns.Contains("Ser"))
                    return dt;
                DataColumn colIncrement = dt.Columns.Add("Ser", typeof(Int32));
                colIncrement.SetOrdinal(0);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // With three rows the column reads 1, 2, 3; rows added afterwards get no
                    // number.
                    dt.Rows[i]["Ser"] = i + 1;
                }
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
            return dt;
        }

        /// <summary>
        /// Packs four dot-separated decimal parts into one uint, with the first part in the highest
        /// byte; parts 1, 2, 3 and 4 give 16777216 + 131072 + 768 + 4 = 16909060.
        /// </summary>
        public static uint MakeHostToDWord(string sHost)
        {
            int nIndex;
            string[] sIP;
            UInt32 oRetHost = Convert.ToUInt32(0);

            sIP = sHost.Split('.');
            // Any input that does not split into exactly four parts returns 0.
            if (sIP.Length != 4) return oRetHost;

            for (nIndex = 0; nIndex < sIP.Length; nIndex++)
            {
                // Convert.ToUInt32 throws for a non-numeric or negative part, and nothing here
                // catches it, so such input throws to the caller.
                if (Convert.ToUInt32(sIP[nIndex]) < 0 || Convert.ToUInt32(sIP[nIndex]) > 255) return oRetHost;

                // The shift is (3 - nIndex) * 8 bits: 24, 16, 8 and 0 for the four parts in turn.
                oRetHost += Convert.ToUInt32(Convert.ToUInt32(sIP[nIndex]) << (3 - nIndex) * 8);
            }

            return oRetHost;
        }
        /// <summary>
        /// Left-pads the code with zeros to five characters, so "42" becomes "00042"; codes of five
        /// or more characters come back unchanged.
        /// </summary>
        public static string AdjustCode(string itemCode)
        {
            string res = "";
            // A null code throws on Length; the exception is logged and an empty string is
            // returned.
            try
            {
                for (int i = itemCode.Length; i < 5; i++)
                {
                    res += "0";
                }
                res += itemCode;
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
            return res;
        }

        public static void LoadSystemSettings()
        {
            try
            {
            }
            catch (Exception ex)
            {
                Utility.WriteLog(ex.ToString());
            }
        }

        /// <summary>
        /// Translates a known Arabic UI string to English only when _systemLanguage is English; any
        /// other text, and any text in Arabic mode, comes back as passed.
        /// </summary>
        public static string GetTextLang(string txt)
        {
            string result = txt;
            if (_systemLanguage == SystemLanguage.English)
            {
                // Matching is exact, so a string with extra spaces or different punctuation is not
                // translated.
                switch (txt)
                {
                    case "الميزان":
                        result = "Barcode Scale";
                        break;
                    case "سيتم تفريغ جميع الاصناف الموجودة في الميزان ولا تستطيع استرجاعها، هل تريد الاستمرار":
                        result = "All items in the scale will be deleted and can not be retrieved. Do you want to continue?";
                        break;
                    case "لا يمكن اضافة الصنف المختار لانه مضاف مسبقا":
                        result = "The selected item can not be added because it is already added";
                        break;
                    case "فشل استيراد الأصناف من الميزان":
                        result = "Failed to import items from the scale";
                        break;
                    case "تم تحديث أسعار الاصناف الملونة باللون الاحمر تلقائيا، هل تريد تصديرها الى الميزان":
                        result = "The prices of items colored by red have been automatically updated, do you want to export them to the scale?";
                        break;                    
                    case "لا يوجد أصناف ليتم تصديرها الى الميزان":
                        result = "There are no items to be exported to the scale";
                        break;
                    case "جاري تصدير الاصناف، يرجى الانتظار...":
                        result = "Items are being exported, please wait ...";
                        break;
                    case "جاري حذف الاصناف، يرجى الانتظار...":
                        result = "Deleting items, please wait ...";
                        break;
                    case "جاري تحديث الاسعار اليا، يرجى الانتظار...":
                        result = "Prices are currently being updated, please wait ...";
                        break;
                    case "اضافة":
                        result = "Add";
                        break;
                    case "جاري استيراد الاصناف، يرجى الانتظار...":
                        result = "Importing items, please wait ...";
                        break;
                    case "جاري تنفيذ العملية، يرجى الانتظار...":
                        result = "The process is in progress, please wait ...";
                        break;
                    case "الرجاء اختيار الميزان المراد استيراد الاصناف منه":
                        result = "Please select the scale to import its items";
                        break;
                    case "الرجاء اختيار الموازين المراد تصدير الاصناف اليها":
                        result = "Please select the scales to export items to";
                        break;
                    case "الرجاء اختيار الميزان المراد حذف الاصناف منه":
                        result = "Please select the scale to delete its items";
                        break;
                    case "الرجاء اختيار ميزان لتنفيذ العملية":
                        result = "Please select a scale to perform the operation";
                        break;
                    case "عنوان الجهاز المدخل غير صحيح":
                        result = "Invalid IP Address";
                        break;
                    case "الحالة":
                        result = "Status";
                        break;
                    case "ملف اعدادات الميزان غير موجود":
                        result = "The Barcode scale settings file does not exist";
                        break;
                    case "ملف اعدادات الميزان غير موجود، يرجى ضبط الاعدادات من الشاشة التالية":
                        result = "The Barcode scale settings file does not exist, please set settings from the next screen";
                        break;
                    case "لم يتم الاتصال بالميزان":
                        result = "Scale not connected";
                        break;
                    case "تم حذف الأصناف من الميزان":
                        result = "Items deleted successfully from the scale";
                        break;
                    case "يوجد بعض الاصناف المعرفة التي ليس لها مفتاح":
                        result = "There are some defined items that do not have a key";
                        break;
                    case "لا يوجد أصناف معرفة على الميزان":
                        result = "No items found on the scale";
                        break;
                    case "لم يتم اختيار صنف لحذفه":
                        result = "No item selected to delete";
                        break;
                    case "هل تريد حذف الصنف المحدد":
                        result = "Do you want to delete selected item";
                        break;
                    case "هل تريد فتح الملف":
                        result = "Do you want to open the file";
                        break;
                    case "الملف غير موجود في مسار البرنامج":
                        result = "File not found in the application path";
                        break;
                    case "تنسيق الملف غير صحيح، هل تريد انشاء ملف تجريبي":
                        result = "Invalid file format, do you want to create a sample one";
                        break;
                    case "الملف مفتوح من عملية أخرى، يرجى اغلاقه واعادة المحاولة":
                        result = "File opened by another process, please close it and try again";
                        break;
                    case "هل تريد حذف الصنف المحدد من القائمة؟":
                        result = "Are you sure you want to delete selected item?";
                        break;
                    case "جاري نسخ البيانات الثابتة، يرجى الانتظار...":
                        result = "Copying static data, please wait";
                        break;
                    case "الرجاء اختيار نوع الجهاز":
                        result = "Please select the device type";
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Tries to open the file for reading with no sharing; an IOException is taken to mean
        /// another handle holds the file, and the method returns true.
        /// </summary>
        public static bool IsFileLocked(string filePath)
        {
            FileStream stream = null;
            try
            {
                FileInfo file = new FileInfo(filePath);
                // FileNotFoundException derives from IOException, so a missing file also returns
                // true; other exceptions, such as denied access, are not caught and reach the
                // caller.
                stream = file.Open(FileMode.Open, FileAccess.Read, FileShare.None);
            }
            catch (IOException)
            {
                //the file is unavailable because it is in use by another process
                return true;
            }
            finally
            {
                // The test handle is closed right away so the check itself does not keep the file
                // locked.
                if (stream != null)
                    stream.Close();
            }

            //file is not locked
            return false;
        }
    }
    public static class DataTableConverter
    {
        /// <summary>
        /// Extension method that builds one column per public field of T, using the field's name
        /// and type, then one row per list item; properties are not read, so a type with only
        /// properties, such as WeightUnit, yields a table with no columns.
        /// </summary>
        public static DataTable ConvertListToDataTable<T>(this IList<T> list)
        {
            DataTable dataTable = new DataTable();
            // Any exception is swallowed and the table built so far is returned; one example is a
            // field type a DataColumn cannot hold, such as Nullable<int>.
            try
            {

                Type type = typeof(T);
                // GetFields also returns public static fields, and these become columns too.
                foreach (var field in type.GetFields())
                {
                    dataTable.Columns.Add(field.Name, field.FieldType);
                }
                foreach (T item in list)
                {
                    DataRow newRow = dataTable.NewRow();
                    foreach (var field in type.GetFields())
                    {
                        newRow[field.Name] = field.GetValue(item);
                    }
                    dataTable.Rows.Add(newRow);
                }
            }
            catch (Exception)
            {

            }
            return dataTable;
        }
    }
    class WeightUnit
    {
        public int ID { get; set; }
        public string Name { get; set; }
    }
}
