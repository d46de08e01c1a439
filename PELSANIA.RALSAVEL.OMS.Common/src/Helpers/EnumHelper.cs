/*
 * Turns an enum value into display text by finding, through reflection, the field named like the
 * value and reading its EnumDescription attribute, with the value's name as the fallback.
 */
using System;
using System.Reflection;

namespace PELSANIA.RALSAVEL.OMS.Common.Helpers
{
    public static class EnumHelper
    {
        /// <summary>
        /// Opis z atrybutu EnumDescription; bez atrybutu nazwa wartości.
        /// </summary>
        public static string GetEnumDescription(Enum value)
        {
            if (value == null) return null;
            // An undefined number or a flags combination such as "A, B" matches no field, so
            // GetField returns null and the plain ToString text is returned.
            FieldInfo field = value.GetType().GetField(value.ToString());
            EnumDescriptionAttribute attribute = field != null ? (EnumDescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(EnumDescriptionAttribute)) : null;
            return attribute != null ? attribute.Description : value.ToString();
        }
    }
}
