using System.Globalization;
using System.Threading;

namespace PELSANIA.RALSAVEL.OMS.Common.Helpers
{
    /// <summary>
    /// Ustawienia kultury wątków programu (polska kultura formatowania i interfejsu).
    /// </summary>
    public static class ThreadCultureExtensions
    {
        public const string ApplicationCultureName = "pl-PL";

        /// <summary>
        /// Ustawia wątkowi kulturę programu (CurrentCulture i CurrentUICulture).
        /// </summary>
        public static void SetCultures(this Thread thread)
        {
            CultureInfo culture = CultureInfo.GetCultureInfo(ApplicationCultureName);
            thread.CurrentCulture = culture;
            thread.CurrentUICulture = culture;
        }

        /// <summary>
        /// Kopiuje na wątek (przed jego startem) kultury wątku wywołującego.
        /// </summary>
        public static void CloneCurrentThreadCultures(this Thread thread)
        {
            thread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            thread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
        }
    }
}
