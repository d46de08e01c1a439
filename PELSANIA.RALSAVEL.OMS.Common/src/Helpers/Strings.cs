/*
 * Converts setting texts to typed values, formats values independently of culture, builds small
 * JSON and connection-string fragments, and splits SQL scripts into batches at GO lines. Every
 * numeric and date parser uses the invariant culture and returns the caller's default whenever
 * TryParse fails, including for null, empty and out-of-range text. The non-nullable variants call
 * the nullable ones and unwrap with Value. JSON text goes through GetJsonValue, which picks a
 * representation from the runtime type, and then GetJsonString, which does the escaping.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace PELSANIA.RALSAVEL.OMS.Common.Helpers
{
    /// <summary>
    /// Operacje na tekstach: odczyt wartości z tekstu (ustawienia aplikacji), formatowanie
    /// niezależne od kultury, dzielenie skryptów SQL na paczki.
    /// </summary>
    public static class Strings
    {
        static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

        #region Parsers (tekst -> wartość; null, pusty lub błędny tekst daje wartość domyślną)

        public static string GetString(string value, string defaultValue)
        {
            return value ?? defaultValue;
        }

        public static bool? GetNullableBoolean(string value, bool? defaultValue)
        {
            bool result;
            // Trimming first lets " 1 " match. Besides "1" and "0", bool.TryParse accepts "true"
            // and "false" in any case. Whitespace-only text becomes null, which fails TryParse and
            // yields the default.
            value = WhiteSpaceToNullOrTrim(value);
            if (value == "1") return true;
            if (value == "0") return false;
            return bool.TryParse(value, out result) ? result : defaultValue;
        }

        public static bool GetBoolean(string value, bool defaultValue)
        {
            // Value cannot fail here: the default passed in is non-null, so the nullable call
            // always returns a value. The same holds for the other non-nullable getters.
            return GetNullableBoolean(value, defaultValue).Value;
        }

        public static byte? GetNullableByte(string value, byte? defaultValue)
        {
            byte result;
            // NumberStyles.Integer allows surrounding whitespace and a sign, but "256" or "-1" do
            // not fit a byte and give the default.
            return byte.TryParse(value, NumberStyles.Integer, Invariant, out result) ? result : defaultValue;
        }

        public static byte GetByte(string value, byte defaultValue)
        {
            return GetNullableByte(value, defaultValue).Value;
        }

        public static short? GetNullableInt16(string value, short? defaultValue)
        {
            short result;
            return short.TryParse(value, NumberStyles.Integer, Invariant, out result) ? result : defaultValue;
        }

        public static short GetInt16(string value, short defaultValue)
        {
            return GetNullableInt16(value, defaultValue).Value;
        }

        public static int? GetNullableInt32(string value)
        {
            return GetNullableInt32(value, null);
        }

        public static int? GetNullableInt32(string value, int? defaultValue)
        {
            int result;
            return int.TryParse(value, NumberStyles.Integer, Invariant, out result) ? result : defaultValue;
        }

        /// <summary>
        /// Unlike its siblings, this is an extension method, so "5".GetInt32(0) compiles. Text such
        /// as "12a" or "3000000000" fails and gives 0.
        /// </summary>
        public static int GetInt32(this string value, int defaultValue)
        {
            return GetNullableInt32(value, defaultValue).Value;
        }

        public static long? GetNullableInt64(string value, long? defaultValue)
        {
            long result;
            return long.TryParse(value, NumberStyles.Integer, Invariant, out result) ? result : defaultValue;
        }

        public static long GetInt64(string value, long defaultValue)
        {
            return GetNullableInt64(value, defaultValue).Value;
        }

        public static decimal? GetNullableDecimal(string value, decimal? defaultValue)
        {
            decimal result;
            // NumberStyles.Number allows thousands separators and a '.' decimal point but no
            // exponent: "1,234.5" parses, while "1e3" gives the default.
            return decimal.TryParse(value, NumberStyles.Number, Invariant, out result) ? result : defaultValue;
        }

        public static decimal GetDecimal(string value, decimal defaultValue)
        {
            return GetNullableDecimal(value, defaultValue).Value;
        }

        public static double? GetNullableDouble(string value, double? defaultValue)
        {
            double result;
            // NumberStyles.Float allows an exponent but no thousands separator: "1e3" gives 1000,
            // while "1,000" gives the default.
            return double.TryParse(value, NumberStyles.Float, Invariant, out result) ? result : defaultValue;
        }

        public static double GetDouble(string value, double defaultValue)
        {
            return GetNullableDouble(value, defaultValue).Value;
        }

        public static float? GetNullableSingle(string value, float? defaultValue)
        {
            float result;
            return float.TryParse(value, NumberStyles.Float, Invariant, out result) ? result : defaultValue;
        }

        public static float GetSingle(string value, float defaultValue)
        {
            return GetNullableSingle(value, defaultValue).Value;
        }

        public static DateTime? GetNullableDateTime(string value, DateTime? defaultValue)
        {
            DateTime result;
            // Text without zone information parses with Kind Unspecified.
            return DateTime.TryParse(value, Invariant, DateTimeStyles.None, out result) ? result : defaultValue;
        }

        /// <summary>
        /// Nazwa wartości wyliczenia, bez względu na wielkość liter; dla flag także lista
        /// rozdzielona przecinkami (np. "File, Console").
        /// </summary>
        public static TEnum GetEnumValue<TEnum>(string value, TEnum defaultValue) where TEnum : struct
        {
            TEnum result;
            // Numeric text is also accepted, even for numbers that are not defined members; "42"
            // yields (TEnum)42 rather than the default.
            return Enum.TryParse(value, true, out result) ? result : defaultValue;
        }

        #endregion

        #region Formatting

        /// <summary>
        /// Tekst wartości w kulturze niezmiennej (dla wyliczenia nazwa wartości); null daje null.
        /// </summary>
        public static string ToInvariantCultureString(this object value)
        {
            return Convert.ToString(value, Invariant);
        }

        /// <summary>
        /// Wartość do connection string: gdy zawiera znaki ';', '=', cudzysłów lub skrajne spacje,
        /// jest ujmowana w cudzysłów, aby nie mogła dodać innych słów kluczowych.
        /// </summary>
        public static string GetSafeConnectionStringValue(string value)
        {
            if (string.IsNullOrEmpty(value)) return string.Empty;
            // For example, a;b becomes "a;b" in quotes, and a"b becomes "a""b". Doubling the inner
            // quote keeps it from ending the quoted value early.
            return value.IndexOfAny(";='\"".ToCharArray()) < 0 && value.Trim() == value ? value : "\"" + value.Replace("\"", "\"\"") + "\"";
        }

        public static DateTime? GetNullableUtcAsLocalTimeValue(DateTime? utcValue)
        {
            // SpecifyKind relabels the value as UTC without shifting it, so ToLocalTime converts
            // it whatever Kind it arrived with.
            return utcValue.HasValue ? DateTime.SpecifyKind(utcValue.Value, DateTimeKind.Utc).ToLocalTime() : (DateTime?)null;
        }

        /// <summary>
        /// Prosty zapis JSON słownika (do komunikatów i logów); null daje "null".
        /// </summary>
        public static string GetSimpleJson(Dictionary<string, object> values)
        {
            if (values == null) return "null";
            // Keys are escaped like string values. Pairs appear in the dictionary's enumeration
            // order.
            return "{" + string.Join(", ", values.Select(pair => GetJsonString(pair.Key) + ": " + GetJsonValue(pair.Value))) + "}";
        }

        static string GetJsonValue(object value)
        {
            if (value == null || value is DBNull) return "null";
            if (value is bool) return (bool)value ? "true" : "false";
            // Dates use the round-trip "o" format inside quotes, which keeps the fractional
            // seconds and any zone suffix.
            if (value is DateTime) return GetJsonString(((DateTime)value).ToString("o", Invariant));
            // Numbers are written bare in the invariant culture, so 1.5m gives 1.5, not 1,5. Other
            // types, including enums and char, fall through to quoted text.
            if (value is byte || value is short || value is int || value is long || value is decimal || value is double || value is float) return ToInvariantCultureString(value);
            return GetJsonString(ToInvariantCultureString(value));
        }

        static string GetJsonString(string value)
        {
            var sb = new StringBuilder("\"");
            foreach (char c in value)
            {
                if (c == '"' || c == '\\') sb.Append('\\').Append(c);
                else if (c < ' ') sb.AppendFormat(Invariant, "\\u{0:x4}", (int)c);
                else sb.Append(c);
            }
            return sb.Append('"').ToString();
        }

        /// <summary>
        /// Łączy niepuste elementy separatorem (elementy null i puste są pomijane).
        /// </summary>
        public static string Join(string separator, params string[] values)
        {
            // Join(", ", "a", null, "", "b") gives "a, b". Whitespace-only items are not empty, so
            // they are kept.
            return values == null ? string.Empty : string.Join(separator, values.Where(value => !string.IsNullOrEmpty(value)));
        }

        /// <summary>
        /// Tekst pusty lub z samych białych znaków daje null, inny jest przycinany.
        /// </summary>
        public static string WhiteSpaceToNullOrTrim(this string value)
        {
            return string.IsNullOrWhiteSpace(value) ? null : value.Trim();
        }

        public static bool ValidateEmail(string value)
        {
            return !string.IsNullOrEmpty(value) && Regex.IsMatch(value, @"^[^@\s]+@[^@\s]+\.[^@\s]+$");
        }

        #endregion

        #region SQL scripts

        /// <summary>
        /// Linia separatora paczek: samo "GO" (bez względu na wielkość liter), opcjonalnie z
        /// komentarzem "--" (np. "GO -- nazwa.sql", jak w pliku scalonym przez deploy mergegss).
        /// </summary>
        static readonly Regex GoLineRegex = new Regex(@"^[ \t]*GO[ \t]*(?:--[^\r\n]*)?\r?$", RegexOptions.Multiline | RegexOptions.IgnoreCase);

        /// <summary>
        /// Dzieli skrypt na paczki w miejscach linii GO; puste paczki są pomijane.
        /// </summary>
        public static IEnumerable<string> SplitGss(string scriptBody)
        {
            if (string.IsNullOrEmpty(scriptBody)) return new string[0];
            // Regex.Split drops each matched GO line, and because the pattern has no capturing
            // group, no separator text appears in the result. Trimming and filtering then remove
            // the empty pieces left by leading, trailing or consecutive GO lines, so "A\nGO\n\nGO
            // -- x.sql\nB" gives "A" and "B". Lines such as "GOTO" or "GO 5" do not match and stay
            // inside their batch.
            return GoLineRegex.Split(scriptBody).Select(part => part.Trim()).Where(part => part.Length > 0).ToList();
        }

        #endregion
    }
}
