using LANREVEX.Common.Helpers;

namespace MAX.Common.Helpers
{
    public static class StringExtensions
    {
        /// <summary>
        /// The string itself, or null when it is blank, so that ?? can supply another text.
        /// </summary>
        public static string NotBlankCheck(this string value)
        {
            return value.IsNotBlank() ? value : null;
        }
    }
}
