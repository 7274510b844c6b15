/*
 * Lets callers reach a window and read or set its confirm flag.
 */
using System.Windows;

namespace MAX.Common.WPF.Helpers
{
    public interface IConfirmDenyWindow
    {
        Window Self { get; }
        bool Confirm { get; set; }
    }
}
