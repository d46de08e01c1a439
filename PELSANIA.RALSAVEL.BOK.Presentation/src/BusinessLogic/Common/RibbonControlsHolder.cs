using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using PELSANIA.RALSAVEL.OMS.Common.DbHelpers;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.BusinessLogic.Common;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Helpers;

namespace PELSANIA.RALSAVEL.BOK.Presentation.BusinessLogic.Common
{
    /// <summary>
    /// Wstążka, pasek statusu i menu aplikacji głównego okna; na pasku statusu pokazuje bazę
    /// konfiguracji i bieżący kontekst (serwer, firma).
    /// </summary>
    public class RibbonControlsHolder
    {
        #region Fields

        private readonly BarStaticItem contextBarStaticItem;
        private readonly BarStaticItem configurationDatabaseBarStaticItem;

        #endregion

        #region Properties

        public RibbonControl Ribbon
        {
            get;
            private set;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Dodaje do paska statusu dwa pola: kontekst (z lewej) i bazę konfiguracji (z prawej).
        /// </summary>
        public RibbonControlsHolder(RibbonControl ribbon, RibbonStatusBar ribbonStatusBar, ApplicationMenu applicationMenu)
        {
            Ribbon = ribbon;

            contextBarStaticItem = new BarStaticItem { Name = "contextBarStaticItem" };
            configurationDatabaseBarStaticItem = new BarStaticItem { Name = "configurationDatabaseBarStaticItem", Alignment = BarItemLinkAlignment.Right };

            Ribbon.Items.AddRange(new BarItem[] { contextBarStaticItem, configurationDatabaseBarStaticItem });
            ribbonStatusBar.ItemLinks.Add(contextBarStaticItem);
            ribbonStatusBar.ItemLinks.Add(configurationDatabaseBarStaticItem);
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Pokazuje serwer i bazę konfiguracji; bez nazwy serwera czyści pole.
        /// </summary>
        public void ShowConfigurationDatabaseMessage(IDatabaseConnectionConfiguration configuration)
        {
            if (configuration == null || string.IsNullOrEmpty(configuration.ServerName))
            {
                Ribbon.ClearBarItemMessageByInvoke(configurationDatabaseBarStaticItem);
            }
            else
            {
                Ribbon.SetBarItemMessageByInvoke(configurationDatabaseBarStaticItem, StatusMessageType.Information, -1,
                    "Baza konfiguracji: {0} (serwer {1})", configuration.DatabaseName, configuration.ServerName);
            }
        }

        /// <summary>
        /// Pokazuje kontekst (kierunek, serwer, baza, firma, oddział) z podpowiedzią; bez serwera
        /// czyści pole.
        /// </summary>
        public void ShowConfigurationContextMessage(MainControlsContext context)
        {
            string caption = context != null ? context.GetCaption() : null;

            if (caption == null)
            {
                Ribbon.ClearBarItemMessageByInvoke(contextBarStaticItem);
                contextBarStaticItem.SuperTip = null;
            }
            else
            {
                Ribbon.SetBarItemMessageByInvoke(contextBarStaticItem, StatusMessageType.Information, -1, "{0}", caption);
                contextBarStaticItem.SuperTip = context.GetSuperTip();
            }
        }

        #endregion
    }
}
