/*
 * Extends ObservableCollection so that a property change on any item raises a Reset
 * CollectionChanged, letting bound views refresh. It keeps one PropertyChanged handler on each
 * item that implements INotifyPropertyChanged while that item is in the collection.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace ObreTo.Utilities
{
    /// <summary>
    /// ObservableCollection che notifica CollectionChanged (Reset) anche quando cambia una proprietà di un suo elemento
    /// </summary>
    public class ObservableCollectionWithItemNotify<T> : ObservableCollection<T>
    {
        public ObservableCollectionWithItemNotify(IEnumerable<T> items)
            : base(items)
        {
            // The base constructor copies the items without raising CollectionChanged, so they are
            // hooked here.
            foreach (T item in this) Attach(item, true);
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null) foreach (T item in e.OldItems) Attach(item, false);
            if (e.NewItems != null) foreach (T item in e.NewItems) Attach(item, true);
            base.OnCollectionChanged(e);
        }

        protected override void ClearItems()
        {
            // A Reset carries no OldItems, so the items are unhooked before the base clears them.
            foreach (T item in this) Attach(item, false);
            base.ClearItems();
        }

        private void Attach(T item, bool attach)
        {
            var notify = item as INotifyPropertyChanged;
            if (notify == null) return;
            // Removing the handler first keeps an item that is added again from getting a second
            // handler.
            notify.PropertyChanged -= Item_PropertyChanged;
            if (attach) notify.PropertyChanged += Item_PropertyChanged;
        }

        private void Item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }
}
