namespace MAX.Common.WPF.Enums
{
    /// <summary>
    /// 间隔模式
    /// </summary>
    public enum SpacingMode
    {
        /// <summary>
        /// None is the default value of this enum.
        /// </summary>
        None, // 无间隔
        Uniform, // 统一间隔（内部和外部）
        BetweenItemsOnly, // 仅项目之间间隔
        StartAndEndOnly // 仅首尾项外部间隔
    }
}
