using System;
using System.Windows.Forms;

namespace PELSANIA.RALSAVEL.OMS.Common.Helpers
{
    /// <summary>
    /// Komponent dostosowany do pracy w ramach usługi lub innego programu z
    /// ograniczonym dostępem do obsługi okien.
    /// Klasa pochodna dla LogEx, realizuje tylko inaczej metodę ShowMessage.
    /// </summary>
    public class ServiceLogEx : LogEx
    {
        /// <summary>
        /// Dostęp do singletona. Prosta realizacja wzorca 
        /// singleton.
        /// </summary>
        public new static ServiceLogEx Instance
        {
            get
            {
                // The static readonly field in the nested class is created once, and the runtime
                // makes that initialization thread-safe. The LogEx constructor then registers the
                // new instance as LogEx.Instance.
                return ServiceLogExSingletonChild.ParentSingletonInstance;
            }
        }
        /// <summary>
        /// Klasa pomocnicza. W tej wersji jeden poziom.
        /// </summary>
        private class ServiceLogExSingletonChild
        {
            private ServiceLogExSingletonChild()
            {
            }
            internal static readonly ServiceLogEx ParentSingletonInstance = new ServiceLogEx();
        }


        #region Konstruktor.
        /// <summary>
        /// Konstruktor chroniony, dostęp poprzez singleton. 
        /// </summary>
        protected ServiceLogEx()
            : base() 
        {
        }
        #endregion

        /// <summary>
        /// Wymusza utworzenie i rejestrację singletona.
        /// </summary>
        public static void RegisterLogExInstanceStatic()
        {
            // Reading Instance triggers construction and, with it, registration. The local is
            // otherwise unused.
            var logEx = Instance;

            // no implementations here
        }

        /// <summary>
        /// Rejestruje tę instancję jako singleton klasy LogEx.
        /// </summary>
        protected override void RegisterLogExInstances()
        {
            // This runs from the LogEx constructor, before the ServiceLogEx constructor body.
            LogEx.RegisterLogExInstanceStatic(this);

            base.RegisterLogExInstances();
        }

        /// <summary>
        /// Realizacja metody ShowMessage z obsługą opcji LogExOutputType.ShowMessage
        /// Komunikat trafia do konsoli, odpowiedź jest ustalana automatycznie.
        /// </summary>
        /// <param name="outputTypeLocal"></param>
        /// <param name="messageText"></param>
        /// <param name="messageCaption"></param>
        /// <param name="buttons"></param>
        /// <param name="icon"></param>
        protected override DialogResult ShowMessage(LogExOutputType outputTypeLocal, string messageText, string messageCaption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            var result = DialogResult.None;

            if ((outputTypeLocal & LogExOutputType.ShowMessage) == LogExOutputType.ShowMessage)
            {
                // Empty caption or text is skipped, so nothing is written to the console for it.
                if (!string.IsNullOrEmpty(messageCaption))
                    Console.WriteLine(messageCaption);
                if (!string.IsNullOrEmpty(messageText))
                    Console.WriteLine(messageText);

                // No user can answer, so each button set gets a fixed reply: OK for OK and
                // OKCancel, Yes for YesNo and YesNoCancel, Abort for AbortRetryIgnore, and Cancel
                // for RetryCancel. A retry loop built on RetryCancel therefore stops after the
                // first prompt.
                switch (buttons)
                {
                    case MessageBoxButtons.AbortRetryIgnore:
                        result = DialogResult.Abort;
                        break;
                    case MessageBoxButtons.OK:
                        result = DialogResult.OK;
                        break;
                    case MessageBoxButtons.OKCancel:
                        result = DialogResult.OK;
                        break;
                    case MessageBoxButtons.RetryCancel:
                        result = DialogResult.Cancel;
                        break;
                    case MessageBoxButtons.YesNo:
                        result = DialogResult.Yes;
                        break;
                    case MessageBoxButtons.YesNoCancel:
                        result = DialogResult.Yes;
                        break;
                    // Any other button set returns DialogResult.None.
                    default:
                        break;
                }
            }

            return result;
        }
    }
}
