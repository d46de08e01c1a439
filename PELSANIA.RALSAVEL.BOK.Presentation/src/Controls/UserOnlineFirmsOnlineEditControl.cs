/*
 * Lets the user move online firms between an unassigned grid and an assigned grid, using a control
 * with four move buttons, and then saves the result. RefreshDataSource puts the user on the
 * read-only details control and splits the firm list between the two grids. After that load, the
 * assigned grid's list starts tracking which items were moved in or out. DoSave reads that record:
 * if anything was inserted or removed, it saves the new assignment list; otherwise it saves the
 * details and sends the user's existing assignments. After each move and each selection change,
 * the four buttons are re-enabled from the two grids' selected and filtered rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.DataAccess;
using PELSANIA.RALSAVEL.OMS.Common.Events;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls;

namespace PELSANIA.RALSAVEL.BOK.Presentation.Controls
{
    public partial class UserOnlineFirmsOnlineEditControl : BaseEditControl
    {
        /// <summary>
        /// Handlers are attached after InitializeComponent because they need the controls it
        /// creates. Both grids get the same drag-drop setup. The last call sets the buttons'
        /// initial state before any data source has been set.
        /// </summary>
        public UserOnlineFirmsOnlineEditControl()
        {
            InitializeComponent();

            dragDropButtonsControl.Assign += dragDropButtonsControl_Assign;
            dragDropButtonsControl.Unassign += dragDropButtonsControl_Unassign;
            dragDropButtonsControl.AssignAll += dragDropButtonsControl_AssignAll;
            dragDropButtonsControl.UnassignAll += dragDropButtonsControl_UnassignAll;
            bool showFirmsOnlineAssignedToUserOnlineInfo = true;
            unassignedFirmsOnlineBrowserControl.SetUpGridForDragDrop(showFirmsOnlineAssignedToUserOnlineInfo);
            assignedFirmsOnlineBrowserControl.SetUpGridForDragDrop(showFirmsOnlineAssignedToUserOnlineInfo);

            unassignedFirmsOnlineBrowserControl.SelectionChangedChanged += FirmsOnlineBrowserControl_SelectionChangedChanged;
            assignedFirmsOnlineBrowserControl.SelectionChangedChanged += FirmsOnlineBrowserControl_SelectionChangedChanged;
            EnsureDragDropButtonsControlButtonsEnabled();
        }

        /// <summary>
        /// Hidden from the designer and from its serialization. The value is stored on the details
        /// control, so reading or setting it here reads or sets that control's user.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UserOnline UserOnline
        {
            get { return userOnlineDetailsControl.UserOnline; }
            protected set { userOnlineDetailsControl.UserOnline = value; }
        }

        /// <summary>
        /// Only moves made after SetGridControlDataSource turned tracking back on appear as
        /// inserted or removed items, so loading data alone never takes the first branch. In that
        /// branch, failed validation leaves result false and skips the save, and the wait cursor is
        /// reset afterwards.
        /// </summary>
        public override bool DoSave()
        {
            bool result = false;
            FirmsOnlineList assignedFirmsOnlineList = assignedFirmsOnlineBrowserControl.GetCurrentDataSource();
            if (assignedFirmsOnlineList.InsertedItems.Any() || assignedFirmsOnlineList.RemovedItems.Any())
            {
                Cursor.Current = Cursors.WaitCursor;
                if (userOnlineDetailsControl.ValidateChildren())
                {
                    userOnlineDetailsControl.DoSave();
                    result = FirmAndUserOnlineLogicScriptCaller.Instance.SaveUserOnlineFirmsOnline(UserOnline, assignedFirmsOnlineList);
                }
                Cursor.Current = Cursors.Default;
            }
            else
            {
                if (userOnlineDetailsControl.ValidateChildren())
                {
                    // This path keeps the user's existing assignment list, taken from UserOnline
                    // rather than from the grid.
                    // This reports success unless the save or UpdateUserOnline reports a failure.
                    result = userOnlineDetailsControl.DoSave();
                    if (result && assignedFirmsOnlineList != null)
                        result = FirmAndUserOnlineLogicScriptCaller.Instance.UpdateUserOnline(UserOnline, UserOnline.GetUserOnlineAssignedFirmsOnlineList());
                }
            }
            return result;
        }

        /// <summary>
        /// Does nothing while the control is not hosted on a form.
        /// </summary>
        public override void SetParentFormProperties()
        {
            if (ParentForm != null)
            {
                ParentForm.MinimumSize = new Size(550, 440);
                ParentForm.Size = new Size(790, 550);
            }
        }

        private void FirmsOnlineBrowserControl_SelectionChangedChanged(object sender, GenericEventArgs<bool> e)
        {
            EnsureDragDropButtonsControlButtonsEnabled();
        }

        /// <summary>
        /// Assign and Unassign need selected rows in their source grid. The two All buttons need at
        /// least one row left after that grid's filter. For example, selecting two unassigned rows
        /// turns Assign on, while Unassign stays off until a row on the assigned side is selected.
        /// </summary>
        private void EnsureDragDropButtonsControlButtonsEnabled()
        {
            dragDropButtonsControl.OperationButtonAssignEnabled = unassignedFirmsOnlineBrowserControl.HasSelectedRows();
            dragDropButtonsControl.OperationButtonUnassignEnabled = assignedFirmsOnlineBrowserControl.HasSelectedRows();
            dragDropButtonsControl.OperationButtonAssignAllEnabled = unassignedFirmsOnlineBrowserControl.HasFilteredDataRows();
            dragDropButtonsControl.OperationButtonUnassignAllEnabled = assignedFirmsOnlineBrowserControl.HasFilteredDataRows();
        }

        private void dragDropButtonsControl_Assign(object sender, EventArgs e)
        {
            // Selected rows move from the unassigned grid into the assigned one. The buttons are
            // then recomputed, because both grids' contents have changed.
            assignedFirmsOnlineBrowserControl.MoveItems(unassignedFirmsOnlineBrowserControl.GetSelectedRowsData());
            EnsureDragDropButtonsControlButtonsEnabled();
        }

        private void dragDropButtonsControl_Unassign(object sender, EventArgs e)
        {
            unassignedFirmsOnlineBrowserControl.MoveItems(assignedFirmsOnlineBrowserControl.GetSelectedRowsData());
            EnsureDragDropButtonsControlButtonsEnabled();
        }

        private void dragDropButtonsControl_AssignAll(object sender, EventArgs e)
        {
            // Only rows that pass the source grid's current filter are moved, so Assign all with
            // an active filter leaves the filtered-out firms unassigned.
            assignedFirmsOnlineBrowserControl.MoveItems(unassignedFirmsOnlineBrowserControl.GetFilteredData());
            EnsureDragDropButtonsControlButtonsEnabled();
        }

        private void dragDropButtonsControl_UnassignAll(object sender, EventArgs e)
        {
            unassignedFirmsOnlineBrowserControl.MoveItems(assignedFirmsOnlineBrowserControl.GetFilteredData());
            EnsureDragDropButtonsControlButtonsEnabled();
        }

        /// <summary>
        /// The user is set first so the details panel shows it, and then both grids are refilled
        /// for that user.
        /// </summary>
        public void RefreshDataSource(UserOnline userOnline)
        {
            UserOnline = userOnline;
            SetGridControlDataSource(userOnline);
        }

        private void SetGridControlDataSource(UserOnline userOnline)
        {
            Cursor.Current = Cursors.WaitCursor;

            bool unassignedListCreated = false;
            // The list taken from the unassigned control is also the one split by
            // GetPreparedItems. Its created flag is passed only to the unassigned grid.
            FirmsOnlineList unassignedFirmsOnlineList = unassignedFirmsOnlineBrowserControl.GetDataSource(out unassignedListCreated);

            bool assignedListCreated = false;
            FirmsOnlineList assignedFirmsOnlineList = assignedFirmsOnlineBrowserControl.GetDataSource(out assignedListCreated);

            IEnumerable<FirmOnline> assignedFirmsOnline;
            // The prepared items go to the unassigned grid, and the sequence returned through the
            // out parameter goes to the assigned grid.
            IEnumerable<FirmOnline> unassignedFirmsOnline = unassignedFirmsOnlineList.GetPreparedItems(userOnline, out assignedFirmsOnline, false);

            unassignedFirmsOnlineBrowserControl.SetGridControlDataSource(unassignedFirmsOnline, unassignedFirmsOnlineList, unassignedListCreated);

            // Tracking is off and the moved-item record is cleared while the assigned grid is
            // loaded, so the initial rows are not counted as inserted. Turning tracking back on
            // afterwards lets DoSave see later moves.
            assignedFirmsOnlineList.TrackMovedItems = false;
            assignedFirmsOnlineList.ClearMovedItems();
            assignedFirmsOnlineBrowserControl.SetGridControlDataSource(assignedFirmsOnline, assignedFirmsOnlineList, assignedListCreated);
            assignedFirmsOnlineList.TrackMovedItems = true;

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Key handling is passed entirely to the button control, and its result is returned
        /// unchanged.
        /// </summary>
        public override bool HandleOnKeyDown(KeyEventArgs e)
        {
            return dragDropButtonsControl.HandleOnKeyDown(e);
        }
    }
}
