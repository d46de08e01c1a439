using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using PELSANIA.RALSAVEL.OMS.Common.Helpers;

namespace PELSANIA.RALSAVEL.OMS.Presentation.Core.Helpers
{
    /// <summary>
    /// Pomocnicze metody interfejsu użytkownika wspólne dla okien aplikacji.
    /// </summary>
    public static class UIHelper
    {
        /// <summary>
        /// Przygotowuje bieżący wątek interfejsu (po uruchomieniu aplikacji) - ustawia kulturę programu.
        /// </summary>
        public static void InitalizeUIAfterApplicationLaunchForCurrentThread()
        {
            Thread.CurrentThread.SetCultures();
        }

        /// <summary>
        /// Zwraca ikonę okna komunikatu odpowiednią dla rodzaju komunikatu.
        /// </summary>
        /// <param name="statusMessageType">Rodzaj komunikatu.</param>
        /// <returns>Ikona okna komunikatu.</returns>
        public static MessageBoxIcon GetMessageBoxIcon(StatusMessageType statusMessageType)
        {
            switch (statusMessageType)
            {
                case StatusMessageType.Information:
                    return MessageBoxIcon.Information;
                case StatusMessageType.Warning:
                    return MessageBoxIcon.Warning;
                case StatusMessageType.Error:
                    return MessageBoxIcon.Error;
                default:
                    return MessageBoxIcon.None;
            }
        }

        /// <summary>
        /// Zwraca kolor tekstu komunikatu na pasku statusu odpowiedni dla rodzaju komunikatu.
        /// </summary>
        /// <param name="statusMessageType">Rodzaj komunikatu.</param>
        /// <returns>Kolor tekstu.</returns>
        public static Color GetStatusMessageForeground(StatusMessageType statusMessageType)
        {
            switch (statusMessageType)
            {
                case StatusMessageType.Warning:
                    return Color.DarkOrange;
                case StatusMessageType.Error:
                    return Color.Red;
                default:
                    return SystemColors.ControlText;
            }
        }
    }
}
