/*
 * Converts, checks and formats date strings between the Gregorian calendar and two Hijri
 * calendars, the one held by arCul and Umm al-Qura. The three cultures are built once in the
 * constructor and then only read. Each string method follows the same path: ParseExact tries every
 * pattern in allFormats against the source culture's DateTimeFormat, which yields one
 * calendar-neutral DateTime, and then writes it out through the target culture's DateTimeFormat,
 * so the calendar conversion happens in that parse-then-format pair. Errors are caught and turned
 * into "", "error", 0 or -1 rather than thrown.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace CyteRo
{
    public class DatesClass : IDates
    {
        /// <summary>
        /// Inclusive bounds on the year that IsHijri and IsGreg accept; both test DateTime.Year,
        /// which is always the Gregorian year, even when the text was read as a Hijri date.
        /// </summary>
        private const int startGreg = 1700;
        private const int endGreg = 2300;

        /// <summary>
        /// The constructor puts HijriCalendar on this culture's DateTimeFormat when it can, and
        /// every plain Hijri method parses or formats through it.
        /// </summary>
        CultureInfo arCul;
        CultureInfo enCul;
        /// <summary>
        /// Same culture name as arCul, but its DateTimeFormat calendar is switched to Umm al-Qura,
        /// so the UmAlQura methods read and write text in that calendar.
        /// </summary>
        CultureInfo uqCul;
        HijriCalendar h;
        GregorianCalendar g;

        /// <summary>
        /// Eighteen patterns, tried by every ParseExact call: year-first and day-first orders, each
        /// with slash, dash or space between the parts and with one or two digits for the day and
        /// month. Month-first text such as 03/25/2024 matches none of them, and 05/03/2024 can only
        /// match a day-first pattern, so it is read as day 5, month 3.
        /// </summary>
        String[] allFormats = {"yyyy/MM/dd", "yyyy/M/d", "dd/MM/yyyy", "d/M/yyyy", 
                  "dd/M/yyyy", "d/MM/yyyy",
                  "yyyy-MM-dd", "yyyy-M-d", "dd-MM-yyyy", "d-M-yyyy",
                  "dd-M-yyyy", "d-MM-yyyy",
                  "yyyy MM dd", "yyyy M d", "dd MM yyyy", "d M yyyy",
                  "dd M yyyy", "d MM yyyy"};

        /// <summary>
        /// One shared instance: it is set as uqCul's calendar and is also called directly by the
        /// Umm al-Qura conversions.
        /// </summary>
        UmAlQuraCalendar umAlQura = new UmAlQuraCalendar();

        public DatesClass()
        {
            arCul = new CultureInfo("ar-SA");
            enCul = new CultureInfo("en-US");
            uqCul = new CultureInfo("ar-SA");
            uqCul.DateTimeFormat.Calendar = umAlQura;
            h = new HijriCalendar();
            g = new GregorianCalendar(GregorianCalendarTypes.USEnglish);
            // Mono's ar-SA takes no calendar but Umm al-Qura; there the culture keeps that one.
            try { arCul.DateTimeFormat.Calendar = h; } catch (ArgumentOutOfRangeException) { }
        }

        /// <summary>
        /// Returns 1 when the text parses as a date in arCul's calendar and its Gregorian year lies
        /// in 1700 to 2300, otherwise 0. For example, 1445/01/01 falls in Gregorian 2023 and gives
        /// 1. Empty text, text that fits no pattern, and an invalid day all give 0.
        /// </summary>
        public int IsHijri(ParamStructH hijri)
        {
            if (hijri.valueStr.Length <= 0)
                return 0;
            try
            {
                DateTime h_ = DateTime.ParseExact(hijri.valueStr, this.allFormats,
                                             this.arCul.DateTimeFormat,
                                             DateTimeStyles.AllowWhiteSpaces);
                if (h_.Year >= startGreg && h_.Year <= endGreg)
                    return 1;
                return 0;
            }
            catch(Exception e)
            {
                return 0;
            }
        }

        /// <summary>
        /// The same check, read through the en-US Gregorian culture. 1650/01/01 parses but gives 0
        /// because 1650 is below startGreg. A null string throws, because Length is read before the
        /// try.
        /// </summary>
        public int IsGreg(String greg)
        {
            if (greg.Length <= 0)
                return 0;
            try
            {
                DateTime g = System.DateTime.ParseExact(greg, this.allFormats,
                                              this.enCul.DateTimeFormat,
                                              DateTimeStyles.AllowWhiteSpaces);
                if (g.Year >= startGreg && g.Year <= endGreg)
                    return 1;
                return 0;
            }
            catch (Exception e)
            {
                return 0;
            }
        }

        /// <summary>
        /// Changes only the layout of a Hijri date, since parsing and writing both go through
        /// arCul. For example, 1445/9/5 with "dd-MM-yyyy" becomes 05-09-1445. Empty input, a parse
        /// failure or a format string that throws all give "".
        /// </summary>
        public String FormatHijri(String date, String format)
        {
            if (date.Length <= 0)
                return "";
            try
            {
                DateTime g = System.DateTime.ParseExact(date, this.allFormats,
                                             this.arCul.DateTimeFormat,
                                             DateTimeStyles.AllowWhiteSpaces);
                return g.ToString(format, this.arCul.DateTimeFormat);
            }
            catch (Exception e)
            {
                return "";
            }
        }

        /// <summary>
        /// The same layout change for Gregorian text, done through enCul.
        /// </summary>
        public String FormatGreg(String date, String format)
        {
            if (date.Length <= 0)
                return "";
            try
            {
                DateTime g = System.DateTime.ParseExact(date, this.allFormats,
                                             this.enCul.DateTimeFormat,
                                             DateTimeStyles.AllowWhiteSpaces);
                return g.ToString(format, this.enCul.DateTimeFormat);
            }
            catch (Exception e)
            {
                return "";
            }
        }

        /// <summary>
        /// The current local date as yyyy/MM/dd in the Gregorian calendar.
        /// </summary>
        public String GDateNow()
        {
            try
            {
                return System.DateTime.Now.ToString("yyyy/MM/dd", this.enCul.DateTimeFormat);
            }
            catch (Exception e)
            {
                return "";
            }
        }

        public String GDateNow(String format)
        {
            try
            {
                return System.DateTime.Now.ToString(format, this.enCul.DateTimeFormat);
            }
            catch (Exception e)
            {
                return "";
            }
        }

        /// <summary>
        /// The current date written through arCul, so the year, month and day are Hijri values.
        /// </summary>
        public String HDateNow()
        {
            try
            {
                return System.DateTime.Now.ToString("yyyy/MM/dd", this.arCul.DateTimeFormat);
            }
            catch (Exception e)
            {
                return "";
            }
        }

        /// <summary>
        /// Unlike the other methods, a failure here returns "error" rather than "", and HTimeStamp
        /// passes that value on unchanged.
        /// </summary>
        public String HDateNow(String format)
        {
            try
            {
                return System.DateTime.Now.ToString(format, this.arCul.DateTimeFormat);
            }
            catch (Exception e)
            {
                return "error";
            }
        }

        /// <summary>
        /// Reads the text as Hijri through arCul and writes the result as Gregorian through enCul.
        /// Each numeric field is made by formatting one part and parsing it back: if valueStr
        /// becomes 2024/03/15, then rday is 15, rmonth is 3 and ryear is 2024. On failure valueStr
        /// is "error" and the numeric fields keep their defaults.
        /// </summary>
        public ParamStructH HijriToGreg(ParamStructH hijri)
        {
            ParamStructH ret;
            ret = new ParamStructH();
            if (hijri.valueStr.Length <= 0)
            {
                ret.valueStr = "";
                return ret;
            }

            try
            {
                DateTime d = DateTime.ParseExact(hijri.valueStr, this.allFormats,
                                             this.arCul.DateTimeFormat,
                                             DateTimeStyles.AllowWhiteSpaces);
                ret.valueStr = d.ToString("yyyy/MM/dd", this.enCul.DateTimeFormat);
                ret.rday = int.Parse(d.ToString("dd", this.enCul.DateTimeFormat));
                ret.rmonth = int.Parse(d.ToString("MM", this.enCul.DateTimeFormat));
                ret.ryear = int.Parse(d.ToString("yyyy", this.enCul.DateTimeFormat));
                return ret;
            }
            catch (Exception e)
            {
                ret.valueStr = "error";
                return ret;
            }
        }

        /// <summary>
        /// Works like the single-argument overload, except that valueStr follows the caller's
        /// format while the numeric fields stay fixed Gregorian numbers. A failure, including a bad
        /// format string, sets valueStr to "" rather than "error".
        /// </summary>
        public ParamStructH HijriToGreg(ParamStructH hijri, ParamStructH format)
        {
            ParamStructH ret;
            ret = new ParamStructH();

            if (hijri.valueStr.Length <= 0)
            {
                ret.valueStr = "";
                return ret;
            }

            try
            {
                DateTime d = DateTime.ParseExact(hijri.valueStr, this.allFormats,
                                             this.arCul.DateTimeFormat,
                                             DateTimeStyles.AllowWhiteSpaces);
                ret.valueStr = d.ToString(format.valueStr, this.enCul.DateTimeFormat);
                ret.rday = int.Parse(d.ToString("dd", this.enCul.DateTimeFormat));
                ret.rmonth = int.Parse(d.ToString("MM", this.enCul.DateTimeFormat));
                ret.ryear = int.Parse(d.ToString("yyyy", this.enCul.DateTimeFormat));
                return ret;
            }
            catch (Exception e)
            {
                ret.valueStr = "";
                return ret;
            }
        }

        /// <summary>
        /// Joins the parts year first, so (5, 9, 1445) becomes "1445/9/5", which matches the
        /// yyyy/M/d pattern. It then converts the string as HijriToGreg does. Any part that is zero
        /// or negative returns "" before parsing, and a day past the end of the month fails the
        /// parse and also gives "".
        /// </summary>
        public ParamStructH HijriToGreg2(int hday, int hmonth, int hyear)
        {
            ParamStructH ret;
            ret = new ParamStructH();
            String h2 = "";
            h2 = String.Format("{0}/{1}/{2}", hyear, hmonth, hday);
            if (hday <= 0 || hmonth <= 0 || hyear <= 0)
            {
                ret.valueStr = "";
                return ret;
            }

            try
            {
                DateTime d = DateTime.ParseExact(h2, this.allFormats,
                                             this.arCul.DateTimeFormat,
                                             DateTimeStyles.AllowWhiteSpaces);
                ret.valueStr = d.ToString("yyyy/MM/dd", this.enCul.DateTimeFormat);
                ret.rday = int.Parse(d.ToString("dd", this.enCul.DateTimeFormat));
                ret.rmonth = int.Parse(d.ToString("MM", this.enCul.DateTimeFormat));
                ret.ryear = int.Parse(d.ToString("yyyy", this.enCul.DateTimeFormat));
                return ret;
            }
            catch (Exception e)
            {
                ret.valueStr = "";
                return ret;
            }
        }

        /// <summary>
        /// The reverse direction: parse as Gregorian through enCul and write through arCul, so
        /// valueStr and all three numeric fields are in arCul's Hijri calendar.
        /// </summary>
        public ParamStructH GregToHijri(ParamStructH greg)
        {
            ParamStructH ret;
            ret = new ParamStructH();

            if (greg.valueStr.Length <= 0)
            {
                ret.valueStr = "";
                return ret;
            }
            try
            {
                DateTime d = DateTime.ParseExact(greg.valueStr, this.allFormats,
                                             this.enCul.DateTimeFormat,
                                             DateTimeStyles.AllowWhiteSpaces);
                ret.valueStr = d.ToString("yyyy/MM/dd", this.arCul.DateTimeFormat);
                ret.rday = int.Parse(d.ToString("dd", this.arCul.DateTimeFormat));
                ret.rmonth = int.Parse(d.ToString("MM", this.arCul.DateTimeFormat));
                ret.ryear = int.Parse(d.ToString("yyyy", this.arCul.DateTimeFormat));
                return ret;
            }
            catch (Exception e)
            {
                ret.valueStr = "";
                return ret;
            }
        }

        /// <summary>
        /// Works like GregToHijri, but the caller's format shapes valueStr only; rday, rmonth and
        /// ryear are still read through fixed two- and four-digit patterns.
        /// </summary>
        public ParamStructH GregToHijrif(ParamStructH greg, ParamStructH format)
        {
            ParamStructH ret;
            ret = new ParamStructH();
            if (greg.valueStr.Length <= 0)
            {
                ret.valueStr = "";
                return ret;
            }
            try
            {
                DateTime d = DateTime.ParseExact(greg.valueStr, this.allFormats,
                                             this.enCul.DateTimeFormat,
                                             DateTimeStyles.AllowWhiteSpaces);
                ret.valueStr = d.ToString(format.valueStr, this.arCul.DateTimeFormat);
                ret.rday = int.Parse(d.ToString("dd", this.arCul.DateTimeFormat));
                ret.rmonth = int.Parse(d.ToString("MM", this.arCul.DateTimeFormat));
                ret.ryear = int.Parse(d.ToString("yyyy", this.arCul.DateTimeFormat));
                return ret;
            }
            catch (Exception e)
            {
                ret.valueStr = "";
                return ret;
            }
        }

        /// <summary>
        /// A fourteen-digit local stamp: year, month, day, then hour in 24-hour form, minute and
        /// second. The parts are fixed-width, so stamps sort correctly as plain text.
        /// </summary>
        public String GTimeStamp()
        {
            return GDateNow("yyyyMMddHHmmss");
        }

        /// <summary>
        /// The same layout, with the date parts in arCul's calendar and the time parts equal to
        /// GTimeStamp's.
        /// </summary>
        public String HTimeStamp()
        {
            return HDateNow("yyyyMMddHHmmss");
        }

        /// <summary>
        /// Reads both strings as Hijri through arCul and compares the resulting instants: negative
        /// if d1 is earlier, zero if equal, positive if later. A null or unparseable string in
        /// either argument also gives -1.
        /// </summary>
        public int Compare(String d1, String d2)
        {
            try
            {
                DateTime a = System.DateTime.ParseExact(d1, this.allFormats,
                             this.arCul.DateTimeFormat,
                             DateTimeStyles.AllowWhiteSpaces);
                DateTime b = System.DateTime.ParseExact(d2, this.allFormats,
                             this.arCul.DateTimeFormat,
                             DateTimeStyles.AllowWhiteSpaces);
                return DateTime.Compare(a, b);
            }
            catch (Exception e)
            {
                return -1;
            }
        }

        /// <summary>
        /// Returns 1 for a 29-day month, 0 for any other length, and -1 when the year or month is
        /// out of the calendar's range. The month comes first here but second in GetDaysInMonth.
        /// The lookup uses arCul.Calendar, the culture's own default calendar, which the
        /// constructor's assignment to DateTimeFormat.Calendar does not change.
        /// </summary>
        public int Is29(int iMonth, int iYear)
        {
            try
            {
                return this.arCul.Calendar.GetDaysInMonth(iYear, iMonth) == 29 ? 1 : 0;
            }
            catch (Exception e)
            {
                return -1;
            }
        }

        /// <summary>
        /// The same lookup through arCul.Calendar, returning the month length itself, or -1 for an
        /// out-of-range year or month.
        /// </summary>
        public int DaysInMonth(int iMonth, int iYear)
        {
            try
            {
                int days = arCul.Calendar.GetDaysInMonth(iYear, iMonth);
                return days;
            }
            catch (Exception e)
            {
                return -1;
            }
        }


        /// <summary>
        /// Reads the text as Umm al-Qura through uqCul and writes it as Gregorian through enCul.
        /// This parse passes AssumeLocal instead of AllowWhiteSpaces, so leading or trailing spaces
        /// make it fail. Any failure, including a year outside the range UmAlQuraCalendar supports,
        /// sets valueStr to "error".
        /// </summary>
        public ParamStructH UmAlQuraToGreg(ParamStructH hijri)
        {
            ParamStructH ret;
            ret = new ParamStructH();

            if (hijri.valueStr.Length <= 0)
            {
                ret.valueStr = "";
                return ret;
            }

            try
            {
                DateTime hm = DateTime.ParseExact(hijri.valueStr, this.allFormats,
                                             this.uqCul.DateTimeFormat,
                                             DateTimeStyles.AssumeLocal);


                ret.valueStr = hm.ToString("yyyy/MM/dd", this.enCul.DateTimeFormat);
                ret.rday = int.Parse(hm.ToString("dd", this.enCul.DateTimeFormat));
                ret.rmonth = int.Parse(hm.ToString("MM", this.enCul.DateTimeFormat));
                ret.ryear = int.Parse(hm.ToString("yyyy", this.enCul.DateTimeFormat));
                return ret;
            }
            catch (Exception e)
            {
                ret.valueStr = "error";
                return ret;
            }
        }

        /// <summary>
        /// The same conversion with the caller's format and AllowWhiteSpaces; a failure sets
        /// valueStr to "" here.
        /// </summary>
        public ParamStructH UmAlQuraToGreg(ParamStructH hijri, ParamStructH format)
        {
            ParamStructH ret;
            ret = new ParamStructH();

            if (hijri.valueStr.Length <= 0)
            {
                ret.valueStr = "";
                return ret;
            }

            try
            {
                DateTime hm = DateTime.ParseExact(hijri.valueStr, this.allFormats,
                                             this.uqCul.DateTimeFormat,
                                             DateTimeStyles.AllowWhiteSpaces);

                ret.valueStr = hm.ToString(format.valueStr, this.enCul.DateTimeFormat);
                ret.rday = int.Parse(hm.ToString("dd", this.enCul.DateTimeFormat));
                ret.rmonth = int.Parse(hm.ToString("MM", this.enCul.DateTimeFormat));
                ret.ryear = int.Parse(hm.ToString("yyyy", this.enCul.DateTimeFormat));
                return ret;
            }
            catch (Exception e)
            {
                ret.valueStr = "";
                return ret;
            }
        }

        /// <summary>
        /// Builds the DateTime straight from the parts with the Calendar-taking DateTime
        /// constructor, so no text pattern is involved. A day past the month's length, such as 30
        /// in a 29-day month, throws and gives "".
        /// </summary>
        public ParamStructH UmAlQuraToGreg2(int hday, int hmonth, int hyear)
        {
            ParamStructH ret;
            ret = new ParamStructH();
            String uuu = "";
            uuu = String.Format("{0}/{1}/{2}", hyear, hmonth, hday);
            if (hday <= 0 || hmonth <= 0 || hyear <= 0)
            {
                ret.valueStr = "";
                return ret;
            }

            try
            {
                DateTime hm = new DateTime(hyear, hmonth, hday, umAlQura);
                ret.valueStr = hm.ToString("yyyy/MM/dd", this.enCul.DateTimeFormat);
                ret.rday = int.Parse(hm.ToString("dd", this.enCul.DateTimeFormat));
                ret.rmonth = int.Parse(hm.ToString("MM", this.enCul.DateTimeFormat));
                ret.ryear = int.Parse(hm.ToString("yyyy", this.enCul.DateTimeFormat));
                return ret;
            }
            catch (Exception e)
            {
                ret.valueStr = "";
                return ret;
            }
        }

        /// <summary>
        /// valueStr comes from formatting through uqCul, while the numeric fields are read straight
        /// from the Umm al-Qura calendar's GetDayOfMonth, GetMonth and GetYear instead of a
        /// format-and-parse round trip.
        /// </summary>
        public ParamStructH GregToUmAlQuraf(ParamStructH greg, ParamStructH format)
        {
            ParamStructH ret;
            ret = new ParamStructH();
            if (greg.valueStr.Length <= 0)
            {
                ret.valueStr = "";
                return ret;
            }
            try
            {
                DateTime d = System.DateTime.ParseExact(greg.valueStr, this.allFormats,
                                         this.enCul.DateTimeFormat,
                                         DateTimeStyles.AllowWhiteSpaces);
                ret.valueStr = d.ToString(format.valueStr, this.uqCul.DateTimeFormat);
                ret.rday = umAlQura.GetDayOfMonth(d);
                ret.rmonth = umAlQura.GetMonth(d);
                ret.ryear = umAlQura.GetYear(d);
                return ret;
            }
            catch (Exception e)
            {
                ret.valueStr = "";
                return ret;
            }
        }

        /// <summary>
        /// The fixed yyyy/MM/dd version of GregToUmAlQuraf, with the numeric fields filled the same
        /// way.
        /// </summary>
        public ParamStructH GregToUmAlQura(ParamStructH greg)
        {
            ParamStructH ret;
            ret = new ParamStructH();

            if (greg.valueStr.Length <= 0)
            {
                ret.valueStr = "";
                return ret;
            }
            try
            {
                DateTime d = DateTime.ParseExact(greg.valueStr, this.allFormats,
                                             this.enCul.DateTimeFormat,
                                             DateTimeStyles.AllowWhiteSpaces);
                ret.valueStr = d.ToString("yyyy/MM/dd", this.uqCul.DateTimeFormat);
                ret.rday = umAlQura.GetDayOfMonth(d);
                ret.rmonth = umAlQura.GetMonth(d);
                ret.ryear = umAlQura.GetYear(d);
                return ret;
            }
            catch (Exception e)
            {
                ret.valueStr = "";
                return ret;
            }
        }

        /// <summary>
        /// A string-only version that returns just the Umm al-Qura text. Empty input, text that
        /// fails to parse, a bad format, or a date outside the calendar's range all give "".
        /// </summary>
        public String GregToUmAlQura(String greg, String format)
        {
            if (greg.Length <= 0)
                return "";
            try
            {
                DateTime d= System.DateTime.ParseExact(greg, this.allFormats,
                                                this.enCul.DateTimeFormat,
                                                DateTimeStyles.AllowWhiteSpaces);

                //Format date according to UmmulQura calendar
                return d.ToString(format, this.uqCul.DateTimeFormat);
            }
            catch (Exception e)
            {
                return "";
            }
        }
    }
}
