namespace MAX.Common.WPF.Enums
{
    /// <summary>
    /// 滚动方向
    /// </summary>
    public enum ScrollDirection
    {
        /// <summary>
        /// Vertical is the default value of this enum.
        /// </summary>
        Vertical, // 垂直
        Horizontal // 水平
    }
}
