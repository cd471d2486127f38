using System;
using System.ComponentModel;

namespace Alvario.Modules.Logging.EnumUtilsTools
{
    public static class EnumUtils
    {
        /// <summary>
        /// Возвращает строковую константу enum по его значению
        /// </summary>
        /// <param name="value">Значение enum</param>
        /// <returns>String описание того, что находится в Description этого enum значения</returns>
        public static string stringValueOf(this Enum value)
        {
            // The value must be a single named member. A combined flags value or an undefined
            // number has no field, and this line then throws.
            DescriptionAttribute[] attribs = (DescriptionAttribute[])value.GetType().
                GetField(value.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);

            // Return the first if there was a match.
            if (attribs.Length > 0)
            {
                return attribs[0].Description;
            }

            // Members without a Description fall back to their name.
            return value.ToString();
        }

        /// <summary>
        /// Возвращает значение на основании строковой константы Description в значении параметра
        /// </summary>
        /// <param name="value">Строковая константа Description</param>
        /// <param name="enumType">enum, которому принадлежит текущая константа</param>
        public static object enumValueOf(string value, Type enumType)
        {
            string[] names = Enum.GetNames(enumType);
            foreach (var name in names)
            {
                // The comparison is exact and case-sensitive. The first member whose description
                // or name matches wins.
                if (stringValueOf((Enum)Enum.Parse(enumType, name)).Equals(value))
                {
                    return Enum.Parse(enumType, name);
                }
            }

            throw new ArgumentException("The string is not a description or value of the specified enum.");
        }
    }
}
