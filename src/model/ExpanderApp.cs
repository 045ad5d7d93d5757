/*
 * A named group of managed applications. The header constructor creates the group's own collection
 * and a ListCollectionView over it, so sorting or filtering applied through View leaves the order
 * of the underlying collection unchanged.
 */
using System.Windows.Data;

namespace RalneTec.model
{
    internal class ExpanderApp : NotifyBase
    {
        #region Properties
        private string _header;
        public string Header
        {
            get { return _header; }
            set { SetField(ref _header, value); }
        }

        private ManagedAppCollection _managedCollection;
        public ManagedAppCollection ManagedCollection
        {
            get { return _managedCollection; }
            private set { SetField(ref _managedCollection, value); }
        }

        private ListCollectionView _view;
        public ListCollectionView View
        {
            get { return _view; }
            private set { SetField(ref _view, value);  }
        }
        #endregion Properties

        #region Con Des

        /// <summary>
        /// Leaves the collection and the view null; only the header constructor creates them.
        /// </summary>
        public ExpanderApp() { }

        public ExpanderApp(string header)
        {
            _header = header;
            _managedCollection = new ManagedAppCollection();
            _view = new ListCollectionView(_managedCollection);
        }

        #endregion Con Des
    }
}
