namespace MAX.Common.WPF.Interfaces
{
    /// <summary>
    /// 进度控件接口
    /// </summary>
    public interface IProgressControl
    {
        /// <summary>
        /// 进度值
        /// </summary>
        double Value { get; set; }

        /// <summary>
        /// 是否不确定
        /// </summary>
        bool IsIndeterminate { get; set; }
    }
}
