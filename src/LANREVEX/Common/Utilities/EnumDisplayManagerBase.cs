using System;
using System.Resources;

namespace LANREVEX.Common.Utilities
{
    /// <summary>
    /// Display texts of enum members from a resource file, under keys of the form
    /// {EnumTypeName}_{MemberName}, such as Visibility_Collapsed.
    /// </summary>
    public abstract class EnumDisplayManagerBase
    {
        protected abstract ResourceManager ResourceManager { get; }

        /// <summary>
        /// A member the resource file has no text for shows its own name.
        /// </summary>
        public string GetDisplayText(Enum value) {

            var name = value.ToString();
            return ResourceManager.GetString($"{value.GetType().Name}_{name}") ?? name;

        }
    }
}
