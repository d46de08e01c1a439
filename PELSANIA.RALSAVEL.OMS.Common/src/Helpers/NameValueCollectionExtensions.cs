using System;
using System.Collections.Specialized;
using System.Configuration;

namespace PELSANIA.RALSAVEL.OMS.Common.Helpers
{
    /// <summary>
    /// Provádí extension metody pro System.Collections.Specialized.NameValueCollection
    /// systému pro strukturu ConfigurationManager
    /// </summary>
    public static class NameValueCollectionExtensions
    {
        /// <summary>
        /// Shared cache for ConfigurationAppSettings. The extension methods below use the
        /// collection they are called on, not this field.
        /// </summary>
        private static NameValueCollection appSettings = null;

        /// <summary>
        /// Vrací referenci na ConfigurationManager.AppSettings
        /// </summary>
        /// <returns></returns>
        public static NameValueCollection ConfigurationAppSettings
        {
            get
            {
                // Configuration is read once and cached. If reading it throws, the getters receive
                // an empty collection and fall back to their defaults instead of failing.
                if (appSettings == null)
                {
                    try
                    {
                        appSettings = ConfigurationManager.AppSettings;
                    }
                    catch (Exception ex)
                    {
                        // The empty fallback is cached too, so configuration is not read again for
                        // the life of the process.
                        appSettings = new NameValueCollection(); // for sure not null
                        Log.WriteError(ex);
                    }
                }
                return appSettings;
            }
        }

        /// <summary>
        /// Method of System.Collections.Specialized.NameValueCollection.
        /// </summary>
        /// <param name="appSettings"></param>
        /// <param name="key"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static String GetString(this NameValueCollection appSettings, String key, String defaultValue)
        {
            // The indexer returns null for a missing key, and Strings.GetString then decides using
            // defaultValue. A key listed twice, with values "1" and "2", comes back as "1,2".
            // Calling this on a null collection throws NullReferenceException.
            return Strings.GetString(appSettings[key], defaultValue);
        }
        /// <summary>
        /// Method of System.Collections.Specialized.NameValueCollection.
        /// </summary>
        /// <param name="appSettings"></param>
        /// <param name="key"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static Boolean GetBoolean(this NameValueCollection appSettings, String key, Boolean defaultValue)
        {
            // A missing key hands null to Strings.GetBoolean together with defaultValue.
            return Strings.GetBoolean(appSettings[key], defaultValue);
        }
        /// <summary>
        /// Method of System.Collections.Specialized.NameValueCollection.
        /// </summary>
        /// <param name="appSettings"></param>
        /// <param name="key"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static Boolean? GetNullableBoolean(this NameValueCollection appSettings, String key, Boolean? defaultValue)
        {
            // The nullable readers accept null as the default, so a missing setting can be told
            // apart from a false one.
            return Strings.GetNullableBoolean(appSettings[key], defaultValue);
        }
        /// <summary>
        /// Method of System.Collections.Specialized.NameValueCollection.
        /// </summary>
        /// <param name="appSettings"></param>
        /// <param name="key"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static Byte GetByte(this NameValueCollection appSettings, String key, Byte defaultValue)
        {
            // The text is handed to Strings.GetByte together with defaultValue, so what an
            // unparsable value gives is decided there.
            return Strings.GetByte(appSettings[key], defaultValue);
        }
        /// <summary>
        /// Method of System.Collections.Specialized.NameValueCollection.
        /// </summary>
        /// <param name="appSettings"></param>
        /// <param name="key"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static Byte? GetNullableByte(this NameValueCollection appSettings, String key, Byte? defaultValue)
        {
            return Strings.GetNullableByte(appSettings[key], defaultValue);
        }
        /// <summary>
        /// Method of System.Collections.Specialized.NameValueCollection.
        /// </summary>
        /// <param name="appSettings"></param>
        /// <param name="key"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static Int16 GetInt16(this NameValueCollection appSettings, String key, Int16 defaultValue)
        {
            return Strings.GetInt16(appSettings[key], defaultValue);
        }
        /// <summary>
        /// Method of System.Collections.Specialized.NameValueCollection.
        /// </summary>
        /// <param name="appSettings"></param>
        /// <param name="key"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static Int16? GetNullableInt16(this NameValueCollection appSettings, String key, Int16? defaultValue)
        {
            return Strings.GetNullableInt16(appSettings[key], defaultValue);
        }
        /// <summary>
        /// Method of System.Collections.Specialized.NameValueCollection.
        /// </summary>
        /// <param name="appSettings"></param>
        /// <param name="key"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static Int32 GetInt32(this NameValueCollection appSettings, String key, Int32 defaultValue)
        {
            // Same lookup as GetString. The raw text, or null for a missing key, goes to
            // Strings.GetInt32 with defaultValue.
            return Strings.GetInt32(appSettings[key], defaultValue);
        }
        /// <summary>
        /// Method of System.Collections.Specialized.NameValueCollection.
        /// </summary>
        /// <param name="appSettings"></param>
        /// <param name="key"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static Int32? GetNullableInt32(this NameValueCollection appSettings, String key, Int32? defaultValue)
        {
            return Strings.GetNullableInt32(appSettings[key], defaultValue);
        }
        /// <summary>
        /// Method of System.Collections.Specialized.NameValueCollection.
        /// </summary>
        /// <param name="appSettings"></param>
        /// <param name="key"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static Int64 GetInt64(this NameValueCollection appSettings, String key, Int64 defaultValue)
        {
            return Strings.GetInt64(appSettings[key], defaultValue);
        }
        /// <summary>
        /// Method of System.Collections.Specialized.NameValueCollection.
        /// </summary>
        /// <param name="appSettings"></param>
        /// <param name="key"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static Int64? GetNullableInt64(this NameValueCollection appSettings, String key, Int64? defaultValue)
        {
            return Strings.GetNullableInt64(appSettings[key], defaultValue);
        }
        /// <summary>
        /// Method of System.Collections.Specialized.NameValueCollection.
        /// </summary>
        /// <param name="appSettings"></param>
        /// <param name="key"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static Decimal GetDecimal(this NameValueCollection appSettings, String key, Decimal defaultValue)
        {
            // Like the other readers, this passes the raw text unchanged to Strings.GetDecimal.
            return Strings.GetDecimal(appSettings[key], defaultValue);
        }
        /// <summary>
        /// Method of System.Collections.Specialized.NameValueCollection.
        /// </summary>
        /// <param name="appSettings"></param>
        /// <param name="key"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static Decimal? GetNullableDecimal(this NameValueCollection appSettings, String key, Decimal? defaultValue)
        {
            return Strings.GetNullableDecimal(appSettings[key], defaultValue);
        }
        /// <summary>
        /// Method of System.Collections.Specialized.NameValueCollection.
        /// </summary>
        /// <param name="appSettings"></param>
        /// <param name="key"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static Double GetDouble(this NameValueCollection appSettings, String key, Double defaultValue)
        {
            return Strings.GetDouble(appSettings[key], defaultValue);
        }
        /// <summary>
        /// Method of System.Collections.Specialized.NameValueCollection.
        /// </summary>
        /// <param name="appSettings"></param>
        /// <param name="key"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static Double? GetNullableDouble(this NameValueCollection appSettings, String key, Double? defaultValue)
        {
            return Strings.GetNullableDouble(appSettings[key], defaultValue);
        }
        /// <summary>
        /// Method of System.Collections.Specialized.NameValueCollection.
        /// </summary>
        /// <param name="appSettings"></param>
        /// <param name="key"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static Single GetSingle(this NameValueCollection appSettings, String key, Single defaultValue)
        {
            return Strings.GetSingle(appSettings[key], defaultValue);
        }
        /// <summary>
        /// Method of System.Collections.Specialized.NameValueCollection.
        /// </summary>
        /// <param name="appSettings"></param>
        /// <param name="key"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static Single? GetNullableSingle(this NameValueCollection appSettings, String key, Single? defaultValue)
        {
            return Strings.GetNullableSingle(appSettings[key], defaultValue);
        }
        /// <summary>
        /// Method of System.Collections.Specialized.NameValueCollection.
        /// </summary>
        /// <param name="appSettings"></param>
        /// <param name="key"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static DateTime? GetNullableDateTime(this NameValueCollection appSettings, String key, DateTime? defaultValue)
        {
            // Only a nullable reader exists for DateTime in this class, so a missing key can yield
            // null.
            return Strings.GetNullableDateTime(appSettings[key], defaultValue);
        }
    }
}
