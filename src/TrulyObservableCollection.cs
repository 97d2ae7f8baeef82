/*
 * Observable collection that also raises a parameterless ItemChanged event whenever any item
 * raises PropertyChanged or the collection itself changes. Its CollectionChanged handler
 * subscribes to items as they arrive and unsubscribes as they leave, and ClearItems does the same
 * on Clear.
 */
using System.Collections.Specialized;
using System.ComponentModel;
using System.Collections.ObjectModel;

namespace Common
{
    public class TrulyObservableCollection<T> : ObservableCollection<T>
    {
        public delegate void MyEventHandler();
        public event MyEventHandler ItemChanged;
        public TrulyObservableCollection()
        {
            CollectionChanged += TrulyObservableCollection_CollectionChanged;
        }
        /// <summary>
        /// Items must implement INotifyPropertyChanged; otherwise the cast gives null and
        /// subscribing throws. An item added twice is subscribed twice and raises ItemChanged twice
        /// per change.
        /// </summary>
        void TrulyObservableCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (object item in e.NewItems)
                {
                    (item as INotifyPropertyChanged).PropertyChanged += item_PropertyChanged;
                }
            }
            if (e.OldItems != null)
            {
                foreach (object item in e.OldItems)
                {
                    (item as INotifyPropertyChanged).PropertyChanged -= item_PropertyChanged;
                }
            }

            // Makes ItemChanged fire for adds, removes, replaces, moves and resets as well.
            item_PropertyChanged(null, null);
        }
        // Clear raises a Reset that carries no OldItems, so the items are let go here first.
        protected override void ClearItems()
        {
            foreach (T item in Items)
            {
                (item as INotifyPropertyChanged).PropertyChanged -= item_PropertyChanged;
            }
            base.ClearItems();
        }
        void item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            ItemChanged?.Invoke();
        }
    }
}
