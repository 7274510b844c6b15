/*
 * A flags enum of Windows versions in which each member is a separate bit, so values combine with
 * | into sets. Unknown is 0x1, so the empty value 0 has no name.
 */
namespace MAX.Common.WPF.Enums
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Windows版本枚举
    /// </summary>
    [Flags]
    public enum WindowsVersion
    {
        [Description("Unknown")]
        Unknown = 0x1,
        [Description("Windows 7")]
        Windows7 = 0x2,
        [Description("Windows 8")]
        Windows8 = 0x4,
        [Description("Windows 8.1")]
        Windows8_1 = 0x8,
        [Description("Windows 10")]
        Windows10 = 0x10,
        [Description("Windows 11")]
        Windows11 = 0x20
    }
}
