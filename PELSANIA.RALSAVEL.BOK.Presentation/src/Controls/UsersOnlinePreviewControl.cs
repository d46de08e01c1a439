/*
 * Lists online users and lets the operator add, edit and delete them and set which firms each one
 * may view. Buttons and their keyboard shortcuts lead to the On* methods. Those methods read the
 * focused user from the browser control, open modal edit dialogs through a views factory, and
 * reload the list once a dialog is confirmed. Focus changes reported by the browser control turn
 * the buttons that need a selected user on or off.
 */
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO;
using PELSANIA.RALSAVEL.OMS.Common.Events;
using PELSANIA.RALSAVEL.OMS.Common.Helpers;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.BusinessLogic.Common;
using System;
using System.Windows.Forms;

namespace PELSANIA.RALSAVEL.BOK.Presentation.Controls
{
    public partial class UsersOnlinePreviewControl : PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls.BaseUserControl
    {
        public UsersOnlinePreviewControl()
        {
            InitializeComponent();
            // Each button gets its shortcut, caption and click handler here, so the keyboard path
            // through HandleOnKeyDown and the mouse path lead to the same On* method.
            operationButtonAdd.SetProperties(new MenuOperationItem() { ItemShortcutKey = Keys.Insert, OperationName = "&Dodaj", OperationHandler = operationButtonAdd_ButtonClick });
            operationButtonEdit.SetProperties(new MenuOperationItem() { ItemShortcutKey = Keys.F2, OperationName = "&Popraw", OperationHandler = operationButtonEdit_ButtonClick });
            operationButtonDelete.SetProperties(new MenuOperationItem() { ItemShortcutKey = Keys.Delete, OperationName = "&Usuń", OperationHandler = operationButtonDelete_ButtonClick });
            operationButtonAssignFirmsOnline.SetProperties(new MenuOperationItem() { ItemShortcutKey = Keys.F2 | Keys.Control, OperationName = "&Firmy on-line", OperationHandler = operationButtonAssignFirmsOnline_ButtonClick });
            usersOnlineBrowserControl.FocusedItemChanged += new EventHandler<GenericEventArgs<UserOnline>>(this.usersOnlineBrowserControl_FocusedItemChanged);
            // Called with null so the edit, delete and firm-assignment buttons start disabled
            // until the browser control reports a focused user.
            HandleFocusedItemChanged(null);
        }

        public void RefreshDataSource()
        {
            this.usersOnlineBrowserControl.RefreshDataSource();
        }

        public UsersOnlineList GetCurrentDataSource()
        {
            return this.usersOnlineBrowserControl.GetCurrentDataSource();
        }

        public UserOnline GetFocusedUserOnline()
        {
            return this.usersOnlineBrowserControl.GetFocusedItem();
        }

        protected void OnAdd()
        {
            // A null argument selects the add path. The list refresh happens inside
            // HandleUserOnlineAddOrEdit, so the return value adds nothing here.
            if (this.HandleUserOnlineAddOrEdit(null))
            {
            }
        }

        /// <summary>
        /// Shared by add (null argument) and edit (an existing user). Returns true when the edit
        /// dialog was confirmed with OK, whatever the firm-assignment follow-up returns.
        /// </summary>
        private bool HandleUserOnlineAddOrEdit(UserOnline userOnline)
        {
            bool dialogResult = false;
            using (PELSANIA.RALSAVEL.OMS.Presentation.Core.BusinessLogic.Common.IViewsFactory viewsFactory = new PELSANIA.RALSAVEL.OMS.Presentation.Core.BusinessLogic.Common.CommonViewsFactory())
            {
                using (PELSANIA.RALSAVEL.BOK.Presentation.Controls.UserOnlineEditControl userOnlineEditControl = new PELSANIA.RALSAVEL.BOK.Presentation.Controls.UserOnlineEditControl())
                {
                    bool isAdd = userOnline == null;
                    userOnlineEditControl.UserOnline = userOnline;
                    // The email address is locked only for an existing user who already has at
                    // least one assigned online firm. A new user or a user with zero firms can
                    // still change it.
                    userOnlineEditControl.EmailAddressReadOnly = userOnline != null && userOnline.GetAssignedFirmOnlineIDsCount() > 0;
                    dialogResult = viewsFactory.ShowDialogWithEditControl<PELSANIA.RALSAVEL.BOK.Presentation.Controls.UserOnlineEditControl>(userOnlineEditControl, isAdd ? "Dodawanie użytkownika on-line" : "Edycja użytkownika on-line") == DialogResult.OK;
                    if (dialogResult)
                    {
                        bool goNext = false;
                        if (isAdd)
                        {
                            string title = "Pytanie";
                            string message = "Czy chcesz wybrać firmy, które dodany użytkownik będzie mógł przeglądać w Portalu Klienta?";
                            if (LogEx.Instance.ShowMessage(message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                // The user is read back from the edit control because the argument
                                // is null when adding. If the firm dialog is confirmed,
                                // HandleUserOnlineAssignFirmsOnline has already refreshed the
                                // list, so goNext becomes false to avoid a second reload. If that
                                // dialog is cancelled, the new user still has to appear, so the
                                // refresh runs below.
                                goNext = !HandleUserOnlineAssignFirmsOnline(userOnlineEditControl.UserOnline);
                            }
                            else
                            {
                                goNext = true;
                            }
                        }
                        else
                        {
                            goNext = true;
                        }

                        if (goNext)
                        {
                            RefreshDataSource();
                        }
                    }
                }
            }

            return dialogResult;
        }

        protected void OnEdit()
        {
            // Does nothing when no row is focused.
            UserOnline userOnline = GetFocusedUserOnline();
            if (userOnline != null)
            {
                this.HandleUserOnlineAddOrEdit(userOnline);
            }
        }

        protected void OnDelete()
        {
            UserOnline userOnline = GetFocusedUserOnline();
            if (userOnline != null)
            {
                // The wait cursor covers the delete call, and the list is reloaded only when
                // DeleteUserOnline reports success.
                Cursor.Current = Cursors.WaitCursor;

                if (userOnline.DeleteUserOnline())
                {
                    RefreshDataSource();
                }

                Cursor.Current = Cursors.Default;
            }
        }

        protected void OnAssignFirmsOnline()
        {
            UserOnline userOnline = GetFocusedUserOnline();
            // A null focused user is passed through. HandleUserOnlineAssignFirmsOnline ignores it
            // and returns false.
            HandleUserOnlineAssignFirmsOnline(userOnline);
        }

        /// <summary>
        /// Returns true only when a non-null user's firm dialog closes with OK, and in that case
        /// the list is reloaded before returning.
        /// </summary>
        private bool HandleUserOnlineAssignFirmsOnline(UserOnline userOnline)
        {
            bool dialogResult = false;
            if (userOnline != null)
            {
                using (PELSANIA.RALSAVEL.OMS.Presentation.Core.BusinessLogic.Common.IViewsFactory viewsFactory = new PELSANIA.RALSAVEL.OMS.Presentation.Core.BusinessLogic.Common.CommonViewsFactory())
                {
                    using (PELSANIA.RALSAVEL.BOK.Presentation.Controls.UserOnlineFirmsOnlineEditControl userOnlineFirmsEditControl = new PELSANIA.RALSAVEL.BOK.Presentation.Controls.UserOnlineFirmsOnlineEditControl())
                    {
                        // Loads this user's firm assignments into the control before the dialog is
                        // shown.
                        userOnlineFirmsEditControl.RefreshDataSource(userOnline);
                        dialogResult = viewsFactory.ShowDialogWithEditControl<PELSANIA.RALSAVEL.BOK.Presentation.Controls.UserOnlineFirmsOnlineEditControl>(userOnlineFirmsEditControl, "Edycja powiązań firm on-line") == DialogResult.OK;
                        if (dialogResult)
                        {
                            RefreshDataSource();
                        }
                    }
                }
            }

            return dialogResult;
        }

        private void usersOnlineBrowserControl_FocusedItemChanged(object sender, GenericEventArgs<UserOnline> e)
        {
            this.HandleFocusedItemChanged(e.Value);
        }

        private void HandleFocusedItemChanged(UserOnline focusedItem)
        {
            // Edit, delete and firm assignment all need a focused user. Add stays enabled in every
            // case.
            bool handleOperations = focusedItem != null;
            this.operationButtonEdit.Enabled = handleOperations;
            this.operationButtonDelete.Enabled = handleOperations;
            this.operationButtonAssignFirmsOnline.Enabled = handleOperations;
        }

        public override bool HandleOnKeyDown(KeyEventArgs e)
        {
            // Offers the key to each button in turn, and the short-circuit stops at the first one
            // that handles it. The base class gets the key only when no button takes it.
            return
                this.operationButtonAdd.HandleOnKeyDown(e) ||
                this.operationButtonEdit.HandleOnKeyDown(e) ||
                this.operationButtonDelete.HandleOnKeyDown(e) ||
                this.operationButtonAssignFirmsOnline.HandleOnKeyDown(e) ||
                base.HandleOnKeyDown(e);
        }

        /// <summary>
        /// Each click handler only forwards to its On* method, so the add, edit, delete and
        /// firm-assignment logic lives in one place whether the action comes from a click or a
        /// shortcut.
        /// </summary>
        private void operationButtonAdd_ButtonClick(object sender, EventArgs e)
        {
            OnAdd();
        }

        private void operationButtonEdit_ButtonClick(object sender, EventArgs e)
        {
            OnEdit();
        }

        private void operationButtonDelete_ButtonClick(object sender, EventArgs e)
        {
            OnDelete();
        }

        private void operationButtonAssignFirmsOnline_ButtonClick(object sender, EventArgs e)
        {
            OnAssignFirmsOnline();
        }
    }
}
