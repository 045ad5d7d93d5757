/*
 * Observable phonebook list that can batch changes. Between BeginUpdate and EndUpdate every
 * CollectionChanged event is swallowed, and EndUpdate raises a single Reset so bound views rebuild
 * once.
 */
using System.Collections.Specialized;

namespace RalneTec.model
{
    /// <summary>
    /// Implementierung einer ObservableCollection um auf changes im Binding zu reagieren
    /// </summary>
    internal class PhoneEntryCollection : System.Collections.ObjectModel.ObservableCollection<PhonebookEntry>
    {
        private bool IsUpdating = false;

        public void BeginUpdate()
        {
            IsUpdating = true;
        }

        /// <summary>
        /// Must follow every BeginUpdate, or bindings never learn of the changes made in between.
        /// </summary>
        public void EndUpdate()
        {
            IsUpdating = false;
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (!IsUpdating)
                base.OnCollectionChanged(e);
        }
    }
}
