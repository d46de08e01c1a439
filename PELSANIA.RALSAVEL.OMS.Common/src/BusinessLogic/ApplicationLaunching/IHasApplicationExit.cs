namespace PELSANIA.RALSAVEL.OMS.Common.BusinessLogic.ApplicationLaunching
{
    /// <summary>
    /// Obiekt (np. okno główne), który sam obsługuje zakończenie aplikacji.
    /// </summary>
    public interface IHasApplicationExit
    {
        void ApplicationExit();
    }
}
