using System.Windows.Forms;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Forms;
using Xunit;

namespace PELSANIA.RALSAVEL.Tests.Presentation
{
    public class EditControlRibbonContainerFormTests
    {
        class EditControl : BaseEditControl
        {
            public bool SaveResult, CancelResult;
            public int Saves;
            public override bool DoSave() { Saves++; return SaveResult; }
            public override bool DoCancel() { return CancelResult; }
            public override void SetParentFormProperties() { ParentForm.Text = "ustawione"; }
        }

        class ContainerForm : EditControlRibbonContainerForm
        {
            public void Press(Keys keys) { OnKeyDown(new KeyEventArgs(keys)); }
        }

        [Fact]
        public void SaveClosesWithOkOnlyWhenDoSaveSucceeds()
        {
            var edit = new EditControl();
            using (var form = new ContainerForm())
            {
                bool closed = false;
                form.FormClosed += (s, e) => closed = true;
                form.DockChildControl(edit);
                // DockChildControl must call SetParentFormProperties, which is the only place the
                // form's text is set here.
                Assert.Equal("ustawione", form.Text);
                // The form is shown so that a close actually raises FormClosed.
                form.Show();

                // SaveResult starts false, so DoSave runs but the form must stay open.
                form.Press(Keys.F10);
                Assert.Equal(1, edit.Saves);
                Assert.False(closed);

                // Esc is refused while the control does not allow cancelling.
                form.Press(Keys.Escape);
                Assert.False(closed);

                form.SetSaveActionEnabled(false);
                // While the save action is disabled, F10 must not reach DoSave, so Saves stays 1.
                form.Press(Keys.F10);
                Assert.Equal(1, edit.Saves);

                form.SetSaveActionEnabled(true);
                edit.SaveResult = true;
                form.Press(Keys.F10);
                Assert.True(closed);
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
        }
    }
}
