using System.Collections;

namespace LANREVEX.Common.Helpers
{
    public static class EnumerableHelper
    {
        /// <summary>
        /// Counts the items by walking them, for sequences that have no Count of their own.
        /// </summary>
        public static int CountIEnumerable(this IEnumerable source) {

            int count = 0;
            foreach (var _ in source) {

                count++;

            }

            return count;

        }
    }
}
