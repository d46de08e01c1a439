/*
 * Extension methods fill DevExpress ComboBoxEdit controls from enums, DataViews or item lists,
 * select items by value, and move values between the control and a combo edit state object; a few
 * validation rules for editors follow. A state drives the control in one of two modes:
 * ComboBoxOnly loads the state's items and selects its value, TextBoxOnly writes the value
 * straight into EditValue. ExFillComboBoxEdit pushes the state to the control and
 * ExGetSelectedItemValueToEditState reads it back, but only while the control is enabled with a
 * selected item, which ties the read to the Enabled flag the fill sets.
 */
namespace PELSANIA.RALSAVEL.OMS.Presentation.Core.Helpers
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;

    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors;

    using PELSANIA.RALSAVEL.OMS.Common.Helpers;
    using PELSANIA.RALSAVEL.OMS.Presentation.Core.BusinessLogic.BO.Filtering;

    public static class DXGenericComboBoxEditExtensions
    {
        public static int GetVisibleButtonsWidth(this EditorButtonCollection buttons)
        {
            // Buttons whose Width is 0 or less are counted as 16; for example visible buttons of
            // width 0 and 20 plus a hidden one of width 30 give 16 + 20 = 36.
            int skinDependentDefaultButtonWidth = 16;
            return buttons.OfType<EditorButton>().Where(button => button.Visible).Sum(button => button.Width > 0 ? button.Width : skinDependentDefaultButtonWidth);
        }

        public static void SetGlyphButtonEnabled(this EditorButtonCollection buttons, bool enabled)
        {
            // Single requires exactly one Glyph button: with none or several it throws
            // InvalidOperationException and nothing is changed.
            buttons.OfType<EditorButton>().Single(button => button.Kind == ButtonPredefines.Glyph).Enabled = enabled;
        }

        public static void SetGlyphButtonVisible(this EditorButtonCollection buttons, bool visible)
        {
            // Same rule as SetGlyphButtonEnabled: exactly one Glyph button must exist.
            buttons.OfType<EditorButton>().Single(button => button.Kind == ButtonPredefines.Glyph).Visible = visible;
        }

        public static List<IGenericComboBoxEditItem<T>> ExEnumToItemsList<T>(this Type type)
        {
            if (type == null)
            {
                throw new ArgumentNullException("type");
            }

            if (!type.IsEnum)
            {
                throw new ArgumentException("Type provided must be an Enum.", "type");
            }

            List<IGenericComboBoxEditItem<T>> result = new List<IGenericComboBoxEditItem<T>>();

            // Values come in the order Enum.GetValues returns them, each converted to T with the
            // invariant culture and paired with the text from EnumHelper.GetEnumDescription; for
            // an int-based enum and T of int, a member equal to 2 becomes an item whose value is
            // 2.
            Array values = Enum.GetValues(type);
            foreach(Enum value in values)
            {
                result.Add(new GenericComboBoxEditItem<T>((T)Convert.ChangeType(value, typeof(T), System.Globalization.CultureInfo.InvariantCulture), EnumHelper.GetEnumDescription(value)));
            }

            return result;
        }

        public static List<IGenericComboBoxEditItem<string>> ExConvertDataViewToItemsList(this DataView dataSource, string valueMember, string displayMember)
        {
            // A null DataView yields null rather than an empty list, which the ExAddItems
            // overloads treat as clearing only.
            List<IGenericComboBoxEditItem<string>> result = null;
            if (dataSource != null)
            {
                result = new List<IGenericComboBoxEditItem<string>>(dataSource.Count);
                foreach (DataRowView row in dataSource)
                {
                    // Both columns go through string.Format, so numbers become text in the current
                    // culture and null or DBNull cells become empty strings.
                    result.Add(new GenericComboBoxEditItem<string>(string.Format("{0}", row[valueMember]), string.Format("{0}", row[displayMember])));
                }
            }

            return result;
        }

        public static bool ExAddItems(this ComboBoxEdit comboBoxEdit, DataView dataSource, string valueMember, string displayMember)
        {
            // The DataView itself is kept in Tag, replacing any earlier Tag; a null dataSource
            // still clears the items and returns true.
            comboBoxEdit.Tag = dataSource;
            return comboBoxEdit.ExAddItems(dataSource.ExConvertDataViewToItemsList(valueMember, displayMember));
        }

        public static bool ExAddItems<TValue>(this ComboBoxEdit comboBoxEdit, List<IGenericComboBoxEditItem<TValue>> items)
        {
            // Existing items are always cleared first, so each call replaces the list, and the
            // method returns true whether or not anything was added.
            ExClearItems(comboBoxEdit);

            if (items != null)
            {
                comboBoxEdit.Properties.Items.AddRange(items);
            }

            return true;
        }

        public static bool ExAddItems(this ComboBoxEdit comboBoxEdit, ICollection items)
        {
            // Same replace-then-add behaviour for an untyped collection.
            ExClearItems(comboBoxEdit);

            if (items != null)
            {
                comboBoxEdit.Properties.Items.AddRange(items);
            }

            return true;
        }

        public static bool ExClearItems(this ComboBoxEdit comboBoxEdit)
        {
            bool result = false;

            if (comboBoxEdit.Properties.Items.Count > 0)
            {
                comboBoxEdit.Properties.Items.Clear();
                // With the Standard style the typed text stays in EditValue; in other styles
                // EditValue is reset to null along with the items. The result is true only when
                // there was something to clear, and an empty list leaves EditValue untouched.
                if (comboBoxEdit.Properties.TextEditStyle != TextEditStyles.Standard)
                {
                    comboBoxEdit.EditValue = null;
                }

                result = true;
            }
            return result;
        }

        public static TValue ExGetSelectedItemValue<TValue>(this ComboBoxEdit comboBoxEdit)
        {
            // Needs a selected item of type IGenericComboBoxEditItem<TValue>; otherwise
            // ExGetSelectedItem returns null and reading Value throws NullReferenceException.
            return comboBoxEdit.ExGetSelectedItem<TValue>().Value;
        }

        public static IGenericComboBoxEditItem<TValue> ExGetSelectedItem<TValue>(this ComboBoxEdit comboBoxEdit)
        {
            // The as cast gives null both when nothing is selected and when the selected item has
            // another type.
            return comboBoxEdit.SelectedItem as IGenericComboBoxEditItem<TValue>;
        }

        public static IComboBoxEditItem ExGetSelectedItem(this ComboBoxEdit comboBoxEdit)
        {
            return comboBoxEdit.SelectedItem as IComboBoxEditItem;
        }

        public static bool ExSelectItem<TValue>(this ComboBoxEdit comboBoxEdit, TValue value)
        {
            int index = 0;

            IGenericComboBoxEditItem<TValue> comboItem;
            // The loop counts items until the first one whose Equals accepts the bare value, so
            // matching depends on how the item type defines Equals against a TValue. For items A,
            // B, C and a value matching B the index stops at 1; with no match it reaches 3, equal
            // to Count, and the method returns false leaving SelectedIndex as it was.
            foreach (object item in comboBoxEdit.Properties.Items)
            {
                comboItem = item as IGenericComboBoxEditItem<TValue>;
                if (comboItem.Equals(value))
                {
                    break;
                }

                index++;
            }

            if (index >= comboBoxEdit.Properties.Items.Count)
            {
                return false;
            }

            comboBoxEdit.SelectedIndex = index;
            return true;
        }

        public static bool ExSelectItem(this ComboBoxEdit comboBoxEdit, object value)
        {
            int index = 0;

            IComboBoxEditItem comboItem;
            // Same search as the generic overload, against IComboBoxEditItem and an untyped value.
            foreach (object item in comboBoxEdit.Properties.Items)
            {
                comboItem = item as IComboBoxEditItem;
                if (comboItem.Equals(value))
                {
                    break;
                }

                index++;
            }

            if (index >= comboBoxEdit.Properties.Items.Count)
            {
                return false;
            }

            comboBoxEdit.SelectedIndex = index;
            return true;
        }

        public static bool ExFillComboBoxEdit<TValue>(this ComboBoxEdit comboBoxEdit, IGenericComboBoxEditState<TValue> editState)
        {
            // A null state changes nothing and returns false; any StateType other than the two
            // handled ones throws ArgumentException.
            bool result = editState != null;
            if (result)
            {
                switch (editState.StateType)
                {
                    // In ComboBoxOnly mode the control is enabled only when the state's value is
                    // found among its items, so an unmatched value leaves it loaded but disabled.
                    case EnumComboBoxEditStateType.ComboBoxOnly:
                        comboBoxEdit.ExAddItems(editState.Items);
                        comboBoxEdit.Enabled = comboBoxEdit.ExSelectItem(editState.SelectedItemValue);
                        break;
                    case EnumComboBoxEditStateType.TextBoxOnly:
                        // TextBoxOnly leaves the item list and Enabled as they are and writes the
                        // value directly.
                        comboBoxEdit.EditValue = editState.SelectedItemValue;
                        break;
                    default:
                        throw new ArgumentException(string.Format("Unhandled stateType [{0}].", editState.StateType));
                }
            }

            return result;
        }

        public static bool ExFillComboBoxEdit(this ComboBoxEdit comboBoxEdit, IComboBoxEditState editState)
        {
            bool result = editState != null;
            if (result)
            {
                // Same two modes and rules as the generic overload, using untyped items and
                // values.
                switch (editState.StateType)
                {
                    case EnumComboBoxEditStateType.ComboBoxOnly:
                        comboBoxEdit.ExAddItems(editState.Items);
                        comboBoxEdit.Enabled = comboBoxEdit.ExSelectItem(editState.SelectedItemValue);
                        break;
                    case EnumComboBoxEditStateType.TextBoxOnly:
                        comboBoxEdit.EditValue = editState.SelectedItemValue;
                        break;
                    default:
                        throw new ArgumentException(string.Format("Unhandled stateType [{0}].", editState.StateType));
                }
            }

            return result;
        }

        public static bool ExGetSelectedItemValueToEditState<TValue>(this ComboBoxEdit comboBoxEdit, IGenericComboBoxEditState<TValue> editState)
        {
            bool result = false;

            bool stateValid = editState != null;
            // Nothing is read back unless the control is enabled and has a selected item, so a
            // control that ExFillComboBoxEdit disabled for an unmatched value never writes into
            // the state; the result is true only when the stored value actually changed.
            if (stateValid && comboBoxEdit.Enabled && comboBoxEdit.SelectedItem != null)
            {
                switch (editState.StateType)
                {
                    case EnumComboBoxEditStateType.ComboBoxOnly:
                        var newItem = comboBoxEdit.ExGetSelectedItem<TValue>();
                        // The item's own Equals decides whether the selection differs from the
                        // stored value, the same comparison ExSelectItem uses.
                        result = !newItem.Equals(editState.SelectedItemValue);
                        if (result)
                        {
                            editState.SelectedItemValue = newItem.Value;
                        }
                        break;
                    case EnumComboBoxEditStateType.TextBoxOnly:
                        // EditValue must hold a TValue, or null when TValue is a reference type,
                        // for this cast to succeed.
                        TValue newItemValue = (TValue)comboBoxEdit.EditValue;
                        // object.Equals handles null on either side, so null against null counts
                        // as unchanged and leaves the state alone.
                        result = !object.Equals(newItemValue, editState.SelectedItemValue);
                        if (result)
                        {
                            editState.SelectedItemValue = newItemValue;
                        }
                        break;
                    default:
                        throw new ArgumentException(string.Format("Unhandled stateType [{0}].", editState.StateType));
                }
            }

            return result;
        }

        public static bool ExGetSelectedItemValueToEditState(this ComboBoxEdit comboBoxEdit, IComboBoxEditState editState)
        {
            bool result = false;

            bool stateValid = editState != null;
            if (stateValid && comboBoxEdit.Enabled && comboBoxEdit.SelectedItem != null)
            {
                // Same rules as the generic overload, except that TextBoxOnly copies EditValue
                // without a cast.
                switch (editState.StateType)
                {
                    case EnumComboBoxEditStateType.ComboBoxOnly:
                        var newItem = comboBoxEdit.ExGetSelectedItem();
                        result = !newItem.Equals(editState.SelectedItemValue);
                        if (result)
                        {
                            editState.SelectedItemValue = newItem.Value;
                        }
                        break;
                    case EnumComboBoxEditStateType.TextBoxOnly:
                        var newItemValue = comboBoxEdit.EditValue;
                        result = !object.Equals(newItemValue, editState.SelectedItemValue);
                        if (result)
                        {
                            editState.SelectedItemValue = newItemValue;
                        }
                        break;
                    default:
                        throw new ArgumentException(string.Format("Unhandled stateType [{0}].", editState.StateType));
                }
            }

            return result;
        }

        public static string ExGetEditStateCaption(this IComboBoxEditState editState)
        {
            // A null state gives a null caption instead of throwing.
            return (editState == null) ? null : editState.Caption;
        }
    }

    public class NotNullValidationRule : DevExpress.XtraEditors.DXErrorProvider.ValidationRule
    {
        public NotNullValidationRule() : this("Wartość nie została podana") { }

        public NotNullValidationRule(string errorText)
        {
            this.ErrorText = errorText;
        }

        public override bool Validate(Control control, object value)
        {
            // Only null fails; an empty string or any other object passes.
            return (value != null);
        }
    }

    public class NotEmptyTextValidationRule : DevExpress.XtraEditors.DXErrorProvider.ValidationRule
    {
        public NotEmptyTextValidationRule() : this("Wartość nie została podana") { }
        
        public NotEmptyTextValidationRule(string errorText)
        {
            this.ErrorText = errorText;
        }

        public override bool Validate(Control control, object value)
        {
            // The value must be a string that is neither null nor empty after
            // Strings.WhiteSpaceToNullOrTrim; a non-string value such as a number fails because
            // the as cast yields null.
            return !string.IsNullOrEmpty(Strings.WhiteSpaceToNullOrTrim(value as string));
        }
    }

    public class NotEmptyEnableTextValidationRule : DevExpress.XtraEditors.DXErrorProvider.ValidationRule
    {
        public NotEmptyEnableTextValidationRule() : this("Wartość nie została podana") { }

        public NotEmptyEnableTextValidationRule(string errorText)
        {
            this.ErrorText = errorText;
        }

        public override bool Validate(Control control, object value)
        {
            // A disabled control always passes; an enabled one needs the same non-empty text as
            // NotEmptyTextValidationRule.
            return control.Enabled ? (!string.IsNullOrEmpty(Strings.WhiteSpaceToNullOrTrim(value as string))) : true;
        }
    }

    public class EmailValidationRule : DevExpress.XtraEditors.DXErrorProvider.ValidationRule
    {
        public bool Required { get; private set; }

        public EmailValidationRule() : this(true) { }

        /// <summary>
        /// Required picks the default message; the constructor taking only errorText leaves
        /// Required at false.
        /// </summary>
        public EmailValidationRule(bool required) : this(required ? "Adres e-mail nie został podany lub jest nieprawidłowy" : "Adres e-mail jest nieprawidłowy")
        {
            this.Required = required;
        }

        public EmailValidationRule(string errorText)
        {
            this.ErrorText = errorText;
        }

        public override bool Validate(Control control, object value)
        {
            var val = Strings.WhiteSpaceToNullOrTrim(value as string);
            // The conditional covers the whole && expression: an empty value passes only when
            // Required is false, and everything else goes to Strings.ValidateEmail, which also
            // receives the empty value when Required is true.
            return !this.Required && string.IsNullOrEmpty(val) ? true : Strings.ValidateEmail(val);
        }
    }
}
