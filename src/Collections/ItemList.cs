/*
 * Keeps a growable list of jj6U5pMhtmy5DeThQ1Y.ListItem references in one backing array, tracking
 * count (items held) and tail (the slot the next Add fills). Add writes at tail and grows the
 * array by half plus one when full. RemoveAt clears a slot, shifts the slots above it down when it
 * lies below tail, and pulls tail back. Index access wraps by the array length. ItemEnumerator
 * walks forward from tail minus count while reading the list's fields live. Synchronized returns a
 * wrapper whose overridden data members lock on the wrapped list and forward, and the non-generic
 * IList members cast object arguments to ListItem and call the typed members.
 */
using System;
using System.Windows.Forms;
using System.Collections;

namespace Collections
{
    partial class ItemList : IList, ICollection, IEnumerable, ICloneable
    {
        /// <summary>
        /// Backing store whose Length is the capacity that GetCapacity reports and that the indexer
        /// reduces indexes by; with the zero-length array from the Uninitialized constructor, the
        /// indexer throws DivideByZeroException until Add grows it.
        /// </summary>
        private jj6U5pMhtmy5DeThQ1Y.ListItem[] items;
        /// <summary>
        /// Number of items held; OnAdded raises it by one per Add, RemoveLast lowers it by one, and
        /// Clear resets it.
        /// </summary>
        private int count;
        /// <summary>
        /// Slot the next Add writes to and returns; it grows by one per Add and RemoveLast pulls it
        /// back to the removed slot.
        /// </summary>
        private int tail;

        /// <summary>
        /// The wrapper locks on list itself, which is also the wrapper's SyncRoot, so code that
        /// locks SyncRoot excludes the wrapper's forwarded calls.
        /// </summary>
        public static ItemList Synchronized(ItemList list)
        {
            return new SynchronizedItemList(list);
        }

        public ItemList()
            : this(16)
        {
        }

        /// <summary>
        /// capacity sizes the array only; the list starts empty with tail at slot 0, and a negative
        /// capacity throws OverflowException from the array allocation.
        /// </summary>
        public ItemList(int capacity)
        {
            this.items = new jj6U5pMhtmy5DeThQ1Y.ListItem[capacity];
            this.count = this.tail = 0;
        }

        public ItemList(ItemList list)
            : this((ICollection)list)
        {
        }

        public ItemList(jj6U5pMhtmy5DeThQ1Y.ListItem[] array)
            : this((ICollection)array)
        {
        }

        /// <summary>
        /// Allocates exactly collection.Count slots, then appends each element in enumeration order
        /// through Add, so the new list starts full and its next Add resizes.
        /// </summary>
        public ItemList(ICollection collection)
            : this(collection.Count)
        {
            this.AddRange(collection);
        }

        /// <summary>
        /// The first Add on this empty array grows it to one slot, since 0 * 3 / 2 + 1 is 1.
        /// </summary>
        protected internal ItemList(Uninitialized marker)
        {
            this.items = new jj6U5pMhtmy5DeThQ1Y.ListItem[0];
            this.count = this.tail = 0;
        }

        public virtual int Count
        {
            get
            { 
                return this.count; 
            }
        }

        public virtual void CopyTo(jj6U5pMhtmy5DeThQ1Y.ListItem[] array)
        { 
            this.CopyTo(array, 0); 
        }

        public virtual void CopyTo(jj6U5pMhtmy5DeThQ1Y.ListItem[] array, int arrayIndex)
        { 
            // Copies the first count slots of the backing array, starting at slot 0, into array at
            // arrayIndex.
            Array.Copy(this.items, 0, array, arrayIndex, this.count);
        }

        public virtual bool IsSynchronized
        { 
            get { return false; } 
        }

        public virtual object SyncRoot
        {
            get
            { 
                return this;
            }
        }

        public virtual jj6U5pMhtmy5DeThQ1Y.ListItem this[int index]
        {
            get
            { 
                // The index wraps by the capacity, so with 16 slots index 18 reads slot 2; nothing
                // checks it against count, so an unused slot reads as null.
                return this.items[index % this.GetCapacity()];
            }
            set
            {
                this.items[index % this.GetCapacity()] = value;
            }
        }

        public virtual int Add(jj6U5pMhtmy5DeThQ1Y.ListItem item)
        {
            // Growth is to count * 3 / 2 + 1 slots; for example, 16 full slots become 25.
            if (this.GetCapacity() == this.Count)
                this.Resize(this.Count * 3 / 2 + 1);
            this.items[this.tail] = item;
            // Add passes false, so OnAdded only raises count here and leaves capacity alone.
            this.OnAdded(this.tail, false);
            // The post-increment returns the slot just written and then advances tail.
            return this.tail++;
        }

        public virtual void Clear()
        { 
            // Clears every slot, not only the first count, so references past tail are released
            // too.
            Array.Clear(this.items, 0, this.items.Length);
            this.count = this.tail = 0;
        }

        public virtual object Clone()
        {
            // This constructor allocates Count slots and fills them. The lines below copy the
            // slots again along with count and tail, so the clone adds at the same slot.
            ItemList copy = new ItemList(this);
            Array.Copy(this.items, 0, copy.items, 0, copy.items.Length);
            copy.count = this.count;
            copy.tail = this.tail;
            return copy;
        }

        public virtual bool Contains(jj6U5pMhtmy5DeThQ1Y.ListItem item)
        { 
            return this.IndexOf(item) != -1;
        }

        public virtual int IndexOf(jj6U5pMhtmy5DeThQ1Y.ListItem item)
        {
            // Scans slots 0 through Count - 1 and returns the first match; object.Equals treats
            // two nulls as equal, so a null item matches the first null slot.
            for (int i=0, n=this.Count; i<n; i++)
                if (object.Equals(this.items[i % this.GetCapacity()], item)) return i;
            return -1;
        }

        public virtual void Insert(int index, jj6U5pMhtmy5DeThQ1Y.ListItem item)
        {
            // An index equal to Count appends through Add, and the slot Add returns is dropped.
            if (index == this.Count) { this.Add(item); return; }
        }

        public virtual void Remove(jj6U5pMhtmy5DeThQ1Y.ListItem item)
        {
            // Only the first match is removed, and an item that is not found leaves the list
            // unchanged.
            int index = this.IndexOf(item);
            if (index >= 0) this.RemoveAt(index);
        }

        public virtual void RemoveAt(int index)
        {
            // Removing the slot just below tail moves tail back, so the next Add reuses that
            // slot. Any other held slot has the items above it moved down one, then the last
            // slot is removed the same way.
            if (index == this.tail - 1)
                this.RemoveLast(index);
            else
            {
                // Worked case: with tail 5 and slots 0 to 4 filled, RemoveAt(1) nulls slot 1,
                // copies slots 2 to 4 down to 1 to 3, then RemoveLast(4) clears slot 4, sets tail
                // to 4 and lowers count by one.
                int slot = index % this.GetCapacity();
                this.items[slot] = null;
                // A slot at or above tail is only set to null, and count and tail stay as they
                // were.
                if (slot < this.tail)
                {
                    Array.Copy(this.items, slot + 1, this.items, slot, this.tail - 1 - slot);
                    this.RemoveLast(this.tail - 1);
                }
            }
        }

        public virtual bool IsFixedSize
        { 
            get { return false; } 
        }

        public virtual bool IsReadOnly
        { 
            get { return false; } 
        }

        public virtual IItemEnumerator GetEnumerator()
        {
            return new ItemEnumerator(this);
        }

        public virtual int GetCapacity()
        {
            return this.items.Length;
        }

        public virtual void SetCapacity(int capacity)
        {
            // The new size is the current capacity plus the argument minus tail, so with 16 slots
            // and tail 10, SetCapacity(4) resizes to 10 slots; Resize then keeps at most count
            // items.
            this.Resize(this.GetCapacity() + capacity - this.tail);
        }

        public virtual int AddRange(ItemList list)
        {
            int added = 0;
            // Walks list through its IItemEnumerator, so items arrive in slot order from tail -
            // count upward, and returns how many Add calls were made.
            for (IItemEnumerator enumerator = list.GetEnumerator(); enumerator.MoveNext(); )
            {
                this.Add(enumerator.Current);
                ++added;
            }
            return added;
        }

        public virtual int AddRange(jj6U5pMhtmy5DeThQ1Y.ListItem[] array)
        {
            // The IList cast selects the ICollection overload, because an IList converts to
            // neither ItemList nor ListItem[].
            return this.AddRange((IList)array);
        }

        public virtual int AddRange(ICollection collection)
        {
            int added = 0;
            for (IEnumerator enumerator = collection.GetEnumerator(); enumerator.MoveNext(); )
            {
                // Each element is cast to ListItem before Add, so a mismatched element throws
                // InvalidCastException after the earlier elements are already added.
                this.Add((jj6U5pMhtmy5DeThQ1Y.ListItem)enumerator.Current);
                ++added;
            }
            return added;
        }

        public virtual void TrimToSize()
        {
        }

        private void Resize(int capacity)
        {
            jj6U5pMhtmy5DeThQ1Y.ListItem[] resized = new jj6U5pMhtmy5DeThQ1Y.ListItem[capacity];
            // Both branches copy from slot 0: when tail has reached the end, CopyTo copies count
            // slots; otherwise the first count slots are copied, capped at the new size, so a
            // smaller size drops the highest ones.
            if (this.tail == this.GetCapacity()) this.CopyTo(resized);
            else Array.Copy(this.items, 0, resized, 0, Math.Min(this.count, capacity));
            this.items = resized;
        }

        private void OnAdded(int index, bool adjustCapacity)
        {
            if (adjustCapacity) this.SetCapacity(index);
            ++(this.count);
        }

        private void RemoveLast(int index)
        {
            // tail moves back to the removed slot but is never raised here, and count drops by one
            // in either case.
            if (this.tail > index)
                this.tail = index;
            --(this.count);
            this.items[index] = null;
        }

        void ICollection.CopyTo(Array array, int index)
        { 
            // The cast accepts a ListItem array or one whose element type derives from it, and
            // throws InvalidCastException for any other array.
            this.CopyTo((jj6U5pMhtmy5DeThQ1Y.ListItem[])array, index); 
        }

        object IList.this[int index]
        {
            get
            { 
                return this[index];
            }
            set
            { 
                this[index] = (jj6U5pMhtmy5DeThQ1Y.ListItem)value;
            }
        }

        int IList.Add(Object value)
        { 
            return this.Add((jj6U5pMhtmy5DeThQ1Y.ListItem)value); 
        }

        bool IList.Contains(Object value)
        { 
            return this.Contains((jj6U5pMhtmy5DeThQ1Y.ListItem)value); 
        }

        int IList.IndexOf(Object value)
        { 
            return this.IndexOf((jj6U5pMhtmy5DeThQ1Y.ListItem)value); 
        }

        void IList.Insert(int index, Object value)
        { 
            this.Insert(index, (jj6U5pMhtmy5DeThQ1Y.ListItem)value); 
        }

        void IList.Remove(Object value) 
        {
            this.Remove((jj6U5pMhtmy5DeThQ1Y.ListItem)value);
        }

        void IList.RemoveAt(int index)
        { 
            this.RemoveAt(index);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            // The cast holds for the enumerators built in this file, because ItemEnumerator
            // implements IEnumerator as well as IItemEnumerator.
            return (IEnumerator)this.GetEnumerator();
        }

        /// <summary>
        /// Reads the list's fields directly rather than a snapshot: Reset fixes the start from tail
        /// and count, while MoveNext re-reads count on every call, so changes made during
        /// enumeration shift where it stops.
        /// </summary>
        private sealed class ItemEnumerator : IEnumerator, ItemList.IItemEnumerator
        {
            private readonly ItemList list;
            private int cursor;
            private int steps;

            internal ItemEnumerator(ItemList list)
            { 
                this.list = list; this.Reset(); 
            }
            
            public jj6U5pMhtmy5DeThQ1Y.ListItem Current
            { 
                get 
                { 
                    // Reads the backing slot at cursor without the modulo; when tail equals count,
                    // cursor is -1 before the first MoveNext, so this access throws
                    // IndexOutOfRangeException.
                    return this.list.items[this.cursor]; 
                } 
            }
            
            public bool MoveNext()
            {
                // steps caps the calls at count, and the short-circuit skips the increment once
                // the cap is hit, so cursor stays on the last slot; with tail 5 and count 5 it
                // visits slots 0 to 4 and the sixth call returns false.
                return this.steps++ < this.list.count && ++(this.cursor) != this.list.Count;
            }
            
            public void Reset()
            {
                this.steps = 0;
                // Starts one before tail - count, or at -1 for an empty list; for example, tail 7
                // and count 5 put cursor at 1, so the first MoveNext lands on slot 2.
                this.cursor = this.list.tail - this.list.count;
                this.cursor = (this.list.count == 0) ? -1 : this.cursor - 1;
            }

            object IEnumerator.Current
            { 
                get 
                { 
                    return this.Current; 
                } 
            }
        }

        /// <summary>
        /// The data members it overrides lock on inner and forward the call, while IsSynchronized,
        /// SyncRoot, IsFixedSize and IsReadOnly answer without locking.
        /// </summary>
        private sealed class SynchronizedItemList : ItemList
        {
            private readonly ItemList inner;

            internal SynchronizedItemList(ItemList list)
            { 
                // The implicit base call runs the parameterless chain, which gives the wrapper its
                // own 16-slot array; the overrides below work on inner instead.
                this.inner = list;
            }

            public override void CopyTo(jj6U5pMhtmy5DeThQ1Y.ListItem[] array)
            { 
                lock (this.inner) 
                    this.inner.CopyTo(array); 
            }

            public override void CopyTo(jj6U5pMhtmy5DeThQ1Y.ListItem[] array, int arrayIndex)
            { 
                lock (this.inner) 
                    this.inner.CopyTo(array, arrayIndex); 
            }

            public override int Count
            { 
                get 
                { 
                    lock (this.inner) 
                        return this.inner.Count; 
                } 
            }

            public override bool IsSynchronized
            {
                get 
                { 
                    return true;
                }
            }

            public override object SyncRoot
            { 
                get 
                { 
                    return this.inner; 
                } 
            }

            public override jj6U5pMhtmy5DeThQ1Y.ListItem this[int index]
            {
                get 
                { 
                    lock (this.inner) 
                        return this.inner[index]; 
                }
                set { lock (this.inner) this.inner[index] = value; }
            }

            public override int Add(jj6U5pMhtmy5DeThQ1Y.ListItem item)
            { 
                lock (this.inner) 
                    return this.inner.Add(item); 
            }

            public override void Clear()
            { 
                lock (this.inner) 
                    this.inner.Clear(); 
            }

            public override bool Contains(jj6U5pMhtmy5DeThQ1Y.ListItem item)
            { 
                lock (this.inner) 
                    return this.inner.Contains(item); 
            }

            public override int IndexOf(jj6U5pMhtmy5DeThQ1Y.ListItem item)
            { 
                lock (this.inner) 
                    return this.inner.IndexOf(item); 
            }

            public override void Insert(int index, jj6U5pMhtmy5DeThQ1Y.ListItem item)
            { 
                lock (this.inner) 
                    this.inner.Insert(index, item); 
            }

            public override void Remove(jj6U5pMhtmy5DeThQ1Y.ListItem item)
            { 
                lock (this.inner) 
                    this.inner.Remove(item); 
            }

            public override void RemoveAt(int index)
            { 
                lock (this.inner) 
                    this.inner.RemoveAt(index); 
            }

            public override bool IsFixedSize
            { 
                get 
                { 
                    return this.inner.IsFixedSize; 
                } 
            }

            public override bool IsReadOnly
            {
                get
                {
                    return this.inner.IsReadOnly;
                }
            }

            public override object Clone()
            { 
                lock (this.inner) 
                    return this.inner.Clone(); 
            }

            public override IItemEnumerator GetEnumerator()
            { 
                // The lock covers only creating the enumerator; its later MoveNext and Current
                // calls run on inner without this lock.
                lock (this.inner) 
                    return this.inner.GetEnumerator(); 
            }

            public override int GetCapacity()
            {
                lock (this.inner) 
                    return this.inner.GetCapacity(); 
            }

            public override void SetCapacity(int capacity)
            { 
                lock (this.inner) 
                    this.inner.SetCapacity(capacity); 
            }
            
            public override int AddRange(ItemList list)
            { 
                lock (this.inner) 
                    return this.inner.AddRange(list); 
            }
            
            public override int AddRange(jj6U5pMhtmy5DeThQ1Y.ListItem[] array)
            { 
                lock (this.inner) 
                    return this.inner.AddRange(array); 
            }
        }

        /// <summary>
        /// Typed counterpart of IEnumerator whose Current returns ListItem, so AddRange(ItemList)
        /// needs no cast.
        /// </summary>
        public interface IItemEnumerator
        {
            jj6U5pMhtmy5DeThQ1Y.ListItem Current { get; }
            bool MoveNext();
            void Reset();
        }
    }
}
