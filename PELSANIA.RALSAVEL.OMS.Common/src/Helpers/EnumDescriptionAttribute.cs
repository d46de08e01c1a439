using System;

namespace PELSANIA.RALSAVEL.OMS.Common.Helpers
{
    /// <summary>
    /// Opis wartości wyliczenia prezentowany użytkownikowi (czytany przez EnumHelper).
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class EnumDescriptionAttribute : Attribute
    {
        public string Description { get; private set; }

        public EnumDescriptionAttribute(string description)
        {
            Description = description;
        }
    }
}
