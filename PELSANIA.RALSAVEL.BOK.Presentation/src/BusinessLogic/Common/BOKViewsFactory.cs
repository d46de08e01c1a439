/*
 * Supplies the application's main window: the factory inherits shared view creation from
 * CommonViewsFactory and overrides only CreateMainForm.
 */
using PELSANIA.RALSAVEL.BOK.Presentation.Forms;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.BusinessLogic.Common;
using System.Windows.Forms;

namespace PELSANIA.RALSAVEL.BOK.Presentation.BusinessLogic.Common
{
    public class BOKViewsFactory : CommonViewsFactory
    {
        #region Constructors

        public BOKViewsFactory()
            : base()
        {

        }

        #endregion

        /// <summary>
        /// Metoda tworzy nową instancję okna głównego aplikacji
        /// </summary>
        /// <returns></returns>
        public override Form CreateMainForm()
        {
            // Each call returns a new TrayIconMainForm rather than a cached instance.
            return new TrayIconMainForm();
        }
    }
}
