using System.Collections;
using System.Collections.Generic;
namespace Diagnostics2
{
    /// <summary>
    /// Holds a store's settings table and the sinks its caller hands in.
    /// </summary>
    internal abstract class SettingsStoreBase
    {
        protected readonly Hashtable _hashTable = new Hashtable();
        protected readonly List<ICommitSink> _commitSinks = new List<ICommitSink>();
        public abstract object this[string key] { get; set; }
        public void AddCommitSink(ICommitSink sink)
        {
            _commitSinks.Add(sink);
        }
        protected NodeProperties CreateNodeProperties(bool option)
        {
            return new NodeProperties();
        }
    }
}
