/*
 * Binding lists whose changes can be moved onto a UI thread. When a synchronizing object is set
 * and reports InvokeRequired, each mutating method re-invokes itself through it; otherwise it acts
 * directly. Subclasses turn DataTable rows into items, and FillFromDataTable builds all items
 * first, then replaces the content. It can switch off per-item change events and send a single
 * reset afterwards. ChildLimitedExtendedBindingList adds ownership: each item records the list it
 * belongs to and may not be inserted while that list still holds it. It can also record the net
 * items inserted and removed since the last clear.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.ComponentModel;

namespace PELSANIA.RALSAVEL.OMS.Common.BusinessLogic.BO
{
    public abstract class ExtendedBindingList<T> : NamedBindingList<T>
    {
        /// <summary>
        /// Null means every change runs on the calling thread without marshalling.
        /// </summary>
        ISynchronizeInvoke controlForBindingListChangedEvent;
        public virtual ISynchronizeInvoke ControlForBindingListChangedEvent
        {
            get { return controlForBindingListChangedEvent; }
            protected set { controlForBindingListChangedEvent = value; }
        }

        public ExtendedBindingList()
            : this(null)
        { }

        public ExtendedBindingList(ISynchronizeInvoke controlForBindingListChangedEvent)
        {
            ControlForBindingListChangedEvent = controlForBindingListChangedEvent;
        }

        protected abstract T CreateItemFromDataRow(DataRow dataRow);

        /// <summary>
        /// ResetBindings raises one reset notification, so bound controls reread the whole list. It
        /// is marshalled like the other changes.
        /// </summary>
        public virtual void CallListChangedResetHandler()
        {
            if (ControlForBindingListChangedEvent != null && ControlForBindingListChangedEvent.InvokeRequired)
            {
                ControlForBindingListChangedEvent.Invoke(new Action(CallListChangedResetHandler), null);
            }
            else
            {
                ResetBindings();
            }
        }

        public virtual void FillFromDataTable(DataTable dataTable, bool raiseListChangedEvents, bool callListChangedResetHandler)
        {
            IEnumerable<T> preparedItems = GetPreparedItemsFromDataTable(dataTable);

            FillFromPreparedItems(preparedItems, raiseListChangedEvents, callListChangedResetHandler);
        }

        /// <summary>
        /// Returns null, not an empty list, for a null table. Otherwise it returns one item per
        /// row, in row order.
        /// </summary>
        public virtual IList<T> GetPreparedItemsFromDataTable(DataTable dataTable)
        {
            List<T> preparedItems = null;

            if (dataTable != null)
            {
                preparedItems = new List<T>(dataTable.Rows.Count);

                foreach (DataRow dataRow in dataTable.Rows)
                {
                    preparedItems.Add(CreateItemFromDataRow(dataRow));
                }
            }

            return preparedItems;
        }

        /// <summary>
        /// The order matters: events are set as requested, the content is replaced, and then events
        /// are turned back on. For example, false/true gives no per-item events and one reset at
        /// the end. With raiseListChangedEvents true, events stay on and no reset is sent, whatever
        /// the last argument says.
        /// </summary>
        public virtual void FillFromPreparedItems(IEnumerable<T> preparedItems, bool raiseListChangedEvents, bool callListChangedResetHandler)
        {
            if (ControlForBindingListChangedEvent != null && ControlForBindingListChangedEvent.InvokeRequired)
            {
                ControlForBindingListChangedEvent.Invoke(new Action<IEnumerable<T>, bool, bool>(FillFromPreparedItems), new object[] { preparedItems, raiseListChangedEvents, callListChangedResetHandler });
            }
            else
            {
                RaiseListChangedEvents = raiseListChangedEvents;
                AddItemsFromPreparedItems(preparedItems, true);
                if (!RaiseListChangedEvents)
                {
                    RaiseListChangedEvents = true;
                    if (callListChangedResetHandler)
                    {
                        CallListChangedResetHandler();
                    }
                }
            }
        }

        /// <summary>
        /// Items go through Add, and so through InsertItem, which means the null check and any
        /// subclass tracking apply to each item. A null sequence only clears the list.
        /// </summary>
        protected virtual void AddItemsFromPreparedItems(IEnumerable<T> preparedItems, bool clearItems)
        {
            if (clearItems)
            {
                ClearItems();
            }

            if (preparedItems != null)
            {
                foreach (T item in preparedItems)
                {
                    Add(item);
                }
            }
        }

        /// <summary>
        /// ISynchronizeInvoke.Invoke blocks until the call has run on the UI thread, so the insert
        /// has finished when this method returns. Null items are rejected with
        /// ArgumentNullException.
        /// </summary>
        protected override void InsertItem(int index, T item)
        {
            if (ControlForBindingListChangedEvent != null && ControlForBindingListChangedEvent.InvokeRequired)
            {
                ControlForBindingListChangedEvent.Invoke(new Action<int, T>(InsertItem), new object[] { index, item });
            }
            else
            {
                if (item != null)
                {
                    base.InsertItem(index, item);
                }
                else
                {
                    throw new ArgumentNullException("item", "Pusta pozycja nie może być dodana do listy.");
                }
            }
        }

        protected override void RemoveItem(int index)
        {
            if (ControlForBindingListChangedEvent != null && ControlForBindingListChangedEvent.InvokeRequired)
            {
                ControlForBindingListChangedEvent.Invoke(new Action<int>(RemoveItem), new object[] { index });
            }
            else
            {
                base.RemoveItem(index);
            }
        }

        protected override void ClearItems()
        {
            if (ControlForBindingListChangedEvent != null && ControlForBindingListChangedEvent.InvokeRequired)
            {
                ControlForBindingListChangedEvent.Invoke(new Action(ClearItems), null);
            }
            else
            {
                base.ClearItems();
            }
        }

        /// <summary>
        /// Returns default(T) for an index outside 0..Count-1 instead of throwing.
        /// </summary>
        protected virtual T TryGetItem(int index)
        {
            T item = default(T);

            if (0 <= index && index < this.Count)
            {
                item = this[index];
            }

            return item;
        }
    }

    /// <summary>
    /// Each item has a ParentList. Inserting sets it to this list, and removing through RemoveItem
    /// clears it.
    /// </summary>
    public abstract class ChildLimitedExtendedBindingList<T> : ExtendedBindingList<T>
        where T : IExtendedBindingListChild<T>
    {
        bool trackMovedItems = false;
        public bool TrackMovedItems
        {
            get { return trackMovedItems; }
            set { trackMovedItems = value; }
        }

        /// <summary>
        /// The live list is returned, so changes made by callers affect the tracking.
        /// </summary>
        List<T> insertedItems = new List<T>();
        public List<T> InsertedItems
        {
            get { return insertedItems; }
        }

        List<T> removedItems = new List<T>();
        public List<T> RemovedItems
        {
            get { return removedItems; }
        }


        public ChildLimitedExtendedBindingList()
        { }


        public ChildLimitedExtendedBindingList(ISynchronizeInvoke controlForBindingListChangedEvent)
            : base(controlForBindingListChangedEvent)
        { }



        /// <summary>
        /// A null item skips ownership and tracking and reaches ExtendedBindingList.InsertItem,
        /// which throws.
        /// </summary>
        protected override void InsertItem(int index, T item)
        {
            if (ControlForBindingListChangedEvent != null && ControlForBindingListChangedEvent.InvokeRequired)
            {
                ControlForBindingListChangedEvent.Invoke(new Action<int, T>(InsertItem), new object[] { index, item });
            }
            else
            {
                if (item != null)
                {
                    // The item must first be removed from its old list, which resets ParentList.
                    // This check runs before tracking, so a refused item is not recorded.
                    if (item.ParentList != null && item.ParentList.Contains(item))
                    {
                        throw new ArgumentException("Pozycja nie może być dodana do listy, bo nie usunięto informacji o poprzedniej liście, do której należała.");
                    }

                    // Tracking is kept as a net result. An item that was removed and is inserted
                    // again leaves RemovedItems and is not added to InsertedItems, so it ends up
                    // in neither list.
                    if (TrackMovedItems)
                    {
                        if (RemovedItems.Contains(item))
                        {
                            RemovedItems.Remove(item);
                        }
                        else if (!InsertedItems.Contains(item))
                        {
                            InsertedItems.Add(item);
                        }
                    }

                    item.ParentList = this;
                }

                base.InsertItem(index, item);
            }
        }

        protected override void RemoveItem(int index)
        {
            if (ControlForBindingListChangedEvent != null && ControlForBindingListChangedEvent.InvokeRequired)
            {
                ControlForBindingListChangedEvent.Invoke(new Action<int>(RemoveItem), new object[] { index });
            }
            else
            {
                // An out-of-range index yields default(T), so tracking is skipped and
                // base.RemoveItem reports the bad index.
                T item = TryGetItem(index);

                if (item != null)
                {
                    // The mirror of insertion: an item inserted and then removed since the last
                    // clear disappears from both lists.
                    if (TrackMovedItems)
                    {
                        if (InsertedItems.Contains(item))
                        {
                            InsertedItems.Remove(item);
                        }
                        else if (!RemovedItems.Contains(item))
                        {
                            RemovedItems.Add(item);
                        }
                    }

                    if (item.ParentList != null)
                    {
                        item.ParentList = null;
                    }
                }

                base.RemoveItem(index);
            }
        }

        /// <summary>
        /// Also empties both tracking lists, so filling from a table resets tracking. ParentList of
        /// the cleared items is not reset, but since this list no longer contains them, InsertItem
        /// elsewhere accepts them.
        /// </summary>
        protected override void ClearItems()
        {
            if (ControlForBindingListChangedEvent != null && ControlForBindingListChangedEvent.InvokeRequired)
            {
                ControlForBindingListChangedEvent.Invoke(new Action(ClearItems), null);
            }
            else
            {
                ClearMovedItems();
                base.ClearItems();
            }
        }
        /// <summary>
        /// Goes backwards so the remaining indexes stay valid. Each removal goes through
        /// RemoveItem, so tracking and ParentList clearing apply, unlike ClearItems.
        /// </summary>
        public virtual void ClearItemsWithTracking()
        {
            for (int i = this.Count - 1; 0 <= i; --i)
            {
                RemoveItem(i);
            }
        }

        public virtual void ClearMovedItems()
        {
            InsertedItems.Clear();
            RemovedItems.Clear();
        }

        /// <summary>
        /// Items with no ParentList, or already owned by this list, are skipped. Add runs only when
        /// Remove on the old list returns true, and it then passes the InsertItem check only if the
        /// old list no longer contains the item.
        /// </summary>
        public virtual void MoveItems(IEnumerable<T> itemsToMove)
        {
            if (itemsToMove != null && itemsToMove.Any())
            {
                foreach (T item in itemsToMove)
                {
                    if (item != null && item.ParentList != null && item.ParentList != this)
                    {
                        if (item.ParentList.Remove(item))
                        {
                            Add(item);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This version returns null.
        /// </summary>
        public virtual IEnumerable<T> GetPreparedItems()
        {
            return null;
        }
    }
}
