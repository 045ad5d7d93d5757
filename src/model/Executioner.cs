/*
 * Starts programs, browsers and Explorer windows without blocking the caller: each public method
 * hands the work to a thread-pool task and returns at once. The worker methods catch their own
 * exceptions and report the outcome to the log console. Each log call is marshalled onto the
 * console's UI thread through its Dispatcher, since the console's document can only be touched
 * there.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;

namespace RalneTec.model
{
    /// <summary>
    /// Class, der das Starten aller Programme, Ordner und Websites steuert
    /// </summary>
    public static class Executioner
    {
        #region Public Methoden
        public static void ExecuteApp(string path, string args)
        {
            // Fire and forget: the Task is neither returned nor awaited, so callers cannot observe
            // completion.
            Task.Run(() => StartApplication(path, args));
        }

        public static void ExecuteWebsite(string URL, ApplicationType WebTyp)
        {
            Task.Run(() => StartWebbrowser(URL, WebTyp));
        }

        public static void ExecuteFolder(string directory, string args)
        {
            Task.Run(() => StartFolder(directory));
        }
        #endregion Methoden

        #region InternMethoden

        /// <summary>
        /// Es wird versucht das Programm aus der gegeben Pfad durch einen neuen Process zu starten
        /// </summary>
        /// <param name="path">Pfad des Programms welches auf dem Laufwerk zugriffen wird</param>
        /// <param name="args">Argumen</param>
        ///Wird nur über Funktion Task run aufgeruffen
        private static void StartApplication(string path, string args)
        {
            try
            {
                Process.Start(path, args);
                // Invoke blocks this worker until the UI thread has written the message.
                LogConsole.Logger.Dispatcher.Invoke(() => LogConsole.Log(message: $"Program <{path}> erfolgreich gestartet", LogConsole.LogLevel.Detail));
            }
            catch (FileNotFoundException)
            {
                // Catch clauses are tried top to bottom, so the specific FileNotFoundException and
                // Win32Exception must come before the general Exception; the compiler rejects the
                // reverse order.
                LogConsole.Logger.Dispatcher.Invoke(() => LogConsole.Log(message: $"Das angegebene Programm  <{path}> konnte nicht gestartet werden", LogConsole.LogLevel.Warning));
            }
            catch (System.ComponentModel.Win32Exception E)
            {
                LogConsole.Logger.Dispatcher.Invoke(() => LogConsole.Log(message: $"Das angegebene Programm  <{path}> konnte nicht gestartet werden. Eine Win32Exception wurde ausgelöst: {E.Message}", LogConsole.LogLevel.Error));
            }
            catch (Exception e)
            {
                LogConsole.Logger.Dispatcher.Invoke(() => LogConsole.Log(message: $"Das angegebene Programm  <{path}> konnte nicht gestartet werden. Exception: {e.Message}", LogConsole.LogLevel.Error));
            }
        }

        private static void StartWebbrowser(string path, ApplicationType type)
        {
            try
            {
                if (!path.StartsWith("http"))
                    path = "http://" + path;

                switch (type)
                {
                    case ApplicationType.Chrome:
                        Process.Start("chrome.exe", path);
                        break;

                    case ApplicationType.Firefox:
                        Process.Start("firefox.exe", path);
                        break;

                    case ApplicationType.Edge:
                        // Edge is reached through the microsoft-edge: URI scheme, passed as the
                        // whole file name so the shell resolves it.
                        Process.Start("microsoft-edge:" + path);
                        break;

                    case ApplicationType.Website:
                        if (!path.StartsWith("http"))
                            path = "http://" + path;

                        Process.Start(path);
                        break;

                    // InternetExplorer and any unlisted type start no process.
                    case ApplicationType.InternetExplorer:
                        break;

                    default:
                        break;
                }
                // Reached only when the switch finished without throwing.
                LogConsole.Logger.Dispatcher.Invoke(() => LogConsole.Log(message: $"{type} geöffnet: <{path}>", LogConsole.LogLevel.Detail));
            }
            catch (Exception)
            {
                LogConsole.Logger.Dispatcher.Invoke(() => LogConsole.Log(message: $"Fehler beim öffnen der Website: <{path}> und dem Attribut: <{type}> - Solche Fehler bitte melden!", LogConsole.LogLevel.Warning));
            }
        }

        private static void StartFolder(string path)
        {
            try
            {
                // The path is given to explorer.exe as its argument; only a failure to start it
                // leads to a log entry.
                Process.Start("explorer.exe", path);
            }
            catch (Exception)
            {
                LogConsole.Logger.Dispatcher.Invoke(() => LogConsole.Log(message: $"Explorer geöffnet: <{path}>", LogConsole.LogLevel.Detail));
            }
        }
        #endregion InternMethoden
    }
}
