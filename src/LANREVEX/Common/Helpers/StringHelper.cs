namespace LANREVEX.Common.Helpers
{
    public static class StringHelper
    {
        /// <summary>
        /// True unless the string is null, empty or only white space.
        /// </summary>
        public static bool IsNotBlank(this string value) {

            return !string.IsNullOrWhiteSpace(value);

        }

        /// <summary>
        /// Never null: a null object gives an empty string.
        /// </summary>
        public static string SafeToString(this object value) {

            return value?.ToString() ?? string.Empty;

        }

        /// <summary>
        /// Turns a 1-based index into spreadsheet column letters: 1 gives A, 26 Z, 27 AA and 703
        /// AAA.
        /// </summary>
        public static string IndexToColumn(int index) {

            var column = string.Empty;

            while (index > 0) {

                index--;
                column = (char)('A' + index % 26) + column;
                index /= 26;

            }

            return column;

        }
    }
}
