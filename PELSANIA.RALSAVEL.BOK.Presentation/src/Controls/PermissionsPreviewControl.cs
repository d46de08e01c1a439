using System.Windows.Forms;

using PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls;

namespace PELSANIA.RALSAVEL.BOK.Presentation.Controls
{
    /// <summary>
    /// PermissionsPreviewControl - Kontrolka do prezentacji listy uprawnień systemu dla użytkowników.
    /// </summary>
    public partial class PermissionsPreviewControl : BaseUserControl
    {
        /// <summary>
        /// PermissionsPreviewControl - Kontrolka do prezentacji listy uprawnień systemu dla użytkowników.
        /// </summary>
        public PermissionsPreviewControl()
        {
            // The screen holds only the designer-created label.
            InitializeComponent();
        }

        /// <summary>
        /// Has no body, so calling it reloads nothing.
        /// </summary>
        public void RefreshDataSource()
        {
        }
    }
}
