namespace MAX.Common.Config
{
    /// <summary>
    /// Settings for controls and attached behaviours.
    /// </summary>
    public static class Control
    {
        /// <summary>
        /// Default of the DirectParameter properties of attached commands: false, so a command
        /// gets a CommandEventArgs unless DirectParameter is set.
        /// </summary>
        public static bool DefaultDirectParameter { get; set; }
    }
}
