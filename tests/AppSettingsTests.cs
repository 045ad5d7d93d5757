/*
 * Checks four things about the single shared AppSettings.Settings instance: values come back from
 * its save file, defaults load when that file is missing, ManagedAppFontSize is derived from other
 * values, and there are separate size and position sets for each IsMultiMonitor value. The tests
 * change that instance in place, so they rely on tests running one after another and on the
 * temporary application-data folder.
 */
using RalneTec.ItemSources;
using RalneTec.model;
using System.IO;
using Xunit;

namespace RalneTec.Tests
{
    public class AppSettingsTests
    {
        public AppSettingsTests()
        {
            // Use has an empty body, but calling it runs TemporaryAppData's static constructor.
            // That points the application-data folder at a temporary folder before AppSettings
            // first works out its paths.
            TemporaryAppData.Use();
        }

        [Fact]
        public void SavedSettingsComeBackAtTheNextStart()
        {
            // This creates the roaming folder where the settings file is saved.
            StartUpChecker.CheckStartUpFiles();
            AppSettings s = AppSettings.Settings;
            s.AppWidth = 800;
            s.AppHeight = 600;
            s.AppLeft = 40;
            s.AppTop = 30;
            s.FontSize = 16;
            s.FontFamily = FontArt.CourierNew;
            s.IsStartetWithWindows = true;
            s.ExecuteAutostartWithAppStart = true;
            s.ManagedAppWidth = 6;
            s.ManagedAppHeight = 2;
            s.ManagedAppImageSize = 7;
            s.ManagedAppOffset = 6;
            s.SaveConfigToDisk();

            // These values are changed after the save, so the asserts below pass only if
            // LoadExistingConfig really reads the saved values back from disk.
            s.AppWidth = 1;
            s.FontSize = 9;
            s.FontFamily = FontArt.Calibri;
            s.IsStartetWithWindows = false;
            s.ExecuteAutostartWithAppStart = false;
            s.ManagedAppWidth = 1;
            s.ManagedAppOffset = 1;
            // LoadExistingConfig fills the instance it is given, and Assert.Same confirms that
            // Settings still refers to that same object.
            AppSettings.LoadExistingConfig(s);

            Assert.Same(s, AppSettings.Settings);
            Assert.Equal(800, s.AppWidth);
            Assert.Equal(600, s.AppHeight);
            Assert.Equal(40, s.AppLeft);
            Assert.Equal(30, s.AppTop);
            Assert.Equal(16, s.FontSize);
            Assert.Equal(FontArt.CourierNew, s.FontFamily);
            Assert.True(s.IsStartetWithWindows);
            Assert.True(s.ExecuteAutostartWithAppStart);
            Assert.Equal(6, s.ManagedAppWidth);
            Assert.Equal(2, s.ManagedAppHeight);
            Assert.Equal(7, s.ManagedAppImageSize);
            Assert.Equal(6, s.ManagedAppOffset);
            // Worked out as offset 6 plus font size 16 minus 4, which gives 18.
            Assert.Equal(18, s.ManagedAppFontSize);
        }

        [Fact]
        public void WithoutASettingsFileTheDefaultsAreLoaded()
        {
            StartUpChecker.CheckStartUpFiles();
            // Deleting settings.nsave makes LoadConfigFromDisk take its no-file path, and the
            // values set just below show that the defaults overwrite them.
            File.Delete(AppSettings.RoamingDirectory + @"\settings.nsave");
            AppSettings.Settings.AppWidth = 1;
            AppSettings.Settings.FontSize = 20;

            AppSettings.LoadConfigFromDisk();

            AppSettings s = AppSettings.Settings;
            Assert.Equal(650, s.AppWidth);
            Assert.Equal(450, s.AppHeight);
            Assert.Equal(12, s.FontSize);
            Assert.Equal(FontArt.Calibri, s.FontFamily);
            Assert.False(s.IsStartetWithWindows);
            Assert.Equal(4, s.ManagedAppWidth);
            // With the default font size of 12 and the rule of offset plus font size minus 4, this
            // 12 means the offset defaults to 4.
            Assert.Equal(12, s.ManagedAppFontSize);
        }

        [Fact]
        public void ManagedAppFontSizeIsOffsetPlusFontSizeLessFour()
        {
            AppSettings.Settings.ManagedAppOffset = 6;
            AppSettings.Settings.FontSize = 14;

            // Worked out as 6 plus 14 minus 4, which gives 16.
            Assert.Equal(16, AppSettings.Settings.ManagedAppFontSize);
        }

        [Fact]
        public void IsMultiMonitorSwitchesTheSizeAndPositionSet()
        {
            AppSettings s = AppSettings.Settings;
            // Values written while IsMultiMonitor is false go into one set and values written
            // while it is true go into another, so switching back to false restores 700, 500, 10
            // and 20.
            s.IsMultiMonitor = false;
            s.AppWidth = 700; s.AppHeight = 500; s.AppLeft = 10; s.AppTop = 20;
            s.IsMultiMonitor = true;
            s.AppWidth = 1900; s.AppHeight = 1000; s.AppLeft = 1920; s.AppTop = 5;

            Assert.Equal(new[] { 1900, 1000, 1920, 5 }, new[] { s.AppWidth, s.AppHeight, s.AppLeft, s.AppTop });
            s.IsMultiMonitor = false;
            Assert.Equal(new[] { 700, 500, 10, 20 }, new[] { s.AppWidth, s.AppHeight, s.AppLeft, s.AppTop });
        }
    }
}
