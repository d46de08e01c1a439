/*
 * Shows four stacked buttons (>, >>, <<, <) and turns each press or keyboard shortcut into one of
 * four parameterless events; whoever subscribes does the moving. The constructor builds the
 * buttons, then gives each a MenuOperationItem whose handler raises the matching event through
 * Raise. Key presses forwarded from a form go to HandleOnKeyDown, which offers them to the buttons
 * one by one.
 */
using System;
using System.Windows.Forms;

using PELSANIA.RALSAVEL.OMS.Presentation.Core.BusinessLogic.Common;

namespace PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls
{
    /// <summary>
    /// Kolumna czterech przycisków przenoszących pozycje między dwiema listami: przypisz zaznaczone,
    /// przypisz wszystkie, usuń przypisanie wszystkich, usuń przypisanie zaznaczonych.
    /// Przenoszenie wykonuje właściciel, obsługując zdarzenia.
    /// </summary>
    public class DragDropButtonsControl : BaseUserControl
    {
        #region Events

        /// <summary>
        /// Przypisanie zaznaczonych pozycji.
        /// </summary>
        public event EventHandler Assign;

        /// <summary>
        /// Usunięcie przypisania zaznaczonych pozycji.
        /// </summary>
        public event EventHandler Unassign;

        /// <summary>
        /// Przypisanie wszystkich (przefiltrowanych) pozycji.
        /// </summary>
        public event EventHandler AssignAll;

        /// <summary>
        /// Usunięcie przypisania wszystkich (przefiltrowanych) pozycji.
        /// </summary>
        public event EventHandler UnassignAll;

        #endregion

        #region Constructors

        /// <summary>
        /// Inicjalizuje obiekt typu <see cref="DragDropButtonsControl" />.
        /// </summary>
        public DragDropButtonsControl()
        {
            // Must run first, because the buttons are null until it returns and the SetProperties
            // calls below use them.
            InitializeComponent();

            // Ctrl plus an arrow matching the caption's direction acts on selected items, and
            // adding Shift acts on all of them. For example, Ctrl+Right is > and Ctrl+Shift+Right
            // is >>. Each lambda reads its event field at click time, so handlers added after
            // construction are still raised.
            operationButtonAssign.SetProperties(new MenuOperationItem { ItemShortcutKey = Keys.Control | Keys.Right, OperationName = ">", OperationTip = "Przypisz zaznaczone", OperationKind = EnumOperationKind.Button, OperationHandler = (s, e) => Raise(Assign) });
            operationButtonAssignAll.SetProperties(new MenuOperationItem { ItemShortcutKey = Keys.Control | Keys.Shift | Keys.Right, OperationName = ">>", OperationTip = "Przypisz wszystkie", OperationKind = EnumOperationKind.Button, OperationHandler = (s, e) => Raise(AssignAll) });
            operationButtonUnassignAll.SetProperties(new MenuOperationItem { ItemShortcutKey = Keys.Control | Keys.Shift | Keys.Left, OperationName = "<<", OperationTip = "Usuń przypisanie wszystkich", OperationKind = EnumOperationKind.Button, OperationHandler = (s, e) => Raise(UnassignAll) });
            operationButtonUnassign.SetProperties(new MenuOperationItem { ItemShortcutKey = Keys.Control | Keys.Left, OperationName = "<", OperationTip = "Usuń przypisanie zaznaczonych", OperationKind = EnumOperationKind.Button, OperationHandler = (s, e) => Raise(Unassign) });
        }

        #endregion

        #region Properties

        /// <summary>
        /// Dostępność przycisku przypisania zaznaczonych.
        /// </summary>
        public bool OperationButtonAssignEnabled
        {
            // These properties keep no state of their own and only forward to the button's
            // Enabled.
            get { return operationButtonAssign.Enabled; }
            set { operationButtonAssign.Enabled = value; }
        }

        /// <summary>
        /// Dostępność przycisku usunięcia przypisania zaznaczonych.
        /// </summary>
        public bool OperationButtonUnassignEnabled
        {
            get { return operationButtonUnassign.Enabled; }
            set { operationButtonUnassign.Enabled = value; }
        }

        /// <summary>
        /// Dostępność przycisku przypisania wszystkich.
        /// </summary>
        public bool OperationButtonAssignAllEnabled
        {
            get { return operationButtonAssignAll.Enabled; }
            set { operationButtonAssignAll.Enabled = value; }
        }

        /// <summary>
        /// Dostępność przycisku usunięcia przypisania wszystkich.
        /// </summary>
        public bool OperationButtonUnassignAllEnabled
        {
            get { return operationButtonUnassignAll.Enabled; }
            set { operationButtonUnassignAll.Enabled = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Przekazuje skrót klawiszowy kolejno do przycisków.
        /// </summary>
        public override bool HandleOnKeyDown(KeyEventArgs e)
        {
            // The || chain stops at the first button that reports handling, so at most one button
            // takes a key. The base call is reached only when none did, and it returns false so
            // the form treats the key as unhandled.
            return operationButtonAssign.HandleOnKeyDown(e)
                || operationButtonAssignAll.HandleOnKeyDown(e)
                || operationButtonUnassignAll.HandleOnKeyDown(e)
                || operationButtonUnassign.HandleOnKeyDown(e)
                || base.HandleOnKeyDown(e);
        }

        /// <summary>
        /// Receives the event's current delegate. It is null when nothing has subscribed, so it is
        /// checked before being called.
        /// </summary>
        private void Raise(EventHandler handler)
        {
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        #endregion

        #region Component Designer

        private OperationButton operationButtonAssign;
        private OperationButton operationButtonAssignAll;
        private OperationButton operationButtonUnassignAll;
        private OperationButton operationButtonUnassign;

        /// <summary>
        /// Places the 75×38 buttons at y 0, 38, 76 and 114, so the control's 152-pixel height is
        /// exactly four buttons. A new button height means changing these offsets and the control
        /// size together.
        /// </summary>
        private void InitializeComponent()
        {
            this.operationButtonAssign = new OperationButton();
            this.operationButtonAssignAll = new OperationButton();
            this.operationButtonUnassignAll = new OperationButton();
            this.operationButtonUnassign = new OperationButton();
            this.SuspendLayout();
            // 
            // operationButtons, stacked from the top: >, >>, <<, <
            // 
            this.operationButtonAssign.Location = new System.Drawing.Point(0, 0);
            this.operationButtonAssign.Name = "operationButtonAssign";
            this.operationButtonAssign.Size = new System.Drawing.Size(75, 38);
            this.operationButtonAssign.TabIndex = 0;
            this.operationButtonAssignAll.Location = new System.Drawing.Point(0, 38);
            this.operationButtonAssignAll.Name = "operationButtonAssignAll";
            this.operationButtonAssignAll.Size = new System.Drawing.Size(75, 38);
            this.operationButtonAssignAll.TabIndex = 1;
            this.operationButtonUnassignAll.Location = new System.Drawing.Point(0, 76);
            this.operationButtonUnassignAll.Name = "operationButtonUnassignAll";
            this.operationButtonUnassignAll.Size = new System.Drawing.Size(75, 38);
            this.operationButtonUnassignAll.TabIndex = 2;
            this.operationButtonUnassign.Location = new System.Drawing.Point(0, 114);
            this.operationButtonUnassign.Name = "operationButtonUnassign";
            this.operationButtonUnassign.Size = new System.Drawing.Size(75, 38);
            this.operationButtonUnassign.TabIndex = 3;
            // 
            // DragDropButtonsControl
            // 
            this.Controls.Add(this.operationButtonAssign);
            this.Controls.Add(this.operationButtonAssignAll);
            this.Controls.Add(this.operationButtonUnassignAll);
            this.Controls.Add(this.operationButtonUnassign);
            this.Name = "DragDropButtonsControl";
            this.Size = new System.Drawing.Size(75, 152);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
