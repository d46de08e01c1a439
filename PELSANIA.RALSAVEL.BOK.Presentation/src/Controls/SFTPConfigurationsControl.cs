/*
 * Lets the user pick one connection configuration when several were read for a firm. FillControls
 * keeps the given list and shows one grid row per entry. Each row has a hidden INDEX column
 * holding the entry's position in that list. DoSave reads the focused row, uses its index to take
 * the entry from the kept list and exposes it as ConfigurationMessage. FillControls must therefore
 * run before DoSave, and the kept list must still match the rows when DoSave reads it.
 */
using System.Data;
using System.Windows.Forms;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.Helpers.XmlParsing;
using PELSANIA.RALSAVEL.OMS.Common.Helpers;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Helpers;

namespace PELSANIA.RALSAVEL.BOK.Presentation.Controls
{
    /// <summary>
    /// Wybór jednej z kilku konfiguracji połączenia odczytanych dla firmy (po numerze oddziału).
    /// </summary>
    public class SFTPConfigurationsControl : BaseEditControl
    {
        /// <summary>
        /// Kolumna z indeksem konfiguracji na liście odczytanych konfiguracji.
        /// </summary>
        private const string IndexColumnName = "INDEX";

        /// <summary>
        /// This is the list from the last FillControls call. DoSave indexes into it with the stored
        /// row index, so it must be the same list the rows were built from.
        /// </summary>
        private SFTPConfigurationMessages configurations;

        public SFTPConfigurationsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Konfiguracja wybrana przy zatwierdzeniu okna (null, dopóki nie zatwierdzono).
        /// </summary>
        public SFTPConfigurationMessageDAO ConfigurationMessage { get; private set; }

        /// <summary>
        /// Wypełnia siatkę konfiguracjami (numer oddziału, adres, e-mail, serwer SFTP klienta).
        /// </summary>
        public void FillControls(SFTPConfigurationMessages configurations)
        {
            this.configurations = configurations;

            // A new table is built on every call, so refilling replaces all earlier rows.
            DataTable source = new DataTable();
            // The index column ties each row back to its list position even if the grid shows the
            // rows in another order.
            source.Columns.Add(IndexColumnName, typeof(int));
            source.Columns.Add("Numer oddziału", typeof(string));
            source.Columns.Add("Ulica i numer", typeof(string));
            source.Columns.Add("Kod pocztowy", typeof(string));
            source.Columns.Add("Miejscowość", typeof(string));
            source.Columns.Add("Adres e-mail", typeof(string));
            source.Columns.Add("Serwer SFTP", typeof(string));

            // A null list leaves the grid with its columns and no rows.
            if (configurations != null)
            {
                for (int index = 0; index < configurations.Configurations.Count; index++)
                {
                    // Only the KLIENT part of each entry is shown. For example, the third entry
                    // becomes a row with INDEX 2.
                    var klient = configurations.Configurations[index].KLIENT;
                    source.Rows.Add(index, klient.KLIENT_NR_ODDZIALU, klient.KLIENT_UL_NR, klient.KLIENT_KOD_POCZTOWY, klient.KLIENT_MIEJSCOWOSC, klient.KLIENT_EMAIL, klient.SFTP_PATH);
                }
            }

            gridControl.DataSource = source;
            gridView.SetStandardGridViewProperties();
            gridView.EnsureSetColumnVisibleByColumnName(IndexColumnName, false);
        }

        /// <summary>
        /// Zapamiętuje konfigurację z wiersza z fokusem; bez wybranego wiersza okno zostaje otwarte.
        /// </summary>
        public override bool DoSave()
        {
            DataRow focusedRow = gridView.GetFocusedDataRow();

            // Both are checked because a focused row cannot be mapped back without the list.
            if (focusedRow == null || configurations == null)
            {
                LogEx.Instance.ShowMessage("Nie wybrano konfiguracji połączenia.", "Uwaga", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            // The stored position picks the entry, not the row's place on screen: focusing the row
            // with INDEX 2 selects Configurations[2]. On the failing path above,
            // ConfigurationMessage keeps its previous value.
            ConfigurationMessage = configurations.Configurations[(int)focusedRow[IndexColumnName]];
            return true;
        }

        public override void SetParentFormProperties()
        {
            if (ParentForm != null)
            {
                // Size is set after MinimumSize, so the dialog opens at exactly 640 by 360 and can
                // only grow.
                ParentForm.MinimumSize = new System.Drawing.Size(640, 360);
                ParentForm.Size = ParentForm.MinimumSize;
            }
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
            this.groupControl.CaptionImage = global::PELSANIA.RALSAVEL.BOK.Presentation.Properties.Resources.konfiguracja_polaczenia_SFTP_16x16;
            this.groupControl.Controls.Add(this.gridControl);
            this.groupControl.Controls.Add(this.subtitleLabelControl);
            this.groupControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl.Name = "groupControl";
            this.groupControl.Size = new System.Drawing.Size(620, 300);
            this.groupControl.TabIndex = 0;
            this.groupControl.Text = "Konfiguracje połączeń";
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
            this.subtitleLabelControl.Size = new System.Drawing.Size(616, 23);
            this.subtitleLabelControl.TabIndex = 0;
            this.subtitleLabelControl.Text = "Dla firmy odczytano kilka konfiguracji połączenia. Wybierz konfigurację oddziału.";
            // 
            // SFTPConfigurationsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupControl);
            this.Name = "SFTPConfigurationsControl";
            this.Size = new System.Drawing.Size(620, 300);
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
