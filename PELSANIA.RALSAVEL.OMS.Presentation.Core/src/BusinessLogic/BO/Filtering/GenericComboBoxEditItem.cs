/*
 * Pairs a typed value with the text shown for it in a combo box. The non-generic interface exposes
 * the value boxed as object. Both Equals overloads compare only the stored value and never the
 * display text, and ToString returns the display text.
 */
using System;

namespace PELSANIA.RALSAVEL.OMS.Presentation.Core.BusinessLogic.BO.Filtering
{
    [Serializable]
    public class GenericComboBoxEditItem<TValue> :  IGenericComboBoxEditItem<TValue>
    {
        #region IComboBoxEditItem Members

        object IComboBoxEditItem.Value => Value;

        public TValue Value { get; protected set; }

        public string DisplayText { get; protected set; }

        #endregion

        #region Construktors

        public GenericComboBoxEditItem(TValue value, string displayText)
        {
            Value = value;
            DisplayText = displayText;
        }
        #endregion

        #region IEquatable Members

        /// <summary>
        /// Compares this item's Value with the argument through object.Equals, so a null Value
        /// matches a null argument.
        /// </summary>
        bool IComboBoxEditItem.Equals(object otherValue)
        {
            return object.Equals(((IComboBoxEditItem)this).Value, otherValue);
        }

        #endregion        

        #region IEquatable<TValue> Members

        public bool Equals(TValue otherValue)
        {
            // Boxes the argument and delegates to the interface overload, so both overloads always
            // agree.
            return ((IComboBoxEditItem)this).Equals((object)otherValue);
        }

        #endregion

        #region Overrids

        public override string ToString()
        {
            return DisplayText;
        }

        #endregion
    }
}
