/*
 * Holds the application settings in one static instance, Settings, and writes selected members of
 * it as XML to settings.nsave in the user's roaming folder. The static constructor builds
 * defaults; LoadConfigFromDisk reads the file or builds defaults and copies the values into the
 * existing Settings through OverrideLoadedData, so the Settings reference stays the same. Window
 * size and position are kept in two sets of fields, and IsMultiMonitor decides which set AppWidth,
 * AppHeight, AppLeft and AppTop read and write. ManagedAppFontSize is derived from FontSize and
 * ManagedAppOffset whenever either changes, and static read-only paths and file dialog filters are
 * provided for other classes.
 */
using RalneTec.ItemSources;
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Xml;

namespace RalneTec.model
{
    /// <summary>
    /// Serialized with DataContractSerializer. Members without [DataMember], such as the paths,
    /// are not written. Renaming a Name breaks reading existing settings files.
    /// </summary>
    [DataContract]
    public class AppSettings : NotifyBase
    {
        /// <summary>
        /// Replaced by LoadExistingConfig; LoadConfigFromDisk keeps this reference and only copies
        /// values into it.
        /// </summary>
        public static AppSettings Settings { get; private set; }

        /// <summary>
        /// The single-monitor and multi-monitor geometry fields are serialized under their own
        /// names while the AppWidth-style properties are not, so both sets survive a save and load.
        /// </summary>
        [DataMember(Name = "AppWidth")]
        private int _appWidth;
        [DataMember(Name = "AppWidthMulti")]
        private int _appMultiMonitorWidth;

        [DataMember(Name = "AppHeight")]
        private int _appHeight;
        [DataMember(Name = "AppHeightMulti")]
        private int _appMultiMonitorHeight;

        [DataMember(Name = "AppLeft")]
        private int _appLeft;
        [DataMember(Name = "AppLeftMulti")]
        private int _appMultiMonitorLeft;

        [DataMember(Name="AppTop")]
        private int _appTop;
        [DataMember(Name="AppTopMulti")]
        private int _appMultiMonitorTop;
        /// <summary>
        /// No Name is given, so DataContractSerializer writes this field under its field name.
        /// </summary>
        [DataMember]
        private bool _isMultiMonitor;
        //Letztes Update
        private DateTime _lastUpdate;

        /// <summary>
        /// The team paths below are combined from this value once at type initialization, so
        /// assigning a new value later does not move them.
        /// </summary>
        public static string TeamDirectory = "G:\\TEAM\\EAV\\V-N\\NT\\NTS\\NTS-R\\05_Kollektiv\\Programmdateien\\RALNETEC";
        //Benutzerspezifische Ordnerstruktur
        private static string _roamingDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "RalneTec");
        /// <summary>
        /// Static field initializers run in textual order and each path is combined from one
        /// declared above it; moving a line above its base would hand Path.Combine a null and throw
        /// ArgumentNullException.
        /// </summary>
        private static string  _favIconPath = Path.Combine(_roamingDirectory, "FavIcons");
        private static string _dataPath = Path.Combine(_roamingDirectory, "Data");
        private static string _customFilePath = Path.Combine(_dataPath, "custom.nlscco");
        private static string _memberFilePath = Path.Combine(_dataPath, "members.nlscco");
        private static string _programmanagerFilePath = Path.Combine(_dataPath, "programmanager.nlsccp");
        private static string _autostartFilePath = Path.Combine(_dataPath, "autostart.nlsccp");
        private static string _phonebookFilePath = Path.Combine(_dataPath, "phonebook.ralnetec");
        private static string _phonebookTeamPath = Path.Combine(TeamDirectory, "phonebook.ralnetec");
        private static string _memberTeamPath = Path.Combine(TeamDirectory, "members.ralnetec");


        /// <summary>
        /// This initializer, like the other field initializers, only applies to objects built with
        /// new; DataContractSerializer creates objects without running constructors or field
        /// initializers.
        /// </summary>
        private int _fontSize = 12;
        private FontArt _fontFamily;
        private string _foreground;
        private byte _buttonSize;
        private byte _tabSize;
        private bool _isStartetWithWindows;
        private bool _executeAutostartWithAppStart;

        //ProgramManager ItemProperties
        private byte _managedAppWidth;
        private byte _managedAppHeight;
        private byte _managedAppFontSize;
        private byte _managedAppOffset;
        private byte _managedAppImageSize;
        private byte _managedImageAlignment;

        //Oberfläche
        private bool _isAdminAppEnabled;
        private int _bubbleButtonMargin = 2;
        private int _windowButtonPadding = 2;

        /// <summary>
        /// Filters use the dialog format "description|pattern"; the program manager view uses the
        /// second one for its load and save dialogs.
        /// </summary>
        private static string _autostartFilter = "RALNETEC|*.nlscca";
        private static string _programManagerFilter = "RALNETEC|*.nlsccp";

        /// <summary>
        /// Initializers run in order, so FontSize 12 first computes ManagedAppFontSize as 0 + 12 -
        /// 4 = 8, ManagedAppOffset 4 then gives 4 + 12 - 4 = 12, and the direct field assignment at
        /// the end sets it to 16.
        /// </summary>
        static AppSettings()
        {
            //Standard Settings
            AppSettings.Settings = new AppSettings
            {
                AppHeight = 450,
                AppWidth = 650,
                LastUpdate = DateTime.Today,
                FontSize = 12,
                FontFamily = FontArt.Calibri,
               Foreground = "Black",
                ButtonSize = 30,
                TabSize = 30,
                IsStartetWithWindows = false,
                ExecuteAutostartWithAppStart = false,
                ManagedAppOffset = 4,
                ManagedAppHeight = 4,
                ManagedAppWidth = 4,
                ManagedAppImageAlignment = 2,
                _managedAppImageSize = 4,
                _managedAppFontSize = 16
            };
        }

        public static void LoadExistingConfig(AppSettings s)
        {
            // The values in s are then overwritten from the file or from the defaults, because
            // LoadConfigFromDisk copies into the newly assigned Settings.
            AppSettings.Settings = s;
            LoadConfigFromDisk();
        }

        //Gibt den vollständigen Namen zurück - z.B. ALTAVELControlCenter v1.0
        private string _name = "ALTAVEL Control Center - ";
        //Muss manuell angepasst werden - ist aber von der .csporj bzw. der Dll abhängig
        private string _version = "2.0.0.0";

        public string LongVersion
        {
            // The name prefix joined with the version, e.g. the prefix followed by 2.0.0.0.
            get { return _name + _version; }
        }

        [DataMember]
        public string Version
        {
            // Version is written to the file, but OverrideLoadedData does not copy it, so the
            // running Settings keeps its own value after a load.
            get { return _version; }
            set { this.SetField(ref _version, value); }
        }

        //Eigenschaften der Anwendung
        public void SaveConfigToDisk()
        {
            // Serializes this instance, not necessarily Settings; the roaming directory must
            // already exist, otherwise XmlWriter.Create throws DirectoryNotFoundException.
            string usedPath = _roamingDirectory;
            string file = usedPath + @"\settings.nsave";
            //Speichern
            var sr = new DataContractSerializer(this.GetType());
            using (XmlWriter xw = XmlWriter.Create(file))
            {
                sr.WriteObject(xw, this);
            }
        }

        public static void LoadConfigFromDisk()
        {
            string usedPath = _roamingDirectory;
            string file = usedPath + @"\settings.nsave";
            AppSettings temp;
            if (File.Exists(file))
            {
                using (XmlReader reader = XmlReader.Create(file))
                {
                    DataContractSerializer sr = new DataContractSerializer(typeof(AppSettings));
                    // During ReadObject the setters of the serialized properties run, so FontSize
                    // and ManagedAppOffset recompute ManagedAppFontSize in temp as well.
                    temp = (AppSettings)sr.ReadObject(reader);
                }
            }
            else
            {
                // Unlike the static defaults, this branch does not assign 16 directly, so its
                // ManagedAppFontSize ends at 4 + 12 - 4 = 12.
                temp = new AppSettings
                {
                    AppHeight = 450,
                    AppWidth = 650,
                    LastUpdate = DateTime.Today,
                    FontSize = 12,
                    FontFamily = FontArt.Calibri,
                    Foreground = "Black",
                    ButtonSize = 30,
                    TabSize = 30,
                    IsStartetWithWindows = false,
                    ExecuteAutostartWithAppStart = false,
                    ManagedAppOffset = 4,
                    ManagedAppHeight = 4,
                    ManagedAppWidth = 4,
                    ManagedAppImageAlignment = 2,
                    _managedAppImageSize = 4
                };
            }
            AppSettings.OverrideLoadedData(temp);
        }

        //Werte werden temporär für andere Klassen in der App gespeichert
        public static void OverrideLoadedData(AppSettings s)
        {
            // The geometry fields are written directly because the AppWidth-style setters would
            // fill only the set selected by the current IsMultiMonitor, leaving the other set with
            // old values.
            Settings._appMultiMonitorWidth = s._appMultiMonitorWidth;
            Settings._appMultiMonitorHeight = s._appMultiMonitorHeight;
            Settings._appMultiMonitorLeft = s._appMultiMonitorLeft;
            Settings._appMultiMonitorTop = s._appMultiMonitorTop;
            Settings._appHeight = s._appHeight;
            Settings._appWidth = s._appWidth;
            Settings._appLeft = s._appLeft;
            Settings._appTop = s._appTop;
            // The remaining values go through the property setters, so FontSize recomputes the
            // derived font size here using the offset Settings still holds at this point.
            Settings.LastUpdate = s._lastUpdate;
            Settings.FontFamily = s._fontFamily;
            Settings.FontSize = s._fontSize;
            Settings.Foreground = s._foreground;
            Settings.ButtonSize = s._buttonSize;
            Settings.TabSize = s._tabSize;
            Settings.IsStartetWithWindows = s._isStartetWithWindows;
            Settings.ExecuteAutostartWithAppStart = s._executeAutostartWithAppStart;
            Settings.ManagedAppFontSize = s._managedAppFontSize;
            Settings.ManagedAppHeight = s._managedAppHeight;
            Settings.ManagedAppImageSize = s._managedAppImageSize;
            // Setting the offset recomputes ManagedAppFontSize as Offset + FontSize - 4.
            Settings.ManagedAppOffset = s._managedAppOffset;
            Settings.ManagedAppWidth = s._managedAppWidth;
            // Reads the property where the other lines read fields; the property returns the same
            // backing field.
            Settings.ManagedAppImageAlignment = s.ManagedAppImageAlignment;
        }

        #region -- Größenanpassung --
        public int AppWidth
        {
            get
            {
                // Example: with _appWidth 650 and _appMultiMonitorWidth 0, switching
                // IsMultiMonitor to true makes AppWidth read 0.
                return this.GetWidth();
            }
            set
            {
                this.SetWidth(value);
            }
        }

        public int AppHeight
        {
            get
            {
                return this.GetHeight();
            }
            set
            {
                this.SetHeight(value);
            }
        }

        public int AppLeft
        {
            get
            {
                return this.GetLeft();
            }
            set
            {
                this.SetLeft(value);
            }
        }

        public int AppTop
        {
            get
            {
                return this.GetTop();
            }
            set
            {
                this.SetTop(value);
            }
        }
        public bool IsMultiMonitor
        {
            get
            {
                // Switching this flag changes which geometry set all four position and size
                // properties use; it does not copy values between the sets.
                return _isMultiMonitor;
            }
            set { this.SetField(ref _isMultiMonitor, value); }
        }
        private void SetWidth(int value)
        {
            if (IsMultiMonitor)
            {
                // Both branches hand SetField the name AppWidth, so the change is reported under
                // the public property whichever field is written; the height, left and top pairs
                // below work the same way.
                this.SetField(ref this._appMultiMonitorWidth, value, nameof(AppWidth));
            }
            else
            {
                this.SetField(ref this._appWidth, value, nameof(AppWidth));
            }
        }
        private int GetWidth()
        {
            if (IsMultiMonitor) return _appMultiMonitorWidth;
            else return _appWidth;
        }

        private void SetHeight(int value)
        {
            if (IsMultiMonitor)
            {
                this.SetField(ref this._appMultiMonitorHeight, value, nameof(AppHeight));
            }
            else
            {
                this.SetField(ref this._appHeight, value, nameof(AppHeight));
            }
        }
        private int GetHeight()
        {
            if (IsMultiMonitor) return _appMultiMonitorHeight;
            else return _appHeight;
        }

        private void SetLeft(int value)
        {
            if (IsMultiMonitor)
            {
                this.SetField(ref this._appMultiMonitorLeft, value, nameof(AppLeft));
            }
            else
            {
                this.SetField(ref this._appLeft, value, nameof(AppLeft));
            }
        }
        private int GetLeft()
        {
            if (IsMultiMonitor) return _appMultiMonitorLeft;
            else return _appLeft;
        }

        private void SetTop(int value)
        {
            if (IsMultiMonitor)
            {
                this.SetField(ref this._appMultiMonitorTop, value, nameof(AppTop));
            }
            else
            {
                this.SetField(ref this._appTop, value, nameof(AppTop));
            }
        }
        private int GetTop()
        {
            if (IsMultiMonitor) return _appMultiMonitorTop;
            else return _appTop;
        }
        #endregion

        //Letztes nicht benutztes Update
        [DataMember]
        public DateTime LastUpdate
        {
            // Serialized through this property, since the backing field carries no DataMember.
            get { return _lastUpdate; }
            set { this.SetField(ref this._lastUpdate, value); }
        }

        //-- Ordnerstruktur >>

        //Aktueller Benutzer
        public static string RoamingDirectory
        {
            // All paths are read-only and fixed when the type is initialized.
            get { return _roamingDirectory; }
        }

        public static string FavIconPath
        {
            get { return _favIconPath; }
        }

        public static string DataPath
        {
            get { return _dataPath; }
        }

        public static string CustomFilePath
        {
            get { return _customFilePath; }
        }

        public static string MemberFilePath
        {
            get { return _memberFilePath; }
        }


        public static string ProgramManagerFilePath
        {
            // Used by the program manager view model both to load entries at start and to write or
            // delete them in WriteFilesToDisk.
            get { return _programmanagerFilePath; }
        }

        public static string AutostartFilePath
        {
            get { return _autostartFilePath; }
        }

        public static string PhonebookFilePath
        {
            get { return _phonebookFilePath; }
        }

        public static string PhonebookTeamPath
        {
            get { return _phonebookTeamPath; }
        }

        public static string MemberTeamPath
        {
            get { return _memberTeamPath; }
        }
        //Eigenschaften der Schrift
        //Schriftgröße
        [DataMember]
        public int FontSize
        {
            get { return _fontSize; }
            set
            {
                // The value is stored first because CalculateFontSize reads FontSize back, e.g.
                // FontSize 14 with offset 4 gives 14.
                this.SetField(ref this._fontSize, value);
                CalculateFontSize();
            }
        }

        //Schriftart und -farbe

        [DataMember]
        public FontArt FontFamily
        {
            get { return _fontFamily; }
            set { this.SetField(ref this._fontFamily, value); }
        }

        [DataMember]
        public string Foreground
        {
            get { return _foreground; }
            set { this.SetField(ref _foreground, value); }
        }


        [DataMember]
        public byte ButtonSize
        {
            get { return _buttonSize; }
            set { this.SetField(ref _buttonSize, value); }
        }

        [DataMember]
        public byte TabSize
        {
            get { return _tabSize; }
            set { this.SetField(ref _tabSize, value); }
        }

        [DataMember]
        public bool IsStartetWithWindows
        {
            get { return _isStartetWithWindows; }
            set { this.SetField(ref _isStartetWithWindows, value); }
        }

        [DataMember]
        public bool ExecuteAutostartWithAppStart
        {
            get { return _executeAutostartWithAppStart; }
            set { this.SetField(ref _executeAutostartWithAppStart, value); }
        }

        //ProgramManager ItemProperties
        [DataMember]
        public byte ManagedAppWidth
        {
            get { return this._managedAppWidth; }
            set { this.SetField(ref this._managedAppWidth, value); }
        }

        [DataMember]
        public byte ManagedAppHeight
        {
            get { return this._managedAppHeight; }
            set { this.SetField(ref this._managedAppHeight, value); }
        }

        /// <summary>
        /// The private setter leaves ManagedAppFontSize to CalculateFontSize, the static
        /// initializer, deserialization and OverrideLoadedData; other classes can only read it.
        /// </summary>
        [DataMember]
        public byte ManagedAppFontSize
        {
            get { return this._managedAppFontSize; }
            private set { this.SetField(ref this._managedAppFontSize, value); }
        }

        //Abstand der in einem unterstehenden Feld eingebettet ist
        [DataMember]
        public byte ManagedAppOffset
        {
            get { return this._managedAppOffset; }
            set { 
                // Stored before the recalculation for the same reason as FontSize, e.g. offset 6
                // with FontSize 12 gives 14.
                this.SetField(ref this._managedAppOffset, value);
                CalculateFontSize();
            }
        }

        //Bildprozent
        [DataMember]
        public byte ManagedAppImageSize
        {
            get { return this._managedAppImageSize; }
            set { this.SetField(ref this._managedAppImageSize, value); }
        }

        [DataMember]
        public byte ManagedAppImageAlignment
        {
            get { return _managedImageAlignment; }
            set { this.SetField(ref this._managedImageAlignment, value); }
        }

        //Administrator-Tools eingeblendet
        public bool IsAdminAppEnabled
        {
            // Not serialized, so it resets to false with every new instance.
            get { return _isAdminAppEnabled; }
            set { this.SetField(ref _isAdminAppEnabled, value); }
        }

        //Außenabstand der AppBubbleButtons
        public int BubbleButtonMargin
        {
            // Not serialized; its default of 2 comes from the field initializer.
            get { return _bubbleButtonMargin; }
            set { this.SetField(ref _bubbleButtonMargin, value); }
        }

        //Innenabstand der AppBubbleButtons
        public int WindowButtonPadding
        {
            get { return _windowButtonPadding; }
            set { this.SetField(ref _windowButtonPadding, value); }
        }

        private void CalculateFontSize()
        {
           // Example: offset 4 and FontSize 16 give 4 + 16 - 4 = 16; Convert.ToByte throws
           // OverflowException for a FontSize below 0 or above 255.
           byte result = (byte)(ManagedAppOffset + Convert.ToByte(FontSize) - 4);
            // Writes the field with an explicit property name instead of using the private setter,
            // so the change is reported as ManagedAppFontSize.
            SetField(ref _managedAppFontSize, result, nameof(ManagedAppFontSize));
        }

        public static string AutostartFilter
        {
            get { return _autostartFilter; }
        }
        public static string ProgramManagerFilter
        {
            get { return _programManagerFilter; }
        }
    }
}
