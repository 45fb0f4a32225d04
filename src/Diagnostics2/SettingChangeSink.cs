using System.Collections;
namespace Diagnostics2
{
    /// <summary>
    /// Told of each setting change before the value is stored; what to do with it is the caller's.
    /// </summary>
    internal abstract class SettingChangeSink : ICommitSink
    {
        public abstract void OnSettingChanged(string key, object value, Hashtable settings);
    }
}
