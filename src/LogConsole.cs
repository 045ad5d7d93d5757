/*
 * A RichTextBox that serves as the application's log view: each message becomes a coloured,
 * time-stamped paragraph, and bindable counters plus ErrorLevel sum up what was logged. The static
 * Log method is the entry point. It writes through the most recently constructed instance held in
 * Logger, or stores the message in the static ErrorList while no console exists. The constructor
 * registers itself as Logger and replays that list, so early messages still appear. Writing
 * touches the WPF document, so calls must come on the console's UI thread, as Executioner arranges
 * through the Dispatcher.
 */
using RalneTec.model;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

namespace RalneTec
{
    /// <summary>
    /// Log-Konsole auf Basis einer RichTextBox
    /// </summary>
    internal class LogConsole : RichTextBox, System.ComponentModel.INotifyPropertyChanged
    {
        #region Enum
        // Alle Error Level
        public enum LogLevel { Error = 1, Warning = 2, Info = 4, Detail = 8 };
        #endregion Enum

        #region Struct
        //Struktur, um mehrere Werte auf einmal der ErrorListe hinzuzufügen
        public struct Errors
        {
            public Errors(string message, LogLevel level)
            {
                Message = message;
                Level = level;
            }

            public string Message { get; }
            public LogLevel Level { get; }
        }
        #endregion Struct

        #region BindableProperties

        //Implementiertes Interface INotifyPropertyChanged, um auf perperty changes zu reagiern
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged for the given name; the counter and level setters below pass
        /// their names explicitly.
        /// </summary>
        private void NotifyPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] String PropertyName = "")
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(PropertyName));
            }
        }

        //Vergibt den Cursor in den Guide bwz Pfeil um mpglw. nervende Mausbilder zu verhindern
        protected override void OnMouseEnter(MouseEventArgs e)
        {
            // Shows an arrow in place of the RichTextBox text cursor whenever the mouse enters,
            // then lets the base class do its usual handling.
            this.Cursor = Cursors.Arrow;
            base.OnMouseEnter(e);
        }

        //Anzahl der Errors/Warnings/Infos
        int _errorCount;
        /// <summary>
        /// Each counter setter raises PropertyChanged on every assignment, even for an unchanged
        /// value; LogLevelPrefix is what increments them.
        /// </summary>
        public int ErrorCount
        {
            get { return _errorCount; }
            set { _errorCount = value; NotifyPropertyChanged("ErrorCount"); }
        }

        int _warningCount;
        public int WarningCount
        {
            get { return _warningCount; }
            set { _warningCount = value; NotifyPropertyChanged("WarningCount"); }
        }

        int _infoCount;
        public int InfoCount
        {
            get { return _infoCount; }
            set { _infoCount = value; NotifyPropertyChanged("InfoCount"); }
        }

        //Art des Loglevels
        LogLevel _errorLevel;
        public LogLevel ErrorLevel
        {
            get { return _errorLevel; }
            set
            {
                // Notifies only on a real change, so repeated warnings while the level is already
                // Warning raise no event.
                if (_errorLevel != value)
                {
                    _errorLevel = value;
                    NotifyPropertyChanged("ErrorLevel");
                }
            }
        }

        //Liste der Errors/Warnings/allen Logs die vor dem Start der Console gelogged wurden
        private static List<Errors> _errorList { get; set; }
        public static List<Errors> ErrorList
        {
            get
            {
                // Created on first access, so Log can buffer messages even before any console
                // exists.
                if (_errorList == null)
                    _errorList = new List<Errors>();

                return _errorList;
            }
        }
        #endregion BindableProperties

        #region Static Functions
        //Static Function um einen vollständig gestatieten Log (nachricht, logLevel) zu schreiben
        public static void Log(string message, LogLevel level = LogLevel.Detail)
        {
            // Example: a Log call made before the console is constructed lands in ErrorList, and
            // the same call made afterwards is written straight to the document.
            if (Logger != null)
            {
                Logger.LogInternal(message, level);
            }
            else
            {
                ErrorList.Add(new Errors(message, level));
            }
        }
        #endregion Function

        #region Konstruktor
        //Static Referenz zum LogConsole fenster
        private static LogConsole _logger { get; set; }
        /// <summary>
        /// Null until the first constructor call; each construction replaces it.
        /// </summary>
        public static LogConsole Logger
        {
            get { return _logger; }
        }

        /// <summary>
        /// Order matters here. The level is reset before any logging, so the first message starts
        /// from Detail. _logger is assigned before the replay, so later Log calls go to this
        /// instance and not to the buffer.
        /// </summary>
        public LogConsole()
        {
            //Startparameter
            Document.Blocks.Clear();
            // BrushConverter parses the named colour, and the as-cast yields a SolidColorBrush for
            // the background.
            this.Background = new BrushConverter().ConvertFromString("gray") as SolidColorBrush;
            this.FontFamily = new FontFamily("Courier New");
            ResetLogLevel();

            this.FontWeight = FontWeights.ExtraBold;

            _logger = this;

            LogInternal("Program started.");
            // Buffered entries print after the start line and carry the time of the replay, not of
            // the original call, because LogInternal stamps DateTime.Now.
            ReadErrorList();
        }

        //Liest die Errors/Warnings/Logs aus, die vor dem Start der Console gelogged wurden
        private void ReadErrorList()
        {
            foreach (Errors error in ErrorList)
            {
                LogInternal(error.Message, error.Level);
            }
        }
        #endregion Konstruktor

        //_LogInternal wird von statischer Funktion Log aufgerufen
        #region InternFunctions
        public void LogInternal(string Message, LogLevel level = LogLevel.Detail)
        {
            // Colour and prefix are computed per message. LogLevelPrefix also updates the counters
            // and ErrorLevel as a side effect, so each Error, Warning or Info line adds to its
            // counter.
            var _textColor = BrushFromLogLevel(level);

            //Schreibt die Nachricht (Paragraph) in die RichTextbox
            this.Document.Blocks.Add(new Paragraph(new Run(LogLevelPrefix(level) + DateTime.Now + " - " + Message)
            {
                Foreground = _textColor
            }));
        }

        private Brush BrushFromLogLevel(LogLevel level)
        {
            switch (level)
            {
                case LogLevel.Error:
                    return Brushes.DarkRed;
                case LogLevel.Warning:
                    return Brushes.DarkOrange;
                // Info and Detail share black.
                default:
                    return Brushes.Black;
            }
        }

        //Vergibt den Prefix der LogNachricht
        private string LogLevelPrefix(LogLevel level)
        {
            // Worked example after a reset: Warning then Error leaves ErrorLevel at Error with one
            // warning and one error counted. Error then Warning also ends at Error, because a
            // warning never lowers the level.
            switch (level)
            {
                case LogLevel.Error:
                    ErrorCount++;
                    ErrorLevel = LogLevel.Error;
                    return "Error   : ";
                case LogLevel.Warning:
                    // A warning only raises the level when no error has been logged since the last
                    // reset.
                    if (ErrorLevel != LogLevel.Error)
                        ErrorLevel = LogLevel.Warning;

                    WarningCount++;
                    return "Warning :";
                case LogLevel.Info:
                    InfoCount++;
                    return "Info    :";
                // Detail and any other value are not counted and leave ErrorLevel untouched.
                default:
                    return "Detailed:";
            }
        }

        //Resetet den LogLevel auf detailed
        public void ResetLogLevel()
        {
            // Only the level goes back to Detail; the three counters keep their values.
            ErrorLevel = LogLevel.Detail;
        }

        #endregion InternFunctions
    }
}
