/*
 * Holds the state of a drop-down-only combo box: control name, caption, item list and selected
 * value, typed by TValue. It implements the typed interface directly and the untyped
 * IComboBoxEditState explicitly. Both expose the same list and the same selected value, the
 * untyped one through object, so typed and untyped callers share one state. Read-only, text length
 * and tooltip are fixed values.
 */
using System.Collections;
using System.Collections.Generic;

namespace PELSANIA.RALSAVEL.OMS.Presentation.Core.BusinessLogic.BO.Filtering
{
    /// <summary>
    /// Stan edycyjny kontrolki typu ComboBoxEdit prezentowanej jako lista rozwijana
    /// (<see cref="EnumComboBoxEditStateType.ComboBoxOnly" />), typizowany statycznie.
    /// </summary>
    /// <typeparam name="TValue">Typ wartości elementów listy</typeparam>
    public class GenericComboBoxEditState<TValue> : IGenericComboBoxEditState<TValue>
    {
        #region Constructors

        /// <summary>
        /// Inicjalizuje stan listy rozwijanej.
        /// </summary>
        /// <param name="controlName">Nazwa kontrolki, którą stan opisuje.</param>
        /// <param name="caption">Etykieta kontrolki.</param>
        /// <param name="items">Elementy listy.</param>
        public GenericComboBoxEditState(string controlName, string caption, List<IGenericComboBoxEditItem<TValue>> items)
        {
            ControlName = controlName;
            Caption = caption;
            // A null list is replaced by an empty one, so Items is never null through either
            // interface.
            Items = items ?? new List<IGenericComboBoxEditItem<TValue>>();
        }

        #endregion

        #region IGenericComboBoxEditState<TValue> Members

        public List<IGenericComboBoxEditItem<TValue>> Items { get; private set; }

        public TValue SelectedItemValue { get; set; }

        #endregion

        #region IComboBoxEditState Members

        public bool ReadOnly { get { return false; } }

        public EnumComboBoxEditStateType StateType { get { return EnumComboBoxEditStateType.ComboBoxOnly; } }

        public int? TextMaxLength { get { return null; } }

        public string ControlName { get; private set; }

        public string Caption { get; private set; }

        public string ToolTip { get { return null; } }

        ICollection IComboBoxEditState.Items
        {
            get { return Items; }
        }

        object IComboBoxEditState.SelectedItemValue
        {
            get { return SelectedItemValue; }
            // The cast throws InvalidCastException when the object is not a TValue. Passing null
            // works only when TValue is a reference or nullable type; for any other value type,
            // unboxing null throws NullReferenceException.
            set { SelectedItemValue = (TValue)value; }
        }

        #endregion

        #region Overrides

        public override string ToString()
        {
            return string.Format("{0}: {1}", Caption, SelectedItemValue);
        }

        #endregion
    }
}
