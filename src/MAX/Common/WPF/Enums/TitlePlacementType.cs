namespace MAX.Common.WPF.Enums
{
    /// <summary>
    /// 标题位置类型
    /// </summary>
    public enum TitlePlacementType
    {
        /// <summary>
        /// Left is the default value here, but TitleContent defaults its Placement to Top.
        /// </summary>
        Left, // 左侧
        Top // 顶部
    }
}
