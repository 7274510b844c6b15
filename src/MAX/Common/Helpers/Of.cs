namespace MAX.Common.Helpers
{
    public static class Of
    {
        /// <summary>
        /// The arguments as an array.
        /// </summary>
        public static T[] ArrayOf<T>(params T[] items)
        {
            return items;
        }
    }
}
