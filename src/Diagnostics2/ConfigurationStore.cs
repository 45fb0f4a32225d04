/*
 * Holds settings in a keyed table: each write first notifies every SettingChangeSink among the
 * store's commit sinks, then stores the value. CreateView hands out a NodeProperties object at
 * most once per instance and registers a callback that later releases it.
 */
using System;
namespace Diagnostics2
{
    internal sealed class ConfigurationStore : SettingsStoreBase
    {
        private bool viewCreated = false;
        internal ConfigurationStore()
        {
        }
        public override System.Object this[string key]
        {
            get
            {
                return null;
            }
            set
            {
                // Sinks run before the assignment and receive the table, so during the callback
                // the table still holds the old value for the key.
                foreach (ICommitSink sink in _commitSinks)
                {
                    if (sink is SettingChangeSink)
                    {
                        SettingChangeSink changeSink = (SettingChangeSink)sink;
                        changeSink.OnSettingChanged(key, value, _hashTable);
                    }
                }
                _hashTable[key] = value;
            }
        }
        public void RemoveSetting(System.String key)
        {
            _hashTable.Remove(key);
        }
        public void Reset()
        {
            _hashTable.Clear();
        }
        internal NodeProperties CreateView(bool option)
        {
            // A second successful call throws.
            if (this.viewCreated)
                throw new InvalidOperationException();
            NodeProperties properties = this.CreateNodeProperties(option);
            NodePropertiesRegistry.Register(() =>
            {
                ReleaseProperties(properties);
            });
            // Set only after creation and registration succeed, so if either throws, a later call
            // can try again.
            this.viewCreated = true;
            return properties;
        }

        [System.Security.SecuritySafeCritical]
        private static NodeProperties GetDefaultProperties()
        {
            return NodeProperties.Default;
        }

        [System.Security.SecuritySafeCritical]
        private static void ReleaseProperties(NodeProperties properties)
        {
            // The acquisition is disposed as soon as it is taken.
            using (properties.Acquire())
            {
            }
        }
    }
}
