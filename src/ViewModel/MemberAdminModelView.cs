/*
 * Loads the member master file from AppSettings.MemberTeamPath when created, lets members be added
 * or deleted in memory, and writes the whole list back only when ApplyChangesCommand runs.
 * LoadFileFromDisk must run before the view is built, because it replaces the _members instance
 * that the view then wraps. With no file, the list starts empty and the first save creates the
 * file.
 */
using RalneTec.Command;
using RalneTec.model;
using System.IO;
using System.Windows.Data;

namespace RalneTec.ViewModel
{
    /// <summary>
    /// Edits the shared members.ralnetec in the team directory, grouped by Unit and sorted by Unit,
    /// Lastname and Prename.
    /// </summary>
    public class MemberAdminModelView : NotifyBase
    {
        private string _teamDirectory = AppSettings.TeamDirectory;
        private string _parent;
        private string _memberFile;
        private ALTAVELMemberCollection _members;
        private ListCollectionView _memberView;
        /// <summary>
        /// Set through SetField with the name "Parent", so bindings are notified; the constructor
        /// gives it "DialogWindow".
        /// </summary>
        public string Parent
        {
            get => _parent;
            set => SetField(ref _parent, value, "Parent");
        }
        public System.Windows.Input.ICommand NewCommand { get; internal set; }
        public System.Windows.Input.ICommand DeleteCommand { get; internal set; }
        public System.Windows.Input.ICommand ApplyChangesCommand { get; internal set; }

        private void InitializeCommands()
        {
            NewCommand = new RelayCommand(AddNewExecute, null);
            DeleteCommand = new RelayCommand(DeleteExecute, DeleteCanExecute);
            // New and Apply pass null as their can-execute delegate; Delete is disabled while the
            // list is empty.
            ApplyChangesCommand = new RelayCommand(ApplyChanges, null);
        }

        /// <summary>
        /// The write runs on the UI thread, so the list can't change while it is written. The log
        /// line runs only after the write completes; a team drive that can't be reached is logged.
        /// </summary>
        private void ApplyChanges(object obj)
        {
            try
            {
                Writer.WriteFile(_memberFile, _members, "memberadmin");
                LogConsole.Log("MasterFile <Members.ralnetec> erfolgreich geändert", LogConsole.LogLevel.Detail);
            }
            catch (IOException e)
            {
                LogConsole.Log($"Die MasterFile <Members.ralnetec> konnte nicht gespeichert werden: {e.Message}", LogConsole.LogLevel.Warning);
            }
        }

        private bool DeleteCanExecute(object obj) => _members.Count > 0;

        private void DeleteExecute(object obj)
        {
            // Removes the view's current item from the source list, which the view then drops as
            // well.
            _members.Remove((ALTAVELMember)MemberView.CurrentItem);
        }

        private void AddNewExecute(object obj)
        {
            // Every new member gets the same placeholder values in unit Meldestelle; MoveCurrentTo
            // selects it so that Delete would remove it next.
            ALTAVELMember newUser = new ALTAVELMember("Mustermann", "Max", "99999", @"max.mustermann@muster.example", ALTAVELUnit.Meldestelle);
            _members.Add(newUser);
            _memberView.MoveCurrentTo(newUser);
        }

        /// <summary>
        /// Sorting and grouping are worked out again here, so members whose Unit or names were
        /// edited move to their sorted place only after this call.
        /// </summary>
        public void Refresh()
        {
            MemberView.Refresh();
        }

        public MemberAdminModelView()
        {
            _parent = "DialogWindow";
            // The master file that the manual update copies to every user.
            _memberFile = AppSettings.MemberTeamPath;
            InitializeCommands();
            _members = new ALTAVELMemberCollection();
            LoadFileFromDisk();
            _memberView = new ListCollectionView(_members);
            _memberView.GroupDescriptions.Add(new PropertyGroupDescription("Unit"));
            _memberView.SortDescriptions.Add(new System.ComponentModel.SortDescription("Unit", System.ComponentModel.ListSortDirection.Ascending));
            _memberView.SortDescriptions.Add(new System.ComponentModel.SortDescription("Lastname", System.ComponentModel.ListSortDirection.Ascending));
            _memberView.SortDescriptions.Add(new System.ComponentModel.SortDescription("Prename", System.ComponentModel.ListSortDirection.Ascending));
        }

        private void LoadFileFromDisk()
        {
            if (File.Exists(_memberFile))
            {
                // The result replaces _members, so this has to run before the view is created; the
                // cast throws if ReadFile returns another type.
                _members = (ALTAVELMemberCollection)Reader.ReadFile(_memberFile, _members, "member");
            }
            else
            {
                LogConsole.Log("Die MasterFile <Members.ralnetec> konnte nicht gefunden werden. Sie wird beim Speichern neu erstellt", LogConsole.LogLevel.Warning);
            }
        }

        public ListCollectionView MemberView => _memberView;
    }
}
