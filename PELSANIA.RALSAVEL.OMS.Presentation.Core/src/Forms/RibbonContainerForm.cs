using DevExpress.XtraBars.Ribbon;

using PELSANIA.RALSAVEL.OMS.Presentation.Core.BusinessLogic.Common;

namespace PELSANIA.RALSAVEL.OMS.Presentation.Core.Forms
{
    /// <summary>
    /// Okno kontenera (MDI) dla formularzy pokazywanych przez
    /// <see cref="IViewsFactory.ShowMdiChildFormInContainerForm" />.
    /// </summary>
    public class RibbonContainerForm : RibbonForm
    {
        #region Constructors

        /// <summary>
        /// Inicjalizuje obiekt typu <see cref="RibbonContainerForm" />.
        /// </summary>
        public RibbonContainerForm()
        {
            IsMdiContainer = true;
            Icon = CommonViewsFactory.MainIcon;
            Size = new System.Drawing.Size(800, 600);
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        }

        #endregion
    }
}
