/*
 * Formats the current local time as literals for SQL Server date and time types. A
 * case-insensitive map pairs six type names with format strings, and both Now helpers format
 * DateTime.Now with the invariant culture. An unknown type name makes the dictionary lookup throw
 * KeyNotFoundException, except in GetNowDateTimeShort.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Features.SmartTag
{
    public static class DateTimeHelper
    {
        private static readonly Dictionary<string, string> DateTimeTypeFormats = new Dictionary<string, string>(6, StringComparer.OrdinalIgnoreCase)
        {
            {"time", "HH:mm:ss.fffffff"},
            {"date", "yyyy-MM-dd"},
            {"datetime", "yyyy-MM-dd' 'HH:mm:ss.fff"},
            {"datetime2", "yyyy-MM-dd' 'HH:mm:ss.fffffff"},
            {"smalldatetime", "yyyy-MM-dd' 'HH:mm:ss"},
            {"datetimeoffset", "yyyy-MM-dd' 'HH:mm:ss.fffffff zzz"}
        };

        public static string GetDateTimeFormat(string type)
        {
            return DateTimeTypeFormats[type];
        }

        private static string FormatNow(string format)
        {
            // The invariant culture keeps separators fixed whatever the user's locale, so "date"
            // always gives text like 2024-01-31.
            return DateTime.Now.ToString(format, CultureInfo.InvariantCulture.DateTimeFormat);
        }

        public static string GetNowDateTime(string type)
        {
            return FormatNow(DateTimeTypeFormats[type]);
        }

        public static string GetNowDateTimeShort(string type)
        {
            // Any other name, including "DATE" in upper case, since these checks are
            // case-sensitive, gets the seconds-precision datetime format.
            string format = "yyyy-MM-dd' 'HH:mm:ss";
            if (type == "time")
            {
                format = "HH:mm:ss";
            }
            else if (type == "date")
            {
                format = "yyyy-MM-dd";
            }

            return FormatNow(format);
        }
    }
}
