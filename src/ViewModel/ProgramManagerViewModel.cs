/*
 * Keeps the list of launchable entries (applications, websites, folders) for the program manager
 * view and exposes it to WPF through a ListCollectionView plus a set of RelayCommands. The
 * constructor creates the commands, fills one ManagedAppCollection from the stored file and only
 * then wraps it in the view, so every command reads or changes that same collection. Dialogs for
 * adding, moving, loading and deleting are placed relative to MainWindow.AppReference, and
 * double-clicks are dispatched to Executioner by entry type. WriteFilesToDisk is public and must
 * be called from outside to persist the list.
 */
using System;
using System.Windows.Input;
using RalneTec.Command;
using RalneTec.model;
using System.Windows.Data;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using RalneTec.dialog;
using Forms = System.Windows.Forms;
using System.Windows.Media.Animation;
using System.Windows.Controls;

namespace RalneTec.ViewModel
{
    //Binding für Name, Icon, Link, Group
    public class ProgramManagerViewModel
    {
        #region -- Parameter --
        /// <summary>
        /// The one collection that every command changes and that the view wraps; loading therefore
        /// clears and adds into it instead of assigning a new instance, which would leave the view
        /// showing the old one.
        /// </summary>
        private ManagedAppCollection _managedApplications;
        //GetView Element
        private ListCollectionView _programManagerView;

        #endregion

        #region -- Auflistung der Command-Properties --
        /// <summary>
        /// Assigned once in InitializeCommands; the internal setter keeps the bound commands from
        /// being replaced from outside the assembly.
        /// </summary>
        public System.Windows.Input.ICommand ProgramManagerAddApplication { get; internal set; }
        public System.Windows.Input.ICommand ProgramManagerAddWebsite { get; internal set; }
        public System.Windows.Input.ICommand ProgramManagerAddFolder { get; internal set; }
        public System.Windows.Input.ICommand ProgramManagerReloadDictionary { get; internal set; }
        public System.Windows.Input.ICommand ProgramManagerMoveToGroup { get; internal set; }
        public System.Windows.Input.ICommand ProgramManagerEdit { get; internal set; }
        public System.Windows.Input.ICommand ProgramManagerDeleteSelected { get; internal set; }
        public System.Windows.Input.ICommand ProgramManagerDeleteAll { get; internal set; }

        public System.Windows.Input.ICommand ProgramManagerSaveConfig { get; internal set; }
        public System.Windows.Input.ICommand ProgramManagerLoadConfig { get; internal set; }
        public System.Windows.Input.ICommand ProgramManagerDoubleClick { get; internal set; }
        public System.Windows.Input.ICommand ProgramManagerRefresh { get; internal set; }
        public System.Windows.Input.ICommand ProgramManagerCloseEditor { get; internal set; }
        #endregion

        #region -- Initialisierung der Command-Properties --

        /// <summary>
        /// Commands that act on existing entries get CanOnlyExecuteWithEntries as their predicate,
        /// so they are disabled while the list is empty; adding, loading, launching, refreshing and
        /// closing the editor have no predicate and are always available.
        /// </summary>
        private void InitializeCommands()
        {
            //Hinzufügen
            ProgramManagerAddApplication = new RelayCommand(AddApplicationExecute);
            ProgramManagerAddWebsite = new RelayCommand(AddWebsiteExecute);
            ProgramManagerAddFolder = new RelayCommand(AddFolderExecute);
            //Wörterbuch neu laden
            ProgramManagerReloadDictionary = new RelayCommand(ReloadDictionaryExecute, CanOnlyExecuteWithEntries);
            //Verscheiben
            ProgramManagerMoveToGroup = new RelayCommand(MoveGroupExecute, CanOnlyExecuteWithEntries);
            //Bearbeiten
            ProgramManagerEdit = new RelayCommand(EditExecute, CanOnlyExecuteWithEntries);
            //Alles löschen
            ProgramManagerDeleteAll = new RelayCommand(DeleteAllExecute, CanOnlyExecuteWithEntries);
            //Auswahl löschen
            ProgramManagerDeleteSelected = new RelayCommand(DeleteSelectedExecute, CanOnlyExecuteWithEntries);
            //Speichern
            ProgramManagerSaveConfig = new RelayCommand(SaveExecute, CanOnlyExecuteWithEntries);
            //Laden
            ProgramManagerLoadConfig = new RelayCommand(LoadExecute);
            //Programmstart
            ProgramManagerDoubleClick = new RelayCommand(DoubleClick);
            //Aktualiserung
            ProgramManagerRefresh = new RelayCommand(Refresh);
            //Schließen
            ProgramManagerCloseEditor = new RelayCommand(CloseEditor);
        }

        private void CloseEditor(object obj)
        {
            // Slides the editor down out of view by animating its bottom margin to minus its own
            // height over 0.5 s, e.g. ActualHeight 300 gives the margin (0,0,0,-300); EditExecute
            // animates the same margin back to 0, and BeginAnimation replaces a still running
            // margin animation.
            Border b = MainWindow.AppReference.FindName("EditorWindow") as Border;
            ThicknessAnimation ta = new ThicknessAnimation
            {
                To = new Thickness(0, 0, 0, -1 * b.ActualHeight),
                Duration = new Duration(TimeSpan.FromSeconds(0.5))
            };
            b.BeginAnimation(FrameworkElement.MarginProperty, ta);
            

        }

        private void Refresh(object obj)
        {
            // Re-applies the view's sorting, filtering and grouping, e.g. after an entry's
            // properties changed in place.
            ProgramManagerView.Refresh();
        }

        private void DoubleClick(object obj)
        {
            // The command parameter must be a Tuple of ApplicationType and two strings, otherwise
            // the cast throws InvalidCastException; Item2 is handed on as the target and Item3 as
            // the second argument.
            Tuple<ApplicationType, string, string> t = (Tuple<ApplicationType, string, string>)obj;
            switch (t.Item1)
            {
                case ApplicationType.Application:
                    Executioner.ExecuteApp(t.Item2, t.Item3);
                    break;
                case ApplicationType.Website:
                case ApplicationType.Edge:
                case ApplicationType.Firefox:
                case ApplicationType.Chrome:
                    // All browser types share one call and pass the type along, so Executioner can
                    // tell them apart.
                    Executioner.ExecuteWebsite(t.Item2, t.Item1);
                    break;
                case ApplicationType.Folder:
                    Executioner.ExecuteFolder(t.Item2,t.Item3);
                    break;
                default:
                    {
                        // Any type without its own case is only logged as a warning, and nothing
                        // is started.
                        string s = "Öffnen des angegebenen Eintrags {path->" + t.Item2 + "} nicht möglich. Fehler in {ApplicationType->Unknown}";
                        LogConsole.Log(s, LogConsole.LogLevel.Warning);
                    }
                    break;
            }
        }

        private bool CanOnlyExecuteWithEntries(object obj)
        {
            // Example: with 0 entries this returns false and reload, move, edit, both deletes and
            // save are disabled; one entry enables them all.
            return _managedApplications.Count > 0;
        }

        /// <summary>
        /// Loaded entries are appended. With Override, the current list is emptied first.
        /// </summary>
        private void LoadExecute(object obj)
        {
            Forms.OpenFileDialog ofd = new Forms.OpenFileDialog
            {
                Filter = AppSettings.ProgramManagerFilter,
                AddExtension = true,
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory),
                Title = "Autostart-Konfiguration laden"
            };
            if (ofd.ShowDialog() == Forms.DialogResult.OK)
            {
                // The result is cast with as, so the reader has to return a ManagedAppCollection.
                var result = Reader.ReadFile(ofd.FileName, _managedApplications, "programm") as ManagedAppCollection;

                // Override is the default. It stays in force when the dialog is not shown; closing
                // the dialog without a choice loads nothing.
                OverrideDialog.OverrideMode overrideMode = OverrideDialog.OverrideMode.Override;

                // The choice dialog only appears when both the file and the current list contain
                // entries; with an empty current list the default Override clears nothing and the
                // loaded entries are simply added.
                if (result.Count > 0 && _managedApplications.Count > 0)
                {
                    OverrideDialog overrideDialog = new OverrideDialog
                    {
                        Top = MainWindow.AppReference.Top + 10,
                        Left = MainWindow.AppReference.Left + MainWindow.AppReference.Width / 2,
                        Owner = MainWindow.AppReference
                    };
                    // ShowDialog returns bool?, so both false and null leave the method without
                    // loading.
                    if (overrideDialog.ShowDialog() == true)
                    {
                        overrideMode = overrideDialog.OverrideResult;
                    }
                    else return;
                }

                // In any mode other than Override the existing entries stay and the loaded ones
                // are appended behind them without a duplicate check.
                if (overrideMode == OverrideDialog.OverrideMode.Override) _managedApplications.Clear();
                LogConsole.Log("Konfigruation wird geladen -> OverrideMode." + overrideMode.ToString(), LogConsole.LogLevel.Detail);
                CopyToCollection(result);
            }
        }

        private void SaveExecute(object obj)
        {
            // Writes the current list to a file the user picks; cancelling the dialog writes
            // nothing.
            Forms.SaveFileDialog sfd = new Forms.SaveFileDialog
            {
                Filter = AppSettings.ProgramManagerFilter,
                AddExtension = true,
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory),
                Title = "Autostart-Konfiguration speichern"
            };
            if (sfd.ShowDialog() == Forms.DialogResult.OK)
            {
                Writer.WriteFile(sfd.FileName, _managedApplications, "programm2");
            }
        }

        private void DeleteSelectedExecute(object obj)
        {
            // Removes whichever entry the view currently marks as current.
            _managedApplications.Remove((ManagedApplication)_programManagerView.CurrentItem);
        }

        private void DeleteAllExecute(object obj)
        {
            MainWindow mw = MainWindow.AppReference;
            // The dialog's left edge sits at the middle of the main window and its top 10 px below
            // the window's top, e.g. window Left 100, ActualWidth 800, Top 50 gives Left 500, Top
            // 60.
            DeleteAllSureDialog dasd = new DeleteAllSureDialog
            {
                FontSize = mw.FontSize,
                Left = mw.Left + mw.ActualWidth / 2,
                Top = mw.Top + 10
            };
            if (dasd.ShowDialog() == true)
            {
                // Only an explicit confirmation (true) clears the list; false or null keep it.
                _managedApplications.Clear();
            }
        }

        private void EditExecute(object obj)
        {
            // Does nothing if no Border named EditorWindow is found.
            Border b = MainWindow.AppReference.FindName("EditorWindow") as Border;
            if (b != null)
            {
                // DecelerationRatio 0.988 makes almost the whole 0.5 s slide a slowdown, so the
                // editor moves in fast and eases into place.
                ThicknessAnimation ta = new ThicknessAnimation
                {
                    To = new Thickness(0, 0, 0, 0),
                    DecelerationRatio = 0.988
                };
                ta.Duration = new Duration(TimeSpan.FromSeconds(0.5));
                b.BeginAnimation(FrameworkElement.MarginProperty, ta);
            }
        }

        /// <summary>
        /// The current entry gets the group chosen or typed in the MoveDialog.
        /// </summary>
        private void MoveGroupExecute(object obj)
        {
            // With no current entry the as cast yields null and the move is skipped without a
            // dialog.
            ManagedApplication mApp = _programManagerView.CurrentItem as ManagedApplication;
            if (mApp == null) return;

            // The dialog gets the existing group names; whatever text is in its GroupBox on
            // confirmation becomes the group, so a newly typed name creates a new group.
            MoveDialog md = new MoveDialog(GetGroupList())
            {
                Owner = MainWindow.AppReference,
                Top = MainWindow.AppReference.Top + 10,
                Left = MainWindow.AppReference.Left + MainWindow.AppReference.ActualWidth / 2
            };
            if (md.ShowDialog() == true)
            {
                mApp.Group = md.GroupBox.Text;
            }
        }

        /// <summary>
        /// Fills the WebDictionary again from the favicons stored as host.png, then works out the
        /// icons of all entries again and shows them.
        /// </summary>
        private void ReloadDictionaryExecute(object obj)
        {
            // Each key is the file name without .png and each value the full path, e.g. a file
            // named after a host maps that host to the icon file; Directory.GetFiles throws if
            // FavIconPath does not exist.
            MainWindow.WebDictionary.Clear();
            foreach (string file in Directory.GetFiles(AppSettings.FavIconPath, "*.png"))
            {
                MainWindow.WebDictionary.Add(Path.GetFileNameWithoutExtension(file), file);
            }

            // Every entry recomputes its images against the refilled dictionary, and the view
            // refresh afterwards makes the list show them.
            foreach (ManagedApplication ma in _managedApplications)
            {
                ma.SetImages();
            }
            ProgramManagerView.Refresh();
            LogConsole.Log("Wörterbuch neu geladen", LogConsole.LogLevel.Detail);
        }

        private void AddFolderExecute(object obj)
        {
            //Fenster wir erzeugt und die Position abhängig von MainWindow angegeben
            AddFolderDialog afd = new AddFolderDialog(true, GetGroupList())
            {
                Owner = MainWindow.AppReference,
                Top = MainWindow.AppReference.Top + 10,
                Left = MainWindow.AppReference.Left + MainWindow.AppReference.ActualWidth / 2
            };
            //Da ShowDialog Null zurückgeben kann handelt es sich um nullable
            if (afd.ShowDialog() == true)
            {
                // The new entry has type Folder and takes name, path and group from the dialog,
                // with two empty strings and true for the remaining constructor arguments.
                _managedApplications.Add(new ManagedApplication(ApplicationType.Folder, afd.FolderName.Text, afd.FolderPath.Text, afd.GroupInsert.Text, "", "", true));
            }
        }

        private void AddWebsiteExecute(object obj)
        {
            //Fenster wir erzeugt und die Position abhängig von MainWindow angegeben
            AddWebDialog wd = new AddWebDialog(true, GetGroupList())
            {
                Owner = MainWindow.AppReference,
                Top = MainWindow.AppReference.Top + 10,
                Left = MainWindow.AppReference.Left + MainWindow.AppReference.ActualWidth / 2
            };
            //Da ShowDialog Null zurückgeben kann handelt es sich um nullable
            if (wd.ShowDialog() == true)
            {
                // The entry type comes from the dialog's WebType instead of being fixed, unlike
                // the folder and application cases.
                _managedApplications.Add(new ManagedApplication(wd.WebType, wd.WebName.Text, wd.WebURL.Text, wd.GroupInsert.Text, "", "", true));
            }
        }

        private void AddApplicationExecute(object obj)
        {
            //Fenster wir erzeugt und die Position abhängig von MainWindow angegeben
            AddAppDialog ad = new AddAppDialog(true, GetGroupList())
            {
                Owner = MainWindow.AppReference,
                Top = MainWindow.AppReference.Top + 10,
                Left = MainWindow.AppReference.Left + MainWindow.AppReference.ActualWidth / 2
            };
            //Da ShowDialog Null zurückgeben kann handelt es sich um nullable
            if (ad.ShowDialog() == true)
            {
                // Only the application case passes the dialog's argument text as the fifth
                // constructor argument.
                _managedApplications.Add(new ManagedApplication(ApplicationType.Application, ad.AppName.Text, ad.AppPath.Text, ad.GroupInsert.Text, ad.AppArgs.Text, "" ,true));
            }

        }

        /// <summary>
        /// Collects each distinct group in order of first appearance, e.g. entries with groups A,
        /// B, A give [A, B]; an empty list yields an empty result, and List.Contains makes this
        /// quadratic in the number of entries.
        /// </summary>
        private List<string> GetGroupList()
        {
            List<string> groups = new List<string>();
            //Über IList ist es nur möglich foreach zu verwenden
            foreach (ManagedApplication ma in _managedApplications)
            {
                if (!groups.Contains(ma.Group)) groups.Add(ma.Group);
            }
            return groups;
        }
        #endregion
        //Binding für Liste. GetView
        public ListCollectionView ProgramManagerView => _programManagerView;

        #region -- Konstruktor --
        /// <summary>
        /// The order matters: the collection has to exist before LoadFilesFromDisk adds to it, and
        /// the view is built last over the already filled collection.
        /// </summary>
        public ProgramManagerViewModel()
        {
            //Commands initialisieren
            InitializeCommands();
            _managedApplications = new ManagedAppCollection();
            LoadFilesFromDisk();
            _programManagerView = new ListCollectionView(_managedApplications);
        }
        #endregion


        public void WriteFilesToDisk()
        {
            // With an empty list the stored file is deleted instead of written, so the next start
            // does not load the entries that were removed.
            if (_managedApplications.Count > 0) Writer.WriteFile(AppSettings.ProgramManagerFilePath, _managedApplications, "pm");
            else
            {
                if (File.Exists(AppSettings.ProgramManagerFilePath)) File.Delete(AppSettings.ProgramManagerFilePath);
            }
        }

        private void LoadFilesFromDisk()
        {
            string filePath = AppSettings.ProgramManagerFilePath;
            // Without a stored file the list simply starts empty; a file that does not read back
            // as a ManagedAppCollection makes the direct cast throw.
            if (File.Exists(filePath))
            {
                ManagedAppCollection collection = (ManagedAppCollection)Reader.ReadFile(filePath, new ManagedAppCollection(), "pmm");
                CopyToCollection(collection);
                LogConsole.Log("PgrogramManager-Files erfolgreich geladen", LogConsole.LogLevel.Detail);
            }
        }

        private void CopyToCollection(ManagedAppCollection collection)
        {
            // Appends in the source's order without checking for entries already present, and logs
            // once after all are added.
            foreach (ManagedApplication w in collection)
            {
                _managedApplications.Add(w);
            }
            LogConsole.Log("Konfiguration erfolgreich geladen", LogConsole.LogLevel.Detail);
        }

        private void LoadTestData()
        {
            // Adds four entries per pass over 70 passes, 280 in total; the group counter rises
            // after passes 0, 10, 20 and so on, so pass 0 is in group "0", passes 1 to 10 in "1"
            // and passes 61 to 69 in "7".
            int fakeGroup = 0;
            for (int i = 0; i < 70; i++)
            {
                _managedApplications.Add(new ManagedApplication(ApplicationType.Application, "Test" + i, "C:\\Users\\user01\\Desktop\\RALNETEC2Test\\mappe1.xlsx", $"{fakeGroup}", "", "", true));
                _managedApplications.Add(new ManagedApplication(ApplicationType.Application, "Test_" + i, "C:\\Programmierung\\GSFDAT\\gsfdat.cs", $"{fakeGroup}", "", "", true));
                _managedApplications.Add(new ManagedApplication(ApplicationType.Application, "Test_A" + i, "C:\\Users\\user01\\Videos\\wildlife.wmv", $"{fakeGroup}", "", "", true));
                _managedApplications.Add(new ManagedApplication(ApplicationType.Application, "Test_BBA" + i, "C:\\Users\\user01\\Desktop\\start.bat", $"{fakeGroup}", "", "", true));
                if (i % 10 == 0) fakeGroup++;
            }
        }
    }
}
