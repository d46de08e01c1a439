using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PELSANIA.RALSAVEL.BOK.Presentation.BusinessLogic.Common;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.BusinessLogic.Common;
using PELSANIA.RALSAVEL.OMS.Common.BusinessLogic.ApplicationLaunching;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Helpers;
using DevExpress.XtraNavBar;
using DevExpress.XtraBars.Ribbon;
using Resources = PELSANIA.RALSAVEL.BOK.Presentation.Properties.Resources;
using PELSANIA.RALSAVEL.OMS.Common.Helpers;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Helpers;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Forms;

namespace PELSANIA.RALSAVEL.BOK.Presentation.Forms
{
    /// <summary>
    /// Główne okno programu Biuro Online Konektor
    /// </summary>
    public partial class TrayIconMainForm : RibbonForm, IHasApplicationExit
    {
        #region Private fields

        /// <summary>
        /// Ikona w tray'u
        /// </summary>
        private NotifyIcon trayNotifyIcon;

        /// <summary>
        /// Menu kontekstowe ikony w tray'u
        /// </summary>
        private ContextMenu trayContextMenu;

        private bool canCloseAndExit = false;

        private AppLoadingSplashScreen splashScreen;

        readonly bool useSplashScreen = false;

        MainControlsHolder mainControls;

        /// <summary>
        /// Controlka zawierająca wszystkie widoki (controlki) głównego okna programu
        /// </summary>
        public MainControlsHolder MainControls
        { get => mainControls; private set => mainControls = value; }

        #endregion

        #region Konstruktor klasy

        /// <summary>
        /// Konstruktor formularza głównego
        /// </summary>
        public TrayIconMainForm()
        {
            //uruchomienie inicjalizacji
            InitializeControls();

            //ustaw galerię skórek
            InitSkinGallery();
        }

        private void InitSkinGallery()
        {
            //show gallery for skins if allowed in app config
            if (ApplicationLauncherVeryAdvancedOption.ShowSkinGallery)
            {
                // With the gallery enabled, the banner is hidden so the skin gallery's ribbon page
                // takes its place.
                SkinHelper.InitSkinGallery(ribbonGalleryBarItem, true);

                bannerControl.Visible = false;
            }
            else
            {//makes consistent look of ribbon control
                // With no gallery, the only ribbon page is hidden and the collapse button is
                // removed, so the ribbon shows no empty page area.
                ribbon.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
                ribbonPageView.Visible = false;
            }
        }

        #endregion

        private void Form_Shown(object sender, EventArgs e)
        {
            // Detach after the first call so InitActions runs only once for the life of the form,
            // even though the window is hidden and shown many times.
            Shown -= Form_Shown;

            if (useSplashScreen)
            {
                //destroying of splash screen if was shown
                DestroySplash();

                //force to form over other windows
                TopMost = true;
                // Setting TopMost on and then off raises the window above others once without
                // pinning it on top.
                TopMost = false;
            }

            // Runs only after the form is first shown, so the main controls start their actions
            // once the window handle and layout exist.
            MainControls.InitActions();
        }

        private void RunShowSplash(object state)
        {
            var message = state as string;

            AppLoadingSplashScreen.ShowSplash(ref splashScreen, true, message);
        }

        private void DestroySplash()
        {
            if (splashScreen != null)
            {
                splashScreen.DestroySplash();
                // Clearing the field makes a second DestroySplash call do nothing.
                splashScreen = null;
            }
        }

        private void InitializeControls()
        {
            if (useSplashScreen)
            {
                // The splash runs on a thread-pool thread, queued before InitializeComponent, so
                // it can appear while the controls are still being built.
                System.Threading.ThreadPool.QueueUserWorkItem(RunShowSplash, "Trwa uruchamianie aplikacji ...");
            }

            //domyślna inicjalizacja kontrolek
            InitializeComponent();

            Icon = CommonViewsFactory.MainIcon; //ustaw ikonę

            //wyłącza zachowanie przycisku F10 w pasku rozwijanym aplikacji (Microsoft Office)
            ribbon.DisableF10KeyForMenu();

            #region Inicjalizacja standardowych skrótów na poziomie kontrolki

            //Skrót - Wyjście
            exitAppBarButtonItem.ItemShortcut = DXCommonExtensions.GetItemShortcut(Keys.Control | Keys.F4);
            exitAppBarButtonItem
                .SetBarItemSuperTipWithItemShortcut("{0}", "Koniec pracy programu");

            //Skrót - Ukrycie okna programu
            closeBarButtonItem.ItemShortcut = DXCommonExtensions.GetItemShortcut(Keys.Escape);
            closeBarButtonItem
                .SetBarItemSuperTipWithItemShortcut("{0}", "Ukryj okno programu");

            #endregion

            Shown += new EventHandler(Form_Shown);

            //Krótkie informacje podczas najeżdżania kursorem myszy na przycisk "Informacje"                        
            ribbon
                .SetBarItemSuperTipWithItemShortcutByInvoke(aboutBarButtonItem, "{0}",
                    AssemblyHelper.GetAssemblyFileVersionDescription()
                );
            // Puts the About button in the page header as well as in the application menu, so it
            // is reachable without opening the menu.
            ribbon.PageHeaderItemLinks.Add(aboutBarButtonItem);

            FormClosing += new FormClosingEventHandler(Form_FormClosing);

            InitializeTrayControls();
            InitializeConfigurationControls();
        }

        /// <summary>
        /// Inicjalizowanie komponentów w Tray'ie
        /// </summary>
        private void InitializeTrayControls()
        {
            //menu kontekstowe ikony
            trayContextMenu = new ContextMenu();
            // DefaultItem makes this entry appear bold as the main action of the tray menu.
            trayContextMenu.MenuItems.Add("Pokaż okno programu Biuro Online Konektor Syvafen RALSAVEL", OnShowForm).DefaultItem = true;
            trayContextMenu.MenuItems.Add("-"); //separator

            trayContextMenu.MenuItems.Add("Koniec pracy programu", OnExit);

            trayNotifyIcon = new NotifyIcon();
            trayNotifyIcon.Text = "Biuro Online Konektor Syvafen RALSAVEL";
            trayNotifyIcon.Icon = Resources.Main_BOK_16; //dodanie ikony aplikacji do tray'a
            trayNotifyIcon.ContextMenu = trayContextMenu;

            trayNotifyIcon.MouseClick += new MouseEventHandler(trayNotifyIcon_MouseClick);
            // The icon is made visible at construction, so it is in the tray even before the
            // window is first shown.
            trayNotifyIcon.Visible = true;
        }

        /// <summary>
        /// Inicjalizowanie komponentów aplikacji
        /// </summary>
        private void InitializeConfigurationControls()
        {
            RibbonControlsHolder ribbonControlHolder = new RibbonControlsHolder(ribbon, ribbonStatusBar, applicationMenu);
            // Each mode maps to exactly one nav bar item. Adding a view needs both a new enum
            // value and a matching NavBarItem here.
            var navBarItemsByMode = new Dictionary<EnumMainControlsHolderMode, NavBarItem>()
            {
                {EnumMainControlsHolderMode.ServersListPreview, navBarItem_SQLServer},
                {EnumMainControlsHolderMode.SFTPListPreview, navBarItem_SFTPSyvafenRALSAVEL},
                {EnumMainControlsHolderMode.LogListPreview, navBarItem_Log},
                {EnumMainControlsHolderMode.ScheduleListPreview, navBarItem_Harmonogram}
            };

            // Widoki edycji MZB (MainControlsHolder tworzy je tylko w tej edycji) we własnej grupie.
            if (ApplicationLauncher.Instance.IsMZBApplicationKind)
            {
                var onlineNavBarGroup = new NavBarGroup("On-line");
                navBarControl.Groups.Add(onlineNavBarGroup);
                foreach (var modeAndCaption in new Dictionary<EnumMainControlsHolderMode, string>()
                {
                    {EnumMainControlsHolderMode.PermissionsPreview, "Uprawnienia"},
                    {EnumMainControlsHolderMode.FirmsOnlinePreview, "Firmy on-line"},
                    {EnumMainControlsHolderMode.UsersOnlinePreview, "Użytkownicy on-line"},
                    {EnumMainControlsHolderMode.AdditionalInfoPreview, "Informacje dodatkowe"}
                })
                {
                    var navBarItem = new NavBarItem(modeAndCaption.Value);
                    navBarControl.Items.Add(navBarItem);
                    onlineNavBarGroup.ItemLinks.Add(navBarItem);
                    navBarItemsByMode.Add(modeAndCaption.Key, navBarItem);
                }
            }

            // This must come after InitializeComponent because it uses the designer's ribbon,
            // panel and nav bar. OnKeyDown depends on MainControls being non-null.
            MainControls = new MainControlsHolder(
                ribbonControlHolder,
                panelControlMainSubContainer,
                navBarControl, navBarItemsByMode );
        }


        private void closeBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Goes through Form_FormClosing, so this only hides the window unless ApplicationExit
            // has already set canCloseAndExit.
            Close();
        }

        private void exitAppBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            ApplicationExit();
        }

        /// <summary>
        /// Uruchomienie formularza okna "O Programie"
        /// </summary>
        private void aboutBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            AboutForm.ShowAboutBox();
        }

        /// <summary>
        /// Zdarzenie wywoływane przy wyłączeniu programu
        /// </summary>
        private void OnExit(object sender, EventArgs e)
        {
            ApplicationExit();
        }

        /// <summary>
        /// Zdarzenie kończy pracę programu
        /// </summary>
        public void ApplicationExit()
        {
            // The flag must be set before Application.Exit, because Exit raises FormClosing on
            // this form. Without it, the handler would cancel the close and the program would keep
            // running.
            canCloseAndExit = true;

            Application.Exit();
        }

        /// <summary>
        /// Zdarzenie wywoływane przy kliknięciu "Pokaż formularz"
        /// </summary>
        private void OnShowForm(object sender, EventArgs e)
        {
            SetFormVisible(true);
        }

        private void SetFormVisible(bool visible)
        {
            Visible = visible;
        }

        /// <summary>
        /// Obsługa zdarzenia wywoływanego przy klikaniu w ikonę załączoną w trayu
        /// </summary>
        private void trayNotifyIcon_MouseClick(object sender, MouseEventArgs e)
        {
            // Only the left button reopens the window. The right button is left to show
            // trayContextMenu.
            if (e.Button == MouseButtons.Left)
            {
                SetFormVisible(true);
            }
        }

        /// <summary>
        /// Umieszczanie kontrolki (controlki) jako kontensta okna programu
        /// </summary>
        /// <param name="childControl">controlka - root kontrolki</param>
        private void DockChildControl(Control childControl)
        {
            //usuwa aktualnie wyświetlany controlkę
            panelControlMainSubContainer.Controls.Clear();

            // A null child leaves the panel empty, because the previous control has already been
            // removed.
            if (childControl == null)
                return;

            //dostosowanie rozmiaru kontrolki
            childControl.Dock = DockStyle.Fill;

            //wstawienie controlki głównej
            panelControlMainSubContainer.Controls.Add(childControl);
        }

        /// <summary>
        /// Zdarzenie wywoływane przy zamykaniu okna
        /// </summary>
        private void Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            //jeżeli nie ma prawa do zamknięcia okna
            //okno zostaje załączone w trayu
            if (!canCloseAndExit && e.CloseReason != CloseReason.WindowsShutDown)
            {
                // Hide before cancelling so that Close(), the Escape shortcut and the window's X
                // button all send the window to the tray instead of ending the program.
                SetFormVisible(false);
                // Cancelling keeps the form and the application alive. The window is only hidden,
                // and the tray icon stays as the way back in.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Zdarzenie wywoływane podczas naciśnięcia klawisza na formularzu
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            //jeżeli klawisz nie został obsłużony
            if (!MainControls.HandleOnKeyDown(e))
            {
                base.OnKeyDown(e);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            if (disposing)
            {
                // The tray icon is created by hand and is not in components, so it must be
                // disposed here. Otherwise its icon can stay in the notification area after the
                // process ends.
                if (trayNotifyIcon != null)
                {
                    trayNotifyIcon.Dispose();
                    trayNotifyIcon = null;
                }
            }

            base.Dispose(disposing);
        }
    }
}
