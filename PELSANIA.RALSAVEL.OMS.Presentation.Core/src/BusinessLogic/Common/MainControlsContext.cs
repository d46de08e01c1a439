/*
 * Holds the currently selected server, transfer direction, database, firm and branch, and renders
 * them as a one-line caption or a tooltip. Both methods nest the same way: nothing is shown
 * without ServerName, database and firm are added only when DatabaseName is set, and the branch is
 * added only when it is positive. SftpFirmID, Prgkod and FirmID are not read here.
 */
using System.Collections.Generic;
using System.Text;
using DevExpress.Utils;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Helpers;

namespace PELSANIA.RALSAVEL.OMS.Presentation.Core.BusinessLogic.Common
{
    public class MainControlsContext
    {
        public int? ServerID { get; set; }
        public string ServerName { get; set; }

        public string DataTransferDirectionName { get; set; }

        public int? SftpFirmID { get; set; }

        public string DatabaseName { get; set; }
        public string FirmName { get; set; }
        public int? FirmBranchNumber { get; set; }

        public short? Prgkod { get; set; }

        public decimal? FirmID { get; set; }

        public string GetCaption()
        {
            string caption = null;

            // A context with no server yields a null caption rather than an empty string.
            if (!string.IsNullOrEmpty(ServerName))
            {
                var captionBuilder = new StringBuilder();

                // The direction is printed even when empty. For example, direction "In" and server
                // "S1" with no database give "Kontekst - Kierunek: In, Serwer: S1".
                captionBuilder.AppendFormat("Kontekst - Kierunek: {0}, Serwer: {1}", DataTransferDirectionName, ServerName);

                if(!string.IsNullOrEmpty(DatabaseName))
                {
                    captionBuilder.AppendFormat(", Baza danych: {0}, Firma: {1}", DatabaseName, FirmName);

                    // A branch number of null, zero or a negative value is left out, so branch 0
                    // never appears.
                    if (FirmBranchNumber != null && FirmBranchNumber.Value > 0)
                    {
                        captionBuilder.AppendFormat(", Numer oddziału: {0}", FirmBranchNumber);
                    }
                }
                
                caption = captionBuilder.ToString();
            }

            return caption;
        }

        public SuperToolTip GetSuperTip()
        {
            string tupTitle = null;
            List<string> tipText = null;

            if (!string.IsNullOrEmpty(ServerName))
            {
                tupTitle = "Kontekst";
                tipText = new List<string>
						      {
                                  string.Format("Kierunek: {0}", DataTransferDirectionName), 
                                  string.Format("Serwer: {0}", ServerName),
						      };

                if (!string.IsNullOrEmpty(DatabaseName))
                {
                    tipText.Add(string.Format("Baza danych: {0}", DatabaseName));
                    tipText.Add(string.Format("Firma: {0}", FirmName));

                    if (FirmBranchNumber != null && FirmBranchNumber.Value > 0)
                    {
                        tipText.Add(string.Format("Numer oddziału: {0}", FirmBranchNumber));
                    }
                }
            }

            // When ServerName is empty, both the title and the line list are still null here.
            return DXCommonExtensions.GetSuperTip(tupTitle, tipText);
        }
    }
}
