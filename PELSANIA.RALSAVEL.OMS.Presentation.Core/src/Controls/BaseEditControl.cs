/*
 * Base edit control whose default hooks report a cancel as allowed and a save as not done, plus a
 * helper that sets the hosting form's dialog result and closes it on the UI thread.
 */
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Helpers;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using System.Windows.Forms;

namespace PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls
{
    public class BaseEditControl : BaseUserControl, IEditControl, ICanHandleOnKeyDown
    {
        public virtual bool DoCancel()
        {
            return true;
        }

        public virtual bool DoSave()
        {
            return false;
        }

        public virtual void SetParentFormProperties()
        {
        }

        protected void CloseParentForm(DialogResult dialogResult)
        {
            if (this.ParentForm != null)
            {
                if (this.ParentForm.InvokeRequired)
                {
                    // Off the UI thread, the call is sent back through the parent form and runs
                    // this same method again there.
                    this.ParentForm.Invoke((MethodInvoker)(() => this.CloseParentForm(dialogResult)));
                }
                else
                {
                    this.ParentForm.DialogResult = dialogResult;
                    this.ParentForm.Close();
                }
            }
        }


    }
}
