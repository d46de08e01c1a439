/*
 * Turns a GridView into a list with a leading tick column bound to fieldName, whose header shows
 * one check box that is ticked only while every data row is ticked. A single left click on that
 * header, or the Ctrl+A shortcut passed through HandleOnKeyDown to a VirtualButton, toggles all
 * rows: if all are ticked it unticks them, otherwise it ticks them. The header state is never
 * stored; each paint recounts the ticked rows, so edits made elsewhere show up on the next redraw.
 * The helper keeps the view, the column and one shared check-edit repository item used only for
 * drawing.
 */
namespace PELSANIA.RALSAVEL.OMS.Presentation.Core.Helpers
{
    using System.Drawing;
    using System.Windows.Forms;

    using DevExpress.Utils.Drawing;
    using DevExpress.XtraEditors.Drawing;
    using DevExpress.XtraEditors.ViewInfo;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;

    using PELSANIA.RALSAVEL.OMS.Presentation.Core.BusinessLogic.Common;

    public class DXGridWithSelectableColumnHelper : ICanHandleOnKeyDown
    {
        private GridView gridView;
        private GridColumn gridColumnSelected;
        /// <summary>
        /// Used only as a factory for the view info and painter that draw the header check box; it
        /// is never assigned to the column as an editor.
        /// </summary>
        private RepositoryItemCheckEdit repositoryItemCheckEdit = new RepositoryItemCheckEdit();
        private VirtualButton virtualButtonToggleAllSelected = null;

        public DXGridWithSelectableColumnHelper(GridView gridView, string fieldName, string toolTip)
        {
            // Standard settings for gridView.
            gridView.SetStandardGridViewProperties(true);
            gridView.SetGridViewColumnsEditable(false);

            this.gridView = gridView;

            // Define gridView column with CheckBox.
            gridColumnSelected = new GridColumn();
            this.gridView.Columns.AddRange(new GridColumn[] { gridColumnSelected });

            // gridColumnSelected properties.
            gridColumnSelected.Caption = " ";
            // Cells that are not true (false or null) count as unticked.
            gridColumnSelected.FieldName = fieldName;
            gridColumnSelected.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            gridColumnSelected.OptionsColumn.AllowShowHide = false;
            gridColumnSelected.OptionsColumn.FixedWidth = true;
            gridColumnSelected.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            gridColumnSelected.OptionsFilter.AllowFilter = false;
            gridColumnSelected.Visible = true;
            // Index 0 makes the tick column the leftmost visible one, and FixedWidth keeps its
            // width of 38 from being resized by the user.
            gridColumnSelected.VisibleIndex = 0;
            gridColumnSelected.Width = 38;

            this.gridView.CustomDrawColumnHeader += gridView_CustomDrawColumnHeader;
            this.gridView.MouseDown += gridView_MouseDown;

            // The operation item carries both the Ctrl+A shortcut and the toggle handler; the
            // VirtualButton built from it is what HandleOnKeyDown consults, and the shortcut
            // obtained from it feeds the header tooltip.
            MenuOperationItem toggleAllSelected = new MenuOperationItem()
                {
                    ItemShortcutKey = Keys.A | Keys.Control,
                    OperationName = toolTip,
                    OperationTip = "Zaznacz-odznacz wszystko",
                    OperationKind = EnumOperationKind.Insignificant,
                    OperationHandler = virtualButtonToggleAllSelected_ButtonClick
                };
            this.virtualButtonToggleAllSelected = new VirtualButton(toggleAllSelected);

            var shortuct = toggleAllSelected.GetItemShortcutFromMenuOperationItem();
            // With no shortcut, the header tooltip is the plain text. Otherwise its first line is
            // the title with the shortcut, and the second the operation tip.
            if (shortuct == null)
            {
                gridColumnSelected.ToolTip = toolTip;
            }
            else
            {
                gridColumnSelected.ToolTip = string.Join(System.Environment.NewLine, new[] { DXCommonExtensions.GetToolTipTitleItemText(toggleAllSelected.OperationName, shortuct), toggleAllSelected.OperationTip });
            }
        }

        public bool HandleOnKeyDown(KeyEventArgs e)
        {
            // The key event is handed on unchanged to the VirtualButton and its result is returned
            // as is.
            return this.virtualButtonToggleAllSelected.HandleOnKeyDown(e);
        }

        private void virtualButtonToggleAllSelected_ButtonClick(object sender, System.EventArgs e)
        {
            this.ToggleAllSelected();
        }
     
        private void gridView_CustomDrawColumnHeader(object sender, ColumnHeaderCustomDrawEventArgs e)
        {
            if (e.Column != gridColumnSelected)
            {
                return;
            }

            // Rysuj na początku pusty nagłówek.
            e.Info.InnerElements.Clear();
            e.Info.Appearance.ForeColor = Color.Blue;
            // Clearing the inner elements before DrawObject leaves only the header background, and
            // setting Handled to true stops the grid from drawing its default header content over
            // the check box.
            e.Painter.DrawObject(e.Info);

            // The check box fills the whole header bounds and its state comes from a fresh count
            // of the rows on every paint.
            DrawCheckBox(e.Graphics, e.Bounds, this.AreAllChecked());

            e.Handled = true;
        }

        private void DrawCheckBox(Graphics graphics, Rectangle bounds, bool @checked)
        {
            // A new view info and painter are made on each draw; CalcViewInfo must run after
            // Bounds and EditValue are set so the layout is computed for this header and value
            // before painter.Draw uses it.
            CheckEditViewInfo info = repositoryItemCheckEdit.CreateViewInfo() as CheckEditViewInfo;
            DevExpress.XtraEditors.Drawing.CheckEditPainter painter = repositoryItemCheckEdit.CreatePainter() as DevExpress.XtraEditors.Drawing.CheckEditPainter;
            info.Bounds = bounds;
            info.EditValue = @checked;
            info.PaintAppearance.ForeColor = Color.Black;
            info.CalcViewInfo(graphics);

            GraphicsCache cache = new GraphicsCache(graphics);
            ControlGraphicsInfoArgs args = new ControlGraphicsInfoArgs(info, cache, bounds);
            painter.Draw(args);
            // The cache wraps the grid's Graphics only for this one draw and is disposed right
            // after.
            cache.Dispose();
        }
        
        private void gridView_MouseDown(object sender, MouseEventArgs e)
        {
            // gridView dostaraio w 'e' elementy związane z nim, należy przeliczyć pozycję na jego kontlatke.
            if (e.Clicks != 1 || e.Button != MouseButtons.Left)
            {
                return;
            }

            // The cursor position is read from Control.MousePosition and converted to the grid
            // control's client coordinates, which CalcHitInfo expects.
            var pt = gridView.GridControl.PointToClient(Control.MousePosition);
            GridHitInfo info = gridView.CalcHitInfo(pt);
            if (info == null)
            {
                return;
            }

            if (info.InColumn && info.Column == gridColumnSelected)
            {
                // Unlike the public ToggleAllSelected, this path does not call
                // InvalidateColumnHeader.
                ToggleAllSelectedEx();
            }
        }

        public void ToggleAllSelected()
        {
            this.ToggleAllSelectedEx();
            // Invalidating the header makes it repaint, and the repaint recounts the rows, so the
            // header box follows the new state.
            gridView.InvalidateColumnHeader(gridColumnSelected);
        }

        private void ToggleAllSelectedEx()
        {
            // Example: three rows holding true, null and true give a count of 2, not 3, so
            // CheckAll runs; with all three true UncheckAll runs. With zero rows the count 0
            // equals DataRowCount 0, so UncheckAll runs and changes nothing.
            if (AreAllChecked())
            {
                UncheckAll();
            }
            else
            {
                CheckAll();
            }
        }

        private bool AreAllChecked()
        {
            return this.GetCheckedCount() == gridView.DataRowCount;
        }

        private int GetCheckedCount()
        {
            int result = 0;

            for (int i = 0; i < gridView.DataRowCount; i++)
            {
                // true.Equals accepts only a boxed bool true, so DBNull and values of any other
                // type are also counted as unticked.
                if (true.Equals(gridView.GetRowCellValue(i, gridColumnSelected)))
                {
                    result++;
                }
            }

            return result;
        }

        private void CheckAll()
        {
            // BeginSort holds back re-sorting while values change, so row handles 0 to
            // DataRowCount-1 keep pointing at the same rows even when the view is sorted by this
            // column; finally makes sure EndSort runs even if a write throws.
            gridView.BeginSort();
            try
            {
                for (int i = 0; i < gridView.DataRowCount; i++)
                {
                    gridView.SetRowCellValue(i, gridColumnSelected, true);
                }
            }
            finally
            {
                gridView.EndSort();
            }
        }

        private void UncheckAll()
        {
            // Same bracketing as CheckAll, writing false into every data row.
            gridView.BeginSort();
            try
            {
                for (int i = 0; i < gridView.DataRowCount; i++)
                {
                    gridView.SetRowCellValue(i, gridColumnSelected, false);
                }
            }
            finally
            {
                gridView.EndSort();
            }
        }
    }
}
