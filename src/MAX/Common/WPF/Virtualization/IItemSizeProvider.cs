using System.Windows;

namespace MAX.Common.WPF.Virtualization
{
    /// <summary>
    /// 项大小提供者
    /// </summary>
    public interface IItemSizeProvider
    {
        /// <summary>
        /// 获取项的大小
        /// </summary>
        /// <param name="item">项</param>
        /// <returns>项大小</returns>
        Size GetSizeForItem(object item);
    }
}
