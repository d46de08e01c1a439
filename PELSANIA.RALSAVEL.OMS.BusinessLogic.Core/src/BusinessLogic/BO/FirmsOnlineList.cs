/*
 * Loads the firms online of the configuration database in two ways. The parameterless
 * GetPreparedItems loads the full list and attaches to each firm its SFTP configurations and its
 * users online. The overload with a user skips those details and splits the firms into those
 * assigned to the user and the rest. Both start from GetFirmsOnlineWithoutDetails, which converts
 * each row through CreateItemFromDataRow.
 */
namespace PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Linq;

    using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.DataAccess;
    using PELSANIA.RALSAVEL.OMS.Common.BusinessLogic.BO;
    using PELSANIA.RALSAVEL.OMS.Common.DbHelpers;

    /// <summary>
    /// Firms online of the configuration database (BR_PobierzFirmyOnline).
    /// </summary>
    public class FirmsOnlineList : ChildLimitedExtendedBindingList<FirmOnline>
    {
        public FirmsOnlineList()
        {
        }

        public FirmsOnlineList(ISynchronizeInvoke controlForBindingListChangedEvent)
            : base(controlForBindingListChangedEvent)
        {
        }

        protected override FirmOnline CreateItemFromDataRow(DataRow dataRow)
        {
            return new FirmOnline(dataRow);
        }

        /// <summary>
        /// When no list could be read, the method returns null and no details are loaded.
        /// </summary>
        public override IEnumerable<FirmOnline> GetPreparedItems()
        {
            IList<FirmOnline> firmsOnline = GetFirmsOnlineWithoutDetails();
            if (firmsOnline != null)
            {
                FillDetails(firmsOnline);
            }
            return firmsOnline;
        }

        private IList<FirmOnline> GetFirmsOnlineWithoutDetails()
        {
            return GetPreparedItemsFromDataTable(FirmAndUserOnlineLogicScriptCaller.Instance.SelectFirmsOnline(null));
        }

        /// <summary>
        /// Details shown under each firm online: its SFTP configurations (on the database server of
        /// the firm's name) and the users online it is assigned to.
        /// </summary>
        private static void FillDetails(IList<FirmOnline> firmsOnline)
        {
            // Loads all servers, then each server's SFTP configurations, and pairs each
            // configuration with its server's name. A null list counts as empty. ToList runs these
            // queries once; without it, each firm's Where below would reload every server and
            // configuration.
            var sftpConfigurations = (new ServerItemsList().GetPreparedItems() ?? new List<ServerItem>())
                .SelectMany(server => (new SftpConfigurationItemsList { ServerID = server.ServerID }.GetPreparedItems() ?? new List<SftpConfigurationItem>())
                    .Select(item => new { server.ServerName, Item = item })).ToList();
            // Each user's assigned IDs are computed once here rather than once per firm.
            var usersOnline = (new UsersOnlineList().GetPreparedItems() ?? new List<UserOnline>())
                .Select(user => new { User = user, FirmOnlineIDs = user.GetAssignedFirmOnlineIDs() }).ToList();

            foreach (FirmOnline firmOnline in firmsOnline)
            {
                // A configuration belongs to the firm only when the server name, the database name
                // and the firm ID all match; a firm without a match gets an empty list.
                firmOnline.SftpConfigurationItems = new NamedBindingList<SftpConfigurationItem>("Konfiguracje SFTP", sftpConfigurations
                    .Where(s => s.ServerName == firmOnline.ServerName && s.Item.DatabaseName == firmOnline.DatabaseName && s.Item.FirmID == firmOnline.FirmID)
                    .Select(s => s.Item).ToList());
                // A firm online with no FirmOnlineID gets no users.
                firmOnline.UsersOnline = new NamedBindingList<UserOnline>("Użytkownicy on-line", usersOnline
                    .Where(u => firmOnline.FirmOnlineID.HasValue && u.FirmOnlineIDs.Contains(firmOnline.FirmOnlineID.Value))
                    .Select(u => u.User).ToList());
            }
        }

        /// <summary>
        /// Splits all firms online (without their details, which only the firms online view shows):
        /// returns those not assigned to the user and gives the assigned ones (by
        /// BR_PobierzIDFirmOnlineUzytkownikaOnline) in assignedFirmsOnline.
        /// </summary>
        public IEnumerable<FirmOnline> GetPreparedItems(UserOnline userOnline, out IEnumerable<FirmOnline> assignedFirmsOnline, bool userOnlineChanged)
        {
            // A null list counts as empty, so both results are then empty.
            IEnumerable<FirmOnline> firmsOnline = GetFirmsOnlineWithoutDetails() ?? new List<FirmOnline>();
            // With no user, the set is empty, so every firm comes back as unassigned.
            HashSet<int> assignedIDs = userOnline == null ? new HashSet<int>() : userOnline.GetAssignedFirmOnlineIDs();
            assignedFirmsOnline = firmsOnline.Where(firmOnline => firmOnline.FirmOnlineID.HasValue && assignedIDs.Contains(firmOnline.FirmOnlineID.Value)).ToList();
            // The assigned list holds the same instances taken from firmsOnline, so Except removes
            // them. Except also keeps only one of any repeated item.
            return firmsOnline.Except(assignedFirmsOnline).ToList();
        }
    }
}
