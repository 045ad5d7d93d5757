/*
 * Exposes the application's menu actions as static commands, each a RelayCommand built once in the
 * static constructor around a private handler, so XAML can bind to the static properties. The
 * handlers share application state: AppSettings for paths, version and the autostart flag, the
 * static LogConsole for messages to the user, and MainWindow.AppReference as owner and style
 * source for dialogs. Most failures are written to the log console instead of being thrown. The
 * handlers connect to a named wireless network and open a web page, start an external updater,
 * copy master files from the team drive, export the console, convert a phonebook file, open
 * dialogs and keep a startup-folder shortcut.
 */
using Microsoft.Win32;
using RalneTec.dialog;
using RalneTec.FileConverter;
using RalneTec.model;
using SimpleWifi;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.ComponentModel;

namespace RalneTec.Command {
    public static partial class ManagedCommands {

        #region Properties
        public static ICommand OpenMemberAdministrationCommand { get; set; }

        public static ICommand OpenPhonebookCutterCommand { get; set; }

        public static ICommand ExportConsoleCommand { get; internal set; }

        public static ICommand ToolAdministrationCommand { get; internal set; }

        public static ICommand ManualUpdateCommand { get; internal set; }

        public static ICommand ProgramUpdateCommand { get; internal set; }

        public static ICommand EmergencySetupCommand { get; internal set; }

        public static ICommand StartWithWindowsCommand { get; internal set; }

        #endregion Properties
        #region Constructor Plane

        /// <summary>
        /// Runs once, before any command property is first read. No predicate is passed, so
        /// CanExecute returns true for every command and bound controls are never disabled through
        /// it.
        /// </summary>
        static ManagedCommands () {
            OpenMemberAdministrationCommand = new RelayCommand(OpenMemberAdministrationExecute, null);
            OpenPhonebookCutterCommand = new RelayCommand(OpenPhonebookCutter, null);
            ExportConsoleCommand = new RelayCommand(ExportConsoleExecute, null);
            ToolAdministrationCommand = new RelayCommand(ToolAdministrationExecute, null);
            ManualUpdateCommand = new RelayCommand(ManualUpdateExecute, null);
            ProgramUpdateCommand = new RelayCommand(ProgramUpdateExecute, null);
            EmergencySetupCommand = new RelayCommand(EmergencySetupExecute, null);
            StartWithWindowsCommand = new RelayCommand(StartWithWindowsExecute, null);
        }

     

        #endregion Constructor Plane


        #region ICommand Methods

        /// <summary>
        /// As an async void command handler it does not hold up the caller past its first await:
        /// the log lines and the connection attempt run on the calling thread, and the rest
        /// continues after the delay.
        /// </summary>
        private static async void EmergencySetupExecute(object obj) {
            // Replaces the shared static client on each run; WIFI only ever holds the latest
            // instance.
            WIFI = new Wifi();

            LogConsole.Log("Emergency SetUpStartet:", LogConsole.LogLevel.Warning);
            LogConsole.Log("WiFi-Connection to M-Gas", LogConsole.LogLevel.Warning);
            LogConsole.Log("Connection will be established", LogConsole.LogLevel.Warning);
            LogConsole.Log("Internal URL for ASSP will be loaded immediatly", LogConsole.LogLevel.Warning);


            List<AccessPoint> accessPoints = WIFI.GetAccessPoints();
            bool connected = false;

            // Names are compared exactly and case-sensitively; if several access points share the
            // name, each is tried in turn until one connects, and an empty list leaves connected
            // false.
            foreach (AccessPoint ap in accessPoints) {
                if (ap.Name == "M-Gas") {
                    connected = ConnectToWLAN(ap);
                    if (connected) break;
                }
            }

            // The wait happens whether or not a connection was made, so the status lines and the
            // page always come ten seconds later.
            await Task.Delay(10000);
            LogConsole.Log(connected ? "Connection Established!" : "Connection to M-Gas failed!", LogConsole.LogLevel.Warning);
            LogConsole.Log("DO NOT FORGET TO RESET TO NORMAL-MODE AFTERWARDS!", LogConsole.LogLevel.Warning);

            try {
                // Process.Start runs on a pool thread; await rethrows its exception here, where it
                // is logged at detail level and does not leave the async void handler.
                await Task.Run(() => StartEmergencyURL());
            } catch (Exception e) {
                LogConsole.Log($"Notfall-Gateway <https://emergency-gateway.example> konnte nicht geöffnet werden: {e.Message}", LogConsole.LogLevel.Detail);
            }
        }

        private static void StartEmergencyURL () {
            // Passing a web address to Process.Start opens it with the system's default handler.
            Process.Start("https://emergency-gateway.example");
        }

        /// <summary>
        /// Builds an authentication request for the given access point with a fixed password and
        /// returns the result of the connect call, true on success.
        /// </summary>
        private static bool ConnectToWLAN (AccessPoint ap) {
            AuthRequest authRequest = new AuthRequest(ap);
            authRequest.Password = "<WIFI_PASSWORD>";

            return ap.Connect(authRequest);
        }

        /// <summary>
        /// Reads the available version from a text file on the team drive, then starts the updater
        /// from the same folder, passing the install folder, the running version, the available
        /// version and this process's id.
        /// </summary>
        private static void ProgramUpdateExecute(object obj) {
            try {
                String updateVersion = "";
                using (StreamReader sr = new StreamReader(@"G:\TEAM\EAV\V-N\NT\NTS\NTS-R\05_Kollektiv\Programme\RALNETEC\Release\latest\version.txt")) {
                    updateVersion = sr.ReadToEnd();
                }
                var p = Process.GetCurrentProcess();

                // The folder is quoted, so that one with spaces stays one argument. It ends in a
                // backslash, which is doubled so that it does not escape the closing quote.
                string args = "\"" + AppDomain.CurrentDomain.BaseDirectory + "\\\" " + AppSettings.Settings.Version + " " + updateVersion + " " + p.Id;

                // Launching the updater does not end this process; the handler returns right after
                // the start.
                Process.Start(@"G:\TEAM\EAV\V-N\NT\NTS\NTS-R\05_Kollektiv\Programme\RALNETEC\Release\latest\RalneTecUpdate.exe", args);

            } catch (Exception e) {

                // A missing file or folder gets one short warning; any other failure is logged as
                // four error lines with message, stack trace, source and inner exception.
                if (e is FileNotFoundException || e is DirectoryNotFoundException) {

                    LogConsole.Log("Auf das Updatesystem konnte aufgrund von Ordner-Problemen nicht zugegriffen werden!", LogConsole.LogLevel.Warning);
                } else {
                    LogConsole.Log("Error_Code_0x001: Message" + e.Message, LogConsole.LogLevel.Error);
                    LogConsole.Log("Error_Code_0x001: Stack" + e.StackTrace, LogConsole.LogLevel.Error);
                    LogConsole.Log("Error_Code_0x001: Source" + e.Source, LogConsole.LogLevel.Error);
                    LogConsole.Log("Error_Code_0x001: InnerEx" + e.InnerException, LogConsole.LogLevel.Error);
                }
            }
        }

        /// <summary>
        /// Overwrites the local phonebook and member files with the team-drive masters; the log
        /// says they take effect after a restart. The phonebook is copied first, so if the member
        /// copy fails the local phonebook has already been replaced.
        /// </summary>
        private static void ManualUpdateExecute(object obj) {

            try {
                File.Copy(AppSettings.PhonebookTeamPath, AppSettings.PhonebookFilePath, true);
                File.Copy(AppSettings.MemberTeamPath, AppSettings.MemberFilePath, true);
                LogConsole.Log("Telefonbuch- und Member-Files erfolgreich manuell kopiert. Diese sind nach einem Neustart des Programms verfügbar", LogConsole.LogLevel.Detail);
            } catch (FileNotFoundException) {
                LogConsole.Log("Die Master-Files konnten nicht gefunden werden. Scheinbar wurden sie gelöscht. Bitte wenden Sie sich an den Administrator", LogConsole.LogLevel.Warning);
            } catch (DriveNotFoundException) {
                LogConsole.Log("Aif das Teamlaufwerk konnte nicht zugegriffen werden. Eventuell bestehen derzeit Zugriffsprobleme - Dann versuchen Sie es später erneut. Im Homeoffice: Bitte erst das LogOn-Script ausführen", LogConsole.LogLevel.Warning);
            } catch (Exception e) {
                LogConsole.Log($"Schwerwiegender Fehler: {e.Message}", LogConsole.LogLevel.Error);

            }
        }


        /// <summary>
        /// The console is exported to an RTF file in the logs folder of the application directory.
        /// </summary>
        private static void ExportConsoleExecute (object obj) {


            // Logger is the static console instance whose whole content is exported.
            LogConsole l = LogConsole.Logger;

            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "logs");
            // The name holds only the time of day, e.g. 14:05:09 gives LOGS_140509.rtf, so an
            // export at the same second on another day reuses the name.
            string filePath = path + $"\\LOGS_{DateTime.Now.ToString("HHmmss")}.rtf";

            if (!Directory.Exists(path)) Directory.CreateDirectory(path);
            if (!File.Exists(filePath)) File.Create(filePath).Close();

            // FileMode.Create truncates, so an existing file of that name is overwritten.
            using (FileStream fs = new FileStream(filePath, FileMode.Create)) {
                // Selecting all text moves the console's own selection; that selection range is
                // then saved as RTF into the stream.
                l.SelectAll();
                l.Selection.Save(fs, DataFormats.Rtf);
            }

        }

        /// <summary>
        /// Opens the Phonebook-Cutter Module. The selected text file is converted and written to the team phonebook path.
        /// </summary>
        private static void OpenPhonebookCutter (object obj) {
            // Starts on the desktop and lists only .txt files.
            OpenFileDialog dialog = new OpenFileDialog {
                Filter = "Text-File|*.txt",
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory),
                Title = "PhonebookCutter - Datei auswählen"
            };

            // ShowDialog returns a nullable bool, so cancel (false) and closing the dialog (null)
            // both skip the conversion.
            if (dialog.ShowDialog() == true) {
                PhoneEntryCollection pec = PhonebookCutter.ConvertTextFileToPhonebookCollection(dialog.FileName);
                // Only the write is guarded, and only IOException is caught; the result goes to
                // the team path, the source that ManualUpdateExecute later copies to the local
                // file.
                try {
                    Writer.WriteFile(AppSettings.PhonebookTeamPath, pec, "phone");
                } catch (IOException e) {
                    LogConsole.Log($"Das Telefonbuch konnte nicht auf das Teamlaufwerk geschrieben werden: {e.Message}", LogConsole.LogLevel.Warning);
                }
            }
        }

        /// <summary>
        /// Opens the member administration dialog.
        /// </summary>
        /// <param name="obj"></param>
        private static void OpenMemberAdministrationExecute (object obj) {
            // Needs MainWindow.AppReference, which the main window sets at the end of its
            // constructor; the dialog is owned by it, placed 30 right and 10 below its top-left
            // corner and takes its font.
            MemberAdministrationDialog w = new MemberAdministrationDialog {
                Owner = MainWindow.AppReference,
                Top = MainWindow.AppReference.Top + 10,
                Left = MainWindow.AppReference.Left + 30,
                FontSize = MainWindow.AppReference.FontSize,
                FontFamily = MainWindow.AppReference.FontFamily
            };
            w.ShowDialog();
        }

        /// <summary>
        /// Opens the application's settings. Closing the dialog with OK saves them.
        /// </summary>
        private static void ToolAdministrationExecute (object obj) {
            ToolAdministrationDialog w = new ToolAdministrationDialog {
                Owner = MainWindow.AppReference,
                Top = MainWindow.AppReference.Top + 10,
                Left = MainWindow.AppReference.Left + 30,
                FontSize = MainWindow.AppReference.FontSize,
                FontFamily = MainWindow.AppReference.FontFamily
            };
            // Settings are written only when the dialog returns true; cancel or close writes
            // nothing.
            if (w.ShowDialog() == true) AppSettings.Settings.SaveConfigToDisk();
        }

        /// <summary>
        /// Since the Application is not properly implement to Windows-Autorun-Function,
        /// a shortcut in the startup folder is used to start up automatically with windows.
        /// With the setting off, the shortcut is removed.
        /// </summary>
        /// <param name="obj"></param>
        private static void StartWithWindowsExecute (object obj) {
            // Does the same work whether the option was turned on or off; CreateStartUpAutostart
            // decides by the current flag.
            CreateStartUpAutostart();
        }

        /// <summary>
        /// Shared WiFi client, created anew by each emergency setup run.
        /// </summary>
        private static Wifi WIFI;

        #endregion ICommand Methods

        #region Others

        /// <summary>
        /// With the flag on, removes the v1 shortcut if present and creates or overwrites the v2
        /// shortcut; with it off, only the v2 shortcut is deleted.
        /// </summary>
        private static void CreateStartUpAutostart () {
            string pathTostartUp = Environment.GetFolderPath(Environment.SpecialFolder.Startup);
            string linkName = pathTostartUp + @"\RalneTecAutostarter_v2.lnk";
            if (AppSettings.Settings.IsStartetWithWindows) {
                if (File.Exists(pathTostartUp + @"\RalneTecAutostarter_v1.lnk")) File.Delete(pathTostartUp + @"\RalneTecAutostarter_v1.lnk");

                IWshRuntimeLibrary.WshShell shell = new IWshRuntimeLibrary.WshShell();

                IWshRuntimeLibrary.IWshShortcut shortcut = (IWshRuntimeLibrary.IWshShortcut)shell.CreateShortcut(linkName);

                // MainWindow.CheckForCommandParameter looks for this argument and shuts the
                // program down if autostart has been turned off since.
                shortcut.Arguments = "WindowsAutostartTrue";
                shortcut.TargetPath = AppDomain.CurrentDomain.BaseDirectory + @"\RalneTec.exe";
                // WindowStyle 1 opens the program in a normal window.
                shortcut.WindowStyle = 1;
                shortcut.Description = "A little Shortcut to start the App on Windows Startup.";
                shortcut.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
                shortcut.Save();
            } else if (File.Exists(linkName)) File.Delete(linkName);
        }

        #endregion
    }
}
