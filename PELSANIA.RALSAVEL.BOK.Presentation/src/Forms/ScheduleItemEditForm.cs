/*
 * Lets the user edit one schedule item in a ribbon window, either a new item or an existing one.
 * The constructor picks the window mode from whether an item ID was passed. It sets up the save
 * and cancel operation buttons and attaches handlers to the day, week, frequency and schedule-type
 * controls. For the control center application code it configures three document-type user
 * controls from the shared context; for any other code it removes the document-types tab. It then
 * either prepares the controls for a new item or loads the given item. OnKeyDown lets both
 * operation buttons handle a key before the base form does, and ZaladujKontekstNaForme copies
 * context values into the basic data fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PELSANIA.RALSAVEL.BOK.Presentation.Controls;
using PELSANIA.RALSAVEL.BOK.Presentation.Helpers;
using PELSANIA.RALSAVEL.OMS.Common.Helpers;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.BusinessLogic.Common;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Helpers;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraTab;

namespace PELSANIA.RALSAVEL.BOK.Presentation.Forms
{
    /// <summary>
    /// Formularz edytuje pojedynczą pozycję harmonogramu.
    /// </summary>
    public partial class ScheduleItemEditForm : RibbonForm
    {
        #region Fields

        /// <summary>
        /// Window mode, set once in the constructor. It decides which grid data source the
        /// document-type controls get, whether saving is enabled, and which loading path runs.
        /// </summary>
        private StatusOkna statusOkna;

        /// <summary>
        /// Shared context that supplies the application code, server, database, firm name, firm ID,
        /// firm branch number and data transfer direction name used throughout the form.
        /// </summary>
        private MainControlsContext context;

        private RibbonControl ribbon;
        private RibbonStatusBar ribbonStatusBar;
        private PanelControl panelControlBottom;
        private PanelControl panelControlFill;
        private OperationButton operationButtonSave;
        private OperationButton operationButtonCancel;
        private XtraTabControl xtraTabControl_pozycjiHarmonogramu;
        private XtraTabPage xtraTabPageDanePodstawowe;
        private CheckEdit checkEdit_zadanieAktywne;
        private TextEdit textEdit_nazwaFirmy;
        private TextEdit textEdit_bazaDanych;
        private TextEdit textEdit_nazwaSerwera;
        private TextEdit textEdit_nazwaZadania;
        private XtraTabPage xtraTabPage1;
        private NumericUpDown numericUpDown_CoTyleGodzinDziennieCoInterwal;
        private TimeEdit timeEdit_dzienneCoInterwalGodzinaKonca;
        private TimeEdit timeEdit_dzienneCoInterwalGodzinaPoczatku;
        private TimeEdit timeEdit_GodzinaJedenRaz;
        private DateEdit dateEdit_DataJedenRaz;
        private CheckEdit checkEdit_niedziela;
        private CheckEdit checkEdit_sobota;
        private CheckEdit checkEdit_piatek;
        private CheckEdit checkEdit_czwartek;
        private CheckEdit checkEdit_sroda;
        private CheckEdit checkEdit_wtorek;
        private CheckEdit checkEdit_Poniedzialek;
        private NumericUpDown numericUpDown_numerDniaWMiesiacu;
        private CheckEdit checkEdit_ostatniTydzien;
        private CheckEdit checkEdit_czwartyTydzien;
        private CheckEdit checkEdit_trzeciTydzien;
        private CheckEdit checkEdit_drugiTydzien;
        private CheckEdit checkEdit_pierwszyTydzien;
        private RadioGroup radioGroup_czestotliwoscDzienna;
        private RadioGroup radioGroup_Czestotliwosc;
        private DateEdit dateEdit_okresAktywnosciKoniec;
        private DateEdit dateEdit_okresAktywnosciPoczatek;
        private RadioGroup radioGroup_rodzajHarmonogramu;
        private XtraTabPage xtraTabPage_typyDokumentow;
        private XtraTabControl xtraTabControl_TypyDokumentow;
        private XtraTabPage xtraTabPage_dokumentyHandlowe;
        private UserControlTypyDokumentow userControlTypyDokumentow_DokumentyHandlowe;
        private XtraTabPage xtraTabPage_dokumentyFinansowe;
        private UserControlTypyDokumentow userControlTypyDokumentowDokumentyFinansowe;
        private XtraTabPage xtraTabPage_dokumentyMagazynowe;
        private UserControlTypyDokumentow userControlTypyDokumentowDokumentyMagazynowe;
        private PanelControl panelControl3;
        private CheckEdit checkEdit_Kupy;
        private LayoutControl layoutControlDanePodstawowe;
        private LayoutControlGroup layoutControlGroupDanePodstawowe;
        private LayoutControlItem layoutControlItem2;
        private LayoutControlItem layoutControlItem3;
        private LayoutControlItem layoutControlItem4;
        private LayoutControlItem layoutControlItem1;
        private LayoutControlItem layoutControlItem5;
        private EmptySpaceItem emptySpaceItem1;
        private LayoutControl layoutControlHarmonogram;
        private LayoutControlGroup layoutControlGroupHarmonogram;
        private EmptySpaceItem emptySpaceItem2;
        private LayoutControlGroup layoutControlGroup1;
        private LayoutControlItem layoutControlItem7;
        private LayoutControlItem layoutControlItem6;
        private LayoutControlItem layoutControlItem8;
        private LayoutControlGroup groupControl_czestotliwosc;
        private LayoutControlItem layoutControlItem9;
        private LayoutControlGroup groupControl_czestotliwoscDzienna;
        private LayoutControlItem layoutControlItem10;
        private LayoutControlGroup groupControl_tygodnieMiesiaca;
        private LayoutControlItem layoutControlItem16;
        private LayoutControlItem layoutControlItem11;
        private LayoutControlItem layoutControlItem12;
        private LayoutControlItem layoutControlItem13;
        private LayoutControlItem layoutControlItem14;
        private LayoutControlItem layoutControlItem15;
        private EmptySpaceItem emptySpaceItem3;
        private LayoutControlGroup groupControl_dniTygodnia;
        private LayoutControlItem layoutControlItem17;
        private LayoutControlItem layoutControlItem18;
        private LayoutControlItem layoutControlItem19;
        private LayoutControlItem layoutControlItem20;
        private LayoutControlItem layoutControlItem21;
        private LayoutControlItem layoutControlItem22;
        private LayoutControlItem layoutControlItem23;
        private EmptySpaceItem emptySpaceItem5;
        private EmptySpaceItem emptySpaceItem6;
        private LayoutControlGroup groupControl_uruchomienieJedenRaz;
        private LayoutControlItem layoutControlItem24;
        private LayoutControlItem layoutControlItem25;
        private EmptySpaceItem emptySpaceItem4;
        private LayoutControlItem layoutControlItem26;
        private LayoutControlGroup groupControl_czestotliwoscDziennaCoInterwal;
        private LayoutControlItem layoutControlItem27;
        private LayoutControlItem layoutControlItem28;
        private TextEdit textEdit_nazwaKierunkuTransferuDanych;
        private LayoutControlItem layoutControlItem29;
        private TextEdit firmBranchNumberEditControl;
        private LayoutControlItem firmBranchNumberLayoutItem;

        /// <summary>
        /// Designer component container, left null until the designer code assigns it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Null when a new item is being created. It is set only in the constructor and is passed
        /// to each document-type control as it stands.
        /// </summary>
        public int? ScheduleItemID { get; private set; }
        #endregion Properties

        #region Constructor

        /// <summary>
        /// Inicjuje obiekt formularza ScheduleItemEditForm.
        /// </summary>
        public ScheduleItemEditForm(int? scheduleItemID,MainControlsContext context)
        {
            this.context = context;

            this.ScheduleItemID = scheduleItemID;

            // For example, new ScheduleItemEditForm(null, ctx) gives Zapis (new item), while
            // passing 42 gives Modyfikacja. The constructor itself never produces Prezentacja.
            this.statusOkna = scheduleItemID.HasValue ? StatusOkna.Modyfikacja : StatusOkna.Zapis;

            // Must come before every use of a control field below, because the designer code
            // creates those controls and they are null until then.
            this.InitializeComponent();

            this.Icon = CommonViewsFactory.MainIcon;

            // Stops F10 from opening the ribbon menu, so F10 can serve as the save shortcut set
            // just below.
            this.ribbon.DisableF10KeyForMenu();

            // The factory is disposed as soon as the window caption has been built from the fixed
            // text.
            using (IViewsFactory viewsFactory = new CommonViewsFactory())
            {
                this.Text = viewsFactory.GetWindowCaption("Pozycja harmonogramu");
            }

            // Save is bound to F10 and runs operationButtonSave_ButtonClick. Its Enabled state is
            // set later, according to the window mode.
            operationButtonSave.SetProperties(new MenuOperationItem
            {
                ItemShortcutKey = Keys.F10,
                OperationName = "&Zapisz",
                OperationKind = EnumOperationKind.Generic,
                OperationHandler = operationButtonSave_ButtonClick
            });            

            // Cancel is bound to Escape and carries DialogResult.Cancel rather than a handler, so
            // closing the window comes from the dialog result.
            operationButtonCancel.SetProperties(new MenuOperationItem
            {
                ItemShortcutKey = Keys.Escape,
                OperationName = "&Anuluj",
                OperationKind = EnumOperationKind.Cancel,
                DialogResult = DialogResult.Cancel
            });

            #region Handlery

            // These handlers are attached before the loading steps at the end of the constructor.
            // Any value change those steps make to these controls will therefore already raise the
            // handlers.
            this.checkEdit_niedziela.CheckedChanged += new EventHandler(this.checkEdit_niedziela_CheckedChanged);
            this.checkEdit_sobota.CheckedChanged += new EventHandler(this.checkEdit_sobota_CheckedChanged);
            this.checkEdit_piatek.CheckedChanged += new EventHandler(this.checkEdit_piatek_CheckedChanged);
            this.checkEdit_czwartek.CheckedChanged += new EventHandler(this.checkEdit_czwartek_CheckedChanged);
            this.checkEdit_sroda.CheckedChanged += new EventHandler(this.checkEdit_sroda_CheckedChanged);
            this.checkEdit_wtorek.CheckedChanged += new EventHandler(this.checkEdit_wtorek_CheckedChanged);
            this.checkEdit_Poniedzialek.CheckedChanged += new EventHandler(this.checkEdit_Poniedzialek_CheckedChanged);
            this.numericUpDown_numerDniaWMiesiacu.ValueChanged += new EventHandler(this.numericUpDown_numerDniaWMiesiacu_ValueChanged);
            this.checkEdit_ostatniTydzien.CheckedChanged += new EventHandler(this.checkEdit_ostatniTydzien_CheckedChanged);
            this.checkEdit_czwartyTydzien.CheckedChanged += new EventHandler(this.checkEdit_czwartyTydzien_CheckedChanged);
            this.checkEdit_trzeciTydzien.CheckedChanged += new EventHandler(this.checkEdit_trzeciTydzien_CheckedChanged);
            this.checkEdit_drugiTydzien.CheckedChanged += new EventHandler(this.checkEdit_drugiTydzien_CheckedChanged);
            this.checkEdit_pierwszyTydzien.CheckedChanged += new EventHandler(this.checkEdit_pierwszyTydzien_CheckedChanged);    
            this.radioGroup_czestotliwoscDzienna.EditValueChanged += new EventHandler(this.radioGroup_czestotliwoscDzienna_EditValueChanged);
            this.radioGroup_Czestotliwosc.EditValueChanged += new EventHandler(this.radioGroup_Czestotliwosc_EditValueChanged);
            this.radioGroup_rodzajHarmonogramu.EditValueChanged += new EventHandler(this.radioGroup_rodzajHarmonogramu_EditValueChanged);

            #endregion Handlery


            // The document-type tabs are set up only when the application code equals the control
            // center value. For any other code the whole tab is removed in the else branch.
            if (context.Prgkod == (short)EnumerationApplicationType.SECURITY_KEY_CONTROL_CENTER)
            {
                // Each of the three controls is given its own document kind: trade, financial or
                // warehouse documents.
                this.userControlTypyDokumentow_DokumentyHandlowe.RodzajTypowDokumentowPrezentowanych = RodzajTypowDokumentu.DokumentyHandlowe;
                this.userControlTypyDokumentowDokumentyFinansowe.RodzajTypowDokumentowPrezentowanych = RodzajTypowDokumentu.DokumentyFinansowe;
                this.userControlTypyDokumentowDokumentyMagazynowe.RodzajTypowDokumentowPrezentowanych = RodzajTypowDokumentu.DokumentyMagazynowe;

                // Server, database and firm come from the shared context, so all three controls
                // read from the same source as the rest of the form.
                this.userControlTypyDokumentow_DokumentyHandlowe.ServerName = this.context.ServerName;
                this.userControlTypyDokumentowDokumentyFinansowe.ServerName = this.context.ServerName;
                this.userControlTypyDokumentowDokumentyMagazynowe.ServerName = this.context.ServerName;

                this.userControlTypyDokumentow_DokumentyHandlowe.DatabaseName = this.context.DatabaseName;
                this.userControlTypyDokumentowDokumentyFinansowe.DatabaseName = this.context.DatabaseName;
                this.userControlTypyDokumentowDokumentyMagazynowe.DatabaseName = this.context.DatabaseName;

                this.userControlTypyDokumentow_DokumentyHandlowe.FirmID = this.context.FirmID;
                this.userControlTypyDokumentowDokumentyFinansowe.FirmID = this.context.FirmID;
                this.userControlTypyDokumentowDokumentyMagazynowe.FirmID = this.context.FirmID;

                // Passes the possibly null item ID. A null ID goes together with the new-item data
                // source chosen below.
                this.userControlTypyDokumentow_DokumentyHandlowe.ScheduleItemID = this.ScheduleItemID;
                this.userControlTypyDokumentowDokumentyFinansowe.ScheduleItemID = this.ScheduleItemID;
                this.userControlTypyDokumentowDokumentyMagazynowe.ScheduleItemID = this.ScheduleItemID;

                // Runs only after every property above has been assigned, because the data source
                // calls come after them. Zapis gets the new-item source; Prezentacja and
                // Modyfikacja both get the modification source.
                switch (this.statusOkna)
                {
                    case StatusOkna.Prezentacja:
                        this.userControlTypyDokumentow_DokumentyHandlowe.SetGridControlDataSourceDlaModyfikacjiPozycji();
                        this.userControlTypyDokumentowDokumentyFinansowe.SetGridControlDataSourceDlaModyfikacjiPozycji();
                        this.userControlTypyDokumentowDokumentyMagazynowe.SetGridControlDataSourceDlaModyfikacjiPozycji();
                        break;

                    case StatusOkna.Zapis:
                        this.userControlTypyDokumentow_DokumentyHandlowe.SetGridControlDataSourceDlaNowejPozycji();
                        this.userControlTypyDokumentowDokumentyFinansowe.SetGridControlDataSourceDlaNowejPozycji();
                        this.userControlTypyDokumentowDokumentyMagazynowe.SetGridControlDataSourceDlaNowejPozycji();
                        break;

                    case StatusOkna.Modyfikacja:
                        this.userControlTypyDokumentow_DokumentyHandlowe.SetGridControlDataSourceDlaModyfikacjiPozycji();
                        this.userControlTypyDokumentowDokumentyFinansowe.SetGridControlDataSourceDlaModyfikacjiPozycji();
                        this.userControlTypyDokumentowDokumentyMagazynowe.SetGridControlDataSourceDlaModyfikacjiPozycji();
                        break;
                }
            }
            else
            {
                // Removing the page from TabPages hides the whole document-types area for
                // applications other than the control center.
                this.xtraTabControl_pozycjiHarmonogramu.TabPages.Remove(this.xtraTabPage_typyDokumentow);
            }


            // Saving is enabled for Zapis and Modyfikacja and disabled for Prezentacja. New items
            // get default control states, while the other two modes load the stored item by its
            // ID.
            switch (statusOkna)
            {
                case StatusOkna.Zapis:
                    this.operationButtonSave.Enabled = true;
                    // For a new item nothing is loaded; the controls only get their initial state.
                    this.WysterowanieKontrolekDlaNowejPozycjiHarmonogramu();
                    break;

                case StatusOkna.Modyfikacja:
                    this.operationButtonSave.Enabled = true;
                    // scheduleItemID has a value here, since Modyfikacja is chosen only when an ID
                    // was given.
                    this.ZaladowanieKontrolekDlaPozycjiHarmonogramu(scheduleItemID);
                    break;

                case StatusOkna.Prezentacja:
                    this.operationButtonSave.Enabled = false;
                    this.ZaladowanieKontrolekDlaPozycjiHarmonogramu(scheduleItemID);
                    break;
            }
        }

        #endregion Constructor

        #region Methods

        #region Events

        /// <summary>
        /// Funkcja przechwytuję naciskniecie klawisza.
        /// </summary>
        /// <param name="e">Parametr zawiera dane o zdarzeniu.</param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // The || short-circuits, so the cancel button is asked only if save did not handle the
            // key. For example, F10 is taken by save and Escape falls through to cancel.
            Boolean result = operationButtonSave.HandleOnKeyDown(e) ||
                             operationButtonCancel.HandleOnKeyDown(e);
            // The base form processes the key only when neither operation button handled it, so
            // shortcuts consumed by the buttons do not reach other key handling.
            if (!result)
            {
                base.OnKeyDown(e);
            }
        }

        #endregion Events

        /// <summary>
        /// Fills the basic data fields from the shared context: transfer direction name, server,
        /// database, firm name and branch number.
        /// </summary>
        private void ZaladujKontekstNaForme() 
        {
            this.textEdit_nazwaKierunkuTransferuDanych.Text = this.context.DataTransferDirectionName;
            this.textEdit_nazwaSerwera.Text = context.ServerName;
            this.textEdit_bazaDanych.Text = context.DatabaseName;
            this.textEdit_nazwaFirmy.Text = context.FirmName;


            // The branch number is nullable and is written as text whether or not it has a value.
            // Whether it is shown is decided on the next line.
            this.firmBranchNumberEditControl.Text = Strings.ToInvariantCultureString(context.FirmBranchNumber);
            // The field is shown only for a branch number above zero, and null counts as 0. For
            // example, null or 0 hides it (Never), while 3 shows it (Always).
            this.firmBranchNumberLayoutItem.Visibility = (context.FirmBranchNumber ?? 0) > 0 ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
        }

        #endregion Methods

    }
}
