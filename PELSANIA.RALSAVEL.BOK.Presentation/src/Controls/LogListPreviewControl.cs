/*
 * Shows, in one grid, the task-completion confirmations that SFTPServiceAgentLogicScriptCaller
 * returns for one connection configuration. RefreshDataSource is the only entry point. It fetches
 * a DataTable and, when possible, puts an image column in front that is computed from each row's
 * status code. It then binds the table, sets the captions and hides the code and identifier
 * columns. Each call replaces the whole data source, so nothing is kept between refreshes.
 */
using System.Data;
using System.Drawing;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.DataAccess;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Helpers;

namespace PELSANIA.RALSAVEL.BOK.Presentation.Controls
{
    /// <summary>
    /// Dziennik zdarzeń: potwierdzenia realizacji zadań wybranej konfiguracji połączenia, ze
    /// statusem wykonania jako obrazkiem.
    /// </summary>
    public class LogListPreviewControl : BaseUserControl
    {
        /// <summary>
        /// Kolumna z kodem statusu wykonania zadania (SWZ_*).
        /// </summary>
        private const string StatusCodeColumnName = "KOD_STATUSU_WYKONANIA_ZADANIA";

        /// <summary>
        /// Dodana kolumna z obrazkiem statusu.
        /// </summary>
        private const string StatusImageColumnName = "STATUS";

        public LogListPreviewControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Wczytuje potwierdzenia realizacji zadań konfiguracji połączenia i dokłada do każdego
        /// wiersza obrazek jego statusu.
        /// </summary>
        public void RefreshDataSource(int sftpFirmID)
        {
            // The ID goes straight to the loader. A null result is still bound below, which leaves
            // the grid with no data.
            DataTable source = SFTPServiceAgentLogicScriptCaller.Instance.PobierzPotwierdzeniaRealizacjiZadan(sftpFirmID);

            // The image column is built only when the status code column exists, because each
            // image is derived from that code.
            if (source != null && source.Columns.Contains(StatusCodeColumnName))
            {
                // SetOrdinal(0) places the status image first, ahead of every loaded column.
                source.Columns.Add(StatusImageColumnName, typeof(Image)).SetOrdinal(0);
                foreach (DataRow row in source.Rows)
                {
                    // A DBNull code becomes null through the as cast, so such a row keeps an empty
                    // image cell and the lookup is not called for it.
                    string statusCode = row[StatusCodeColumnName] as string;
                    if (statusCode != null) row[StatusImageColumnName] = TaskConfirmationStatusCodes.GetImageByStatusCode(statusCode);
                }
            }

            // Captions and removals come after binding because they act on the columns the view
            // creates from the bound table.
            gridControl.DataSource = source;
            gridView.SetStandardGridViewProperties();
            gridView.EnsureSetColumnCaptionByColumnName(StatusImageColumnName, "Status");
            gridView.EnsureSetColumnCaptionByColumnName("NAZWA_ZADANIA", "Nazwa zadania");
            gridView.EnsureSetColumnCaptionByColumnName("NAZWA_STATUSU_WYKONANIA_ZADANIA", "Status wykonania");
            gridView.EnsureSetColumnCaptionByColumnName("TERMIN_REALIZACJI", "Termin realizacji");
            gridView.EnsureSetColumnCaptionByColumnName("MOMENT_ROZPOCZECIA_REALIZACJI", "Rozpoczęcie");
            gridView.EnsureSetColumnCaptionByColumnName("MOMENT_ZAKONCZENIA_REALIZACJI", "Zakończenie");
            gridView.EnsureSetColumnCaptionByColumnName("OPIS_REALIZACJI", "Opis realizacji");
            // The status code only feeds the image, and the ID columns are internal. They are
            // taken off the view, while the DataTable still holds them.
            gridView.EnsureRemoveColumnByColumnName(StatusCodeColumnName);
            gridView.EnsureRemoveColumnByColumnName("ID_POTWIERDZENIA_REALIZACJI_ZADANIA");
            gridView.EnsureRemoveColumnByColumnName("ID_ZADANIA");
        }

        #region VS generated

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupControl = new DevExpress.XtraEditors.GroupControl();
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.subtitleLabelControl = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl)).BeginInit();
            this.groupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControl
            // 
            this.groupControl.CaptionImage = global::PELSANIA.RALSAVEL.BOK.Presentation.Properties.Resources.dziennik_16x16;
            this.groupControl.Controls.Add(this.gridControl);
            this.groupControl.Controls.Add(this.subtitleLabelControl);
            this.groupControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl.Name = "groupControl";
            this.groupControl.Size = new System.Drawing.Size(600, 600);
            this.groupControl.TabIndex = 0;
            this.groupControl.Text = "Dziennik zdarzeń";
            // 
            // gridControl
            // 
            this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = "gridControl";
            this.gridControl.TabIndex = 1;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridView });
            // 
            // gridView
            // 
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = "gridView";
            // 
            // subtitleLabelControl
            // 
            this.subtitleLabelControl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.subtitleLabelControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.subtitleLabelControl.Name = "subtitleLabelControl";
            this.subtitleLabelControl.Padding = new System.Windows.Forms.Padding(5);
            this.subtitleLabelControl.Size = new System.Drawing.Size(596, 23);
            this.subtitleLabelControl.TabIndex = 0;
            this.subtitleLabelControl.Text = "Lista prezentuje potwierdzenia realizacji zadań harmonogramu wybranej konfiguracji połączenia.";
            // 
            // LogListPreviewControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupControl);
            this.Name = "LogListPreviewControl";
            this.Size = new System.Drawing.Size(600, 600);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl)).EndInit();
            this.groupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.GroupControl groupControl;
        private DevExpress.XtraGrid.GridControl gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        private DevExpress.XtraEditors.LabelControl subtitleLabelControl;
    }
}
