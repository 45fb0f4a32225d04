using System;
namespace Diagnostics2
{
    /// <summary>
    /// Runs each registered release when the process exits.
    /// </summary>
    internal static class NodePropertiesRegistry
    {
        public static void Register(Action release)
        {
            AppDomain.CurrentDomain.ProcessExit += (sender, args) => release();
        }
    }
}
