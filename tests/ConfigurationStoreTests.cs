/*
 * Tests that a configuration store shows setting-change sinks the table before storing, ignores
 * sinks of other kinds, and gives out one view per store.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Diagnostics2;
using Xunit;

public class ConfigurationStoreTests
{
    private sealed class RecordingSink : SettingChangeSink
    {
        public readonly List<string> Seen = new List<string>();
        public Hashtable Settings;

        public override void OnSettingChanged(string key, object value, Hashtable settings)
        {
            // Logs the key, the new value and the value still in the table, which concatenates as
            // empty text when absent.
            Seen.Add(key + "=" + value + " was " + settings[key]);
            Settings = settings;
        }
    }

    private sealed class OtherSink : ICommitSink
    {
    }

    [Fact]
    public void SettingTellsChangeSinksBeforeStoring()
    {
        var store = new ConfigurationStore();
        var sink = new RecordingSink();
        store.AddCommitSink(new OtherSink());
        store.AddCommitSink(sink);
        store["a"] = 1;
        store["a"] = 2;
        store["b"] = 3;
        store.RemoveSetting("a");
        store["a"] = 4;
        // Reset notifies no sink and empties the very table the sink kept, so Settings is empty
        // afterwards. RemoveSetting was likewise not reported.
        store.Reset();
        Assert.Empty(sink.Settings);
        store["b"] = 5;
        Assert.Equal(new[] { "a=1 was ", "a=2 was 1", "b=3 was ", "a=4 was ", "b=5 was " }, sink.Seen);
        Assert.Equal(5, sink.Settings["b"]);
    }

    [Fact]
    public void CreateViewOncePerStore()
    {
        var store = new ConfigurationStore();
        Assert.NotNull(store.CreateView(true));
        Assert.Throws<InvalidOperationException>(() => store.CreateView(false));
        Assert.NotNull(new ConfigurationStore().CreateView(false));
    }
}
