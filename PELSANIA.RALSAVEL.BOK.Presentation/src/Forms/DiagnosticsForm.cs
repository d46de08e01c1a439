/*
 * Runs the check of online databases and lists the result in a DiagnosticsBrowserControl.
 * DiagnosticDatabases fills the form: it passes the minimum program and database versions to the
 * control, has FirmAndUserOnlineLogicScriptCaller import the data using the two database minimums,
 * reloads the control and reports whether the form needs to be shown. Key presses go to the
 * browser control first.
 */
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using PELSANIA.RALSAVEL.BOK.Presentation.Controls;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.DataAccess;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.BusinessLogic.Common;

namespace PELSANIA.RALSAVEL.BOK.Presentation.Forms
{
    /// <summary>
    /// Diagnostyka baz danych on-line przy starcie: lista baz ze stanem i uruchomienie aktualizacji
    /// ich struktur.
    /// </summary>
    public class DiagnosticsForm : RibbonForm
    {
        #region Constants

        /// <summary>
        /// Minimalne wersje programów finansowych i ich baz danych obsługiwane przez tę wersję programu.
        /// </summary>
        private const string MinPrgFakir = "1.0";
        /// <summary>
        /// The program minimums are strings and the database minimums are doubles; both pairs go to
        /// the browser control, and only the database pair also goes to the import.
        /// </summary>
        private const string MinPrgKaper = "1.0";
        private const double MinDbFakir = 1.0;
        private const double MinDbKaper = 1.0;

        #endregion

        #region Constructor

        public DiagnosticsForm()
        {
            InitializeComponent();

            Icon = CommonViewsFactory.MainIcon;

            using (IViewsFactory viewsFactory = new CommonViewsFactory())
            {
                Text = viewsFactory.GetWindowCaption("Diagnostyka baz danych");
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Zbiera stan baz on-line do tabeli diagnostyki i wczytuje go do listy. Zwraca false, gdy
        /// któraś baza wymaga aktualizacji (wtedy okno trzeba pokazać).
        /// </summary>
        public bool DiagnosticDatabases()
        {
            diagnosticsBrowserControl.MIN_PRG_FAKIR = MinPrgFakir;
            diagnosticsBrowserControl.MIN_PRG_KAPER = MinPrgKaper;
            diagnosticsBrowserControl.MIN_DB_FAKIR = MinDbFakir;
            diagnosticsBrowserControl.MIN_DB_KAPER = MinDbKaper;
            // Called only after all four minimums have been assigned.
            diagnosticsBrowserControl.SetStaticPrgVerTxt();

            // The import uses the same database minimums the control holds, and the control is
            // refreshed only after it, so the list shows the imported rows.
            FirmAndUserOnlineLogicScriptCaller.Instance.ImportDataToDianostics(MinDbFakir, MinDbKaper);
            diagnosticsBrowserControl.RefreshDataSource();

            // A true result from the criteria check means at least one matching item exists, which
            // makes this method return false.
            return !diagnosticsBrowserControl.CheckIfExistsItemWithCriteria((byte)1, "Diagnostyka");
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // KeyPreview lets the form pass each key to the browser control first; base handling
            // runs only for keys the control leaves unhandled.
            if (!diagnosticsBrowserControl.HandleOnKeyDown(e))
            {
                base.OnKeyDown(e);
            }
        }

        #endregion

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
            this.diagnosticsBrowserControl = new DiagnosticsBrowserControl();
            this.SuspendLayout();
            // 
            // diagnosticsBrowserControl
            // 
            this.diagnosticsBrowserControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.diagnosticsBrowserControl.Name = "diagnosticsBrowserControl";
            this.diagnosticsBrowserControl.TabIndex = 0;
            // 
            // DiagnosticsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 500);
            this.Controls.Add(this.diagnosticsBrowserControl);
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(700, 400);
            this.Name = "DiagnosticsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }

        #endregion

        private DiagnosticsBrowserControl diagnosticsBrowserControl;
    }
}
