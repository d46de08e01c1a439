using DevExpress.XtraBars.Ribbon;
using PELSANIA.RALSAVEL.BOK.Presentation.Controls;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls;

namespace PELSANIA.RALSAVEL.BOK.Presentation.Forms
{
    partial class ScheduleItemEditForm
    {
        #region Kod generowany przez Projektanta składników

        /// <summary>
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować
        /// jej zawartości w edytorze kodu. Pola kontrolek, components i Dispose są w pozostałych
        /// częściach klasy; zdarzenia podpina konstruktor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.ribbonStatusBar = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.panelControlBottom = new DevExpress.XtraEditors.PanelControl();
            this.operationButtonSave = new OperationButton();
            this.operationButtonCancel = new OperationButton();
            this.panelControlFill = new DevExpress.XtraEditors.PanelControl();
            this.xtraTabControl_pozycjiHarmonogramu = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPageDanePodstawowe = new DevExpress.XtraTab.XtraTabPage();
            this.layoutControlDanePodstawowe = new DevExpress.XtraLayout.LayoutControl();
            this.textEdit_nazwaKierunkuTransferuDanych = new DevExpress.XtraEditors.TextEdit();
            this.textEdit_nazwaSerwera = new DevExpress.XtraEditors.TextEdit();
            this.textEdit_bazaDanych = new DevExpress.XtraEditors.TextEdit();
            this.textEdit_nazwaFirmy = new DevExpress.XtraEditors.TextEdit();
            this.firmBranchNumberEditControl = new DevExpress.XtraEditors.TextEdit();
            this.textEdit_nazwaZadania = new DevExpress.XtraEditors.TextEdit();
            this.checkEdit_zadanieAktywne = new DevExpress.XtraEditors.CheckEdit();
            this.layoutControlGroupDanePodstawowe = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem29 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.firmBranchNumberLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.layoutControlHarmonogram = new DevExpress.XtraLayout.LayoutControl();
            this.radioGroup_rodzajHarmonogramu = new DevExpress.XtraEditors.RadioGroup();
            this.dateEdit_okresAktywnosciPoczatek = new DevExpress.XtraEditors.DateEdit();
            this.dateEdit_okresAktywnosciKoniec = new DevExpress.XtraEditors.DateEdit();
            this.radioGroup_Czestotliwosc = new DevExpress.XtraEditors.RadioGroup();
            this.radioGroup_czestotliwoscDzienna = new DevExpress.XtraEditors.RadioGroup();
            this.dateEdit_DataJedenRaz = new DevExpress.XtraEditors.DateEdit();
            this.timeEdit_GodzinaJedenRaz = new DevExpress.XtraEditors.TimeEdit();
            this.timeEdit_dzienneCoInterwalGodzinaPoczatku = new DevExpress.XtraEditors.TimeEdit();
            this.timeEdit_dzienneCoInterwalGodzinaKonca = new DevExpress.XtraEditors.TimeEdit();
            this.numericUpDown_CoTyleGodzinDziennieCoInterwal = new System.Windows.Forms.NumericUpDown();
            this.checkEdit_Poniedzialek = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_wtorek = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_sroda = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_czwartek = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_piatek = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_sobota = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_niedziela = new DevExpress.XtraEditors.CheckEdit();
            this.numericUpDown_numerDniaWMiesiacu = new System.Windows.Forms.NumericUpDown();
            this.checkEdit_pierwszyTydzien = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_drugiTydzien = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_trzeciTydzien = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_czwartyTydzien = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_ostatniTydzien = new DevExpress.XtraEditors.CheckEdit();
            this.layoutControlGroupHarmonogram = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.groupControl_czestotliwosc = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.groupControl_czestotliwoscDzienna = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.groupControl_uruchomienieJedenRaz = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem24 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem25 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.groupControl_czestotliwoscDziennaCoInterwal = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem26 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem27 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem28 = new DevExpress.XtraLayout.LayoutControlItem();
            this.groupControl_dniTygodnia = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem17 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem18 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem19 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem20 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem21 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem22 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem23 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem6 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.groupControl_tygodnieMiesiaca = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem16 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem15 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.xtraTabPage_typyDokumentow = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.checkEdit_Kupy = new DevExpress.XtraEditors.CheckEdit();
            this.xtraTabControl_TypyDokumentow = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage_dokumentyHandlowe = new DevExpress.XtraTab.XtraTabPage();
            this.userControlTypyDokumentow_DokumentyHandlowe = new UserControlTypyDokumentow();
            this.xtraTabPage_dokumentyFinansowe = new DevExpress.XtraTab.XtraTabPage();
            this.userControlTypyDokumentowDokumentyFinansowe = new UserControlTypyDokumentow();
            this.xtraTabPage_dokumentyMagazynowe = new DevExpress.XtraTab.XtraTabPage();
            this.userControlTypyDokumentowDokumentyMagazynowe = new UserControlTypyDokumentow();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlBottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFill)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl_pozycjiHarmonogramu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlDanePodstawowe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlHarmonogram)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl_TypyDokumentow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_CoTyleGodzinDziennieCoInterwal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_numerDniaWMiesiacu)).BeginInit();
            this.SuspendLayout();
            // ribbon
            this.ribbon.ExpandCollapseItem.Id = 0; this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] { this.ribbon.ExpandCollapseItem});
            this.ribbon.Location = new System.Drawing.Point(0, 0); this.ribbon.MaxItemId = 1; this.ribbon.Name = "ribbon";
            this.ribbon.RibbonStyle = RibbonControlStyle.Office2010; this.ribbon.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Hide; this.ribbon.ShowToolbarCustomizeItem = false;
            this.ribbon.Size = new System.Drawing.Size(640, 27); this.ribbon.StatusBar = this.ribbonStatusBar; this.ribbon.Toolbar.ShowCustomizeItem = false;
            this.ribbon.ToolbarLocation = RibbonQuickAccessToolbarLocation.Hidden;
            // ribbonStatusBar
            this.ribbonStatusBar.Location = new System.Drawing.Point(0, 539); this.ribbonStatusBar.Name = "ribbonStatusBar";
            this.ribbonStatusBar.Ribbon = this.ribbon; this.ribbonStatusBar.Size = new System.Drawing.Size(640, 31);
            // panelControlBottom
            this.panelControlBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlBottom.Controls.Add(this.operationButtonSave); this.panelControlBottom.Controls.Add(this.operationButtonCancel);
            this.panelControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom; this.panelControlBottom.Location = new System.Drawing.Point(0, 473);
            this.panelControlBottom.Name = "panelControlBottom"; this.panelControlBottom.Size = new System.Drawing.Size(640, 66);
            this.panelControlBottom.TabIndex = 1;
            // operationButtonSave
            this.operationButtonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.operationButtonSave.Location = new System.Drawing.Point(464, 6); this.operationButtonSave.Name = "operationButtonSave";
            this.operationButtonSave.Size = new System.Drawing.Size(75, 38); this.operationButtonSave.TabIndex = 1;
            // operationButtonCancel
            this.operationButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.operationButtonCancel.Location = new System.Drawing.Point(545, 6); this.operationButtonCancel.Name = "operationButtonCancel";
            this.operationButtonCancel.Size = new System.Drawing.Size(75, 38); this.operationButtonCancel.TabIndex = 2;
            // panelControlFill
            this.panelControlFill.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlFill.Controls.Add(this.xtraTabControl_pozycjiHarmonogramu); this.panelControlFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControlFill.Location = new System.Drawing.Point(0, 27); this.panelControlFill.Name = "panelControlFill";
            this.panelControlFill.Size = new System.Drawing.Size(640, 446); this.panelControlFill.TabIndex = 0;
            // xtraTabControl_pozycjiHarmonogramu
            this.xtraTabControl_pozycjiHarmonogramu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl_pozycjiHarmonogramu.Location = new System.Drawing.Point(0, 0);
            this.xtraTabControl_pozycjiHarmonogramu.Name = "xtraTabControl_pozycjiHarmonogramu";
            this.xtraTabControl_pozycjiHarmonogramu.SelectedTabPage = this.xtraTabPageDanePodstawowe;
            this.xtraTabControl_pozycjiHarmonogramu.Size = new System.Drawing.Size(640, 446); this.xtraTabControl_pozycjiHarmonogramu.TabIndex = 0;
            this.xtraTabControl_pozycjiHarmonogramu.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { this.xtraTabPageDanePodstawowe, this.xtraTabPage1,
            this.xtraTabPage_typyDokumentow});
            // xtraTabPageDanePodstawowe
            this.xtraTabPageDanePodstawowe.Controls.Add(this.layoutControlDanePodstawowe); this.xtraTabPageDanePodstawowe.Name = "xtraTabPageDanePodstawowe";
            this.xtraTabPageDanePodstawowe.Size = new System.Drawing.Size(634, 418); this.xtraTabPageDanePodstawowe.Text = "Dane podstawowe";
            // layoutControlDanePodstawowe
            this.layoutControlDanePodstawowe.AllowCustomizationMenu = false;
            this.layoutControlDanePodstawowe.Controls.Add(this.textEdit_nazwaKierunkuTransferuDanych);
            this.layoutControlDanePodstawowe.Controls.Add(this.textEdit_nazwaSerwera); this.layoutControlDanePodstawowe.Controls.Add(this.textEdit_bazaDanych);
            this.layoutControlDanePodstawowe.Controls.Add(this.textEdit_nazwaFirmy);
            this.layoutControlDanePodstawowe.Controls.Add(this.firmBranchNumberEditControl);
            this.layoutControlDanePodstawowe.Controls.Add(this.textEdit_nazwaZadania);
            this.layoutControlDanePodstawowe.Controls.Add(this.checkEdit_zadanieAktywne);
            this.layoutControlDanePodstawowe.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlDanePodstawowe.Location = new System.Drawing.Point(0, 0); this.layoutControlDanePodstawowe.Name = "layoutControlDanePodstawowe";
            this.layoutControlDanePodstawowe.Root = this.layoutControlGroupDanePodstawowe;
            this.layoutControlDanePodstawowe.Size = new System.Drawing.Size(634, 418); this.layoutControlDanePodstawowe.TabIndex = 0;
            // textEdit_nazwaKierunkuTransferuDanych
            this.textEdit_nazwaKierunkuTransferuDanych.Location = new System.Drawing.Point(130, 12);
            this.textEdit_nazwaKierunkuTransferuDanych.Name = "textEdit_nazwaKierunkuTransferuDanych";
            this.textEdit_nazwaKierunkuTransferuDanych.Properties.ReadOnly = true;
            this.textEdit_nazwaKierunkuTransferuDanych.Size = new System.Drawing.Size(490, 20); this.textEdit_nazwaKierunkuTransferuDanych.TabIndex = 0;
            // textEdit_nazwaSerwera
            this.textEdit_nazwaSerwera.Location = new System.Drawing.Point(130, 38); this.textEdit_nazwaSerwera.Name = "textEdit_nazwaSerwera";
            this.textEdit_nazwaSerwera.Properties.ReadOnly = true; this.textEdit_nazwaSerwera.Size = new System.Drawing.Size(490, 20);
            this.textEdit_nazwaSerwera.TabIndex = 1;
            // textEdit_bazaDanych
            this.textEdit_bazaDanych.Location = new System.Drawing.Point(130, 64); this.textEdit_bazaDanych.Name = "textEdit_bazaDanych";
            this.textEdit_bazaDanych.Properties.ReadOnly = true; this.textEdit_bazaDanych.Size = new System.Drawing.Size(490, 20);
            this.textEdit_bazaDanych.TabIndex = 2;
            // textEdit_nazwaFirmy
            this.textEdit_nazwaFirmy.Location = new System.Drawing.Point(130, 90); this.textEdit_nazwaFirmy.Name = "textEdit_nazwaFirmy";
            this.textEdit_nazwaFirmy.Properties.ReadOnly = true; this.textEdit_nazwaFirmy.Size = new System.Drawing.Size(490, 20);
            this.textEdit_nazwaFirmy.TabIndex = 3;
            // firmBranchNumberEditControl
            this.firmBranchNumberEditControl.Location = new System.Drawing.Point(130, 116); this.firmBranchNumberEditControl.Name = "firmBranchNumberEditControl";
            this.firmBranchNumberEditControl.Properties.ReadOnly = true; this.firmBranchNumberEditControl.Size = new System.Drawing.Size(490, 20);
            this.firmBranchNumberEditControl.TabIndex = 4;
            // textEdit_nazwaZadania
            this.textEdit_nazwaZadania.Location = new System.Drawing.Point(130, 142); this.textEdit_nazwaZadania.Name = "textEdit_nazwaZadania";
            this.textEdit_nazwaZadania.Properties.MaxLength = 128; this.textEdit_nazwaZadania.Size = new System.Drawing.Size(490, 20);
            this.textEdit_nazwaZadania.TabIndex = 5;
            // checkEdit_zadanieAktywne
            this.checkEdit_zadanieAktywne.Location = new System.Drawing.Point(130, 168); this.checkEdit_zadanieAktywne.Name = "checkEdit_zadanieAktywne";
            this.checkEdit_zadanieAktywne.Properties.Caption = ""; this.checkEdit_zadanieAktywne.Size = new System.Drawing.Size(490, 20);
            this.checkEdit_zadanieAktywne.TabIndex = 6;
            // layoutControlGroupDanePodstawowe
            this.layoutControlGroupDanePodstawowe.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { this.layoutControlItem29, this.layoutControlItem1,
            this.layoutControlItem2, this.layoutControlItem3, this.firmBranchNumberLayoutItem, this.layoutControlItem4, this.layoutControlItem5,
            this.emptySpaceItem1}); this.layoutControlGroupDanePodstawowe.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupDanePodstawowe.Name = "layoutControlGroupDanePodstawowe";
            this.layoutControlGroupDanePodstawowe.Size = new System.Drawing.Size(634, 418); this.layoutControlGroupDanePodstawowe.Text = "Pozycja harmonogramu";
            this.layoutControlGroupDanePodstawowe.TextVisible = false;
            // layoutControlItem29
            this.layoutControlItem29.Control = this.textEdit_nazwaKierunkuTransferuDanych; this.layoutControlItem29.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem29.Name = "layoutControlItem29"; this.layoutControlItem29.Size = new System.Drawing.Size(614, 26);
            this.layoutControlItem29.Text = "Kierunek transferu"; this.layoutControlItem29.TextSize = new System.Drawing.Size(115, 13);
            // layoutControlItem1
            this.layoutControlItem1.Control = this.textEdit_nazwaSerwera; this.layoutControlItem1.Location = new System.Drawing.Point(0, 26);
            this.layoutControlItem1.Name = "layoutControlItem1"; this.layoutControlItem1.Size = new System.Drawing.Size(614, 26);
            this.layoutControlItem1.Text = "Serwer"; this.layoutControlItem1.TextSize = new System.Drawing.Size(115, 13);
            // layoutControlItem2
            this.layoutControlItem2.Control = this.textEdit_bazaDanych; this.layoutControlItem2.Location = new System.Drawing.Point(0, 52);
            this.layoutControlItem2.Name = "layoutControlItem2"; this.layoutControlItem2.Size = new System.Drawing.Size(614, 26);
            this.layoutControlItem2.Text = "Baza danych"; this.layoutControlItem2.TextSize = new System.Drawing.Size(115, 13);
            // layoutControlItem3
            this.layoutControlItem3.Control = this.textEdit_nazwaFirmy; this.layoutControlItem3.Location = new System.Drawing.Point(0, 78);
            this.layoutControlItem3.Name = "layoutControlItem3"; this.layoutControlItem3.Size = new System.Drawing.Size(614, 26);
            this.layoutControlItem3.Text = "Firma"; this.layoutControlItem3.TextSize = new System.Drawing.Size(115, 13);
            // firmBranchNumberLayoutItem
            this.firmBranchNumberLayoutItem.Control = this.firmBranchNumberEditControl;
            this.firmBranchNumberLayoutItem.Location = new System.Drawing.Point(0, 104); this.firmBranchNumberLayoutItem.Name = "firmBranchNumberLayoutItem";
            this.firmBranchNumberLayoutItem.Size = new System.Drawing.Size(614, 26); this.firmBranchNumberLayoutItem.Text = "Numer oddziału";
            this.firmBranchNumberLayoutItem.TextSize = new System.Drawing.Size(115, 13);
            // layoutControlItem4
            this.layoutControlItem4.Control = this.textEdit_nazwaZadania; this.layoutControlItem4.Location = new System.Drawing.Point(0, 130);
            this.layoutControlItem4.Name = "layoutControlItem4"; this.layoutControlItem4.Size = new System.Drawing.Size(614, 26);
            this.layoutControlItem4.Text = "Nazwa zadania"; this.layoutControlItem4.TextSize = new System.Drawing.Size(115, 13);
            // layoutControlItem5
            this.layoutControlItem5.Control = this.checkEdit_zadanieAktywne; this.layoutControlItem5.Location = new System.Drawing.Point(0, 156);
            this.layoutControlItem5.Name = "layoutControlItem5"; this.layoutControlItem5.Size = new System.Drawing.Size(614, 26);
            this.layoutControlItem5.Text = "Zadanie aktywne"; this.layoutControlItem5.TextSize = new System.Drawing.Size(115, 13);
            // emptySpaceItem1
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 182); this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(614, 216);
            // xtraTabPage1
            this.xtraTabPage1.Controls.Add(this.layoutControlHarmonogram); this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(634, 418); this.xtraTabPage1.Text = "Harmonogram";
            // layoutControlHarmonogram
            this.layoutControlHarmonogram.AllowCustomizationMenu = false; this.layoutControlHarmonogram.Controls.Add(this.radioGroup_rodzajHarmonogramu);
            this.layoutControlHarmonogram.Controls.Add(this.dateEdit_okresAktywnosciPoczatek);
            this.layoutControlHarmonogram.Controls.Add(this.dateEdit_okresAktywnosciKoniec);
            this.layoutControlHarmonogram.Controls.Add(this.radioGroup_Czestotliwosc);
            this.layoutControlHarmonogram.Controls.Add(this.radioGroup_czestotliwoscDzienna);
            this.layoutControlHarmonogram.Controls.Add(this.dateEdit_DataJedenRaz); this.layoutControlHarmonogram.Controls.Add(this.timeEdit_GodzinaJedenRaz);
            this.layoutControlHarmonogram.Controls.Add(this.timeEdit_dzienneCoInterwalGodzinaPoczatku);
            this.layoutControlHarmonogram.Controls.Add(this.timeEdit_dzienneCoInterwalGodzinaKonca);
            this.layoutControlHarmonogram.Controls.Add(this.numericUpDown_CoTyleGodzinDziennieCoInterwal);
            this.layoutControlHarmonogram.Controls.Add(this.checkEdit_Poniedzialek); this.layoutControlHarmonogram.Controls.Add(this.checkEdit_wtorek);
            this.layoutControlHarmonogram.Controls.Add(this.checkEdit_sroda); this.layoutControlHarmonogram.Controls.Add(this.checkEdit_czwartek);
            this.layoutControlHarmonogram.Controls.Add(this.checkEdit_piatek); this.layoutControlHarmonogram.Controls.Add(this.checkEdit_sobota);
            this.layoutControlHarmonogram.Controls.Add(this.checkEdit_niedziela);
            this.layoutControlHarmonogram.Controls.Add(this.numericUpDown_numerDniaWMiesiacu);
            this.layoutControlHarmonogram.Controls.Add(this.checkEdit_pierwszyTydzien); this.layoutControlHarmonogram.Controls.Add(this.checkEdit_drugiTydzien);
            this.layoutControlHarmonogram.Controls.Add(this.checkEdit_trzeciTydzien); this.layoutControlHarmonogram.Controls.Add(this.checkEdit_czwartyTydzien);
            this.layoutControlHarmonogram.Controls.Add(this.checkEdit_ostatniTydzien); this.layoutControlHarmonogram.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlHarmonogram.Location = new System.Drawing.Point(0, 0); this.layoutControlHarmonogram.Name = "layoutControlHarmonogram";
            this.layoutControlHarmonogram.Root = this.layoutControlGroupHarmonogram; this.layoutControlHarmonogram.Size = new System.Drawing.Size(634, 418);
            this.layoutControlHarmonogram.TabIndex = 0;
            // radioGroup_rodzajHarmonogramu
            this.radioGroup_rodzajHarmonogramu.EditValue = 0; this.radioGroup_rodzajHarmonogramu.Location = new System.Drawing.Point(150, 10);
            this.radioGroup_rodzajHarmonogramu.Name = "radioGroup_rodzajHarmonogramu";
            this.radioGroup_rodzajHarmonogramu.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Jednorazowo"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Cyklicznie")});
            this.radioGroup_rodzajHarmonogramu.Size = new System.Drawing.Size(300, 24);
            this.radioGroup_rodzajHarmonogramu.TabIndex = 0;
            // dateEdit_okresAktywnosciPoczatek
            this.dateEdit_okresAktywnosciPoczatek.Location = new System.Drawing.Point(150, 44);
            this.dateEdit_okresAktywnosciPoczatek.Name = "dateEdit_okresAktywnosciPoczatek";
            this.dateEdit_okresAktywnosciPoczatek.Size = new System.Drawing.Size(130, 20); this.dateEdit_okresAktywnosciPoczatek.TabIndex = 1;
            // dateEdit_okresAktywnosciKoniec
            this.dateEdit_okresAktywnosciKoniec.Location = new System.Drawing.Point(400, 44);
            this.dateEdit_okresAktywnosciKoniec.Name = "dateEdit_okresAktywnosciKoniec";
            this.dateEdit_okresAktywnosciKoniec.Size = new System.Drawing.Size(130, 20); this.dateEdit_okresAktywnosciKoniec.TabIndex = 2;
            // radioGroup_Czestotliwosc
            this.radioGroup_Czestotliwosc.Location = new System.Drawing.Point(150, 78); this.radioGroup_Czestotliwosc.Name = "radioGroup_Czestotliwosc";
            this.radioGroup_Czestotliwosc.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Codziennie"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Co tydzień"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "Co miesiąc")});
            this.radioGroup_Czestotliwosc.Size = new System.Drawing.Size(330, 24);
            this.radioGroup_Czestotliwosc.TabIndex = 3;
            // radioGroup_czestotliwoscDzienna
            this.radioGroup_czestotliwoscDzienna.Location = new System.Drawing.Point(150, 112);
            this.radioGroup_czestotliwoscDzienna.Name = "radioGroup_czestotliwoscDzienna";
            this.radioGroup_czestotliwoscDzienna.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Raz dziennie"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Co kilka godzin")});
            this.radioGroup_czestotliwoscDzienna.Size = new System.Drawing.Size(330, 24);
            this.radioGroup_czestotliwoscDzienna.TabIndex = 4;
            // dateEdit_DataJedenRaz
            this.dateEdit_DataJedenRaz.Location = new System.Drawing.Point(150, 146); this.dateEdit_DataJedenRaz.Name = "dateEdit_DataJedenRaz";
            this.dateEdit_DataJedenRaz.Size = new System.Drawing.Size(130, 20); this.dateEdit_DataJedenRaz.TabIndex = 5;
            // timeEdit_GodzinaJedenRaz
            this.timeEdit_GodzinaJedenRaz.Location = new System.Drawing.Point(400, 146); this.timeEdit_GodzinaJedenRaz.Name = "timeEdit_GodzinaJedenRaz";
            this.timeEdit_GodzinaJedenRaz.Properties.Mask.EditMask = "HH:mm"; this.timeEdit_GodzinaJedenRaz.Size = new System.Drawing.Size(90, 20);
            this.timeEdit_GodzinaJedenRaz.TabIndex = 6;
            // timeEdit_dzienneCoInterwalGodzinaPoczatku
            this.timeEdit_dzienneCoInterwalGodzinaPoczatku.Location = new System.Drawing.Point(150, 176);
            this.timeEdit_dzienneCoInterwalGodzinaPoczatku.Name = "timeEdit_dzienneCoInterwalGodzinaPoczatku";
            this.timeEdit_dzienneCoInterwalGodzinaPoczatku.Properties.Mask.EditMask = "HH:mm";
            this.timeEdit_dzienneCoInterwalGodzinaPoczatku.Size = new System.Drawing.Size(90, 20); this.timeEdit_dzienneCoInterwalGodzinaPoczatku.TabIndex = 7;
            // timeEdit_dzienneCoInterwalGodzinaKonca
            this.timeEdit_dzienneCoInterwalGodzinaKonca.Location = new System.Drawing.Point(300, 176);
            this.timeEdit_dzienneCoInterwalGodzinaKonca.Name = "timeEdit_dzienneCoInterwalGodzinaKonca";
            this.timeEdit_dzienneCoInterwalGodzinaKonca.Properties.Mask.EditMask = "HH:mm";
            this.timeEdit_dzienneCoInterwalGodzinaKonca.Size = new System.Drawing.Size(90, 20); this.timeEdit_dzienneCoInterwalGodzinaKonca.TabIndex = 8;
            // numericUpDown_CoTyleGodzinDziennieCoInterwal
            this.numericUpDown_CoTyleGodzinDziennieCoInterwal.Location = new System.Drawing.Point(470, 176);
            this.numericUpDown_CoTyleGodzinDziennieCoInterwal.Name = "numericUpDown_CoTyleGodzinDziennieCoInterwal";
            this.numericUpDown_CoTyleGodzinDziennieCoInterwal.Maximum = new decimal(new int[] { 23, 0, 0, 0 });
            this.numericUpDown_CoTyleGodzinDziennieCoInterwal.Size = new System.Drawing.Size(60, 20);
            this.numericUpDown_CoTyleGodzinDziennieCoInterwal.TabIndex = 9;
            // checkEdit_Poniedzialek
            this.checkEdit_Poniedzialek.Location = new System.Drawing.Point(150, 210); this.checkEdit_Poniedzialek.Name = "checkEdit_Poniedzialek";
            this.checkEdit_Poniedzialek.Properties.Caption = "Pn"; this.checkEdit_Poniedzialek.Size = new System.Drawing.Size(60, 19);
            this.checkEdit_Poniedzialek.TabIndex = 10;
            // checkEdit_wtorek
            this.checkEdit_wtorek.Location = new System.Drawing.Point(212, 210); this.checkEdit_wtorek.Name = "checkEdit_wtorek";
            this.checkEdit_wtorek.Properties.Caption = "Wt"; this.checkEdit_wtorek.Size = new System.Drawing.Size(60, 19); this.checkEdit_wtorek.TabIndex = 11;
            // checkEdit_sroda
            this.checkEdit_sroda.Location = new System.Drawing.Point(274, 210); this.checkEdit_sroda.Name = "checkEdit_sroda";
            this.checkEdit_sroda.Properties.Caption = "Śr"; this.checkEdit_sroda.Size = new System.Drawing.Size(60, 19); this.checkEdit_sroda.TabIndex = 12;
            // checkEdit_czwartek
            this.checkEdit_czwartek.Location = new System.Drawing.Point(336, 210); this.checkEdit_czwartek.Name = "checkEdit_czwartek";
            this.checkEdit_czwartek.Properties.Caption = "Cz"; this.checkEdit_czwartek.Size = new System.Drawing.Size(60, 19);
            this.checkEdit_czwartek.TabIndex = 13;
            // checkEdit_piatek
            this.checkEdit_piatek.Location = new System.Drawing.Point(398, 210); this.checkEdit_piatek.Name = "checkEdit_piatek";
            this.checkEdit_piatek.Properties.Caption = "Pt"; this.checkEdit_piatek.Size = new System.Drawing.Size(60, 19); this.checkEdit_piatek.TabIndex = 14;
            // checkEdit_sobota
            this.checkEdit_sobota.Location = new System.Drawing.Point(460, 210); this.checkEdit_sobota.Name = "checkEdit_sobota";
            this.checkEdit_sobota.Properties.Caption = "So"; this.checkEdit_sobota.Size = new System.Drawing.Size(60, 19); this.checkEdit_sobota.TabIndex = 15;
            // checkEdit_niedziela
            this.checkEdit_niedziela.Location = new System.Drawing.Point(522, 210); this.checkEdit_niedziela.Name = "checkEdit_niedziela";
            this.checkEdit_niedziela.Properties.Caption = "Nd"; this.checkEdit_niedziela.Size = new System.Drawing.Size(60, 19);
            this.checkEdit_niedziela.TabIndex = 16;
            // numericUpDown_numerDniaWMiesiacu
            this.numericUpDown_numerDniaWMiesiacu.Location = new System.Drawing.Point(150, 244);
            this.numericUpDown_numerDniaWMiesiacu.Name = "numericUpDown_numerDniaWMiesiacu";
            this.numericUpDown_numerDniaWMiesiacu.Maximum = new decimal(new int[] { 31, 0, 0, 0 });
            this.numericUpDown_numerDniaWMiesiacu.Size = new System.Drawing.Size(60, 20); this.numericUpDown_numerDniaWMiesiacu.TabIndex = 17;
            // checkEdit_pierwszyTydzien
            this.checkEdit_pierwszyTydzien.Location = new System.Drawing.Point(150, 274); this.checkEdit_pierwszyTydzien.Name = "checkEdit_pierwszyTydzien";
            this.checkEdit_pierwszyTydzien.Properties.Caption = "Pierwszy"; this.checkEdit_pierwszyTydzien.Size = new System.Drawing.Size(78, 19);
            this.checkEdit_pierwszyTydzien.TabIndex = 18;
            // checkEdit_drugiTydzien
            this.checkEdit_drugiTydzien.Location = new System.Drawing.Point(230, 274); this.checkEdit_drugiTydzien.Name = "checkEdit_drugiTydzien";
            this.checkEdit_drugiTydzien.Properties.Caption = "Drugi"; this.checkEdit_drugiTydzien.Size = new System.Drawing.Size(78, 19);
            this.checkEdit_drugiTydzien.TabIndex = 19;
            // checkEdit_trzeciTydzien
            this.checkEdit_trzeciTydzien.Location = new System.Drawing.Point(310, 274); this.checkEdit_trzeciTydzien.Name = "checkEdit_trzeciTydzien";
            this.checkEdit_trzeciTydzien.Properties.Caption = "Trzeci"; this.checkEdit_trzeciTydzien.Size = new System.Drawing.Size(78, 19);
            this.checkEdit_trzeciTydzien.TabIndex = 20;
            // checkEdit_czwartyTydzien
            this.checkEdit_czwartyTydzien.Location = new System.Drawing.Point(390, 274); this.checkEdit_czwartyTydzien.Name = "checkEdit_czwartyTydzien";
            this.checkEdit_czwartyTydzien.Properties.Caption = "Czwarty"; this.checkEdit_czwartyTydzien.Size = new System.Drawing.Size(78, 19);
            this.checkEdit_czwartyTydzien.TabIndex = 21;
            // checkEdit_ostatniTydzien
            this.checkEdit_ostatniTydzien.Location = new System.Drawing.Point(470, 274); this.checkEdit_ostatniTydzien.Name = "checkEdit_ostatniTydzien";
            this.checkEdit_ostatniTydzien.Properties.Caption = "Ostatni"; this.checkEdit_ostatniTydzien.Size = new System.Drawing.Size(78, 19);
            this.checkEdit_ostatniTydzien.TabIndex = 22;
            // layoutControlGroupHarmonogram
            this.layoutControlGroupHarmonogram.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { this.layoutControlItem6, this.layoutControlGroup1,
            this.groupControl_czestotliwosc, this.groupControl_czestotliwoscDzienna, this.groupControl_uruchomienieJedenRaz,
            this.groupControl_czestotliwoscDziennaCoInterwal, this.groupControl_dniTygodnia, this.groupControl_tygodnieMiesiaca, this.emptySpaceItem2});
            this.layoutControlGroupHarmonogram.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupHarmonogram.Name = "layoutControlGroupHarmonogram";
            this.layoutControlGroupHarmonogram.Size = new System.Drawing.Size(634, 418); this.layoutControlGroupHarmonogram.Text = "Harmonogram";
            this.layoutControlGroupHarmonogram.TextVisible = false;
            // layoutControlItem6
            this.layoutControlItem6.Control = this.radioGroup_rodzajHarmonogramu; this.layoutControlItem6.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem6.Name = "layoutControlItem6"; this.layoutControlItem6.Size = new System.Drawing.Size(614, 34);
            this.layoutControlItem6.Text = "Rodzaj harmonogramu"; this.layoutControlItem6.TextSize = new System.Drawing.Size(115, 13);
            // layoutControlGroup1
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { this.layoutControlItem7, this.layoutControlItem8});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 34); this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(614, 34); this.layoutControlGroup1.Text = "Okres aktywności";
            this.layoutControlGroup1.TextVisible = false;
            // layoutControlItem7
            this.layoutControlItem7.Control = this.dateEdit_okresAktywnosciPoczatek; this.layoutControlItem7.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem7.Name = "layoutControlItem7"; this.layoutControlItem7.Size = new System.Drawing.Size(300, 30);
            this.layoutControlItem7.Text = "Okres aktywności od"; this.layoutControlItem7.TextSize = new System.Drawing.Size(115, 13);
            // layoutControlItem8
            this.layoutControlItem8.Control = this.dateEdit_okresAktywnosciKoniec; this.layoutControlItem8.Location = new System.Drawing.Point(300, 0);
            this.layoutControlItem8.Name = "layoutControlItem8"; this.layoutControlItem8.Size = new System.Drawing.Size(300, 30);
            this.layoutControlItem8.Text = "do"; this.layoutControlItem8.TextSize = new System.Drawing.Size(115, 13);
            // groupControl_czestotliwosc
            this.groupControl_czestotliwosc.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { this.layoutControlItem9});
            this.groupControl_czestotliwosc.Location = new System.Drawing.Point(0, 68); this.groupControl_czestotliwosc.Name = "groupControl_czestotliwosc";
            this.groupControl_czestotliwosc.Size = new System.Drawing.Size(614, 34); this.groupControl_czestotliwosc.Text = "Częstotliwość";
            this.groupControl_czestotliwosc.TextVisible = false;
            // layoutControlItem9
            this.layoutControlItem9.Control = this.radioGroup_Czestotliwosc; this.layoutControlItem9.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem9.Name = "layoutControlItem9"; this.layoutControlItem9.Size = new System.Drawing.Size(600, 30);
            this.layoutControlItem9.Text = "Częstotliwość"; this.layoutControlItem9.TextSize = new System.Drawing.Size(115, 13);
            // groupControl_czestotliwoscDzienna
            this.groupControl_czestotliwoscDzienna.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { this.layoutControlItem10});
            this.groupControl_czestotliwoscDzienna.Location = new System.Drawing.Point(0, 102);
            this.groupControl_czestotliwoscDzienna.Name = "groupControl_czestotliwoscDzienna";
            this.groupControl_czestotliwoscDzienna.Size = new System.Drawing.Size(614, 34); this.groupControl_czestotliwoscDzienna.Text = "Częstotliwość dzienna";
            this.groupControl_czestotliwoscDzienna.TextVisible = false;
            // layoutControlItem10
            this.layoutControlItem10.Control = this.radioGroup_czestotliwoscDzienna; this.layoutControlItem10.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem10.Name = "layoutControlItem10"; this.layoutControlItem10.Size = new System.Drawing.Size(600, 30);
            this.layoutControlItem10.Text = "Wykonuj"; this.layoutControlItem10.TextSize = new System.Drawing.Size(115, 13);
            // groupControl_uruchomienieJedenRaz
            this.groupControl_uruchomienieJedenRaz.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { this.layoutControlItem24, this.layoutControlItem25,
            this.emptySpaceItem4}); this.groupControl_uruchomienieJedenRaz.Location = new System.Drawing.Point(0, 136);
            this.groupControl_uruchomienieJedenRaz.Name = "groupControl_uruchomienieJedenRaz";
            this.groupControl_uruchomienieJedenRaz.Size = new System.Drawing.Size(614, 30); this.groupControl_uruchomienieJedenRaz.Text = "Uruchomienie";
            this.groupControl_uruchomienieJedenRaz.TextVisible = false;
            // layoutControlItem24
            this.layoutControlItem24.Control = this.dateEdit_DataJedenRaz; this.layoutControlItem24.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem24.Name = "layoutControlItem24"; this.layoutControlItem24.Size = new System.Drawing.Size(300, 26);
            this.layoutControlItem24.Text = "Data uruchomienia"; this.layoutControlItem24.TextSize = new System.Drawing.Size(115, 13);
            // layoutControlItem25
            this.layoutControlItem25.Control = this.timeEdit_GodzinaJedenRaz; this.layoutControlItem25.Location = new System.Drawing.Point(300, 0);
            this.layoutControlItem25.Name = "layoutControlItem25"; this.layoutControlItem25.Size = new System.Drawing.Size(200, 26);
            this.layoutControlItem25.Text = "Godzina"; this.layoutControlItem25.TextSize = new System.Drawing.Size(115, 13);
            // emptySpaceItem4
            this.emptySpaceItem4.Location = new System.Drawing.Point(500, 0); this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(100, 26);
            // groupControl_czestotliwoscDziennaCoInterwal
            this.groupControl_czestotliwoscDziennaCoInterwal.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { this.layoutControlItem26,
            this.layoutControlItem27, this.layoutControlItem28}); this.groupControl_czestotliwoscDziennaCoInterwal.Location = new System.Drawing.Point(0, 166);
            this.groupControl_czestotliwoscDziennaCoInterwal.Name = "groupControl_czestotliwoscDziennaCoInterwal";
            this.groupControl_czestotliwoscDziennaCoInterwal.Size = new System.Drawing.Size(614, 34);
            this.groupControl_czestotliwoscDziennaCoInterwal.Text = "Co kilka godzin"; this.groupControl_czestotliwoscDziennaCoInterwal.TextVisible = false;
            // layoutControlItem26
            this.layoutControlItem26.Control = this.timeEdit_dzienneCoInterwalGodzinaPoczatku; this.layoutControlItem26.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem26.Name = "layoutControlItem26"; this.layoutControlItem26.Size = new System.Drawing.Size(250, 30);
            this.layoutControlItem26.Text = "Od godziny"; this.layoutControlItem26.TextSize = new System.Drawing.Size(115, 13);
            // layoutControlItem27
            this.layoutControlItem27.Control = this.timeEdit_dzienneCoInterwalGodzinaKonca; this.layoutControlItem27.Location = new System.Drawing.Point(250, 0);
            this.layoutControlItem27.Name = "layoutControlItem27"; this.layoutControlItem27.Size = new System.Drawing.Size(150, 30);
            this.layoutControlItem27.Text = "do"; this.layoutControlItem27.TextSize = new System.Drawing.Size(115, 13);
            // layoutControlItem28
            this.layoutControlItem28.Control = this.numericUpDown_CoTyleGodzinDziennieCoInterwal;
            this.layoutControlItem28.Location = new System.Drawing.Point(400, 0); this.layoutControlItem28.Name = "layoutControlItem28";
            this.layoutControlItem28.Size = new System.Drawing.Size(200, 30); this.layoutControlItem28.Text = "co godzin";
            this.layoutControlItem28.TextSize = new System.Drawing.Size(115, 13);
            // groupControl_dniTygodnia
            this.groupControl_dniTygodnia.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { this.layoutControlItem17, this.layoutControlItem18,
            this.layoutControlItem19, this.layoutControlItem20, this.layoutControlItem21, this.layoutControlItem22, this.layoutControlItem23,
            this.emptySpaceItem5, this.emptySpaceItem6}); this.groupControl_dniTygodnia.Location = new System.Drawing.Point(0, 200);
            this.groupControl_dniTygodnia.Name = "groupControl_dniTygodnia"; this.groupControl_dniTygodnia.Size = new System.Drawing.Size(614, 34);
            this.groupControl_dniTygodnia.Text = "Dni tygodnia"; this.groupControl_dniTygodnia.TextVisible = false;
            // layoutControlItem17
            this.layoutControlItem17.Control = this.checkEdit_Poniedzialek; this.layoutControlItem17.Location = new System.Drawing.Point(140, 0);
            this.layoutControlItem17.Name = "layoutControlItem17"; this.layoutControlItem17.Size = new System.Drawing.Size(62, 30);
            this.layoutControlItem17.Text = "Dni tygodnia"; this.layoutControlItem17.TextSize = new System.Drawing.Size(115, 13);
            // layoutControlItem18
            this.layoutControlItem18.Control = this.checkEdit_wtorek; this.layoutControlItem18.Location = new System.Drawing.Point(202, 0);
            this.layoutControlItem18.Name = "layoutControlItem18"; this.layoutControlItem18.Size = new System.Drawing.Size(62, 30);
            this.layoutControlItem18.Text = "Wt"; this.layoutControlItem18.TextSize = new System.Drawing.Size(115, 13);
            this.layoutControlItem18.TextVisible = false;
            // layoutControlItem19
            this.layoutControlItem19.Control = this.checkEdit_sroda; this.layoutControlItem19.Location = new System.Drawing.Point(264, 0);
            this.layoutControlItem19.Name = "layoutControlItem19"; this.layoutControlItem19.Size = new System.Drawing.Size(62, 30);
            this.layoutControlItem19.Text = "Śr"; this.layoutControlItem19.TextSize = new System.Drawing.Size(115, 13);
            this.layoutControlItem19.TextVisible = false;
            // layoutControlItem20
            this.layoutControlItem20.Control = this.checkEdit_czwartek; this.layoutControlItem20.Location = new System.Drawing.Point(326, 0);
            this.layoutControlItem20.Name = "layoutControlItem20"; this.layoutControlItem20.Size = new System.Drawing.Size(62, 30);
            this.layoutControlItem20.Text = "Cz"; this.layoutControlItem20.TextSize = new System.Drawing.Size(115, 13);
            this.layoutControlItem20.TextVisible = false;
            // layoutControlItem21
            this.layoutControlItem21.Control = this.checkEdit_piatek; this.layoutControlItem21.Location = new System.Drawing.Point(388, 0);
            this.layoutControlItem21.Name = "layoutControlItem21"; this.layoutControlItem21.Size = new System.Drawing.Size(62, 30);
            this.layoutControlItem21.Text = "Pt"; this.layoutControlItem21.TextSize = new System.Drawing.Size(115, 13);
            this.layoutControlItem21.TextVisible = false;
            // layoutControlItem22
            this.layoutControlItem22.Control = this.checkEdit_sobota; this.layoutControlItem22.Location = new System.Drawing.Point(450, 0);
            this.layoutControlItem22.Name = "layoutControlItem22"; this.layoutControlItem22.Size = new System.Drawing.Size(62, 30);
            this.layoutControlItem22.Text = "So"; this.layoutControlItem22.TextSize = new System.Drawing.Size(115, 13);
            this.layoutControlItem22.TextVisible = false;
            // layoutControlItem23
            this.layoutControlItem23.Control = this.checkEdit_niedziela; this.layoutControlItem23.Location = new System.Drawing.Point(512, 0);
            this.layoutControlItem23.Name = "layoutControlItem23"; this.layoutControlItem23.Size = new System.Drawing.Size(62, 30);
            this.layoutControlItem23.Text = "Nd"; this.layoutControlItem23.TextSize = new System.Drawing.Size(115, 13);
            this.layoutControlItem23.TextVisible = false;
            // emptySpaceItem5
            this.emptySpaceItem5.Location = new System.Drawing.Point(0, 0); this.emptySpaceItem5.Name = "emptySpaceItem5";
            this.emptySpaceItem5.Size = new System.Drawing.Size(140, 30);
            // emptySpaceItem6
            this.emptySpaceItem6.Location = new System.Drawing.Point(574, 0); this.emptySpaceItem6.Name = "emptySpaceItem6";
            this.emptySpaceItem6.Size = new System.Drawing.Size(40, 30);
            // groupControl_tygodnieMiesiaca
            this.groupControl_tygodnieMiesiaca.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { this.layoutControlItem16, this.layoutControlItem11,
            this.layoutControlItem12, this.layoutControlItem13, this.layoutControlItem14, this.layoutControlItem15, this.emptySpaceItem3});
            this.groupControl_tygodnieMiesiaca.Location = new System.Drawing.Point(0, 234);
            this.groupControl_tygodnieMiesiaca.Name = "groupControl_tygodnieMiesiaca"; this.groupControl_tygodnieMiesiaca.Size = new System.Drawing.Size(614, 64);
            this.groupControl_tygodnieMiesiaca.Text = "Tygodnie miesiąca"; this.groupControl_tygodnieMiesiaca.TextVisible = false;
            // layoutControlItem16
            this.layoutControlItem16.Control = this.numericUpDown_numerDniaWMiesiacu; this.layoutControlItem16.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem16.Name = "layoutControlItem16"; this.layoutControlItem16.Size = new System.Drawing.Size(614, 30);
            this.layoutControlItem16.Text = "Dzień miesiąca"; this.layoutControlItem16.TextSize = new System.Drawing.Size(115, 13);
            // layoutControlItem11
            this.layoutControlItem11.Control = this.checkEdit_pierwszyTydzien; this.layoutControlItem11.Location = new System.Drawing.Point(140, 30);
            this.layoutControlItem11.Name = "layoutControlItem11"; this.layoutControlItem11.Size = new System.Drawing.Size(80, 30);
            this.layoutControlItem11.Text = "Tydzień miesiąca"; this.layoutControlItem11.TextSize = new System.Drawing.Size(115, 13);
            // layoutControlItem12
            this.layoutControlItem12.Control = this.checkEdit_drugiTydzien; this.layoutControlItem12.Location = new System.Drawing.Point(220, 30);
            this.layoutControlItem12.Name = "layoutControlItem12"; this.layoutControlItem12.Size = new System.Drawing.Size(80, 30);
            this.layoutControlItem12.Text = "Drugi"; this.layoutControlItem12.TextSize = new System.Drawing.Size(115, 13);
            this.layoutControlItem12.TextVisible = false;
            // layoutControlItem13
            this.layoutControlItem13.Control = this.checkEdit_trzeciTydzien; this.layoutControlItem13.Location = new System.Drawing.Point(300, 30);
            this.layoutControlItem13.Name = "layoutControlItem13"; this.layoutControlItem13.Size = new System.Drawing.Size(80, 30);
            this.layoutControlItem13.Text = "Trzeci"; this.layoutControlItem13.TextSize = new System.Drawing.Size(115, 13);
            this.layoutControlItem13.TextVisible = false;
            // layoutControlItem14
            this.layoutControlItem14.Control = this.checkEdit_czwartyTydzien; this.layoutControlItem14.Location = new System.Drawing.Point(380, 30);
            this.layoutControlItem14.Name = "layoutControlItem14"; this.layoutControlItem14.Size = new System.Drawing.Size(80, 30);
            this.layoutControlItem14.Text = "Czwarty"; this.layoutControlItem14.TextSize = new System.Drawing.Size(115, 13);
            this.layoutControlItem14.TextVisible = false;
            // layoutControlItem15
            this.layoutControlItem15.Control = this.checkEdit_ostatniTydzien; this.layoutControlItem15.Location = new System.Drawing.Point(460, 30);
            this.layoutControlItem15.Name = "layoutControlItem15"; this.layoutControlItem15.Size = new System.Drawing.Size(80, 30);
            this.layoutControlItem15.Text = "Ostatni"; this.layoutControlItem15.TextSize = new System.Drawing.Size(115, 13);
            this.layoutControlItem15.TextVisible = false;
            // emptySpaceItem3
            this.emptySpaceItem3.Location = new System.Drawing.Point(540, 30); this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(74, 30);
            // emptySpaceItem2
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 298); this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(614, 100);
            // xtraTabPage_typyDokumentow
            this.xtraTabPage_typyDokumentow.Controls.Add(this.xtraTabControl_TypyDokumentow); this.xtraTabPage_typyDokumentow.Controls.Add(this.panelControl3);
            this.xtraTabPage_typyDokumentow.Name = "xtraTabPage_typyDokumentow"; this.xtraTabPage_typyDokumentow.Size = new System.Drawing.Size(634, 418);
            this.xtraTabPage_typyDokumentow.Text = "Typy dokumentów";
            // panelControl3
            this.panelControl3.Controls.Add(this.checkEdit_Kupy); this.panelControl3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl3.Location = new System.Drawing.Point(0, 0); this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(634, 32); this.panelControl3.TabIndex = 0;
            // checkEdit_Kupy
            this.checkEdit_Kupy.Location = new System.Drawing.Point(8, 7); this.checkEdit_Kupy.Name = "checkEdit_Kupy";
            this.checkEdit_Kupy.Properties.Caption = "Transferuj rejestr zakupów (KUP)"; this.checkEdit_Kupy.Size = new System.Drawing.Size(300, 19);
            this.checkEdit_Kupy.TabIndex = 0;
            // xtraTabControl_TypyDokumentow
            this.xtraTabControl_TypyDokumentow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl_TypyDokumentow.Location = new System.Drawing.Point(0, 32);
            this.xtraTabControl_TypyDokumentow.Name = "xtraTabControl_TypyDokumentow";
            this.xtraTabControl_TypyDokumentow.SelectedTabPage = this.xtraTabPage_dokumentyHandlowe;
            this.xtraTabControl_TypyDokumentow.Size = new System.Drawing.Size(634, 386); this.xtraTabControl_TypyDokumentow.TabIndex = 1;
            this.xtraTabControl_TypyDokumentow.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { this.xtraTabPage_dokumentyHandlowe,
            this.xtraTabPage_dokumentyFinansowe, this.xtraTabPage_dokumentyMagazynowe});
            // xtraTabPage_dokumentyHandlowe
            this.xtraTabPage_dokumentyHandlowe.Controls.Add(this.userControlTypyDokumentow_DokumentyHandlowe);
            this.xtraTabPage_dokumentyHandlowe.Name = "xtraTabPage_dokumentyHandlowe";
            this.xtraTabPage_dokumentyHandlowe.Size = new System.Drawing.Size(628, 358); this.xtraTabPage_dokumentyHandlowe.Text = "Dokumenty handlowe";
            // userControlTypyDokumentow_DokumentyHandlowe
            this.userControlTypyDokumentow_DokumentyHandlowe.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userControlTypyDokumentow_DokumentyHandlowe.Location = new System.Drawing.Point(0, 0);
            this.userControlTypyDokumentow_DokumentyHandlowe.Name = "userControlTypyDokumentow_DokumentyHandlowe";
            this.userControlTypyDokumentow_DokumentyHandlowe.Size = new System.Drawing.Size(628, 358);
            this.userControlTypyDokumentow_DokumentyHandlowe.TabIndex = 0;
            // xtraTabPage_dokumentyFinansowe
            this.xtraTabPage_dokumentyFinansowe.Controls.Add(this.userControlTypyDokumentowDokumentyFinansowe);
            this.xtraTabPage_dokumentyFinansowe.Name = "xtraTabPage_dokumentyFinansowe";
            this.xtraTabPage_dokumentyFinansowe.Size = new System.Drawing.Size(628, 358); this.xtraTabPage_dokumentyFinansowe.Text = "Dokumenty finansowe";
            // userControlTypyDokumentowDokumentyFinansowe
            this.userControlTypyDokumentowDokumentyFinansowe.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userControlTypyDokumentowDokumentyFinansowe.Location = new System.Drawing.Point(0, 0);
            this.userControlTypyDokumentowDokumentyFinansowe.Name = "userControlTypyDokumentowDokumentyFinansowe";
            this.userControlTypyDokumentowDokumentyFinansowe.Size = new System.Drawing.Size(628, 358);
            this.userControlTypyDokumentowDokumentyFinansowe.TabIndex = 0;
            // xtraTabPage_dokumentyMagazynowe
            this.xtraTabPage_dokumentyMagazynowe.Controls.Add(this.userControlTypyDokumentowDokumentyMagazynowe);
            this.xtraTabPage_dokumentyMagazynowe.Name = "xtraTabPage_dokumentyMagazynowe";
            this.xtraTabPage_dokumentyMagazynowe.Size = new System.Drawing.Size(628, 358); this.xtraTabPage_dokumentyMagazynowe.Text = "Dokumenty magazynowe";
            // userControlTypyDokumentowDokumentyMagazynowe
            this.userControlTypyDokumentowDokumentyMagazynowe.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userControlTypyDokumentowDokumentyMagazynowe.Location = new System.Drawing.Point(0, 0);
            this.userControlTypyDokumentowDokumentyMagazynowe.Name = "userControlTypyDokumentowDokumentyMagazynowe";
            this.userControlTypyDokumentowDokumentyMagazynowe.Size = new System.Drawing.Size(628, 358);
            this.userControlTypyDokumentowDokumentyMagazynowe.TabIndex = 0;
            // ScheduleItemEditForm
            this.AllowDisplayRibbon = false; this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font; this.ClientSize = new System.Drawing.Size(640, 570);
            this.Controls.Add(this.panelControlFill); this.Controls.Add(this.panelControlBottom); this.Controls.Add(this.ribbonStatusBar);
            this.Controls.Add(this.ribbon); this.KeyPreview = true; this.MaximizeBox = false; this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(650, 600); this.Name = "ScheduleItemEditForm"; this.Ribbon = this.ribbon;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent; this.StatusBar = this.ribbonStatusBar; this.Text = "ScheduleItemEditForm";
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlBottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFill)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl_pozycjiHarmonogramu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlDanePodstawowe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlHarmonogram)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl_TypyDokumentow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_CoTyleGodzinDziennieCoInterwal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_numerDniaWMiesiacu)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
