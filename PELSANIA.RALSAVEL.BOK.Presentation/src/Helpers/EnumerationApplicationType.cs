namespace PELSANIA.RALSAVEL.BOK.Presentation.Helpers
{
    /// <summary>
    /// Kody programów (PRGKOD) konfiguracji połączeń, dla których formularze mają osobne reguły.
    /// </summary>
    public enum EnumerationApplicationType : short
    {
        /// <summary>
        /// Program o kodzie 3: tylko dla niego zadanie harmonogramu transferuje wybrane typy
        /// dokumentów (zakładka typów dokumentów i jej walidacja przy zapisie).
        /// </summary>
        SECURITY_KEY_CONTROL_CENTER = 3
    }
}
