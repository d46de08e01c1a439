using System;
using System.Collections;

namespace PELSANIA.RALSAVEL.OMS.Presentation.Core.BusinessLogic.BO.Filtering
{
    /// <summary>
    /// Typ wyliczeniowy mówiący o prezentowaniu kontrolki typu ComboBoxEdit
    /// (lista rozwijana + pole tekstowe) - jako czysty selektor
    /// lub czyste pole tekstowe.
    /// </summary>
    public enum EnumComboBoxEditStateType
    {
        /// <summary>
        /// ComboBoxOnly is zero, so a StateType that is never set means the control is shown as a
        /// drop-down. In this state Items is the control's data source, and SelectedItemValue holds
        /// the value of the chosen entry. Both the plain and the generic state interfaces expose
        /// Items and SelectedItemValue, so the two must stay in step.
        /// </summary>
        ComboBoxOnly,
        /// <summary>
        /// In this state the control is a plain text box, and Items is not its data source.
        /// TextMaxLength describes the allowed text length. It is nullable, so code that reads it
        /// must handle a state that gives no length at all.
        /// </summary>
        TextBoxOnly
    }
    
    /// <summary>
    /// Interfejs agregujący informacje o stanie edycyjnym kontrolki typu ComboBoxEdit.
    /// </summary>
    public interface IComboBoxEditState
    {
        /// <summary>
        /// Zwraca informację czy kontrolka jest oznaczona jako
        /// przeznaczona tylko do odczytu (ReadOnly).
        /// </summary>
        bool ReadOnly { get; }

        /// <summary>
        /// Określa czy będzie się prezentowało jako lista rozwijana,
        /// czy pole tekstowe.
        /// </summary>
        EnumComboBoxEditStateType StateType { get; }

        /// <summary>
        /// Jeżeli opisuje pole tekstowe, wtedy prawdopodobnie interesuje nas jakaś długość ciągu liter.
        /// </summary>
        int? TextMaxLength { get; }

        /// <summary>
        /// Nazwa (id) kontrolki z formularza, którą to stan opisuje.
        /// </summary>
        string ControlName { get; }
        
        /// <summary>
        /// Etykieta kontrolki
        /// </summary>
        string Caption { get; }

        /// <summary>
        /// Podpowiedź, którą można będzie wyświetlić w formularzu (ToolTip).
        /// </summary>
        string ToolTip { get; }

        /// <summary>
        /// Zawiera zbiór obiektów stanowiących źródło danych dla kontrolki,
        /// w przypadku gdy będzie prezentowane jako lista rozwijana.
        /// </summary>
        ICollection Items { get; }
        
        /// <summary>
        /// Wartość bieżącej wybranej pozycji listy (ComboBox)
        /// </summary>
        Object SelectedItemValue { get; set; }

        /// <summary>
        /// Zwraca tekstową reprezentację stanu
        /// </summary>
        string ToString();
    }
    
    /// <summary>
    /// Interfejs, który muszą spełniać obiekty wykorzystywane
    /// jako źródła danych dla elementu select (lista rozwijana)
    /// na formularzach w aplikacji Windows Forms statycznie typizowane.
    /// </summary>
    /// <typeparam name="TValue">Typ wartości elementu</typeparam>
    public interface IGenericComboBoxEditItem<TValue> : IComboBoxEditItem, IEquatable<TValue>
    {
        /// <summary>
        /// Zwraca wartość bieżącego elementu typowaną statycznie
        /// </summary>
        new TValue Value { get; }
        
        /// <summary> 
        /// Wykonuje porównanie z drugim obiektem ze względu na wartość Value - statyczne typy.
        /// </summary>
        new bool Equals(TValue otherValue);
    }
    
    /// <summary>
    /// Interfejs agregujący informacje o stanie edycyjnym kontrolki typu ComboBoxEdit
    /// statycznie typizowany.
    /// </summary>
    /// <typeparam name="TValue">Typ wartości elementów listy</typeparam>
    public interface IGenericComboBoxEditState<TValue> : IComboBoxEditState
    {
        /// <summary>
        /// Zawiera typowaną statycznie listę elementów, która stanowi źródło danych
        /// dla kontrolki, w przypadku gdy będzie prezentowane jako lista rozwijana.
        /// </summary>
        new System.Collections.Generic.List<IGenericComboBoxEditItem<TValue>> Items { get; }
        
        /// <summary>
        /// Wartość bieżącej wybranej pozycji listy (ComboBox)
        /// </summary>
        new TValue SelectedItemValue { get; set; }
    }
}
