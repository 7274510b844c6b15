using System.Collections;

namespace MAX.Common.Helpers
{
    public static class CollectionExtensions
    {
        /// <summary>
        /// True when the list holds no items.
        /// </summary>
        public static bool IsEmpty(this IList list)
        {
            return list.Count == 0;
        }
    }
}
