namespace MAX.Common.WPF.Extensions
{
    using System;

    /// <summary>
    /// Delegate for focusing on loaded action
    /// </summary>
    /// <param name="type">Type to handle</param>
    public delegate void FocusOnLoadedAction(Type type);
}
