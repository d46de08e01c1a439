namespace PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO
{
    /// <summary>
    /// Where a list of document types comes from.
    /// </summary>
    public enum ZrodloTypowDokumentow
    {
        /// <summary>
        /// All document types of the firm in the client database.
        /// </summary>
        PobierzWszystkieTypyDokumentuDokBezTypu = 0,

        /// <summary>
        /// The types already assigned to the schedule task (configuration database).
        /// </summary>
        PobierzTylkoPoczatkowyPrzypisaneTypyDokumentu = 1
    }
}
