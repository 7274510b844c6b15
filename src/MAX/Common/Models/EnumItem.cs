using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace MAX.Common.Models
{
    /// <summary>
    /// One member of an enum type, for lists that offer its members.
    /// </summary>
    public class EnumItem
    {
        /// <summary>
        /// The member's name
        /// </summary>
        public string Name { get; init; }

        /// <summary>
        /// The member's number, of the enum's underlying type; Enum.ToObject turns it back into the
        /// member.
        /// </summary>
        public object Value { get; init; }

        /// <summary>
        /// The member's [Description] text, or null where it has none.
        /// </summary>
        public string Description { get; init; }

        public string ToolTip { get; init; }

        /// <summary>
        /// One item a member, in declaration order.
        /// </summary>
        public static List<EnumItem> GetEnumItems(Type enumType)
        {
            return enumType.GetFields(BindingFlags.Public | BindingFlags.Static).Select(field =>
            {
                var description = field.GetCustomAttribute<DescriptionAttribute>()?.Description;
                return new EnumItem
                {
                    Name = field.Name,
                    Value = field.GetRawConstantValue(),
                    Description = description,
                    ToolTip = description,
                };
            }).ToList();
        }
    }
}
