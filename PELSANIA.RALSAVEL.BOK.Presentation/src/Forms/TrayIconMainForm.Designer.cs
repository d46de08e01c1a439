namespace PELSANIA.RALSAVEL.BOK.Presentation.Forms
{
    partial class TrayIconMainForm
    {
        #region Private fields

        /// <summary>
        /// Wymagana zmienna Designera
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPageView;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupLook;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar;
        private DevExpress.XtraBars.RibbonGalleryBarItem ribbonGalleryBarItem;
        private DevExpress.Utils.ImageCollection ribbonSmallImages;
        private DevExpress.Utils.ImageCollection ribbonLargeImages;
        private DevExpress.XtraBars.Ribbon.ApplicationMenu applicationMenu;
        private DevExpress.XtraBars.BarButtonItem exitAppBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem aboutBarButtonItem;
        private DevExpress.XtraEditors.PanelControl mainControlContainer;
        private DevExpress.Utils.ImageCollection imageCollectionForNavBarSmall;
        private DevExpress.Utils.ImageCollection imageCollectionForNavBarLarge;
        private DevExpress.XtraEditors.PanelControl mainPanel;
        private DevExpress.XtraEditors.PanelControl panelControlMainSubContainer;
        private DevExpress.XtraNavBar.NavBarControl navBarControl;
        private DevExpress.XtraNavBar.NavBarGroup configurationNavBarGroup;
        private DevExpress.XtraNavBar.NavBarItem navBarItem_SQLServer;
        private DevExpress.XtraNavBar.NavBarItem navBarItem_SFTPSyvafenRALSAVEL;
        private DevExpress.XtraNavBar.NavBarItem navBarItem_Harmonogram;
        private DevExpress.XtraNavBar.NavBarItem navBarItem_Log;
        private PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls.BannerControl bannerControl;
        private DevExpress.XtraBars.BarButtonItem closeBarButtonItem;

        #endregion

        #region Metoda generowana automatycznie

        /// <summary>
        /// Wymagana metoda wspomnagająca Designer - zmiana właściwości opisanych tutaj
        /// nie zawsze działa - do zmiany wartości właściwości lepiej użyć właściwości
        /// na formularzu Designeta
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrayIconMainForm));
            this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.applicationMenu = new DevExpress.XtraBars.Ribbon.ApplicationMenu(this.components);
            this.aboutBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.exitAppBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonSmallImages = new DevExpress.Utils.ImageCollection(this.components);
            this.ribbonGalleryBarItem = new DevExpress.XtraBars.RibbonGalleryBarItem();
            this.ribbonLargeImages = new DevExpress.Utils.ImageCollection(this.components);
            this.ribbonPageView = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroupLook = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonStatusBar = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.mainControlContainer = new DevExpress.XtraEditors.PanelControl();
            this.mainPanel = new DevExpress.XtraEditors.PanelControl();
            this.panelControlMainSubContainer = new DevExpress.XtraEditors.PanelControl();
            this.navBarControl = new DevExpress.XtraNavBar.NavBarControl();
            this.configurationNavBarGroup = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarItem_SQLServer = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem_SFTPSyvafenRALSAVEL = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem_Harmonogram = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem_Log = new DevExpress.XtraNavBar.NavBarItem();
            this.imageCollectionForNavBarLarge = new DevExpress.Utils.ImageCollection(this.components);
            this.imageCollectionForNavBarSmall = new DevExpress.Utils.ImageCollection(this.components);
            this.bannerControl = new PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls.BannerControl();
            this.closeBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.applicationMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonSmallImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonLargeImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainControlContainer)).BeginInit();
            this.mainControlContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).BeginInit();
            this.mainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlMainSubContainer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.navBarControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionForNavBarLarge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionForNavBarSmall)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbon
            // 
            this.ribbon.ApplicationButtonDropDownControl = this.applicationMenu;
            this.ribbon.ApplicationButtonText = "System";
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.Images = this.ribbonSmallImages;
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbon.ExpandCollapseItem,
            this.ribbonGalleryBarItem,
            this.exitAppBarButtonItem,
            this.aboutBarButtonItem,
            this.closeBarButtonItem});
            this.ribbon.LargeImages = this.ribbonLargeImages;
            this.ribbon.Location = new System.Drawing.Point(0, 0);
            this.ribbon.MaxItemId = 9;
            this.ribbon.Name = "ribbon";
            this.ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPageView});
            this.ribbon.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2010;
            this.ribbon.ShowToolbarCustomizeItem = false;
            this.ribbon.Size = new System.Drawing.Size(800, 144);
            this.ribbon.StatusBar = this.ribbonStatusBar;
            this.ribbon.Toolbar.ShowCustomizeItem = false;
            // 
            // applicationMenu
            // 
            this.applicationMenu.ItemLinks.Add(this.aboutBarButtonItem);
            this.applicationMenu.ItemLinks.Add(this.closeBarButtonItem);
            this.applicationMenu.ItemLinks.Add(this.exitAppBarButtonItem);
            this.applicationMenu.Name = "applicationMenu";
            this.applicationMenu.Ribbon = this.ribbon;
            // 
            // aboutBarButtonItem
            // 
            this.aboutBarButtonItem.Caption = "Informacje";
            this.aboutBarButtonItem.Id = 3;
            this.aboutBarButtonItem.ImageIndex = 1;
            this.aboutBarButtonItem.LargeImageIndex = 1;
            this.aboutBarButtonItem.Name = "aboutBarButtonItem";
            this.aboutBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.aboutBarButtonItem_ItemClick);
            // 
            // exitAppBarButtonItem
            // 
            this.exitAppBarButtonItem.Caption = "Koniec pracy";
            this.exitAppBarButtonItem.Id = 2;
            this.exitAppBarButtonItem.ImageIndex = 0;
            this.exitAppBarButtonItem.LargeImageIndex = 0;
            this.exitAppBarButtonItem.Name = "exitAppBarButtonItem";
            this.exitAppBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.exitAppBarButtonItem_ItemClick);
            // 
            // ribbonSmallImages
            // 
            this.ribbonSmallImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("ribbonSmallImages.ImageStream")));
            this.ribbonSmallImages.InsertImage(global::PELSANIA.RALSAVEL.BOK.Presentation.Properties.Resources.anal_exit_16x16, "anal_exit_16x16", typeof(global::PELSANIA.RALSAVEL.BOK.Presentation.Properties.Resources), 0);
            this.ribbonSmallImages.Images.SetKeyName(0, "anal_exit_16x16");
            this.ribbonSmallImages.InsertImage(global::PELSANIA.RALSAVEL.BOK.Presentation.Properties.Resources.informacja_16x16, "informacja_16x16", typeof(global::PELSANIA.RALSAVEL.BOK.Presentation.Properties.Resources), 1);
            this.ribbonSmallImages.Images.SetKeyName(1, "informacja_16x16");
            this.ribbonSmallImages.InsertImage(global::PELSANIA.RALSAVEL.BOK.Presentation.Properties.Resources.Ribbon_Exit_16x16, "Ribbon_Exit_16x16", typeof(global::PELSANIA.RALSAVEL.BOK.Presentation.Properties.Resources), 2);
            this.ribbonSmallImages.Images.SetKeyName(2, "Ribbon_Exit_16x16");
            // 
            // ribbonGalleryBarItem
            // 
            this.ribbonGalleryBarItem.Caption = "Wybór wyglądu";
            this.ribbonGalleryBarItem.Id = 1;
            this.ribbonGalleryBarItem.Name = "ribbonGalleryBarItem";
            // 
            // ribbonLargeImages
            // 
            this.ribbonLargeImages.ImageSize = new System.Drawing.Size(32, 32);
            this.ribbonLargeImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("ribbonLargeImages.ImageStream")));
            this.ribbonLargeImages.InsertImage(global::PELSANIA.RALSAVEL.BOK.Presentation.Properties.Resources.anal_exit_32x32, "anal_exit_32x32", typeof(global::PELSANIA.RALSAVEL.BOK.Presentation.Properties.Resources), 0);
            this.ribbonLargeImages.Images.SetKeyName(0, "anal_exit_32x32");
            this.ribbonLargeImages.InsertImage(global::PELSANIA.RALSAVEL.BOK.Presentation.Properties.Resources.informacja_32x32, "informacja_32x32", typeof(global::PELSANIA.RALSAVEL.BOK.Presentation.Properties.Resources), 1);
            this.ribbonLargeImages.Images.SetKeyName(1, "informacja_32x32");
            this.ribbonLargeImages.InsertImage(global::PELSANIA.RALSAVEL.BOK.Presentation.Properties.Resources.Ribbon_Exit_32x32, "Ribbon_Exit_32x32", typeof(global::PELSANIA.RALSAVEL.BOK.Presentation.Properties.Resources), 2);
            this.ribbonLargeImages.Images.SetKeyName(2, "Ribbon_Exit_32x32");
            // 
            // ribbonPageView
            // 
            this.ribbonPageView.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroupLook});
            this.ribbonPageView.Name = "ribbonPageView";
            this.ribbonPageView.Text = "Widok";
            // 
            // ribbonPageGroupLook
            // 
            this.ribbonPageGroupLook.ItemLinks.Add(this.ribbonGalleryBarItem);
            this.ribbonPageGroupLook.Name = "ribbonPageGroupLook";
            this.ribbonPageGroupLook.Text = "Wygląd";
            // 
            // ribbonStatusBar
            // 
            this.ribbonStatusBar.Location = new System.Drawing.Point(0, 638);
            this.ribbonStatusBar.Name = "ribbonStatusBar";
            this.ribbonStatusBar.Ribbon = this.ribbon;
            this.ribbonStatusBar.Size = new System.Drawing.Size(800, 31);
            // 
            // mainControlContainer
            // 
            this.mainControlContainer.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.mainControlContainer.Controls.Add(this.mainPanel);
            this.mainControlContainer.Controls.Add(this.bannerControl);
            this.mainControlContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainControlContainer.Location = new System.Drawing.Point(0, 144);
            this.mainControlContainer.Name = "mainControlContainer";
            this.mainControlContainer.Size = new System.Drawing.Size(800, 494);
            this.mainControlContainer.TabIndex = 2;
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.panelControlMainSubContainer);
            this.mainPanel.Controls.Add(this.navBarControl);
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(0, 58);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(800, 436);
            this.mainPanel.TabIndex = 14;
            // 
            // panelControlMainSubContainer
            // 
            this.panelControlMainSubContainer.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlMainSubContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControlMainSubContainer.Location = new System.Drawing.Point(162, 2);
            this.panelControlMainSubContainer.Name = "panelControlMainSubContainer";
            this.panelControlMainSubContainer.Size = new System.Drawing.Size(636, 432);
            this.panelControlMainSubContainer.TabIndex = 2;
            // 
            // navBarControl
            // 
            this.navBarControl.ActiveGroup = this.configurationNavBarGroup;
            this.navBarControl.AllowSelectedLink = true;
            this.navBarControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.navBarControl.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.configurationNavBarGroup});
            this.navBarControl.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] {
            this.navBarItem_SFTPSyvafenRALSAVEL,
            this.navBarItem_SQLServer,
            this.navBarItem_Harmonogram,
            this.navBarItem_Log});
            this.navBarControl.LargeImages = this.imageCollectionForNavBarLarge;
            this.navBarControl.Location = new System.Drawing.Point(2, 2);
            this.navBarControl.Name = "navBarControl";
            this.navBarControl.OptionsNavPane.AllowOptionsMenuItem = true;
            this.navBarControl.OptionsNavPane.ExpandedWidth = 160;
            this.navBarControl.OptionsNavPane.ShowGroupImageInHeader = true;
            this.navBarControl.OptionsNavPane.ShowOverflowPanel = false;
            this.navBarControl.OptionsNavPane.ShowSplitter = false;
            this.navBarControl.PaintStyleKind = DevExpress.XtraNavBar.NavBarViewKind.NavigationPane;
            this.navBarControl.Size = new System.Drawing.Size(160, 432);
            this.navBarControl.SmallImages = this.imageCollectionForNavBarSmall;
            this.navBarControl.TabIndex = 1;
            // 
            // configurationNavBarGroup
            // 
            this.configurationNavBarGroup.Caption = "Konfiguracja";
            this.configurationNavBarGroup.Expanded = true;
            this.configurationNavBarGroup.GroupCaptionUseImage = DevExpress.XtraNavBar.NavBarImage.Large;
            this.configurationNavBarGroup.GroupClientHeight = 0;
            this.configurationNavBarGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.SmallIconsText;
            this.configurationNavBarGroup.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItem_SQLServer),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItem_SFTPSyvafenRALSAVEL),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItem_Harmonogram),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItem_Log)});
            this.configurationNavBarGroup.LargeImageIndex = 0;
            this.configurationNavBarGroup.LargeImageSize = new System.Drawing.Size(32, 32);
            this.configurationNavBarGroup.Name = "configurationNavBarGroup";
            this.configurationNavBarGroup.NavigationPaneVisible = false;
            this.configurationNavBarGroup.SelectedLinkIndex = 0;
            this.configurationNavBarGroup.SmallImageIndex = 0;
            // 
            // navBarItem_SQLServer
            // 
            this.navBarItem_SQLServer.Caption = "Serwery baz danych";
            this.navBarItem_SQLServer.LargeImageIndex = 1;
            this.navBarItem_SQLServer.Name = "navBarItem_SQLServer";
            this.navBarItem_SQLServer.SmallImageIndex = 1;
            // 
            // navBarItem_SFTPSyvafenRALSAVEL
            // 
            this.navBarItem_SFTPSyvafenRALSAVEL.Caption = "Konfiguracje połączeń";
            this.navBarItem_SFTPSyvafenRALSAVEL.LargeImageIndex = 2;
            this.navBarItem_SFTPSyvafenRALSAVEL.Name = "navBarItem_SFTPSyvafenRALSAVEL";
            this.navBarItem_SFTPSyvafenRALSAVEL.SmallImageIndex = 2;
            // 
            // navBarItem_Harmonogram
            // 
            this.navBarItem_Harmonogram.Caption = "Harmonogram";
            this.navBarItem_Harmonogram.LargeImageIndex = 4;
            this.navBarItem_Harmonogram.Name = "navBarItem_Harmonogram";
            this.navBarItem_Harmonogram.SmallImageIndex = 4;
            // 
            // navBarItem_Log
            // 
            this.navBarItem_Log.Caption = "Dziennik zdarzeń";
            this.navBarItem_Log.LargeImageIndex = 3;
            this.navBarItem_Log.Name = "navBarItem_Log";
            this.navBarItem_Log.SmallImageIndex = 3;
            // 
            // imageCollectionForNavBarLarge
            // 
            this.imageCollectionForNavBarLarge.ImageSize = new System.Drawing.Size(32, 32);
            this.imageCollectionForNavBarLarge.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollectionForNavBarLarge.ImageStream")));
            this.imageCollectionForNavBarLarge.InsertImage(global::PELSANIA.RALSAVEL.BOK.Presentation.Properties.Resources.konfiguracja_32x32, "konfiguracja_32x32", typeof(global::PELSANIA.RALSAVEL.BOK.Presentation.Properties.Resources), 0);
            this.imageCollectionForNavBarLarge.Images.SetKeyName(0, "konfiguracja_32x32");
            this.imageCollectionForNavBarLarge.InsertImage(global::PELSANIA.RALSAVEL.BOK.Presentation.Properties.Resources.konfiguracja_bazy_danych_32x32, "konfiguracja_bazy_danych_32x32", typeof(global::PELSANIA.RALSAVEL.BOK.Presentation.Properties.Resources), 1);
            this.imageCollectionForNavBarLarge.Images.SetKeyName(1, "konfiguracja_bazy_danych_32x32");
            this.imageCollectionForNavBarLarge.InsertImage(global::PELSANIA.RALSAVEL.BOK.Presentation.Properties.Resources.konfiguracja_polaczenia_SFTP_32x32, "konfiguracja_polaczenia_SFTP_32x32", typeof(global::PELSANIA.RALSAVEL.BOK.Presentation.Properties.Resources), 2);
            this.imageCollectionForNavBarLarge.Images.SetKeyName(2, "konfiguracja_polaczenia_SFTP_32x32");
            this.imageCollectionForNavBarLarge.InsertImage(global::PELSANIA.RALSAVEL.BOK.Presentation.Properties.Resources.dziennik_32x32, "dziennik_32x32", typeof(global::PELSANIA.RALSAVEL.BOK.Presentation.Properties.Resources), 3);
            this.imageCollectionForNavBarLarge.Images.SetKeyName(3, "dziennik_32x32");
            this.imageCollectionForNavBarLarge.InsertImage(global::PELSANIA.RALSAVEL.BOK.Presentation.Properties.Resources.konfiguracja_kalendarz_32x32, "konfiguracja_kalendarz_32x32", typeof(global::PELSANIA.RALSAVEL.BOK.Presentation.Properties.Resources), 4);
            this.imageCollectionForNavBarLarge.Images.SetKeyName(4, "konfiguracja_kalendarz_32x32");
            // 
            // imageCollectionForNavBarSmall
            // 
            this.imageCollectionForNavBarSmall.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollectionForNavBarSmall.ImageStream")));
            this.imageCollectionForNavBarSmall.InsertImage(global::PELSANIA.RALSAVEL.BOK.Presentation.Properties.Resources.konfiguracja_16x16, "konfiguracja_16x16", typeof(global::PELSANIA.RALSAVEL.BOK.Presentation.Properties.Resources), 0);
            this.imageCollectionForNavBarSmall.Images.SetKeyName(0, "konfiguracja_16x16");
            this.imageCollectionForNavBarSmall.InsertImage(global::PELSANIA.RALSAVEL.BOK.Presentation.Properties.Resources.konfiguracja_bazy_danych_16x16, "konfiguracja_bazy_danych_16x16", typeof(global::PELSANIA.RALSAVEL.BOK.Presentation.Properties.Resources), 1);
            this.imageCollectionForNavBarSmall.Images.SetKeyName(1, "konfiguracja_bazy_danych_16x16");
            this.imageCollectionForNavBarSmall.InsertImage(global::PELSANIA.RALSAVEL.BOK.Presentation.Properties.Resources.konfiguracja_polaczenia_SFTP_16x16, "konfiguracja_polaczenia_SFTP_16x16", typeof(global::PELSANIA.RALSAVEL.BOK.Presentation.Properties.Resources), 2);
            this.imageCollectionForNavBarSmall.Images.SetKeyName(2, "konfiguracja_polaczenia_SFTP_16x16");
            this.imageCollectionForNavBarSmall.InsertImage(global::PELSANIA.RALSAVEL.BOK.Presentation.Properties.Resources.dziennik_16x16, "dziennik_16x16", typeof(global::PELSANIA.RALSAVEL.BOK.Presentation.Properties.Resources), 3);
            this.imageCollectionForNavBarSmall.Images.SetKeyName(3, "dziennik_16x16");
            this.imageCollectionForNavBarSmall.InsertImage(global::PELSANIA.RALSAVEL.BOK.Presentation.Properties.Resources.konfiguracja_kalendarz_16x16, "konfiguracja_kalendarz_16x16", typeof(global::PELSANIA.RALSAVEL.BOK.Presentation.Properties.Resources), 4);
            this.imageCollectionForNavBarSmall.Images.SetKeyName(4, "konfiguracja_kalendarz_16x16");
            // 
            // bannerControl
            // 
            this.bannerControl.Appearance.BackColor = System.Drawing.Color.White;
            this.bannerControl.Appearance.Options.UseBackColor = true;
            this.bannerControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.bannerControl.Location = new System.Drawing.Point(0, 0);
            this.bannerControl.Name = "bannerControl";
            this.bannerControl.Size = new System.Drawing.Size(800, 58);
            this.bannerControl.TabIndex = 0;
            // 
            // closeBarButtonItem
            // 
            this.closeBarButtonItem.Caption = "Zamknij";
            this.closeBarButtonItem.Id = 8;
            this.closeBarButtonItem.ImageIndex = 2;
            this.closeBarButtonItem.LargeImageIndex = 2;
            this.closeBarButtonItem.Name = "closeBarButtonItem";
            this.closeBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.closeBarButtonItem_ItemClick);
            // 
            // TrayIconMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 669);
            this.Controls.Add(this.mainControlContainer);
            this.Controls.Add(this.ribbonStatusBar);
            this.Controls.Add(this.ribbon);
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(810, 670);
            this.Name = "TrayIconMainForm";
            this.Ribbon = this.ribbon;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.StatusBar = this.ribbonStatusBar;
            this.Text = "Biuro Online Konektor Syvafen RALSAVEL";
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.applicationMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonSmallImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonLargeImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainControlContainer)).EndInit();
            this.mainControlContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).EndInit();
            this.mainPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlMainSubContainer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.navBarControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionForNavBarLarge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionForNavBarSmall)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
