/*
 * Maps one row of the database-server table into a bindable object. The DataRow constructor reads
 * seven columns through MsSqlHelper.Instance, using the names in ServerItem_FieldNames, and
 * ServerItemsList calls it for each row it loads. The parameterless constructor leaves every
 * property at its default: a null ServerID, null strings and both flags false. Neither constructor
 * sets ParentList.
 */
namespace PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO
{
    using System;
    using System.Data;

    using PELSANIA.RALSAVEL.OMS.Common.BusinessLogic.BO;
    using PELSANIA.RALSAVEL.OMS.Common.DbHelpers;

    /// <summary>
    /// A database server whose firms exchange data, a row of BR_PobierzSerweryBazDanych.
    /// </summary>
    public class ServerItem : IExtendedBindingListChild<ServerItem>
    {
        #region Properties

        /// <summary>
        /// No constructor sets it, so it stays null until code outside this class assigns it.
        /// </summary>
        public ExtendedBindingList<ServerItem> ParentList { get; set; }

        /// <summary>
        /// Nullable, so an item made with the parameterless constructor has no ID until one is
        /// assigned.
        /// </summary>
        public Int32? ServerID { get; set; }

        public String ServerName { get; set; }

        public bool UseCommonAuthentication { get; set; }

        public String Login { get; set; }

        /// <summary>
        /// Plain text when saving; the encrypted form when loaded.
        /// </summary>
        public String Password { get; set; }

        /// <summary>
        /// Display name of the direction ("Wysyłka", "Odbiór").
        /// </summary>
        public String DataTransferDirectionName { get; set; }

        /// <summary>
        /// Only servers with an active transfer get a service worker.
        /// </summary>
        public bool ActiveTransfer { get; set; }

        #endregion

        #region Methods

        public ServerItem()
        {
        }

        public ServerItem(DataRow dataRow)
        {
            // Each column is looked up by name, so a row that lacks any of these seven columns
            // makes the DataRow indexer throw ArgumentException.
            ServerID = MsSqlHelper.Instance.GetNullableStructValue<Int32>(dataRow[ServerItem_FieldNames.ID_SERWERA_BAZY_DANYCH]);
            ServerName = MsSqlHelper.Instance.GetClassValue<String>(dataRow[ServerItem_FieldNames.SERWER_BAZY_DANYCH]);
            // When the helper yields null for this column, the ?? operator turns it into false.
            // ActiveTransfer below is handled the same way.
            UseCommonAuthentication = MsSqlHelper.Instance.GetNullableStructValue<bool>(dataRow[ServerItem_FieldNames.CZY_LOGOWANIE_RALSAVEL]) ?? false;
            Login = MsSqlHelper.Instance.GetClassValue<String>(dataRow[ServerItem_FieldNames.LOGIN]);
            Password = MsSqlHelper.Instance.GetClassValue<String>(dataRow[ServerItem_FieldNames.HASLO]);
            DataTransferDirectionName = MsSqlHelper.Instance.GetClassValue<String>(dataRow[ServerItem_FieldNames.NAZWA_KIERUNKU_TRANSFERU_DANYCH]);
            ActiveTransfer = MsSqlHelper.Instance.GetNullableStructValue<bool>(dataRow[ServerItem_FieldNames.TRANSFER_AKTYWNY]) ?? false;
        }

        #endregion

        /// <summary>
        /// Protected, so only this class and its subclasses can use these column names.
        /// </summary>
        protected static class ServerItem_FieldNames
        {
            public const String ID_SERWERA_BAZY_DANYCH = "ID_SERWERA_BAZY_DANYCH";
            public const String SERWER_BAZY_DANYCH = "SERWER_BAZY_DANYCH";
            public const String CZY_LOGOWANIE_RALSAVEL = "CZY_LOGOWANIE_RALSAVEL";
            public const String LOGIN = "LOGIN";
            public const String HASLO = "HASLO";
            public const String NAZWA_KIERUNKU_TRANSFERU_DANYCH = "NAZWA_KIERUNKU_TRANSFERU_DANYCH";
            public const String TRANSFER_AKTYWNY = "TRANSFER_AKTYWNY";
        }
    }
}
