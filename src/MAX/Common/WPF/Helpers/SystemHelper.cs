using System;

namespace MAX.Common.WPF.Helpers
{
    public static class SystemHelper
    {
        /// <summary>
        /// Whether the process runs with administrator rights: elevated on Windows, root elsewhere.
        /// </summary>
        public static bool IsAdministrator => Environment.IsPrivilegedProcess;
    }
}
