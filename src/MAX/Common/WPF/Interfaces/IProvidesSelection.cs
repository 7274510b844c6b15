namespace MAX.Common.WPF.Interfaces
{
    using System.Collections;

    /// <summary>
    /// 提供选择的接口
    /// </summary>
    public interface IProvidesSelection
    {
        /// <summary>
        /// 获取选中的项
        /// </summary>
        /// <returns>选中的集合</returns>
        IEnumerable GetSelectedItems();
    }
}
