using System;
using System.Globalization;
using System.Reflection;

namespace PELSANIA.RALSAVEL.OMS.Common.Helpers
{
    /// <summary>
    /// Dane programu z atrybutów podzespołów: tytuł uruchomionego programu (podzespół startowy),
    /// produkt, prawa autorskie i wersje (podzespół Common, wspólny dla programu i usługi).
    /// </summary>
    public static class AssemblyHelper
    {
        static Assembly EntryAssembly
        {
            get { return Assembly.GetEntryAssembly() ?? typeof(AssemblyHelper).Assembly; }
        }

        static Assembly CommonAssembly
        {
            get { return typeof(AssemblyHelper).Assembly; }
        }

        static T GetAttribute<T>(Assembly assembly) where T : Attribute
        {
            return (T)Attribute.GetCustomAttribute(assembly, typeof(T));
        }

        /// <summary>
        /// Tytuł programu (AssemblyTitle podzespołu startowego, bez niego jego nazwa).
        /// </summary>
        public static string AssemblyTitle
        {
            get
            {
                var attribute = GetAttribute<AssemblyTitleAttribute>(EntryAssembly);
                return attribute != null && !string.IsNullOrEmpty(attribute.Title) ? attribute.Title : EntryAssembly.GetName().Name;
            }
        }

        /// <summary>
        /// Nazwa produktu, dopisywana do tytułów okien.
        /// </summary>
        public static string DefaultTitle
        {
            get { return GetAttribute<AssemblyProductAttribute>(CommonAssembly).Product; }
        }

        public static string AssemblyCopyright
        {
            get { return GetAttribute<AssemblyCopyrightAttribute>(CommonAssembly).Copyright; }
        }

        static Version FileVersion
        {
            get { return new Version(GetAttribute<AssemblyFileVersionAttribute>(CommonAssembly).Version); }
        }

        /// <summary>
        /// Wersja programu zapisywana w bazach (np. "1.0.0.0").
        /// </summary>
        public static string MzbPrgWer
        {
            get { return FileVersion.ToString(); }
        }

        /// <summary>
        /// Wersja struktury bazy danych wymagana przez program: główna.pomocnicza wersji pliku
        /// (np. 1.0).
        /// </summary>
        public static decimal MzbDbWer
        {
            get { return decimal.Parse(string.Format(CultureInfo.InvariantCulture, "{0}.{1}", FileVersion.Major, FileVersion.Minor), CultureInfo.InvariantCulture); }
        }

        public static string GetAssemblyFileVersionDescription()
        {
            return string.Format("Wersja {0}", MzbPrgWer);
        }
    }
}
