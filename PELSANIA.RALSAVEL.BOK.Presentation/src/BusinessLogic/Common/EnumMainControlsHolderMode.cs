namespace PELSANIA.RALSAVEL.BOK.Presentation.BusinessLogic.Common
{
    /// <summary>
    /// Widok głównego okna; wartość przechowywana w Tag elementów paska nawigacji.
    /// </summary>
    public enum EnumMainControlsHolderMode
    {
        /// <summary>
        /// Brak widoku: pierwsze uruchomienie albo element bez trybu (sprawdzenie bazy konfiguracji).
        /// </summary>
        None = 0,
        ServersListPreview,
        SFTPListPreview,
        ScheduleListPreview,
        LogListPreview,
        PermissionsPreview,
        FirmsOnlinePreview,
        UsersOnlinePreview,
        AdditionalInfoPreview
    }
}
