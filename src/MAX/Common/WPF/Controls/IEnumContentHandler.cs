namespace MAX.Common.WPF.Controls
{
    /// <summary>
    /// 枚举内容处理接口
    /// </summary>
    public interface IEnumContentHandler
    {
        /// <summary>
        /// 处理枚举值并返回对应字符串
        /// </summary>
        /// <param name="obj">要处理的枚举值</param>
        /// <returns>处理后的字符串</returns>
        string Handle(object obj);
    }
}
