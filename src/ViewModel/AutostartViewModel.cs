/*
 * Keeps a list of entries to start: applications with arguments, websites opened by browser type,
 * and folders. The list is shown through one ListCollectionView, and the view's current item is
 * the entry that the selection commands act on. The constructor builds the commands, fills the
 * collection from the saved file and then wraps it in the view. If the process got command-line
 * arguments, it schedules a delayed run of every entry. Entries are added through dialogs,
 * removed, saved to a file or loaded from one, and each is started through Executioner according
 * to its type.
 */
using RalneTec.Command;
using RalneTec.dialog;
using RalneTec.model;
using System;
using System.IO;
using System.Windows.Controls;
using System.Windows.Data;

namespace RalneTec.ViewModel
{

    public class AutostartViewModel
    {
        /// <summary>
        /// The one source collection, created in the constructor and never replaced, because
        /// _autostartView wraps this exact instance; loads and adds append to it rather than
        /// swapping it.
        /// </summary>
        private ManagedAppCollection _autostarts;

        private ListCollectionView _autostartView;
        /// <summary>
        /// Read once when the object is created; both the startup read and WriteFileToDisk use this
        /// same path.
        /// </summary>
        private string _path = AppSettings.AutostartFilePath;

        public System.Windows.Input.ICommand AutostartNewAppCommand { get; internal set; }

        public System.Windows.Input.ICommand AutostartNewWebCommand { get; internal set; }

        public System.Windows.Input.ICommand AutostartNewFolderCommand { get; internal set; }

        public System.Windows.Input.ICommand AutostartRemoveSelectedCommand { get; internal set; }

        public System.Windows.Input.ICommand AutostartRemoveAllCommand { get; internal set; }

        public System.Windows.Input.ICommand AutostartSaveConfigCommand { get; internal set; }

        public System.Windows.Input.ICommand AutostartLoadConfigCommand { get; internal set; }

        public System.Windows.Input.ICommand AutostartExecuteSelectedCommand { get; internal set; }

        public System.Windows.Input.ICommand AutostartExecuteAllCommand { get; internal set; }

        /// <summary>
        /// Add and load stay enabled on an empty list; remove, save and both execute commands need
        /// at least one entry.
        /// </summary>
        private void InitializeCommands()
        {
            AutostartNewAppCommand = new RelayCommand(AddNewAppExecute, CanAlwaysExecute);
            AutostartNewWebCommand = new RelayCommand(AddNewWebExecute, CanAlwaysExecute);
            AutostartNewFolderCommand = new RelayCommand(AddNewFolderExecute, CanAlwaysExecute);
            AutostartRemoveAllCommand = new RelayCommand(RemoveAllExecute, CanExecuteWithEntriesOnly);
            AutostartRemoveSelectedCommand = new RelayCommand(RemoveSelectedExecute, CanExecuteWithEntriesOnly);
            AutostartSaveConfigCommand = new RelayCommand(SaveConfigExecute, CanExecuteWithEntriesOnly);
            AutostartLoadConfigCommand = new RelayCommand(LoadConfigExecute, CanAlwaysExecute);
            AutostartExecuteAllCommand = new RelayCommand(ExecuteAllExecute, CanExecuteWithEntriesOnly);
            AutostartExecuteSelectedCommand = new RelayCommand(ExecuteSelectedExecute, CanExecuteWithEntriesOnly);
        }

        private bool CanAlwaysExecute(object obj) => true;

        /// <summary>
        /// After RemoveAll, for example, Count is 0 and this returns false, which disables every
        /// command bound to it.
        /// </summary>
        private bool CanExecuteWithEntriesOnly(object obj) => AutostartView.Count > 0;

        /// <summary>
        /// ExecuteAllExecute passes each entry in directly. A parameter that is not a
        /// ManagedApplication, or a null parameter with no current item, starts nothing.
        /// </summary>
        private void ExecuteSelectedExecute(object obj)
        {
            ManagedApplication mApp;
            //Verify if Command-Parameter came through an Button (EXECUTE-NEXT) and not their selected via Selected-Execute-Button
            //Calling with ContextMenu, CommandParameter is unset
            if (obj == null)
                mApp = _autostartView.CurrentItem as ManagedApplication;
            else
                mApp = obj as ManagedApplication;

            //switch over ApplicationType
            if (mApp != null)
            {
                // Website and the three browser types share one call that passes the type on, so
                // Executioner can tell them apart; Undefined and any unlisted type reach the
                // warning.
                switch (mApp.AppType)
                {
                    case ApplicationType.Application:
                        Executioner.ExecuteApp(mApp.Path, mApp.Args);
                        break;

                    case ApplicationType.Website:
                    case ApplicationType.Edge:
                    case ApplicationType.Firefox:
                    case ApplicationType.Chrome:
                        Executioner.ExecuteWebsite(mApp.Path, mApp.AppType);
                        break;

                    case ApplicationType.Folder:
                        Executioner.ExecuteFolder(mApp.Path, mApp.Args);
                        break;

                    default:
                        LogConsole.Log("Der ausgewählte Eintrag <" + mApp.Path + "> konnte nicht gestartet werden {ApplicationType->Unknown}", LogConsole.LogLevel.Warning);
                        break;
                }
            }
        }

        /// <summary>
        /// Each entry goes in as the parameter, so the view's current item plays no part; entries
        /// start in collection order.
        /// </summary>
        private void ExecuteAllExecute(object obj)
        {
            foreach (var mApp in _autostarts)
            {
                ExecuteSelectedExecute(mApp);
            }
        }

        /// <summary>
        /// Loads with the tag "app" into a collection obtained from Reader, then either replaces
        /// the current entries or appends to them.
        /// </summary>
        private void LoadConfigExecute(object obj)
        {
            System.Windows.Forms.OpenFileDialog dlgOpen = new System.Windows.Forms.OpenFileDialog
            {
                Filter = AppSettings.AutostartFilter,
                AddExtension = true,
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory),
                Title = "Autostart-Konfiguration laden"
            };

            if (dlgOpen.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                //FileVersion 1
                ManagedAppCollection loadedCollection = Reader.ReadFile(dlgOpen.FileName, _autostarts, "app") as ManagedAppCollection;
                // This stays Override when the dialog is not shown. Cancelling the dialog loads
                // nothing.
                OverrideDialog.OverrideMode _overrideMode = OverrideDialog.OverrideMode.Override;

                // Only when both lists hold entries is the user asked. With 3 loaded and 0
                // current, the mode stays Override and the 3 are added. With 0 loaded and 5
                // current, the 5 are cleared without a question.
                if (loadedCollection.Count > 0 && _autostarts.Count > 0)
                {
                    // The dialog is owned by the main window so it stays in front of it; it opens
                    // 10 pixels below the window's top edge, with its left edge at the window's
                    // horizontal middle.
                    OverrideDialog dlg = new OverrideDialog
                    {
                        Top = MainWindow.AppReference.Top + 10,
                        Left = MainWindow.AppReference.Left + MainWindow.AppReference.Width / 2,
                        Owner = MainWindow.AppReference
                    };

                    // Any result other than Override keeps the current entries and adds the loaded
                    // ones after them.
                    if (dlg.ShowDialog() == true)
                        _overrideMode = dlg.OverrideResult;
                    else
                        return;
                }
                if (_overrideMode == OverrideDialog.OverrideMode.Override)
                    _autostarts.Clear();
                LogConsole.Log("Konfiguration geladen -> OverrideMode." + _overrideMode.ToString(), LogConsole.LogLevel.Detail);
                CopyToCollection(loadedCollection);
            }
        }

        /// <summary>
        /// Adds item by item to the existing instance so the view keeps tracking it; duplicates are
        /// not checked, so appending the same file twice lists each entry twice.
        /// </summary>
        private void CopyToCollection(ManagedAppCollection collection)
        {
            foreach (var mApp in collection)
            {
                _autostarts.Add(mApp);
            }
            LogConsole.Log("Konfigruation erfolgreich geladen", LogConsole.LogLevel.Detail);
        }

        /// <summary>
        /// An empty list deletes the file instead of writing it, so the next start finds no file
        /// and begins with an empty list.
        /// </summary>
        public void WriteFileToDisk()
        {
            if (_autostarts.Count > 0)
                Writer.WriteFile(_path, _autostarts, "autostart");
            else
            {
                if (File.Exists(_path))
                    File.Delete(_path);
            }
        }

        /// <summary>
        /// Called by the constructor before the view exists; without a file the list stays empty.
        /// </summary>
        private void ReadFileFromDisk()
        {
            if (File.Exists(_path))
            {
                // FileVersion 2
                // The fresh collection only gives ReadFile the type. The cast throws if ReadFile
                // returns another type.
                ManagedAppCollection collection = (ManagedAppCollection)Reader.ReadFile(_path, new ManagedAppCollection(), "autostart2");
                CopyToCollection(collection);
            }
        }

        /// <summary>
        /// Writes the current list to the chosen file with the tag "auto"; cancelling the dialog
        /// writes nothing.
        /// </summary>
        private void SaveConfigExecute(object obj)
        {
            System.Windows.Forms.SaveFileDialog dlgSave = new System.Windows.Forms.SaveFileDialog
            {
                Filter = AppSettings.AutostartFilter,
                AddExtension = true,
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory),
                Title = "Autostart-Konfiguration speichern"
            };
            if (dlgSave.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                Writer.WriteFile(dlgSave.FileName, _autostarts, "auto");
            }
        }

        /// <summary>
        /// Acts on the view's current item; the command parameter is not used.
        /// </summary>
        private void RemoveSelectedExecute(object obj)
        {
            _autostarts.Remove((ManagedApplication)_autostartView.CurrentItem);
        }

        private void RemoveAllExecute(object obj)
        {
            _autostarts.Clear();
        }

        /// <summary>
        /// The name and path come from the dialog's text boxes, with group "Not Grouped" and empty
        /// arguments. MoveCurrentTo selects the new folder so that remove and execute act on it
        /// next.
        /// </summary>
        private void AddNewFolderExecute(object obj)
        {
            AddFolderDialog dlg = new AddFolderDialog
            {
                Owner = MainWindow.AppReference,
                Top = MainWindow.AppReference.Top + 10,
                Left = MainWindow.AppReference.Left + MainWindow.AppReference.ActualWidth / 2
            };

            if (dlg.ShowDialog() == true)
            {
                ManagedApplication newFolder =
                    new ManagedApplication(ApplicationType.Folder, dlg.FolderName.Text, dlg.FolderPath.Text, "Not Grouped", "", "", false);

                _autostarts.Add(newFolder);
                AutostartView.MoveCurrentTo(newFolder);
            }
        }

        /// <summary>
        /// The dialog supplies the browser type as well as the name and URL; the new entry becomes
        /// the current item.
        /// </summary>
        private void AddNewWebExecute(object obj)
        {
            AddWebDialog dlg = new AddWebDialog
            {
                Owner = MainWindow.AppReference,
                Top = MainWindow.AppReference.Top + 10,
                Left = MainWindow.AppReference.Left + MainWindow.AppReference.ActualWidth / 2
            };

            if (dlg.ShowDialog() == true)
            {
                ManagedApplication newWeb =
                    new ManagedApplication(dlg.WebType, dlg.WebName.Text, dlg.WebURL.Text, "Not Grouped", "", "", false);

                _autostarts.Add(newWeb);
                AutostartView.MoveCurrentTo(newWeb);
            }
        }

        /// <summary>
        /// Unlike folders and websites, the group is left empty and the arguments come from the
        /// dialog; the new entry becomes the current item.
        /// </summary>
        private void AddNewAppExecute(object obj)
        {
            AddAppDialog dlg = new AddAppDialog(false, null)
            {
                Owner = MainWindow.AppReference,
                Top = MainWindow.AppReference.Top + 10,
                Left = MainWindow.AppReference.Left + MainWindow.AppReference.ActualWidth / 2
            };

            if (dlg.ShowDialog() == true)
            {
                ManagedApplication newApp =
                    new ManagedApplication(ApplicationType.Application, dlg.AppName.Text, dlg.AppPath.Text, "", dlg.AppArgs.Text, "", false);

                _autostarts.Add(newApp);
                AutostartView.MoveCurrentTo(newApp);
            }
        }

        /// <summary>
        /// Adds nine fixed entries, one of them Undefined, which ExecuteSelectedExecute logs as a
        /// warning instead of starting.
        /// </summary>
        private void LoadTestData()
        {
            _autostarts.Add(new ManagedApplication(ApplicationType.Application, "Test 1,2,3", @"c:\temp", "Not Grouped", "", "", false));
            _autostarts.Add(new ManagedApplication(ApplicationType.Application, "Test 4,5,6", @"c:\temp", "Not Grouped", "", "", false));
            _autostarts.Add(new ManagedApplication(ApplicationType.Edge, "Edge", @"edge.example", "Not Grouped", "", "", false));
            _autostarts.Add(new ManagedApplication(ApplicationType.Folder, "Folder Test", @"c:\temp", "Not Grouped", "", "", false));
            _autostarts.Add(new ManagedApplication(ApplicationType.Firefox, "Firefo", @"c:\temp", "Not Grouped", "", "", false));
            _autostarts.Add(new ManagedApplication(ApplicationType.Website, "Website(tst)", @"c:\temp", "Not Grouped", "", "", false));
            _autostarts.Add(new ManagedApplication(ApplicationType.Chrome, "Chrome Testing", @"c:\temp", "Not Grouped", "", "", false));
            _autostarts.Add(new ManagedApplication(ApplicationType.Undefined, "Undefined", @"c:\temp", "Not Grouped", "", "", false));
            _autostarts.Add(new ManagedApplication(ApplicationType.Application, "Neuer Test", @"c:\temp", "Not Grouped", "", "", false));
        }

        /// <summary>
        /// The view is created only after ReadFileFromDisk, and the selection commands and
        /// CanExecuteWithEntriesOnly read it.
        /// </summary>
        public AutostartViewModel()
        {
            InitializeCommands();
            _autostarts = new ManagedAppCollection();
            ReadFileFromDisk();
            _autostartView = new ListCollectionView(_autostarts);

            //ExecuteStartUp
            if (Environment.GetCommandLineArgs().Length > 1)
            {
                // Element 0 of GetCommandLineArgs is the program itself, so a length above 1 means
                // at least one argument was passed; the arguments themselves are not read.
                ExecuteStartUp();
            }
        }

        /// <summary>
        /// The constructor does not await this, so construction returns at once and the run happens
        /// later.
        /// </summary>
        private async void ExecuteStartUp()
        {
            //Wait without blocking UI & other Threads
            await System.Threading.Tasks.Task.Delay(4000);
            // Continues on the UI thread, where the list is edited and the console logs.
            Execute();
        }

        private async void Execute()
        {
            // The setting is read after the first 4-second wait, not at construction. The list is
            // then gone through on the UI thread; Executioner starts each entry on a pool thread.
            if (AppSettings.Settings.ExecuteAutostartWithAppStart)
            {
                // Together with the first wait this makes 4000 + 5000 = 9000 ms from construction
                // before every entry is started.
                await System.Threading.Tasks.Task.Delay(5000);
                ExecuteAllExecute(null);
            }
        }

        /// <summary>
        /// The only view over _autostarts; null until the constructor assigns it.
        /// </summary>
        public ListCollectionView AutostartView => _autostartView;
    }
}
