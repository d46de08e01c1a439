/*
 * Defines the status code strings for task confirmation items and maps a code to an image through
 * a static dictionary that callers must fill in before any lookup can return an image.
 */
using System.Collections.Generic;
using System.Drawing;

namespace PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.DataAccess
{
    public static class TaskConfirmationStatusCodes
    {
        public const string SWZ_ZAPLANOWANE = "SWZ_ZAPLANOWANE";
        public const string SWZ_WYKONYWANE = "SWZ_WYKONYWANE";
        public const string SWZ_WYKONANE_SUKCES = "SWZ_WYKONANE_SUKCES";
        public const string SWZ_WYKONANE_OSTRZEZENIE = "SWZ_WYKONANE_OSTRZEZENIE";
        public const string SWZ_WYKONANE_BLAD = "SWZ_WYKONANE_BLAD";

        /// <summary>
        /// Stays null until something assigns it, and while it is null every lookup returns null.
        /// </summary>
        public static Dictionary<string, Image> TaskConfirmationItemStatusImagesByStatusCode { get; set; }

        public static Image GetImageByStatusCode(string statusCode)
        {
            Image result = null;
            if (TaskConfirmationItemStatusImagesByStatusCode != null)
            {
                if (TaskConfirmationItemStatusImagesByStatusCode.ContainsKey(statusCode))
                {
                    result = TaskConfirmationItemStatusImagesByStatusCode[statusCode];
                }
                else
                {
                    // An unknown code falls back to the SWZ_WYKONANE_BLAD image when one is
                    // stored, otherwise the result stays null; a null statusCode makes ContainsKey
                    // throw ArgumentNullException.
                    if (TaskConfirmationItemStatusImagesByStatusCode.ContainsKey(SWZ_WYKONANE_BLAD))
                    {
                        result = TaskConfirmationItemStatusImagesByStatusCode[SWZ_WYKONANE_BLAD];
                    }
                }
            }
            return result;
        }
    }
}
