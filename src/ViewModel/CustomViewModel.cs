/*
 * Holds members of the Custom unit in a collection of their own and shows them through a
 * ListCollectionView. Commands add a placeholder member or delete the current one.
 */
using RalneTec.Command;
using RalneTec.model;
using System.Windows.Data;

namespace RalneTec.ViewModel
{
    /// <summary>
    /// Edits members of ALTAVELUnit.Custom. The list starts empty and is filled by CopyOriginalData.
    /// </summary>
    internal class CustomViewModel : NotifyBase
    {
        private ALTAVELMemberCollection _customs;

        private ListCollectionView _customView;

        private string _filePath = AppSettings.DataPath + @"\customs.nlscco";
        public System.Windows.Input.ICommand NewEntryCommand { get; internal set; }
        public System.Windows.Input.ICommand DeleteEntryCommand { get; internal set; }
        public System.Windows.Input.ICommand ApplyChangesCommand { get; internal set; }

        private void InitializeCommands()
        {
            NewEntryCommand = new RelayCommand(NewEntryExecute, null);
            DeleteEntryCommand = new RelayCommand(DeleteEntryExecute, DeleteEntryCanExecute);
        }

        /// <summary>
        /// Checks only that the list is not empty, not that a row is selected.
        /// </summary>
        private bool DeleteEntryCanExecute(object obj) => _customs.Count > 0;

        private void DeleteEntryExecute(object obj)
        {
            // ListCollectionView.Remove deletes the item from _customs, the source the view wraps.
            _customView.Remove(_customView.CurrentItem);
        }

        private void NewEntryExecute(object obj)
        {
            // Every call adds another member with the same placeholder values; the view's current
            // item does not move to it.
            _customs.Add(new ALTAVELMember("Mustermann", "Max", "00000", "max.mustermann@mustermail.example", ALTAVELUnit.Custom));
        }

        public CustomViewModel()
        {
            _customs = new ALTAVELMemberCollection();
            _customView = new ListCollectionView(_customs);
            InitializeCommands();
        }

        /// <summary>
        /// Nothing is cleared first, so calling this twice adds each Custom member twice; members
        /// of other units are skipped.
        /// </summary>
        public void CopyOriginalData(ALTAVELMemberCollection originalCollection)
        {
            foreach (var memb in originalCollection)
            {
                if (memb.Unit == ALTAVELUnit.Custom)
                    _customs.Add(memb);
            }
        }

        public ListCollectionView CustomView => _customView;
        public ALTAVELMemberCollection CustomList => _customs;
    }
}
