namespace PELSANIA.RALSAVEL.BOK.Presentation.Controls
{
    partial class DiagnosticsBrowserControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiagnosticsBrowserControl));
            this.repositoryItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
            this.gridBand3 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.gridColumnDiagnostyka = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.repositoryItemImageComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.gridColumnSerwerName = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridColumnDataBaseName = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridBand2 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.gridColumnFakirPrgWer = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridColumnKaperPrgWer = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridColumnMzbPrgWer = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridColumnDiagnostykaID = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridColumnKaperDbWer = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridColumnFakirDbWer = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridColumnMzbDbWer = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridColumnDiagnostykaInfo = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.imageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.groupControlInfo = new DevExpress.XtraEditors.GroupControl();
            this.panelControlRightWait = new DevExpress.XtraEditors.PanelControl();
            this.richEditControlInfo = new DevExpress.XtraRichEdit.RichEditControl();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.panelControlMain = new DevExpress.XtraEditors.PanelControl();
            this.panelControlLeft = new DevExpress.XtraEditors.PanelControl();
            this.operationButtonZamknij = new PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls.OperationButton();
            this.panelControlRight = new DevExpress.XtraEditors.PanelControl();
            this.operationButtonAktualizuj = new PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls.OperationButton();
            this.waitControl = new PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls.WaitControl();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.panelControlLeftWait = new DevExpress.XtraEditors.PanelControl();
            this.panelControlMainWait = new DevExpress.XtraEditors.PanelControl();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlInfo)).BeginInit();
            this.groupControlInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlRightWait)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlMain)).BeginInit();
            this.panelControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlLeft)).BeginInit();
            this.panelControlLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlRight)).BeginInit();
            this.panelControlRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlLeftWait)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlMainWait)).BeginInit();
            this.panelControlMainWait.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.SuspendLayout();
            // 
            // repositoryItemCheckEdit
            // 
            this.repositoryItemCheckEdit.AutoHeight = false;
            this.repositoryItemCheckEdit.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
            this.repositoryItemCheckEdit.Name = "repositoryItemCheckEdit";
            this.repositoryItemCheckEdit.PictureChecked = ((System.Drawing.Image)(resources.GetObject("repositoryItemCheckEdit.PictureChecked")));
            this.repositoryItemCheckEdit.PictureUnchecked = ((System.Drawing.Image)(resources.GetObject("repositoryItemCheckEdit.PictureUnchecked")));
            // 
            // gridControl
            // 
            this.gridControl.DataSource = this.bindingSource;
            this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl.Location = new System.Drawing.Point(0, 0);
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = "gridControl";
            this.gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemImageComboBox});
            this.gridControl.Size = new System.Drawing.Size(939, 261);
            this.gridControl.TabIndex = 1;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView,
            this.gridView1});
            // 
            // gridView
            // 
            this.gridView.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gridBand3,
            this.gridBand1,
            this.gridBand2});
            this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.gridColumnDiagnostykaID,
            this.gridColumnSerwerName,
            this.gridColumnDataBaseName,
            this.gridColumnKaperPrgWer,
            this.gridColumnKaperDbWer,
            this.gridColumnFakirPrgWer,
            this.gridColumnFakirDbWer,
            this.gridColumnMzbPrgWer,
            this.gridColumnMzbDbWer,
            this.gridColumnDiagnostyka,
            this.gridColumnDiagnostykaInfo});
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = "gridView";
            // 
            // gridBand3
            // 
            this.gridBand3.AppearanceHeader.Options.UseTextOptions = true;
            this.gridBand3.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridBand3.Caption = "Diagnostyka";
            this.gridBand3.Columns.Add(this.gridColumnDiagnostyka);
            this.gridBand3.Name = "gridBand3";
            this.gridBand3.OptionsBand.AllowSize = false;
            this.gridBand3.OptionsBand.FixedWidth = true;
            this.gridBand3.Width = 80;
            // 
            // gridColumnDiagnostyka
            // 
            this.gridColumnDiagnostyka.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnDiagnostyka.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnDiagnostyka.Caption = "Status";
            this.gridColumnDiagnostyka.ColumnEdit = this.repositoryItemImageComboBox;
            this.gridColumnDiagnostyka.FieldName = "Diagnostyka";
            this.gridColumnDiagnostyka.MinWidth = 80;
            this.gridColumnDiagnostyka.Name = "gridColumnDiagnostyka";
            this.gridColumnDiagnostyka.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            this.gridColumnDiagnostyka.Visible = true;
            this.gridColumnDiagnostyka.Width = 80;
            // 
            // repositoryItemImageComboBox
            // 
            this.repositoryItemImageComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBox.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.repositoryItemImageComboBox.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", ((byte)(0)), 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", ((byte)(1)), 1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", ((byte)(2)), 2),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", ((byte)(100)), 3)});
            this.repositoryItemImageComboBox.LargeImages = this.imageList;
            this.repositoryItemImageComboBox.Name = "repositoryItemImageComboBox";
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "bazy_danych_error32x32.png");
            this.imageList.Images.SetKeyName(1, "bazy_danych_refresh32x32.png");
            this.imageList.Images.SetKeyName(2, "bazy_danych_ok_32x32.png");
            this.imageList.Images.SetKeyName(3, "konfiguracja_bazy_danych_32x32.png");
            // 
            // gridBand1
            // 
            this.gridBand1.AppearanceHeader.Options.UseTextOptions = true;
            this.gridBand1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridBand1.Caption = "Lokalizacja ";
            this.gridBand1.Columns.Add(this.gridColumnSerwerName);
            this.gridBand1.Columns.Add(this.gridColumnDataBaseName);
            this.gridBand1.Name = "gridBand1";
            this.gridBand1.Width = 291;
            // 
            // gridColumnSerwerName
            // 
            this.gridColumnSerwerName.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnSerwerName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnSerwerName.Caption = "Nazwa serwera";
            this.gridColumnSerwerName.FieldName = "SerwerName";
            this.gridColumnSerwerName.Name = "gridColumnSerwerName";
            this.gridColumnSerwerName.Visible = true;
            this.gridColumnSerwerName.Width = 142;
            // 
            // gridColumnDataBaseName
            // 
            this.gridColumnDataBaseName.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnDataBaseName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnDataBaseName.Caption = "Nazwa bazy danych";
            this.gridColumnDataBaseName.FieldName = "DataBaseName";
            this.gridColumnDataBaseName.Name = "gridColumnDataBaseName";
            this.gridColumnDataBaseName.Visible = true;
            this.gridColumnDataBaseName.Width = 149;
            // 
            // gridBand2
            // 
            this.gridBand2.AppearanceHeader.Options.UseTextOptions = true;
            this.gridBand2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridBand2.Caption = "Wersja programu";
            this.gridBand2.Columns.Add(this.gridColumnFakirPrgWer);
            this.gridBand2.Columns.Add(this.gridColumnKaperPrgWer);
            this.gridBand2.Columns.Add(this.gridColumnMzbPrgWer);
            this.gridBand2.Name = "gridBand2";
            this.gridBand2.Width = 279;
            // 
            // gridColumnFakirPrgWer
            // 
            this.gridColumnFakirPrgWer.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnFakirPrgWer.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnFakirPrgWer.Caption = "WF-Fakir";
            this.gridColumnFakirPrgWer.FieldName = "FakirPrgWer";
            this.gridColumnFakirPrgWer.Name = "gridColumnFakirPrgWer";
            this.gridColumnFakirPrgWer.Visible = true;
            this.gridColumnFakirPrgWer.Width = 137;
            // 
            // gridColumnKaperPrgWer
            // 
            this.gridColumnKaperPrgWer.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnKaperPrgWer.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnKaperPrgWer.Caption = "WF-Kaper";
            this.gridColumnKaperPrgWer.FieldName = "KaperPrgWer";
            this.gridColumnKaperPrgWer.Name = "gridColumnKaperPrgWer";
            this.gridColumnKaperPrgWer.Visible = true;
            this.gridColumnKaperPrgWer.Width = 142;
            // 
            // gridColumnMzbPrgWer
            // 
            this.gridColumnMzbPrgWer.Caption = "MzbPrgWer";
            this.gridColumnMzbPrgWer.FieldName = "MzbPrgWer";
            this.gridColumnMzbPrgWer.Name = "gridColumnMzbPrgWer";
            // 
            // gridColumnDiagnostykaID
            // 
            this.gridColumnDiagnostykaID.Caption = "DiagnostykaID";
            this.gridColumnDiagnostykaID.FieldName = "DiagnostykaID";
            this.gridColumnDiagnostykaID.Name = "gridColumnDiagnostykaID";
            this.gridColumnDiagnostykaID.Width = 40;
            // 
            // gridColumnKaperDbWer
            // 
            this.gridColumnKaperDbWer.Caption = "KaperDbWer";
            this.gridColumnKaperDbWer.FieldName = "KaperDbWer";
            this.gridColumnKaperDbWer.Name = "gridColumnKaperDbWer";
            // 
            // gridColumnFakirDbWer
            // 
            this.gridColumnFakirDbWer.Caption = "FakirDbWer";
            this.gridColumnFakirDbWer.FieldName = "FakirDbWer";
            this.gridColumnFakirDbWer.Name = "gridColumnFakirDbWer";
            // 
            // gridColumnMzbDbWer
            // 
            this.gridColumnMzbDbWer.Caption = "MzbDbWer";
            this.gridColumnMzbDbWer.FieldName = "MzbDbWer";
            this.gridColumnMzbDbWer.Name = "gridColumnMzbDbWer";
            // 
            // gridColumnDiagnostykaInfo
            // 
            this.gridColumnDiagnostykaInfo.Caption = "DiagnostykaInfo";
            this.gridColumnDiagnostykaInfo.FieldName = "DiagnostykaInfo";
            this.gridColumnDiagnostykaInfo.Name = "gridColumnDiagnostykaInfo";
            this.gridColumnDiagnostykaInfo.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.gridControl;
            this.gridView1.Name = "gridView1";
            // 
            // imageCollection
            // 
            this.imageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection.ImageStream")));
            this.imageCollection.Images.SetKeyName(1, "blad_16x16.png");
            this.imageCollection.Images.SetKeyName(2, "Action_Delete_11x11.png");
            this.imageCollection.Images.SetKeyName(3, "Action_Add_11x11.png");
            // 
            // groupControlInfo
            // 
            this.groupControlInfo.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.groupControlInfo.AppearanceCaption.Options.UseFont = true;
            this.groupControlInfo.Controls.Add(this.panelControlRightWait);
            this.groupControlInfo.Controls.Add(this.richEditControlInfo);
            this.groupControlInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupControlInfo.Location = new System.Drawing.Point(0, 333);
            this.groupControlInfo.Name = "groupControlInfo";
            this.groupControlInfo.Size = new System.Drawing.Size(939, 185);
            this.groupControlInfo.TabIndex = 2;
            this.groupControlInfo.Text = "Dodatkowe informacje";
            // 
            // panelControlRightWait
            // 
            this.panelControlRightWait.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlRightWait.Location = new System.Drawing.Point(261, 185);
            this.panelControlRightWait.Name = "panelControlRightWait";
            this.panelControlRightWait.Size = new System.Drawing.Size(159, 72);
            this.panelControlRightWait.TabIndex = 14;
            // 
            // richEditControlInfo
            // 
            this.richEditControlInfo.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
            this.richEditControlInfo.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.richEditControlInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richEditControlInfo.DragDropMode = DevExpress.XtraRichEdit.DragDropMode.Manual;
            this.richEditControlInfo.Location = new System.Drawing.Point(2, 21);
            this.richEditControlInfo.MenuManager = this.barManager;
            this.richEditControlInfo.Name = "richEditControlInfo";
            this.richEditControlInfo.Options.Fields.UseCurrentCultureDateTimeFormat = false;
            this.richEditControlInfo.Options.MailMerge.KeepLastParagraph = false;
            this.richEditControlInfo.Size = new System.Drawing.Size(935, 162);
            this.richEditControlInfo.TabIndex = 0;
            // 
            // barManager
            // 
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.MaxItemId = 0;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(939, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 590);
            this.barDockControlBottom.Size = new System.Drawing.Size(939, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 590);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(939, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 590);
            // 
            // panelControlMain
            // 
            this.panelControlMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlMain.Controls.Add(this.panelControlLeft);
            this.panelControlMain.Controls.Add(this.panelControlRight);
            this.panelControlMain.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControlMain.Location = new System.Drawing.Point(0, 518);
            this.panelControlMain.Name = "panelControlMain";
            this.panelControlMain.Size = new System.Drawing.Size(939, 72);
            this.panelControlMain.TabIndex = 7;
            // 
            // panelControlLeft
            // 
            this.panelControlLeft.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlLeft.Controls.Add(this.operationButtonZamknij);
            this.panelControlLeft.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelControlLeft.Location = new System.Drawing.Point(780, 0);
            this.panelControlLeft.Name = "panelControlLeft";
            this.panelControlLeft.Size = new System.Drawing.Size(159, 72);
            this.panelControlLeft.TabIndex = 13;
            // 
            // operationButtonZamknij
            // 
            this.operationButtonZamknij.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.operationButtonZamknij.Location = new System.Drawing.Point(66, 20);
            this.operationButtonZamknij.Name = "operationButtonZamknij";
            this.operationButtonZamknij.Size = new System.Drawing.Size(75, 38);
            this.operationButtonZamknij.TabIndex = 0;
            // 
            // panelControlRight
            // 
            this.panelControlRight.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlRight.Controls.Add(this.operationButtonAktualizuj);
            this.panelControlRight.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelControlRight.Location = new System.Drawing.Point(0, 0);
            this.panelControlRight.Name = "panelControlRight";
            this.panelControlRight.Size = new System.Drawing.Size(159, 72);
            this.panelControlRight.TabIndex = 13;
            // 
            // operationButtonAktualizuj
            // 
            this.operationButtonAktualizuj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.operationButtonAktualizuj.Location = new System.Drawing.Point(17, 20);
            this.operationButtonAktualizuj.Name = "operationButtonAktualizuj";
            this.operationButtonAktualizuj.Size = new System.Drawing.Size(108, 38);
            this.operationButtonAktualizuj.TabIndex = 1;
            this.operationButtonAktualizuj.Load += new System.EventHandler(this.operationButtonAktualizuj_Load);
            // 
            // waitControl
            // 
            this.waitControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.waitControl.Location = new System.Drawing.Point(159, 0);
            this.waitControl.Name = "waitControl";
            this.waitControl.Size = new System.Drawing.Size(621, 72);
            this.waitControl.TabIndex = 12;
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.WorkerReportsProgress = true;
            this.backgroundWorker.WorkerSupportsCancellation = true;
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
            // 
            // panelControlLeftWait
            // 
            this.panelControlLeftWait.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlLeftWait.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelControlLeftWait.Location = new System.Drawing.Point(0, 0);
            this.panelControlLeftWait.Name = "panelControlLeftWait";
            this.panelControlLeftWait.Size = new System.Drawing.Size(159, 72);
            this.panelControlLeftWait.TabIndex = 15;
            // 
            // panelControlMainWait
            // 
            this.panelControlMainWait.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlMainWait.Controls.Add(this.waitControl);
            this.panelControlMainWait.Controls.Add(this.panelControl2);
            this.panelControlMainWait.Controls.Add(this.panelControlLeftWait);
            this.panelControlMainWait.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControlMainWait.Location = new System.Drawing.Point(0, 261);
            this.panelControlMainWait.Name = "panelControlMainWait";
            this.panelControlMainWait.Size = new System.Drawing.Size(939, 72);
            this.panelControlMainWait.TabIndex = 17;
            this.panelControlMainWait.Visible = false;
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelControl2.Location = new System.Drawing.Point(780, 0);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(159, 72);
            this.panelControl2.TabIndex = 18;
            // 
            // DiagnosticsBrowserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControl);
            this.Controls.Add(this.panelControlMainWait);
            this.Controls.Add(this.groupControlInfo);
            this.Controls.Add(this.panelControlMain);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "DiagnosticsBrowserControl";
            this.Size = new System.Drawing.Size(939, 590);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlInfo)).EndInit();
            this.groupControlInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlRightWait)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlMain)).EndInit();
            this.panelControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlLeft)).EndInit();
            this.panelControlLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlRight)).EndInit();
            this.panelControlRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlLeftWait)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlMainWait)).EndInit();
            this.panelControlMainWait.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.BindingSource bindingSource;
        private DevExpress.XtraGrid.GridControl gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridView gridView;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gridColumnDiagnostyka;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gridColumnSerwerName;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gridColumnDataBaseName;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gridColumnFakirPrgWer;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gridColumnKaperPrgWer;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gridColumnMzbPrgWer;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gridColumnDiagnostykaID;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gridColumnKaperDbWer;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gridColumnFakirDbWer;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gridColumnMzbDbWer;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gridColumnDiagnostykaInfo;
        private DevExpress.XtraEditors.GroupControl groupControlInfo;
        private DevExpress.Utils.ImageCollection imageCollection;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraRichEdit.RichEditControl richEditControlInfo;
        private DevExpress.XtraEditors.PanelControl panelControlMain;
        private PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls.OperationButton operationButtonAktualizuj;
        private PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls.OperationButton operationButtonZamknij;
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        private PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls.WaitControl waitControl;
        private DevExpress.XtraEditors.PanelControl panelControlLeft;
        private DevExpress.XtraEditors.PanelControl panelControlRight;
        private DevExpress.XtraEditors.PanelControl panelControlRightWait;
        private DevExpress.XtraEditors.PanelControl panelControlLeftWait;
        private DevExpress.XtraEditors.PanelControl panelControlMainWait;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox;
        private System.Windows.Forms.ImageList imageList;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand3;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand1;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand2;
    }
}
