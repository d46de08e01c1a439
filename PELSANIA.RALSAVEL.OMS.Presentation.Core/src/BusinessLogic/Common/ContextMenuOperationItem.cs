namespace PELSANIA.RALSAVEL.OMS.Presentation.Core.BusinessLogic.Common
{
    /// <summary>
    /// Operacja wyświetlana jako pozycja menu kontekstowego siatki.
    /// </summary>
    public class ContextMenuOperationItem : BaseOperationItem
    {
        #region Properties

        /// <summary>
        /// Rodzaj pozycji menu (zwykła, z zaznaczeniem, rozpoczynająca grupę).
        /// </summary>
        public ContextMenuOperationItemType ItemType { get; set; }

        /// <summary>
        /// Stan zaznaczenia pozycji typu <see cref="ContextMenuOperationItemType.Check" />.
        /// </summary>
        public bool IsChecked { get; set; }

        #endregion
    }
}
