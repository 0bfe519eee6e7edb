// Stand-in for the maker's DateTimeUtils library (not served by any registry): only the member
// that MonthInput calls.
using System.Globalization;

namespace Com.Evrivo.Lib.DateTimeUtils.Extensions
{
    public static class MonthExtensions
    {
        /// <summary>
        /// French month name: 1 gives "janvier", 12 gives "décembre".
        /// </summary>
        public static string GetNameMonth(this int month)
        {
            return CultureInfo.GetCultureInfo("fr-FR").DateTimeFormat.GetMonthName(month);
        }
    }
}
