/*
 * Hosts the main window: the constructor checks startup files, builds the XAML, loads saved
 * settings into the AppSettings resource, restores the window geometry and publishes itself as
 * AppReference for dialogs opened elsewhere. Closing stores the geometry, saves the settings and
 * has the program-manager, autostart and member view models write their files. Smaller handlers
 * drag the window, shut down, reset the log level and tie the log page width to the window width.
 */
using RalneTec.model;
using RalneTec.ViewModel;
using SimpleWifi;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;

namespace RalneTec {
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window {

        public static MainWindow AppReference;
        public static Dictionary<string, string> WebDictionary;
        private void ResetLogLevel() {
            LogConsole.Logger.ResetLogLevel();
        }

        /// <summary>
        /// Split() splits on whitespace and token 0 is the executable path, so the loop starts at
        /// 1. A quoted path with one space gives an extra token, e.g. three tokens instead of two
        /// with the flag, yet the flag still matches as the last one.
        /// </summary>
        private void CheckForCommandParameter() {
            string[] commandParams = Environment.CommandLine.Split();

            if (commandParams.Length == 1) return;

            for (int i = 1; i < commandParams.Length; i++) {
                if (commandParams[i] == "WindowsAutostartTrue") {
                    // A start through the autostart shortcut ends at once when the autostart
                    // setting is off.
                    if (!AppSettings.Settings.IsStartetWithWindows) Application.Current.Shutdown();
                }
            }
        }
        public MainWindow() {

            // Runs before InitializeComponent, so ahead of any XAML resource or view being
            // created.
            StartUpChecker.CheckStartUpFiles();

            WebDictionary = new Dictionary<string, string>();
            
            InitializeComponent();
            // Names inside the views' own name scopes, looked up by the view models through FindName.
            RegisterName("EditorWindow", ProgramManager.EditorWindow);
            RegisterName("OutlookListView", Members.OutlookListView);
            InitializeCommands();
            // Runs before the geometry is read from AppSettings.Settings on the next lines.
            OverrideAppSettings();
            Height = AppSettings.Settings.AppHeight;
            Width = AppSettings.Settings.AppWidth;
            Top = AppSettings.Settings.AppTop;
            Left = AppSettings.Settings.AppLeft;
            // After the size is set, so that the shutdown it may start stores the loaded size again
            // when it closes the window.
            CheckForCommandParameter();
            // Set last; the dialogs in ManagedCommands use it as owner, so it has to be assigned
            // before any command runs.
            AppReference = this;
        }

        public void OverrideAppSettings () {
            AppSettings sett = (AppSettings)FindResource("AppSettings");
            Console.WriteLine(sett.GetType());
            AppSettings.LoadExistingConfig(sett);          
        }


        private void InitializeCommands () {
            
        }


        

        private void DragAndMoveWindow (object sender, MouseButtonEventArgs e) {
            if (e.ChangedButton == MouseButton.Left) {
                DragMove();
            }
        }

        private void Window_Closing (object sender, System.ComponentModel.CancelEventArgs e) {
            // Casting truncates, e.g. a width of 812.6 is stored as 812.
            AppSettings.Settings.AppHeight = (int)Height;
            AppSettings.Settings.AppWidth = (int)Width;
            AppSettings.Settings.AppTop = (int)Top;
            AppSettings.Settings.AppLeft = (int)Left;
            // Settings are saved before the view models write their own files.
            AppSettings.Settings.SaveConfigToDisk();

            ((ProgramManagerViewModel)FindResource("ProgramManagerViewModel")).WriteFilesToDisk();
            ((AutostartViewModel)FindResource("AutostartViewModel")).WriteFileToDisk();
            ((MemberViewModel)FindResource("MemberViewModel")).WriteFileToDisk();
        }

        private void Button_Click (object sender, RoutedEventArgs e) {
            Application.Current.Shutdown();
        }

        

        private void Button_Click_1 (object sender, RoutedEventArgs e) {


            AppSettings.Settings.ManagedAppWidth = 8;
            AppSettings.Settings.ManagedAppHeight = 8;

        }

        private void Window_SizeChanged (object sender, SizeChangedEventArgs e) {
            // Keeps the log document 100 pixels narrower than the window so its lines wrap inside
            // the console.
            LogConsole.Logger.Document.PageWidth = ActualWidth - 100;
        }

        private void Image_MouseDown (object sender, MouseButtonEventArgs e) {
            ResetLogLevel();
        }
    }
}
