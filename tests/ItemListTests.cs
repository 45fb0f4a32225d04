/*
 * Tests ItemList, a list of ListItem whose indexer wraps by capacity, whose Insert only appends
 * and whose capacity doubles when full. Each test builds fresh lists from the four shared items.
 * They cover construction, search and removal, enumeration and copying, capacity changes and the
 * synchronized wrapper.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Collections;
using jj6U5pMhtmy5DeThQ1Y;
using Xunit;

public class ItemListTests
{
    private readonly ListItem a = new ListItem(), b = new ListItem(), c = new ListItem(), d = new ListItem();

    [Fact]
    public void HoldsItemsAndGrowsWhenFull()
    {
        var list = new ItemList(2);
        Assert.Equal(0, list.Add(a));
        Assert.Equal(1, list.Add(b));
        // A full capacity of 2 doubles to 4 on the third Add.
        Assert.Equal(2, list.Add(c));
        Assert.Equal(4, list.GetCapacity());
        Assert.Same(a, list[0]);
        // Index 4 wraps to slot 0 of capacity 4.
        Assert.Same(a, list[4]);
        // Index 3 equals Count, so Insert appends d.
        list.Insert(3, d);
        Assert.Equal(4, list.Count);
        Assert.Same(d, list[3]);
        // The setter wraps too: 5 mod 4 writes slot 1, replacing b with c.
        list[5] = c;
        Assert.Same(c, list[1]);

        Assert.Equal(16, new ItemList().GetCapacity());
        Assert.Equal(2, new ItemList(new[] { a, b }).Count);
        Assert.Same(b, new ItemList(new ArrayList { a, b })[1]);
        Assert.Same(b, new ItemList(new ItemList(new[] { a, b }))[1]);
        var ranges = new ItemList();
        // AddRange returns how many items it added, not where they start.
        Assert.Equal(4, ranges.AddRange(list));
        Assert.Equal(2, ranges.AddRange(new[] { a, b }));
        Assert.Equal(1, ranges.AddRange(new ArrayList { c }));
        Assert.Equal(7, ranges.Count);
        Assert.Same(d, ranges[3]);
        Assert.Same(c, ranges[6]);
    }

    [Fact]
    public void InsertOnlyAtTheEndAndNegativeIndexThrows()
    {
        var list = new ItemList(new[] { a, b });
        // An index other than Count inserts nothing.
        list.Insert(0, c);
        Assert.Equal(2, list.Count);
        Assert.Same(a, list[0]);
        Assert.Throws<IndexOutOfRangeException>(() => list[-1]);
    }

    [Fact]
    public void FindsAndRemoves()
    {
        var list = new ItemList(new[] { a, b, c });
        Assert.Equal(1, list.IndexOf(b));
        Assert.True(list.Contains(c));
        Assert.Equal(-1, list.IndexOf(d));

        list.RemoveAt(2);
        Assert.Equal(2, list.Count);
        Assert.False(list.Contains(c));
        Assert.Equal(2, list.Add(d));

        // Remove shifts later items down, so b moves to slot 0.
        list.Remove(a);
        Assert.Same(b, list[0]);
        Assert.Equal(2, list.Count);
        Assert.Equal(new[] { b, d }, list.Cast<object>());
        Assert.Equal(2, list.Add(c));

        list.Clear();
        Assert.Empty(list);
        Assert.Null(list[1]);
        // Clear keeps capacity 3 from the source array, and empty slots read null.
        Assert.Equal(3, list.GetCapacity());
        Assert.Equal(0, list.Add(a));
    }

    [Fact]
    public void WalksCopiesAndClones()
    {
        var list = new ItemList(new[] { a, b, c });
        var seen = new List<object>();
        foreach (object item in list)
            seen.Add(item);
        Assert.Equal(new object[] { a, b, c }, seen);
        ItemList.IItemEnumerator enumerator = list.GetEnumerator();
        Assert.True(enumerator.MoveNext());
        Assert.Same(a, enumerator.Current);
        Assert.False(new ItemList().GetEnumerator().MoveNext());

        var copy = new ListItem[4];
        list.CopyTo(copy, 1);
        Assert.Equal(new[] { null, a, b, c }, copy);
        var array = new ListItem[3];
        ((ICollection)list).CopyTo(array, 0);
        Assert.Same(c, array[2]);
        // The non-generic CopyTo needs an array that can hold ListItem, so a string array throws.
        Assert.Throws<InvalidCastException>(() => ((ICollection)list).CopyTo(new string[3], 0));

        var clone = (ItemList)list.Clone();
        Assert.Equal(3, clone.Count);
        Assert.Same(b, clone[1]);
        // The clone has its own storage: adding to it leaves list at 3 items.
        Assert.Equal(3, clone.Add(d));
        Assert.Equal(3, list.Count);
    }

    [Fact]
    public void SetsCapacityFromTail()
    {
        var list = new ItemList();
        for (int i = 0; i < 10; i++)
            list.Add(i == 9 ? d : a);
        // With capacity 16 and 10 items, SetCapacity(4) gives 16 + 4 - 10 = 10. TrimToSize then
        // keeps 10, the item count.
        list.SetCapacity(4);
        Assert.Equal(10, list.GetCapacity());
        Assert.Same(d, list[9]);
        list.TrimToSize();
        Assert.Equal(10, list.GetCapacity());
    }

    [Fact]
    public void SynchronizedSharesAndLocksTheList()
    {
        var inner = new ItemList();
        ItemList sync = ItemList.Synchronized(inner);
        Assert.Equal(0, sync.Add(a));
        Assert.Same(a, inner[0]);
        inner.Add(b);
        Assert.Equal(2, sync.Count);
        Assert.True(sync.Contains(b));
        Assert.Same(inner, sync.SyncRoot);

        var adding = new Thread(() => sync.Add(c));
        lock (inner)
        {
            adding.Start();
            // Add through the wrapper locks the inner list, so the thread stays blocked while this
            // lock is held and finishes once it is released.
            Assert.False(adding.Join(200));
        }
        Assert.True(adding.Join(5000));
        Assert.Same(c, inner[2]);

        var clone = (ItemList)sync.Clone();
        Assert.Equal(3, clone.Count);
        Assert.Same(c, clone[2]);
    }
}
