namespace MAX.Common.WPF.Enums
{
    /// <summary>
    /// 通知图标信息类型
    /// </summary>
    public enum NotifyIconInfoType
    {
        /// <summary>
        /// None is the default value of this enum.
        /// </summary>
        None, // 无信息
        Info, // 信息
        Warning, // 警告
        Error // 错误
    }
}
