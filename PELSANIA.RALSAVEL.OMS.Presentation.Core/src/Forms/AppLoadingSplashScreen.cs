using System;
using System.Drawing;
using System.Windows.Forms;

using PELSANIA.RALSAVEL.OMS.Common.Helpers;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Forms;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Helpers;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Properties;

using DevExpress.XtraEditors;
using DevExpress.XtraNavBar;

namespace PELSANIA.RALSAVEL.OMS.Presentation.Core.Forms
{
    /// <summary>
    /// Ekran pokazywany w czasie trwania procedury inicjalizacji aplikacji.
    /// </summary>
    /// <seealso cref="http://www.devexpress.com/Support/Center/p/E1636.aspx"/>
    /// <seealso cref="http://www.devexpress.com/Support/Center/p/E2228.aspx"/>
    public partial class AppLoadingSplashScreen : DevExpress.XtraSplashScreen.SplashScreen
    {
        #region MARK: Constructor

        /// <summary>
        /// Konstruktor ustawiający ekran powitalny oraz komunikat w oknie "AppLoadingSplashScreen".
        /// </summary>
        public AppLoadingSplashScreen()
            : this(false)
        { }


        /// <summary>
        /// Konstruktor ustawiający ekran powitalny oraz komunikat w oknie "AppLoadingSplashScreen".
        /// </summary>
        /// <param name="bok">Flaga ustawiająca ekran powitalny dla B.O.K.</param>
        public AppLoadingSplashScreen(bool bok)
            : this(bok, "Trwa uruchamianie aplikacji ...")
        { }


        /// <summary>
        /// Konstruktor ustawiający ekran powitalny oraz komunikat w oknie "AppLoadingSplashScreen".
        /// </summary>
        /// <param name="bok">Flaga ustawiająca ekran powitalny dla B.O.K.</param>
        /// <param name="labelControlMessageText">Komunikat do wyświetlenia w oknie "AppLoadingSplashScreen".</param>
        public AppLoadingSplashScreen(bool bok, string labelControlMessageText)
            : this(bok, labelControlMessageText, AssemblyHelper.AssemblyCopyright, AssemblyHelper.GetAssemblyFileVersionDescription()) 
        { }


        /// <summary>
        /// Konstruktor ustawiający ekran powitalny oraz komunikat w oknie "AppLoadingSplashScreen".
        /// </summary>
        /// <param name="bok">Flaga ustawiająca ekran powitalny dla B.O.K.</param>
        /// <param name="labelControlMessageText">Komunikat do wyświetlenia w oknie "AppLoadingSplashScreen".</param>
        public AppLoadingSplashScreen(bool bok, string labelControlMessageText, string labelControlCopyrightText, string labelControlVersionText)
        {
            // This must run first, because the label texts below overwrite the designer defaults.
            InitializeComponent();

            // ustawienie ikony okna "AppLoadingSplashScreen" na ikonę glowną aplikacji
            this.Icon = PELSANIA.RALSAVEL.OMS.Presentation.Core.BusinessLogic.Common.CommonViewsFactory.MainIcon;

            // ustawienie tekstu komunikatu w oknie "AppLoadingSplashScreen"
            this.labelControlMessage.Text = labelControlMessageText;
            this.labelControlCopyright.Text = labelControlCopyrightText;
            this.labelControlVersion.Text = labelControlVersionText;

            // The designer image stays unless bok is set.
            if (bok)
            {
                this.SplashImage = Resources.ralsavel_splash_bok_outline_grey;
            }
        }

        #endregion

        #region MARK: Custom Events

        // Wywoływana na koniec przetwarzania komunikatu o otwieraniu okna.
        protected override void OnShown(EventArgs e)
        {
            // TopMost is needed only while the window opens. Afterwards it is dropped so the
            // splash does not stay above every other window for the rest of startup.
            this.TopMost = false;
        }

        #endregion

        #region MARK: Public Methods

        /// <summary>
        /// Metoda pokazująca ekran "AppLoadingSplashScreen".
        /// </summary>
        public void ShowSplash()
        {
            // pokazanie ekranu "AppLoadingSplashScreen" ze statusem topmost
            if (this.InvokeRequired)
            {
                // Invoke waits for the marshalled call, and ShowDialog blocks until the form goes
                // away. A caller on another thread therefore stays blocked for as long as the
                // splash is shown.
                this.Invoke(new MethodInvoker(() =>
                {
                    this.ShowSplash();
                }));
            }
            else
            {
                this.TopMost = true;
                // This blocks the thread in a modal loop until DestroySplash disposes the form.
                this.ShowDialog();
            }
        }


        /// <summary>
        /// Metoda pokazująca ekran "AppLoadingSplashScreen".
        /// </summary>
        /// <param name="splashScreen">Ekran "AppLoadingSplashScreen".</param>
        /// <param name="bok">Flaga ustawiająca ekran powitalny dla B.O.K.</param>
        public static void ShowSplash(ref AppLoadingSplashScreen splashScreen, bool bok, string labelControlMessageText)
        {
            // A non-null reference means a splash already exists, and the call then does nothing.
            if (splashScreen == null)
            {
                // inicjalizacja wątku UI dla nowo utworzonego wątku
                UIHelper.InitalizeUIAfterApplicationLaunchForCurrentThread();

                // pokazanie ekranu "AppLoadingSplashScreen" na samej podstawie nowo utworzonego wątku UI
                splashScreen = new AppLoadingSplashScreen(bok, labelControlMessageText);
                // splashScreen is assigned before this blocking call. Code holding the same
                // variable can therefore already reach the form to change its message or destroy
                // it.
                splashScreen.ShowSplash();
            }
        }


        /// <summary>
        /// Aktualizuje tekst aktualnie przetwarzanego komunikatu informacyjnego dla użytkownika.
        /// </summary>
        public void SetLabelControlMessage(string message)
        {
            if (this.labelControlMessage.InvokeRequired)
                this.labelControlMessage.Invoke(new MethodInvoker(delegate()
                {
                    this.labelControlMessage.Text = message;
                    // Refresh repaints at once rather than waiting for the next paint message.
                    this.labelControlMessage.Refresh();
                }));
            else
            {
                this.labelControlMessage.Text = message;
                this.labelControlMessage.Refresh();
            }
        }


        /// <summary>
        /// Metoda usuwająca z pamięci ekran "AppLoadingSplashScreen".
        /// </summary>
        public void DestroySplash()
        {
            if (this != null)
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(() => 
                    {
                        this.DestroySplash();
                    }));
                }
                else
                {
                    // This runs on the thread that owns the form; disposing it ends the modal
                    // ShowDialog started in ShowSplash.
                    this.Dispose();
                }
            }
        }

        #endregion

    }
}
