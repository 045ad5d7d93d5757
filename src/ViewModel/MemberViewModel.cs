namespace RalneTec.ViewModel
{
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;
    using RalneTec.Command;
    using RalneTec.dialog;
    using RalneTec.model;

    /// <summary>
    /// ViewModel für die ALTAVEL-Member
    /// </summary>
    public class MemberViewModel : NotifyBase
    {
        #region Calling-Filterflags
        /// <summary>
        /// The _calling show all
        /// </summary>
        private bool _callingShowAll;

        /// <summary>
        /// The _calling show meldestelle
        /// </summary>
        private bool _callingShowMeldestelle;

        /// <summary>
        /// The _calling show gas dispatching
        /// </summary>
        private bool _callingShowGasDispatching;

        /// <summary>
        /// The _calling show gas backoffice
        /// </summary>
        private bool _callingShowGasBackoffice;

        /// <summary>
        /// The _calling show mittelspannung
        /// </summary>
        private bool _callingShowMittelspannung;

        /// <summary>
        /// The _calling show hochspannung
        /// </summary>
        private bool _callingShowHochspannung;

        /// <summary>
        /// The _calling show strom backoffice
        /// </summary>
        private bool _callingShowStromBackoffice;

        /// <summary>
        /// The _calling show supervisor
        /// </summary>
        private bool _callingShowSupervisor;

        /// <summary>
        /// The _calling show custom
        /// </summary>
        private bool _callingShowCustom;

        /// <summary>
        /// Gets or sets a value indicating whether [calling show all].
        /// </summary>
        /// <value><c>true</c> if [calling show all]; otherwise, <c>false</c>.</value>
        public bool CallingShowAll
        {
            // Setting this flag pushes the same value into every unit flag. Each of those setters
            // reapplies the filter, so one change here refreshes the view up to eight times.
            get => _callingShowAll;

            set
            {
                // The own field is stored first, so listeners see the new overall value before the
                // unit flags follow it.
                SetField(ref _callingShowAll, value, "CallingShowAll");
                CallingShowMeldestelle = value;
                CallingShowGasDispatching = value;
                CallingShowGasBackoffice = value;
                CallingShowMittelspannung = value;
                CallingShowHochspannung = value;
                CallingShowStromBackoffice = value;
                CallingShowSupervisor = value;
                CallingShowCustom = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [calling show meldestelle].
        /// </summary>
        /// <value><c>true</c> if [calling show meldestelle]; otherwise, <c>false</c>.</value>
        public bool CallingShowMeldestelle
        {
            get => _callingShowMeldestelle;
            set
            {
                // Every unit flag setter stores its value and then rebuilds the view filter, so a
                // checkbox change shows up at once.
                SetField(ref _callingShowMeldestelle, value, "CallingShowMeldestelle");
                ApplyCallingFilter();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [calling show gas dispatching].
        /// </summary>
        /// <value><c>true</c> if [calling show gas dispatching]; otherwise, <c>false</c>.</value>
        public bool CallingShowGasDispatching
        {
            get => _callingShowGasDispatching;
            set
            {
                SetField(ref _callingShowGasDispatching, value, "CallingShowGasDispatching");
                ApplyCallingFilter();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [calling show gas backoffice].
        /// </summary>
        /// <value><c>true</c> if [calling show gas backoffice]; otherwise, <c>false</c>.</value>
        public bool CallingShowGasBackoffice
        {
            get => _callingShowGasBackoffice;
            set
            {
                SetField(ref _callingShowGasBackoffice, value, "CallingShowGasBackoffice");
                ApplyCallingFilter();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [calling show mittelspannung].
        /// </summary>
        /// <value><c>true</c> if [calling show mittelspannung]; otherwise, <c>false</c>.</value>
        public bool CallingShowMittelspannung
        {
            get => _callingShowMittelspannung;
            set
            {
                SetField(ref _callingShowMittelspannung, value, "CallingShowMittelspannung");
                ApplyCallingFilter();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [calling show hochspannung].
        /// </summary>
        /// <value><c>true</c> if [calling show hochspannung]; otherwise, <c>false</c>.</value>
        public bool CallingShowHochspannung
        {
            get => _callingShowHochspannung;
            set
            {
                SetField(ref _callingShowHochspannung, value, "CallingShowHochspannung");
                ApplyCallingFilter();
            }
        }

        /// <summary>
        /// Only the custom members are written out. Members read from the member file are never
        /// saved back from here.
        /// </summary>
        internal void WriteFileToDisk()
        {
            Writer.WriteFile(AppSettings.CustomFilePath, _customList, "memberdisk");
        }

        /// <summary>
        /// Gets or sets a value indicating whether [calling show strom backoffice].
        /// </summary>
        /// <value><c>true</c> if [calling show strom backoffice]; otherwise, <c>false</c>.</value>
        public bool CallingShowStromBackoffice
        {
            get => _callingShowStromBackoffice;
            set
            {
                SetField(ref _callingShowStromBackoffice, value, "CallingShowStromBackoffice");
                ApplyCallingFilter();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [calling show supervisor].
        /// </summary>
        /// <value><c>true</c> if [calling show supervisor]; otherwise, <c>false</c>.</value>
        public bool CallingShowSupervisor
        {
            get => _callingShowSupervisor;
            set
            {
                SetField(ref _callingShowSupervisor, value, "CallingShowSupervisor");
                ApplyCallingFilter();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [calling show custom].
        /// </summary>
        /// <value><c>true</c> if [calling show custom]; otherwise, <c>false</c>.</value>
        public bool CallingShowCustom
        {
            get => _callingShowCustom;
            set
            {
                SetField(ref _callingShowCustom, value, "CallingShowCustom");
                ApplyCallingFilter();
            }
        }

        /// <summary>
        /// Applies the calling filter.
        /// </summary>
        private void ApplyCallingFilter()
        {
            // The constructor sets CallingShowAll before the view is built, so this guard turns
            // those early calls into no-ops instead of failing.
            if (_memberView != null)
            {
                // Assigning the filter again, even the same delegate, makes the ListCollectionView
                // reevaluate every item against the current flags.
                _memberView.Filter = Filtering;
            }
        }

        /// <summary>
        /// Filterings the specified object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>System.Boolean.</returns>
        private bool Filtering(object obj)
        {
            // Each member's visibility depends only on its unit's flag. Any unit not listed below
            // falls to the default branch and is always hidden.
            switch ((obj as ALTAVELMember).Unit)
            {
                case ALTAVELUnit.Meldestelle:
                    return CallingShowMeldestelle;
                case ALTAVELUnit.Gasdispatching:
                    return CallingShowGasDispatching;
                case ALTAVELUnit.GasBackoffice:
                    return CallingShowGasBackoffice;
                case ALTAVELUnit.Mittelspannung:
                    return CallingShowMittelspannung;
                case ALTAVELUnit.Hochspannung:
                    return CallingShowHochspannung;
                case ALTAVELUnit.StromBackoffice:
                    return CallingShowStromBackoffice;
                case ALTAVELUnit.Supervisor:
                    return CallingShowSupervisor;
                case ALTAVELUnit.Custom:
                    return CallingShowCustom;
                default: return false;
            }
        }
        #endregion

        /// <summary>
        /// Gets the select all command.
        /// </summary>
        /// <value>The select all command.</value>
        public ICommand SelectAllCommand { get; internal set; }

        /// <summary>
        /// Gets the select visible command.
        /// </summary>
        /// <value>The select visible command.</value>
        public ICommand SelectVisibleCommand { get; internal set; }

        /// <summary>
        /// Gets the select group.
        /// </summary>
        /// <value>The select group.</value>
        public ICommand SelectGroup { get; internal set; }

        /// <summary>
        /// Gets the editor command.
        /// </summary>
        /// <value>The editor command.</value>
        public ICommand EditorCommand { get; internal set; }

        public ICommand PrepareMailCommand { get; internal set; }

        /// <summary>
        /// Initializes the commands.
        /// </summary>
        private void InitializeCommands()
        {
            this.SelectAllCommand = new RelayCommand(SelectAllExecute);
            this.SelectVisibleCommand = new RelayCommand(SelectVisibleExecute, this.SelectVisibleCanExecute);
            this.SelectGroup = new RelayCommand(this.SelectGroupExecute);
            this.EditorCommand = new RelayCommand(this.OpenEditor);
            PrepareMailCommand = new RelayCommand(PrepareMailExecute);
        }

        private void PrepareMailExecute(object obj)
        {
            // The list view is looked up by name on the main window. If it is not found, no mail
            // is prepared.
            var list = MainWindow.AppReference.FindName("OutlookListView") as ListView;
            if (list == null) return;

            IList selected = list.SelectedItems;
            // Cast is lazy, so the selected items are read when the helper enumerates them, not at
            // this line.
            IEnumerable<ALTAVELMember> recipients = selected.Cast<ALTAVELMember>();

            OutlookHelper.PrepareMailWithRecipients(recipients);
        }

        private void OpenEditor(object obj)
        {
            // The dialog gets the merged list of custom and file members. Only the collection it
            // hands back on OK is used further.
            var dialog = new CustomDialog(_altaVelMembers)
            {
                FontSize = MainWindow.AppReference.FontSize,
                FontFamily = MainWindow.AppReference.FontFamily,
                Top = MainWindow.AppReference.Top + 10,
                Left = MainWindow.AppReference.Left + MainWindow.AppReference.ActualWidth / 4,
                Owner = MainWindow.AppReference
            };

            var result = dialog.ShowDialog();
            // ShowDialog returns a nullable bool, so Cancel and closing the window (false or null)
            // both leave the custom list unchanged. Nothing is written to disk here.
            if (result == true)
            {
                FillCustomList(dialog.Collection);
            }
        }

        /// <summary>
        /// Fills the custom list.
        /// </summary>
        /// <param name="collection">The collection.</param>
        private void FillCustomList(ALTAVELMemberCollection collection)
        {
            // The custom list is replaced completely rather than merged, so members that were
            // removed in the dialog disappear.
            _customList.Clear();
            foreach (ALTAVELMember m in collection)
            {
                _customList.Add(m);
            }
            
            // Rebuilds the shared collection in place, so the grouped view picks up the new custom
            // members without being recreated.
            MergeLists();
        }

        /// <summary>
        /// Selects the group execute.
        /// </summary>
        /// <param name="obj">The object.</param>
        private void SelectGroupExecute(object obj)
        {
            // The command parameter is parsed as a unit name, ignoring case. For example,
            // "hochspannung" matches ALTAVELUnit.Hochspannung.
            _ = System.Enum.TryParse(System.Convert.ToString(obj), true, out ALTAVELUnit unit);
            var listView = MainWindow.AppReference.FindName("OutlookListView") as ListView;
            // Items holds only the members that pass the current filter, so hidden members of the
            // group are not selected. Existing selections are kept and only added to.
            foreach (ALTAVELMember m in listView.Items)
            {
                // The Contains check keeps a member from being added to the selection twice.
                if (m.Unit == unit && !listView.SelectedItems.Contains(m))
                {
                    listView.SelectedItems.Add(m);
                }
            }
        }

        /// <summary>
        /// Selects the visible can execute.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns><c>true</c> if this instance select visible can execute the specified object; otherwise, <c>false</c>.</returns>
        private bool SelectVisibleCanExecute(object obj)
        {
            // Count reflects the filtered view, so the command is disabled when every unit is
            // hidden or the list is empty.
            return MemberView.Count > 0;
        }

        /// <summary>
        /// Selects the visible execute.
        /// </summary>
        /// <param name="obj">The object.</param>
        private void SelectVisibleExecute(object obj)
        {
            var listView = MainWindow.AppReference.FindName("OutlookListView") as ListView;
            if (listView != null)
            {
                // This only adds to the selection and never removes from it. The unit flag check
                // repeats the view filter for each item.
                for (int i = 0; i < listView.Items.Count; i++)
                {
                    // Units without a case here are skipped, which matches the filter hiding them.
                    switch ((listView.Items[i] as ALTAVELMember).Unit)
                    {
                        case ALTAVELUnit.Meldestelle:
                            if (CallingShowMeldestelle && !listView.SelectedItems.Contains(listView.Items[i]))
                                listView.SelectedItems.Add(listView.Items[i]);
                            break;
                        case ALTAVELUnit.Gasdispatching:
                            if (CallingShowGasDispatching && !listView.SelectedItems.Contains(listView.Items[i]))
                                listView.SelectedItems.Add(listView.Items[i]);
                            break;
                        case ALTAVELUnit.GasBackoffice:
                            if (CallingShowGasBackoffice && !listView.SelectedItems.Contains(listView.Items[i]))
                                listView.SelectedItems.Add(listView.Items[i]);
                            break;
                        case ALTAVELUnit.Mittelspannung:
                            if (CallingShowMittelspannung && !listView.SelectedItems.Contains(listView.Items[i]))
                                listView.SelectedItems.Add(listView.Items[i]);
                            break;
                        case ALTAVELUnit.Hochspannung:
                            if (CallingShowHochspannung && !listView.SelectedItems.Contains(listView.Items[i]))
                                listView.SelectedItems.Add(listView.Items[i]);
                            break;
                        case ALTAVELUnit.StromBackoffice:
                            if (CallingShowStromBackoffice && !listView.SelectedItems.Contains(listView.Items[i]))
                                listView.SelectedItems.Add(listView.Items[i]);
                            break;
                        case ALTAVELUnit.Supervisor:
                            if (CallingShowSupervisor && !listView.SelectedItems.Contains(listView.Items[i]))
                                listView.SelectedItems.Add(listView.Items[i]);
                            break;
                        case ALTAVELUnit.Custom:
                            if (CallingShowCustom && !listView.SelectedItems.Contains(listView.Items[i]))
                                listView.SelectedItems.Add(listView.Items[i]);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Selects all execute.
        /// </summary>
        /// <param name="obj">The object.</param>
        private void SelectAllExecute(object obj)
        {
            var listView = MainWindow.AppReference.FindName("OutlookListView") as ListView;
            if (listView != null)
            {
                // The parameter must be a boxed bool, for example a checkbox state. true selects
                // every listed item and false clears the selection.
                if ((bool)obj)
                {
                    listView.SelectAll();
                }
                else
                {
                    listView.UnselectAll();
                }
            }
        }

        /// <summary>
        /// The _member view
        /// </summary>
        private ListCollectionView _memberView;

        /// <summary>
        /// The _member list
        /// </summary>
        private ALTAVELMemberCollection _memberList;

        /// <summary>
        /// The _custom list
        /// </summary>
        private ALTAVELMemberCollection _customList;

        /// <summary>
        /// Gets the member view.
        /// </summary>
        /// <value>The member view.</value>
        public ListCollectionView MemberView => _memberView;

        /// <summary>
        /// The _ALTAVEL members
        /// </summary>
        private ALTAVELMemberCollection _altaVelMembers;

        /// <summary>
        /// Initializes a new instance of the <see cref="MemberViewModel"/> class.
        /// </summary>
        public MemberViewModel()
        {
            // With all flags true, every known unit passes, so the view needs no filter until a
            // flag changes.
            this.CallingShowAll = true;
            InitializeCommands();
            LoadData();
            // The view wraps _altaVelMembers directly. MergeLists always clears and refills this same
            // instance, so the view stays valid.
            _memberView = new ListCollectionView(_altaVelMembers)
            {
                // Gruppierungs-Description einfügen
                GroupDescriptions =
                {
                    new PropertyGroupDescription("Unit")
                }
            };

            // De-/Aufsteigend einstellen
            _memberView.SortDescriptions.Add(new SortDescription("Unit", ListSortDirection.Ascending));
            // Sorting by Unit first keeps the members of each group together. Inside a group they
            // are ordered by last name and then by first name.
            _memberView.SortDescriptions.Add(new SortDescription("Lastname", ListSortDirection.Ascending));
            _memberView.SortDescriptions.Add(new SortDescription("Prename", ListSortDirection.Ascending));
        }

        /// <summary>
        /// Loads the data.
        /// </summary> 
        private void LoadData()
        {
            // A missing custom file is not logged. The list is then created empty further down.
            if (File.Exists(AppSettings.CustomFilePath))
            {
                // The two reads pass different third arguments. The custom and member files are
                // read independently of each other.
                _customList = (ALTAVELMemberCollection)Reader.ReadFile(AppSettings.CustomFilePath, new ALTAVELMemberCollection(), "member");
                LogConsole.Log("Custom-File erfolgreich gelesen", LogConsole.LogLevel.Detail);
            }

            if (File.Exists(AppSettings.MemberFilePath))
            {
                _memberList = (ALTAVELMemberCollection)Reader.ReadFile(AppSettings.MemberFilePath, new ALTAVELMemberCollection(), "member2");
                LogConsole.Log("Member-File erfolgreich gelesen", LogConsole.LogLevel.Detail);
            }
            else
            {
                LogConsole.Log("Die Member-File ist nicht lesbar. Dies hat eventuell Auswirkungen auf das Programm!!", LogConsole.LogLevel.Warning);
            }

            // After this point both source lists are never null, so MergeLists can enumerate them
            // without checks.
            if (_customList == null) _customList = new ALTAVELMemberCollection();
            if (_memberList == null) _memberList = new ALTAVELMemberCollection();

            // This must exist before MergeLists runs, because MergeLists clears and fills this
            // instance.
            _altaVelMembers = new ALTAVELMemberCollection();

            MergeLists();
        }

        /// <summary>
        /// Merges the lists.
        /// </summary>
        private void MergeLists()
        {
            // Custom members go in first and file members after them. Duplicates across the two
            // lists are not removed. The view sort decides the displayed order anyway.
            _altaVelMembers.Clear();
            foreach (ALTAVELMember m in _customList)
            {
                _altaVelMembers.Add(m);
            }

            foreach (ALTAVELMember m in _memberList)
            {
                _altaVelMembers.Add(m);
            }

            LogConsole.Log("ALTAVEL Members erfolgreich erstellt.", LogConsole.LogLevel.Detail);
        }
    }
}
