namespace MAX.Common
{
    /// <summary>
    /// Event handler whose sender and arguments are both typed.
    /// </summary>
    public delegate void TypedEventHandler<TSender, TArgs>(TSender sender, TArgs args);
}
