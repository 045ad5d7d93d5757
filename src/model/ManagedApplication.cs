/*
 * Bindable model of one launchable entry, a program, folder or website, together with the icons to
 * show for it. Its ApplicationType decides two image sources. One is a web icon for the browser
 * kind. The other is a main image: the program's own path, a fixed folder image, or a site icon
 * looked up by host name in MainWindow.WebDictionary. SetImages recomputes both and runs from the
 * constructor and on every AppType assignment. Failed lookups fall back to a 404 image and are
 * logged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace RalneTec.model
{
    /// <summary>
    /// Klasse, die das Objekt Programm/Ordner/Website beinhaltet
    /// </summary>
    [Serializable]
    public class ManagedApplication : NotifyBase
    {
        #region Properties
        private string _path;
        public string Path
        {
            get { return _path; }
            set { SetField(ref _path, value); }
        }

        private string _args;
        public string Args
        {
            get { return _args; }
            set { SetField(ref _args, value); }
        }

        private string _webIconSource;
        public string WebIconSource
        {
            get { return _webIconSource; }
            set { SetField(ref _webIconSource, value); }
        }

        private string _imageIconSource;
        public string ImageIconSource
        {
            get { return _imageIconSource; }
            set { SetField(ref _imageIconSource, value); }
        }

        private string _description;
        public string Description
        {
            get { return _description; }
            set { SetField(ref _description, value); }
        }

        private ApplicationType _appType;
        public ApplicationType AppType
        {
            get { return _appType; }
            // SetImages runs after every assignment, even when SetField found the type unchanged
            // and returned false.
            set { SetField(ref _appType, value); SetImages(); }
        }

        private string _group;
        public string Group
        {
            get { return _group; }
            set { SetField(ref _group, value); }
        }

        private bool _expanded;
        public bool Expanded
        {
            get { return _expanded; }
            set { SetField(ref _expanded, value); }
        }

        #endregion Properties

        #region Konstruktor
        /// <summary>
        /// Fields are set directly, so no change events fire during construction; SetImages then
        /// fills both icon sources from appType and path.
        /// </summary>
        public ManagedApplication(ApplicationType appType, string description, string path, string group = "Not Grouped", string args = "", string webSource = "", bool expanded = false)
        {
            _description = description;
            _appType = appType;
            _path = path;
            _args = args;
            _group = group;
            _imageIconSource = "pack://application:,,,/images/other/404.png";
            _expanded = expanded;
            SetImages();
        }
        #endregion Kon

        #region Methoden
        /// <summary>
        /// Setzt die WebIcons passend zum ApplicationTyp
        /// </summary>
        private void SetWebIcon()
        {
            // Browser types and Website get their web icon through the notifying property setter;
            // every other type falls to the default branch.
            switch (_appType)
            {
                case ApplicationType.Chrome:
                    WebIconSource = "pack://application:,,,/images/web/chrome.png";
                    break;

                case ApplicationType.Firefox:
                    WebIconSource = "pack://application:,,,/images/web/firefox.png";
                    break;

                case ApplicationType.Edge:
                    WebIconSource = "pack://application:,,,/images/web/edge.png";
                    break;

                case ApplicationType.Website:
                    WebIconSource = "pack://application:,,,/images/web/web.png";
                    break;
                default:
                    // Application and Folder land here, and SetImages replaces this 404 main image
                    // right afterwards.
                    _webIconSource = null;
                    _imageIconSource = "pack://application:,,,/images/other/404.png";
                    break;
            }
        }

        /// <summary>
        /// Setzt die IconSource passend zum ApplicationTyp
        /// </summary>
        internal void SetImages()
        {
            // Every branch assigns _imageIconSource, so after this runs the main image always
            // matches the current type.
            switch (_appType)
            {
                case ApplicationType.Application:
                    SetWebIcon();
                    // For programs the image source is the program path itself.
                    _imageIconSource = _path;
                    break;

                case ApplicationType.Chrome:
                    SetWebIcon();
                    // Browser and website entries treat Path as a URL, so their image comes from
                    // the host lookup.
                    _imageIconSource = GetImageFromDictionary(_path);
                    break;

                case ApplicationType.Firefox:
                    SetWebIcon();
                    _imageIconSource = GetImageFromDictionary(_path);
                    break;

                case ApplicationType.Edge:
                    SetWebIcon();
                    _imageIconSource = GetImageFromDictionary(_path);
                    break;

                case ApplicationType.Website:
                    SetWebIcon();
                    _imageIconSource = GetImageFromDictionary(_path);
                    break;

                case ApplicationType.Folder:
                    SetWebIcon();
                    _imageIconSource = "pack://application:,,,/images/programmanager/foldermanager.png";
                    break;

                // InternetExplorer and any unlisted type show the 404 image for both sources.
                default:
                    _webIconSource = "pack://application:,,,/images/other/404.png";
                    _imageIconSource = "pack://application:,,,/images/other/404.png";
                    break;
            }
        }

        /// <summary>
        /// Maps a URL to an icon source by host name; on any failure it returns the 404 image and
        /// does not throw.
        /// </summary>
        private string GetImageFromDictionary(string URL)
        {
            try
            {
                string host = URL.Replace("http://", "").Replace("https://", "").Replace("www.", "");

                if (host.Contains("/"))
                    host = host.Substring(0, host.IndexOf("/"));

                return MainWindow.WebDictionary[host];
            }
            catch (KeyNotFoundException)
            {
                // A host absent from WebDictionary is reported at Info level and falls back to the
                // 404 image.
                string Message = $"Key in Dictionary not Found on: {URL}";
                var _level = LogConsole.LogLevel.Info;
                // Same routing as LogConsole.Log: straight to the console once it exists,
                // otherwise buffered for replay.
                if (LogConsole.Logger != null)
                {
                    LogConsole.Log(Message, _level);
                }
                else
                {
                    LogConsole.ErrorList.Add(new LogConsole.Errors(Message, _level));
                }

                return "pack://application:,,,/images/other/404.png";
            }
            catch (Exception e)
            {
                // Any other failure is reported as a Warning with the exception message; a null
                // URL, for example, makes Replace throw and ends up here.
                string message = $"General Exception due to assining Key from WebDictionary: {Environment.NewLine }" +
                    $"Error:  { e.Message}";
                var level = LogConsole.LogLevel.Warning;
                if (LogConsole.Logger != null)
                {
                    LogConsole.Log(message, level);
                }
                else
                {
                    LogConsole.ErrorList.Add(new LogConsole.Errors(message, level));
                }

                return "pack://application:,,,/images/other/404.png";
            }
        }
        #endregion Methoden
    }
}
