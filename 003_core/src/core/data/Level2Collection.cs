/*
 * Keeps one side of a level 2 book as a doubly linked list of Level2Item nodes ordered by price,
 * with at most one node per MMID. After each link change a node recomputes depth levels for itself
 * and the nodes after it. An optional lock guards Add and Clear, and a single cursor field
 * supports walking the list.
 */
using System;
using System.Collections;
using core.messages;
using utils;

namespace core.data {
    public class Level2Collection {
        #region Create collection 

        public Level2Collection(int l2Type) {
            this.l2Type = l2Type;
        }

        /// <summary>
        /// Factory for a collection whose Add and Clear take the lock on Synchronizer; the public
        /// constructor leaves locking off.
        /// </summary>
        public static Level2Collection Synchronized(int l2Type) {
            Level2Collection synchL2Collection = new Level2Collection(l2Type);
            synchL2Collection.isSynchronized = true;
            return synchL2Collection;
        }

        #endregion
        
        #region Synchronization stuff

        /// <summary>
        /// Exposes the lock object so callers can hold it while walking with the cursor methods,
        /// which take no lock themselves.
        /// </summary>
        public object Synchronizer {
            get { return syncObject; }
        }

        public bool IsSynchronized {
            get { return isSynchronized; }
        }

        /// <summary>
        /// The cursor is one shared position, so two walks over the same collection interfere;
        /// Reset puts it at the head, or null when empty.
        /// </summary>
        public void Reset() {
            instancePos = first;
        }

        public void ResetToLast() {
            // Walks from the head to the tail instead of reading last; on an empty list the cursor
            // stays null.
            instancePos = first;
            while (instancePos!=null && instancePos.Next != null)
                instancePos = instancePos.Next;
        }

        public Level2Item Current {
            get { return instancePos == null ? null : instancePos; }
        }

        /// <summary>
        /// Once the cursor passes the tail it becomes null, and MoveNext, HasNext and HasPrevious
        /// then do nothing or return false until a reset.
        /// </summary>
        public void MoveNext() {
            if (instancePos == null)
                return;
            instancePos = instancePos.Next;
        }

        public bool HasNext() {
            if (instancePos == null)
                return false;
            return instancePos.Next != null;
        }

        public bool HasPrevious() {
            if (instancePos == null)
                return false;
            return instancePos.Previous != null;
        }

        public void MovePrevious() {
            if (instancePos == null || instancePos.Previous == null)
                return;
            instancePos = instancePos.Previous;
        }

        #endregion

        #region Properties
        public int Level2Type {
            get { return l2Type; }
        }

        public Level2Item Fisrt {
            get { return first; }
        }

        public Level2Item Last {
            get { return last; }
        }
        #endregion

        #region Public methods
        public void Clear() {
            if (isSynchronized) {
                lock (syncObject) {
                    InternalClear();
                }
            } else {
                InternalClear();
            }
        }

        public void Add(Quote2Message quoteMsg) {
            if (isSynchronized) {
                lock (syncObject) {
                    InternalAdd(quoteMsg);
                }
            } else {
                InternalAdd(quoteMsg);
            }
        }
        #endregion

        /// <summary>
        /// On the type 1 side, copies quotes from the head into quoteList and returns true at the
        /// first price above the one before it, where descending order breaks; copying stops there.
        /// Other types leave quoteList untouched and return false.
        /// </summary>
        private bool CheckList(ref ArrayList quoteList) {
            if (l2Type == 1)
            {
                quoteList.Clear();
                Level2Item item = first;
                float prevPrice = 1000000;
                while (item != null) {
                    quoteList.Add(item.Quote);
                    if (item.Quote.Price > prevPrice)
                        return true;
                    prevPrice = item.Quote.Price;
                    item = item.Next;
                }
            }
            return false;
        }

        /// <summary>
        /// Removing before inserting keeps at most one node per MMID, so a repeated quote from the
        /// same MMID replaces its old node and may land at a new price position.
        /// </summary>
        private void InternalAdd(Quote2Message qMsg) {
            InternalRemove(qMsg.MMID);
            InternalInsert(qMsg);
        }

        private bool InternalIsContains(string MMID) {
            for (Level2Item next = first; next != null; next = next.Next) {
                if (next.Quote.MMID == MMID)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Unlinks only the first node with a matching MMID and fixes first and last; depth is
        /// recomputed from the new head or from the node before the removed one, which renumbers
        /// everything after it. An MMID not in the list changes nothing, count included.
        /// </summary>
        private void InternalRemove(string MMID) {
            for (Level2Item next = first; next != null; next = next.Next) {
                if (next.Quote.MMID == MMID) {
                    if (next == first) {
                        first = next.Next;
                        if (first != null) {
                            first.Previous = null;
                            first.SetDepth();
                        }
                    } else {
                        next.Previous.Next = next.Next;
                        if (next.Next != null) {
                            next.Next.Previous = next.Previous;
                        }
                        next.Previous.SetDepth();
                    }
                    if (next == last)
                        last = next.Previous;
                    count--;
                    break;
                }
            }
        }

        private void InternalInsert(Quote2Message qMsg) {
            count++;
            if (first == null) {
                first = new Level2Item(qMsg);
                last = first;
                return;
            }
            Level2Item next = first;
            // Type 1 keeps prices descending. With 1.5, 1.4, 1.2 and a new 1.3, the loop passes
            // 1.5 and 1.4 and stops at 1.2, so the new node goes before it. A new 1.4 stops at the
            // old 1.4 and goes ahead of it, so the newest of equal prices comes first.
            if (l2Type == 1) {
                while (qMsg.Price < next.Quote.Price && next.Next != null)
                    next = next.Next;
                // Only a price lower than the tail's is appended after it; the old tail's SetDepth
                // then also numbers the new node.
                if (next.Next == null && qMsg.Price < next.Quote.Price) {
                    next.Next = new Level2Item(qMsg);
                    next.Next.Previous = next;
                    last = next.Next;
                    next.SetDepth();
                    return;
                }

                Level2Item item = new Level2Item(qMsg);
                if (next.Previous != null) {
                    next.Previous.Next = item;
                }
                item.Previous = next.Previous;
                next.Previous = item;
                item.Next = next;
                if (item.Previous == null) {
                    first = item;
                }
                // SetDepth on the new node takes its depth from its predecessor and renumbers the
                // nodes behind it.
                item.SetDepth();
            } else if (l2Type == 0) {
                while (qMsg.Price > next.Quote.Price && next.Next != null)
                    next = next.Next;
                if (next.Next == null && qMsg.Price > next.Quote.Price) {
                    next.Next = new Level2Item(qMsg);
                    next.Next.Previous = next;
                    last = next.Next;
                    next.SetDepth();
                    return;
                }

                Level2Item item = new Level2Item(qMsg);
                if (next.Previous != null) {
                    next.Previous.Next = item;
                }
                item.Previous = next.Previous;
                next.Previous = item;
                item.Next = next;
                if (item.Previous == null) {
                    first = item;
                }
                item.SetDepth();
            }
        }

        private void InternalClear() {
            first = null;
            last = null;
            count = 0;
        }

        private float priceInc = 0.01f;

        public float PriceInc {
            get { return priceInc; }
            set { priceInc = value; }
        }

        public int Count {
            get { return count; }
        }

        // stored l2 type -- bid l2 or ask l2
        private int l2Type;

        // synchronization stuff
        private bool isSynchronized = false;
        private object syncObject = new object();

        // the first and last item of the collection
        private Level2Item first;
        private Level2Item last;

        private int count;

        private Level2Item instancePos;
    }

    /// <summary>
    /// List node holding one quote, its two neighbors and a depth level from 0 to 4 that counts
    /// distinct prices from the head.
    /// </summary>
    public class Level2Item {
        #region Constructor

        public Level2Item(Quote2Message qMsg) {
            this.quoteMsg = qMsg;
        }

        #endregion

        #region Properties

        public int Depth {
            get { return depth; }
            set { depth = value; }
        }

        /// <summary>
        /// Depth is 0 at the head, equal to the previous depth when the price matches, and
        /// otherwise one more, capped at 4. The loop then walks forward, adding one at each price
        /// change, until the count reaches 5. For prices 1.5, 1.5, 1.4, 1.3 from the head the
        /// depths are 0, 0, 1, 2.
        /// </summary>
        public void SetDepth() {
            if (this.previous != null) {
                if (Math.Abs(previous.quoteMsg.Price - quoteMsg.Price) < 0.0000000001f) {
                    depth = previous.depth;
                } else {
                    depth = previous.Depth < 4 ? previous.Depth + 1 : 4;
                }
            } else {
                depth = 0;
            }
            float prevPrice = Quote.Price;
            int curDepth = depth;
            for (Level2Item item = next; item != null && curDepth < 5; item = item.Next) {
                if (Math.Abs(item.Quote.Price - prevPrice) > 0.000000001f) {
                    prevPrice = item.Quote.Price;
                    curDepth++;
                }
                // The node at which the count reaches 5 still gets 4, and the loop stops after it,
                // so nodes further down keep the depth they already had.
                item.depth = curDepth < 5 ? curDepth : 4;
            }
        }

        public Quote2Message Quote {
            get { return quoteMsg; }
            set { quoteMsg = value; }
        }

        public Level2Item Previous {
            get { return previous; }
            set { previous = value; }
        }

        public Level2Item Next {
            get { return next; }
            set { next = value; }
        }

        #endregion

        #region Private members

        private int depth;
        private Quote2Message quoteMsg;
        private Level2Item previous;
        private Level2Item next;

        #endregion
    }
}
