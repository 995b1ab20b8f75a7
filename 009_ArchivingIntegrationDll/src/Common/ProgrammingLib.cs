using System;
using System.Data;
using System.Globalization;

namespace ELNONO_ProgrammingLib
{
    /// <summary>The programming library's date helper.</summary>
    public static class ELNONO_ProgrammingLib
    {
        /// <summary>The date as SQL Server reads it in any language setting: yyyy/MM/dd.</summary>
        public static string ConvertToSqlDate(DateTime date)
        {
            return date.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture);
        }
    }
}

namespace translation_localaization
{
    /// <summary>The translated messages of the forms (Page_Control_Name, message_text); null until loaded.</summary>
    public static class translationOP
    {
        public static DataTable dt_ProjectMessages;
    }
}
