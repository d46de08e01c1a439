/*
 * Hosts one edit control in a dialog with Save and Cancel operation buttons, and routes key
 * presses, button clicks and window closing through that control. The constructor wires each
 * button to its handler. DockChildControl then attaches the control; until it is called, Save and
 * Cancel close the window without asking anything. Because KeyPreview is on, keys reach the form
 * first and go to the edit control before the buttons. The closingApproved flag is set only by
 * CloseWithResult, so OnFormClosing can tell a button-driven close, where the control has already
 * agreed, from any other close.
 */
using System;
using System.Windows.Forms;

using DevExpress.XtraBars.Ribbon;

using PELSANIA.RALSAVEL.OMS.Presentation.Core.BusinessLogic.Common;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Helpers;

namespace PELSANIA.RALSAVEL.OMS.Presentation.Core.Forms
{
    /// <summary>
    /// Okno dialogowe z kontrolką edycyjną (<see cref="IEditControl" />) i przyciskami "Zapisz" (F10)
    /// i "Anuluj" (Esc). Zapis wywołuje <see cref="IEditControl.DoSave" /> i zamyka okno (OK) tylko,
    /// gdy się powiódł; anulowanie wywołuje <see cref="IEditControl.DoCancel" /> i zamyka okno (Cancel),
    /// gdy kontrolka na to pozwala.
    /// </summary>
    public class EditControlRibbonContainerForm : RibbonForm, IEditControlParentForm
    {
        #region Fields

        private IEditControl editControl;
        /// <summary>
        /// Once true it stays true, so every later closing of this form skips the DoCancel
        /// question.
        /// </summary>
        private bool closingApproved = false;

        #endregion

        #region Constructors

        /// <summary>
        /// Inicjalizuje obiekt typu <see cref="EditControlRibbonContainerForm" />.
        /// </summary>
        public EditControlRibbonContainerForm()
        {
            InitializeComponent();

            Icon = CommonViewsFactory.MainIcon;

            // No DialogResult is set on these items, so the buttons do not close the form
            // themselves; their handlers close it through CloseWithResult, and only after the edit
            // control agrees.
            operationButtonSave.SetProperties(new MenuOperationItem
                {
                    ItemShortcutKey = Keys.F10,
                    OperationName = "&Zapisz",
                    OperationKind = EnumOperationKind.Save,
                    OperationHandler = operationButtonSave_ButtonClick
                });
            operationButtonCancel.SetProperties(new MenuOperationItem
                {
                    ItemShortcutKey = Keys.Escape,
                    OperationName = "&Anuluj",
                    OperationKind = EnumOperationKind.Cancel,
                    OperationHandler = operationButtonCancel_ButtonClick
                });
        }

        #endregion

        #region Methods

        /// <summary>
        /// Umieszcza kontrolkę w oknie (wypełnia je nad przyciskami); kontrolka edycyjna ustala
        /// następnie parametry okna (<see cref="IEditControl.SetParentFormProperties" />).
        /// </summary>
        /// <param name="childControl">Kontrolka do umieszczenia w oknie.</param>
        public void DockChildControl(Control childControl)
        {
            childControl.Dock = DockStyle.Fill;
            panelControlFill.Controls.Add(childControl);

            // If the child is not an IEditControl, editControl is null, and keys, Save and Cancel
            // then work without a control to ask; a later call adds another control to the panel
            // and replaces this reference.
            editControl = childControl as IEditControl;
            if (editControl != null)
            {
                editControl.SetParentFormProperties();
            }
        }

        /// <summary>
        /// Ustawia dostępność akcji zapisu.
        /// </summary>
        /// <param name="enabled">Czy akcja zapisu ma być dostępna</param>
        public void SetSaveActionEnabled(bool enabled)
        {
            // A call from another thread is passed synchronously to the form's thread, where it
            // re-enters this method and takes the else branch.
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() => SetSaveActionEnabled(enabled)));
            }
            else
            {
                operationButtonSave.Enabled = enabled;
            }
        }

        /// <summary>
        /// Skróty klawiszowe trafiają najpierw do kontrolki edycyjnej, potem do przycisków okna.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // The || chain stops at the first handler that claims the key, so an Esc the edit
            // control handles never reaches Cancel; a disabled Save still claims F10, which keeps
            // the key from going further.
            bool handled = ((editControl != null) && editControl.HandleOnKeyDown(e))
                || operationButtonSave.HandleOnKeyDown(e)
                || operationButtonCancel.HandleOnKeyDown(e);
            if (handled)
            {
                e.Handled = true;
            }
            else
            {
                base.OnKeyDown(e);
            }
        }

        /// <summary>
        /// Zamknięcie okna inaczej niż przyciskami (np. krzyżykiem) jest anulowaniem i wymaga zgody
        /// kontrolki edycyjnej; zamknięcie z wynikiem OK (np. przez kontrolkę) jest zawsze dozwolone.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Example: the title-bar cross leaves closingApproved false and DialogResult not OK,
            // so DoCancel is asked, and false keeps the window open; after the Cancel button the
            // flag is true and nothing is asked again.
            if (!closingApproved && (DialogResult != DialogResult.OK) && (editControl != null) && !editControl.DoCancel())
            {
                e.Cancel = true;
            }
            base.OnFormClosing(e);
        }

        private void operationButtonSave_ButtonClick(object sender, EventArgs e)
        {
            // When DoSave returns false the window stays open, so the user can correct the data.
            if ((editControl == null) || editControl.DoSave())
            {
                CloseWithResult(DialogResult.OK);
            }
        }

        private void operationButtonCancel_ButtonClick(object sender, EventArgs e)
        {
            if ((editControl == null) || editControl.DoCancel())
            {
                CloseWithResult(DialogResult.Cancel);
            }
        }

        private void CloseWithResult(DialogResult dialogResult)
        {
            // The flag is set before DialogResult because, in a modal dialog, setting DialogResult
            // starts closing and OnFormClosing must already see the flag.
            closingApproved = true;
            DialogResult = dialogResult;
            if (!Modal)
            {
                Close();
            }
        }

        #endregion

        #region Component Designer

        private DevExpress.XtraEditors.PanelControl panelControlFill;
        private DevExpress.XtraEditors.PanelControl panelControlBottom;
        private OperationButton operationButtonSave;
        private OperationButton operationButtonCancel;

        private void InitializeComponent()
        {
            this.panelControlFill = new DevExpress.XtraEditors.PanelControl();
            this.panelControlBottom = new DevExpress.XtraEditors.PanelControl();
            this.operationButtonSave = new OperationButton();
            this.operationButtonCancel = new OperationButton();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFill)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlBottom)).BeginInit();
            this.panelControlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelControlFill
            // 
            this.panelControlFill.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControlFill.Location = new System.Drawing.Point(0, 0);
            this.panelControlFill.Name = "panelControlFill";
            this.panelControlFill.Size = new System.Drawing.Size(465, 232);
            this.panelControlFill.TabIndex = 0;
            // 
            // panelControlBottom
            // 
            this.panelControlBottom.Controls.Add(this.operationButtonSave);
            this.panelControlBottom.Controls.Add(this.operationButtonCancel);
            this.panelControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControlBottom.Location = new System.Drawing.Point(0, 232);
            this.panelControlBottom.Name = "panelControlBottom";
            this.panelControlBottom.Size = new System.Drawing.Size(465, 50);
            this.panelControlBottom.TabIndex = 1;
            // 
            // operationButtonSave
            // 
            this.operationButtonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.operationButtonSave.Location = new System.Drawing.Point(289, 6);
            this.operationButtonSave.Name = "operationButtonSave";
            this.operationButtonSave.Size = new System.Drawing.Size(75, 38);
            this.operationButtonSave.TabIndex = 0;
            // 
            // operationButtonCancel
            // 
            this.operationButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.operationButtonCancel.Location = new System.Drawing.Point(370, 6);
            this.operationButtonCancel.Name = "operationButtonCancel";
            this.operationButtonCancel.Size = new System.Drawing.Size(75, 38);
            this.operationButtonCancel.TabIndex = 1;
            // 
            // EditControlRibbonContainerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(465, 282);
            this.Controls.Add(this.panelControlFill);
            this.Controls.Add(this.panelControlBottom);
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "EditControlRibbonContainerForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFill)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlBottom)).EndInit();
            this.panelControlBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
