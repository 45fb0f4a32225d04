/*
 * Runs a console walk-through of the item list, timeout presets, error records, event args, type
 * binder and configuration store, printing each result. Main is one linear sequence. The only
 * state it shares beyond its locals is the static ErrorRecord listener registry, and Main removes
 * its listener before opening the collection scope.
 */
using System;
using System.Collections;
using BEwX9wemMLmgJePWYxD;
using Collections;
using Diagnostics2;
using Durations;
using jj6U5pMhtmy5DeThQ1Y;
using Logging4;
using Notifications;
using TypeBinding;

internal static class Example
{
    /// <summary>
    /// Prints the old value beside the new one. The store calls it before storing, so settings[key]
    /// still holds the previous value, or null on a first set, which shows as (none).
    /// </summary>
    private sealed class PrintingSink : SettingChangeSink
    {
        public override void OnSettingChanged(string key, object value, Hashtable settings)
        {
            Console.WriteLine("setting {0}: {1} -> {2}", key, settings[key] ?? "(none)", value);
        }
    }

    private static void Main()
    {
        // ItemList holds, finds, removes, walks, copies and sizes items.
        ListItem first = new ListItem(), second = new ListItem(), third = new ListItem();
        var list = new ItemList(2);
        // Capacity 2 is full after two adds, so the third Add grows it to 4 and returns slot 2.
        // GetCapacity is read after the adds because arguments are evaluated left to right.
        Console.WriteLine("Add gave slots {0}, {1}, {2}; capacity {3}", list.Add(first), list.Add(second), list.Add(third), list.GetCapacity());
        // Indexes wrap by capacity: 4 mod 4 is slot 0.
        Console.WriteLine("list[4] wraps to slot 0: {0}", ReferenceEquals(list[4], first));
        Console.WriteLine("IndexOf(second) {0}, Contains(third) {1}", list.IndexOf(second), list.Contains(third));
        list.RemoveAt(2);
        // Removing the last item drops Count to 2, and Count is printed before the Add that then
        // reuses slot 2.
        Console.WriteLine("after RemoveAt(2): Count {0}, next Add gives slot {1}", list.Count, list.Add(third));
        int walked = 0;
        foreach (ListItem item in list)
            walked++;
        var clone = (ItemList)list.Clone();
        Console.WriteLine("walked {0} items; clone holds {1}", walked, clone.Count);
        list.SetCapacity(4);
        // With 3 items in capacity 4, the label reads the new capacity as 4 plus the requested 4
        // minus the 3 held, giving 5.
        Console.WriteLine("SetCapacity(4): capacity {0} (4 + 4 - tail 3)", list.GetCapacity());

        // A synchronized wrapper shares the list.
        ItemList sync = ItemList.Synchronized(list);
        sync.Add(new ListItem());
        // The wrapper writes into list itself, so Count is 4 here.
        Console.WriteLine("through the wrapper: Count {0}, SyncRoot is the list: {1}", list.Count, ReferenceEquals(sync.SyncRoot, list));

        // Timeout presets compare by milliseconds.
        Console.WriteLine("TwoMinutes == ExtendedTwoMinutes: {0}; TenSeconds < TwentySeconds: {1}; CompareTo(\"x\"): {2}",
            Timeout.TwoMinutes == Timeout.ExtendedTwoMinutes, Timeout.TenSeconds < Timeout.TwentySeconds, Timeout.TenSeconds.CompareTo("x"));

        // ErrorRecord hands records to listeners and to a collection scope.
        ErrorRecordEventHandler listener = (sender, args) => Console.WriteLine("listener got: " + args.GetRecord());
        ErrorRecord.AddListener(listener);
        ErrorRecord.LogFormatted(typeof(Example), "formatted", "with a message", null);
        // Removed before the scope, so this listener prints only the formatted record.
        ErrorRecord.RemoveListener(listener);
        var gathered = new ArrayList();
        using (new ErrorRecord.CollectionScope(gathered))
        {
            ErrorRecord.LogWarning(typeof(Example), "warning");
            ErrorRecord.LogError(typeof(Example), "error", new InvalidOperationException());
        }
        // Both records logged inside the scope land in gathered, so this prints 2.
        Console.WriteLine("the scope gathered {0} records", gathered.Count);

        // ItemEventArgs carries one element.
        var element = new ElementInfo();
        Console.WriteLine("ItemEventArgs carries the element: {0}", ReferenceEquals(new ItemEventArgs(element).SourceItem, element));

        // TypeBinder binds in any context.
        var binder = new TypeBinder(typeof(string), true);
        Console.WriteLine("TypeBinder {0}, active {1}, CanBind(null) {2}", binder.TargetType, binder.IsActive, binder.CanBind(null));

        // ConfigurationStore tells its change sinks, then hands out one view.
        var store = new ConfigurationStore();
        store.AddCommitSink(new PrintingSink());
        // The sets print (none) -> 1 and 1 -> 2. Reset then empties the settings, so the next set
        // prints (none) -> 3.
        store["size"] = 1;
        store["size"] = 2;
        store.Reset();
        store["size"] = 3;
        Console.WriteLine("CreateView gave a view: {0}", store.CreateView(true) != null);
        try
        {
            // A store hands out one view, so this second call throws.
            store.CreateView(true);
        }
        catch (InvalidOperationException)
        {
            Console.WriteLine("a second CreateView throws InvalidOperationException");
        }
    }
}
