using System;
using System.ComponentModel;

namespace LedshowYQ.Language
{
    /// <summary>
    /// Reads the culture name a LanguageTypeEnum value carries in its Description.
    /// </summary>
    public static class testread
    {
        /// <summary>
        /// A value without a Description gives its own name.
        /// </summary>
        public static string GetDescription(Enum value)
        {
            string name = value.ToString();
            System.Reflection.FieldInfo field = value.GetType().GetField(name);
            if (field != null)
            {
                object[] attributes = field.GetCustomAttributes(typeof(DescriptionAttribute), false);
                if (attributes.Length > 0)
                {
                    return ((DescriptionAttribute)attributes[0]).Description;
                }
            }
            return name;
        }
    }
}
