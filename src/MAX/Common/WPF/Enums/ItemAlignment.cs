namespace MAX.Common.WPF.Enums
{
    /// <summary>
    /// 项目容器对齐方式
    /// </summary>
    public enum ItemAlignment
    {
        /// <summary>
        /// Values are relied on by order; inserting a member shifts the numbers after it.
        /// </summary>
        Start, //< 起始位置对齐
        Center, // 中心对齐
        End, //< 结束位置对齐
        Stretch//< 拉伸对齐
    }
}
