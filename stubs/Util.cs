// Stand-in of Ixlelin.Framework.Util, the framework's conversions and request helpers, which
// cannot be had. Only the members that the panel calls.
namespace Ixlelin.Framework.Util
{
    using Dot.StreamObject;
    using System;
    using System.Configuration;
    using System.Globalization;
    using System.IO;
    using System.Text;
    using System.Web;

    /// <summary>
    /// Values to text and back, invariant: what ToString writes, ToInt, ToDecimal and ToDateTime
    /// read back. Empty or bad text reads as 0 or DateTime.MinValue.
    /// </summary>
    public class XConvert
    {
        public string ZZLiveBlock = "";
        public StreamContext Trans;

        public string ToString(string value)
        {
            return value ?? "";
        }

        public string ToString(int value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }

        public string ToString(decimal value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }

        public string ToString(DateTime value)
        {
            return value == DateTime.MinValue ? "" : value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        }

        public string ToDateTimeString(DateTime value)
        {
            return value == DateTime.MinValue ? "" : value.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        public int ToInt(string text)
        {
            int value;
            return int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        public decimal ToDecimal(string text)
        {
            decimal value;
            return decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        public DateTime ToDateTime(string text)
        {
            DateTime value;
            return DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out value) ? value : DateTime.MinValue;
        }
    }

    public class ZZGeneral
    {
        private static string _DbName;

        /// <summary>
        /// The database file that the DbName setting (web.config) names, read once; a relative
        /// path is taken from the application's folder.
        /// </summary>
        public static string DbName()
        {
            return _DbName ?? (_DbName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["DbName"] ?? ""));
        }

        /// <summary>
        /// The value of a field of the current request, posted or in the query string, else "".
        /// </summary>
        public static string XRequest(string name)
        {
            return XRequest(HttpContext.Current.Request, name);
        }

        internal static string XRequest(HttpRequest request, string name)
        {
            return request.Form[name] ?? request.QueryString[name] ?? "";
        }

        public static string Base64Encoder(string text)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
        }
    }

    public class Util
    {
        public static bool IsNullOrEmpty(string value)
        {
            return string.IsNullOrEmpty(value);
        }

        /// <summary>
        /// Zero counts as empty.
        /// </summary>
        public static bool IsNullOrEmpty(decimal value)
        {
            return value == 0;
        }
    }
}
