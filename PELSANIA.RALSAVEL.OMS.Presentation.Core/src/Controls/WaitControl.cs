/*
 * Shows a "please wait" progress panel whose visibility, animation and texts can be set from any
 * thread. Each public method checks InvokeRequired and, when called off the UI thread, re-runs
 * itself through Invoke, so every control change happens on the thread that owns the control.
 */
using System.ComponentModel;
using System.Windows.Forms;

using PELSANIA.RALSAVEL.OMS.Presentation.Core.BusinessLogic.Common;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Forms;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Helpers;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraNavBar;
using DevExpress.XtraNavBar.ViewInfo;
using DevExpress.XtraPrinting;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.Utils.Drawing;

namespace PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls
{
    /// <summary>
    /// Generyczna kontrolka wyświetlająca informacje o czekaniu na zakończenie procesu w tle.
    /// </summary>
    public partial class WaitControl : BaseUserControl
    {
        #region MARK: Constructor

        /// <summary>
        /// Konstruktor ustawiający ...
        /// </summary>
        public WaitControl()
        {
            // Both panels start hidden, so nothing shows until SetProgressPanelAnimation is called
            // with visible set to true.
            InitializeComponent();
        }

        #endregion

        #region MARK: Public Methods

        /// <summary>
        /// Ustawia widoczność i aktywność kontrolki animacji.
        /// </summary>
        /// <param name="visible">Wartość widoczności kontrolki.</param>
        /// <param name="active">Wartość aktywności kontrolki.</param>
        public void SetProgressPanelAnimation(bool visible, bool active)
        {
            if (this.InvokeRequired)
            {
                // Invoke blocks the caller until the UI thread has run the nested call, where
                // InvokeRequired is false.
                this.Invoke(new MethodInvoker(() =>
                {
                    this.SetProgressPanelAnimation(visible, active);
                }));
            }
            else
            {
                this.progressPanel.Visible = visible;
                // The two flags work independently. For example, visible true with active false
                // shows the panel, but its left 41 pixels are covered by the hider panel.
                this.panelControlAnimationHider.Visible = !active;
                if (!active)
                {
                    // The progress panel was added before the hider, so it lies above the hider in
                    // z-order. Without this call the hider would stay hidden behind it.
                    this.panelControlAnimationHider.BringToFront();
                }
            }
        }


        /// <summary>
        /// Ustawia tekst nagłówka i/lub jego opisu w ramach kontrolki animacji.
        /// </summary>
        /// <param name="caption">Tekst nagłówka.</param>
        /// <param name="description">Tekst opisu pod nagłówkiem.</param>
        public void SetProgressText(string caption, string description)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    this.SetProgressText(caption, description);
                }));
            }
            else
            {
                // Null texts become empty strings, so a caller can pass null to blank either line.
                this.progressPanel.Caption = caption ?? "";
                this.progressPanel.Description = description ?? "";
            }
        }

        #endregion

    }
}
