using System;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using PELSANIA.RALSAVEL.OMS.Presentation.Core.BusinessLogic.Common;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Helpers;

namespace PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls
{
    /// <summary>
    /// Przycisk wykonujący operację opisaną obiektem <see cref="MenuOperationItem" />: kliknięciem lub
    /// skrótem klawiszowym przekazanym z formularza przez <see cref="HandleOnKeyDown" />.
    /// Widoczny odpowiednik <see cref="VirtualButton" />, który obsługuje tu skrót.
    /// </summary>
    public class OperationButton : BaseUserControl
    {
        #region Fields

        private SimpleButton simpleButton;
        private MenuOperationItem operationItem;
        private readonly VirtualButton virtualButton;

        #endregion

        #region Constructors

        /// <summary>
        /// Inicjalizuje obiekt typu <see cref="OperationButton" />.
        /// </summary>
        public OperationButton()
        {
            InitializeComponent();

            virtualButton = new VirtualButton(new MenuOperationItem());
        }

        #endregion

        #region Methods

        /// <summary>
        /// Ustawia napis, podpowiedź, skrót i operację przycisku na podstawie <paramref name="menuOperationItem" />.
        /// Każde wywołanie zastępuje poprzednie ustawienia.
        /// </summary>
        /// <param name="menuOperationItem">Element operacji.</param>
        public void SetProperties(MenuOperationItem menuOperationItem)
        {
            operationItem = menuOperationItem;

            // The virtual button keeps the shortcut only; its handler always runs this button's
            // operation, so a key and a click do the same.
            virtualButton.SetProperties(new MenuOperationItem
                {
                    ItemShortcutKey = menuOperationItem.ItemShortcutKey,
                    ItemShortcutSecondKey = menuOperationItem.ItemShortcutSecondKey,
                    ItemShortcutDisplayText = menuOperationItem.ItemShortcutDisplayText,
                    OperationHandler = virtualButton_ButtonClick
                });

            simpleButton.Text = menuOperationItem.OperationName;
            simpleButton.SetBaseControlSuperTip(
                DXCommonExtensions.GetToolTipTitleItemText((menuOperationItem.OperationName ?? "").Replace("&", ""), menuOperationItem.GetItemShortcutFromMenuOperationItem()),
                DXCommonExtensions.GetToolTipItemsTexts("{0}", menuOperationItem.OperationTip));
        }

        /// <summary>
        /// Zmienia napis na przycisku.
        /// </summary>
        /// <param name="text">Nowy napis.</param>
        public void SetButtonText(string text)
        {
            simpleButton.Text = text;
        }

        /// <summary>
        /// Wykonuje operację, gdy naciśnięto skrót przycisku. Skrót niedostępnego przycisku jest
        /// uznawany za obsłużony, ale operacja nie jest wykonywana.
        /// </summary>
        /// <param name="e">Argumenty zdarzenia OnKeyDown.</param>
        /// <returns>prawda, gdy naciśnięto skrót przycisku</returns>
        public override bool HandleOnKeyDown(KeyEventArgs e)
        {
            virtualButton.Enabled = Enabled;
            return virtualButton.HandleOnKeyDown(e) || base.HandleOnKeyDown(e);
        }

        /// <summary>
        /// Wykonuje operację: jej zdarzenie, a gdy operacja ma wynik <see cref="DialogResult" />,
        /// zamyka nim formularz przycisku.
        /// </summary>
        private void PerformOperation()
        {
            if (operationItem == null)
            {
                return;
            }

            if (operationItem.OperationHandler != null)
            {
                operationItem.OperationHandler(this, EventArgs.Empty);
            }

            Form parentForm = ParentForm;
            if ((operationItem.DialogResult != DialogResult.None) && (parentForm != null))
            {
                // A modal form closes when its DialogResult is set; a modeless one must be closed.
                parentForm.DialogResult = operationItem.DialogResult;
                if (!parentForm.Modal)
                {
                    parentForm.Close();
                }
            }
        }

        private void simpleButton_Click(object sender, EventArgs e)
        {
            PerformOperation();
        }

        private void virtualButton_ButtonClick(object sender, EventArgs e)
        {
            PerformOperation();
        }

        #endregion

        #region Component Designer

        private void InitializeComponent()
        {
            this.simpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // simpleButton
            // 
            this.simpleButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.simpleButton.Location = new System.Drawing.Point(0, 0);
            this.simpleButton.Name = "simpleButton";
            this.simpleButton.Size = new System.Drawing.Size(75, 38);
            this.simpleButton.TabIndex = 0;
            this.simpleButton.Click += new System.EventHandler(this.simpleButton_Click);
            // 
            // OperationButton
            // 
            this.Controls.Add(this.simpleButton);
            this.Name = "OperationButton";
            this.Size = new System.Drawing.Size(75, 38);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
