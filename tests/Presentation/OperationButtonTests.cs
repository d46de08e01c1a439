using System.Windows.Forms;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.BusinessLogic.Common;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls;
using Xunit;

namespace PELSANIA.RALSAVEL.Tests.Presentation
{
    public class OperationButtonTests
    {
        [Fact]
        public void ShortcutRunsTheLatestOperationAndIsRefusedWhileDisabled()
        {
            int first = 0, second = 0;
            var button = new OperationButton();
            button.SetProperties(new MenuOperationItem { ItemShortcutKey = Keys.F5, OperationName = "U&ruchom", OperationHandler = (s, e) => first++ });
            // A second SetProperties (as on each status refresh) replaces the operation, not adds to it.
            button.SetProperties(new MenuOperationItem { ItemShortcutKey = Keys.F5, OperationName = "&Zatrzymaj", OperationHandler = (s, e) => second++ });

            // A shortcut matches only the exact key: a different key, or F5 with a modifier, is
            // not handled.
            Assert.False(button.HandleOnKeyDown(new KeyEventArgs(Keys.F6)));
            Assert.False(button.HandleOnKeyDown(new KeyEventArgs(Keys.F5 | Keys.Control)));
            // Only the handler from the latest SetProperties runs.
            Assert.True(button.HandleOnKeyDown(new KeyEventArgs(Keys.F5)));
            Assert.Equal(0, first);
            Assert.Equal(1, second);

            button.Enabled = false;
            // A disabled button still reports the key as handled, so it is consumed without
            // running the operation.
            Assert.True(button.HandleOnKeyDown(new KeyEventArgs(Keys.F5)));
            Assert.Equal(1, second);
        }

        [Fact]
        public void OperationWithOnlyADialogResultClosesItsForm()
        {
            using (var form = new Form())
            {
                var cancel = new OperationButton();
                form.Controls.Add(cancel);
                // There is no OperationHandler, so the DialogResult alone must set the form's
                // result and close it.
                cancel.SetProperties(new MenuOperationItem { ItemShortcutKey = Keys.Escape, OperationName = "Anuluj", DialogResult = DialogResult.Cancel });
                bool closed = false;
                form.FormClosed += (s, e) => closed = true;
                form.Show();

                Assert.True(cancel.HandleOnKeyDown(new KeyEventArgs(Keys.Escape)));

                Assert.True(closed);
                Assert.Equal(DialogResult.Cancel, form.DialogResult);
            }
        }

        [Fact]
        public void DragDropButtonsRaiseTheirEventsOnlyWhenEnabled()
        {
            var buttons = new DragDropButtonsControl();
            int assigned = 0, unassignedAll = 0;
            buttons.Assign += (s, e) => assigned++;
            buttons.UnassignAll += (s, e) => unassignedAll++;

            // Ctrl+Right raises Assign.
            Assert.True(buttons.HandleOnKeyDown(new KeyEventArgs(Keys.Control | Keys.Right)));
            buttons.OperationButtonUnassignAllEnabled = false;
            // Ctrl+Shift+Left is still reported as handled while disabled, but UnassignAll must
            // not be raised.
            Assert.True(buttons.HandleOnKeyDown(new KeyEventArgs(Keys.Control | Keys.Shift | Keys.Left)));

            Assert.Equal(1, assigned);
            Assert.Equal(0, unassignedAll);
        }
    }
}
