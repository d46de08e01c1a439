namespace PELSANIA.RALSAVEL.OMS.Presentation.Core.BusinessLogic.BO.Filtering
{
    /// <summary>
    /// Interfejs, który muszą spełniać obiekty wykorzystywane
    /// jako źródła danych dla elementu select (lista rozwijana)
    /// na formularzach w aplikacji Windows Forms
    /// </summary>
    public interface IComboBoxEditItem
    {
        /// <summary>
        /// Zwraca wartość bieżącego elementu
        /// </summary>
        object Value { get; }
        
        /// <summary>
        /// Zwraca tekst bieżącego elementu wyświetlany na formularzu
        /// </summary>
        string DisplayText { get; }

        /// <summary>
        /// Wykonuje porównanie z drugim obiektem ze względu na wartość Value.
        /// </summary>
        bool Equals(object otherValue);

        /// <summary>
        /// Zwraca tekstową reprezentację elementu
        /// </summary>
        string ToString();
    }
}
