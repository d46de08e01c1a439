using System.Windows.Forms;

using PELSANIA.RALSAVEL.OMS.Common.BusinessLogic.ApplicationLaunching;
using PELSANIA.RALSAVEL.OMS.Common.Helpers;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.BusinessLogic.Common;

namespace PELSANIA.RALSAVEL.OMS.Presentation.Core.Helpers
{
    /// <summary>
    /// Komponent dla programu okienkowego: komunikaty, pytania i błędy pokazuje w oknie komunikatu
    /// (na wątku okna głównego, gdy jest ono znane), a logi zapisuje tak jak <see cref="LogEx" />,
    /// zgodnie z opcją AdvancedOption.LogExOutputType.
    /// </summary>
    public class PresentationLogEx : LogEx
    {
        /// <summary>
        /// Dostęp do singletona. Prosta realizacja wzorca 
        /// singleton.
        /// </summary>
        public new static PresentationLogEx Instance
        {
            get
            {
                return PresentationLogExSingletonChild.ParentSingletonInstance;
            }
        }
        /// <summary>
        /// Klasa pomocnicza. W tej wersji jeden poziom.
        /// </summary>
        private class PresentationLogExSingletonChild
        {
            private PresentationLogExSingletonChild()
            {
            }
            internal static readonly PresentationLogEx ParentSingletonInstance = new PresentationLogEx();
        }


        #region Konstruktor.
        /// <summary>
        /// Konstruktor chroniony, dostęp poprzez singleton. 
        /// </summary>
        protected PresentationLogEx()
            : base() 
        {
        }
        #endregion

        /// <summary>
        /// Wymusza utworzenie i rejestrację singletona (wywoływane przy starcie programu).
        /// </summary>
        public static void RegisterLogExInstanceStatic()
        {
            var logEx = Instance;
        }

        /// <summary>
        /// Rejestruje tę instancję jako singleton klasy LogEx.
        /// </summary>
        protected override void RegisterLogExInstances()
        {
            LogEx.RegisterLogExInstanceStatic(this);

            base.RegisterLogExInstances();
        }

        /// <summary>
        /// Realizacja metody ShowMessage z obsługą opcji LogExOutputType.ShowMessage: okno komunikatu
        /// (<see cref="IViewsFactory.ShowMessage" />) nad oknem głównym, wywołane na jego wątku.
        /// </summary>
        protected override DialogResult ShowMessage(LogExOutputType outputTypeLocal, string messageText, string messageCaption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            var result = DialogResult.None;

            if ((outputTypeLocal & LogExOutputType.ShowMessage) == LogExOutputType.ShowMessage)
            {
                // Messages raised on worker threads are shown on the main window's thread.
                Form mainWindow = ApplicationLauncher.Instance.MainWindow;
                if ((mainWindow != null) && !mainWindow.IsDisposed && mainWindow.IsHandleCreated && mainWindow.InvokeRequired)
                {
                    result = (DialogResult)mainWindow.Invoke(new System.Func<DialogResult>(() => ShowMessageBox(messageText, messageCaption, buttons, icon)));
                }
                else
                {
                    result = ShowMessageBox(messageText, messageCaption, buttons, icon);
                }
            }

            return result;
        }

        private static DialogResult ShowMessageBox(string messageText, string messageCaption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            using (IViewsFactory factory = new CommonViewsFactory())
            {
                return factory.ShowMessage(messageText, messageCaption, buttons, icon);
            }
        }
    }
}
