using System.IO;

namespace RalneTec.model
{
    /// <summary>
    /// Static Class, die die ersten aufgaben zu Initialisierung des Programms macht
    /// </summary>
    public static class StartUpChecker
    {
        /// <summary>
        /// Legt die benötigten Ordner an, falls sie fehlen
        /// </summary>
        public static void CheckStartUpFiles()
        {
            // Creates the three application folders, and the c:\temp folder that Reader and Writer
            // use for their temporary files, when they are absent.
            string roamingDir = AppSettings.RoamingDirectory;
            string favIconDir = AppSettings.FavIconPath;
            string dataPath = AppSettings.DataPath;
            string tempDir = @"c:\temp";

            // CreateDirectory also builds missing parent folders and does nothing for existing
            // ones, so the Exists checks only skip the call.
            if (!Directory.Exists(roamingDir))
                Directory.CreateDirectory(roamingDir);

            if (!Directory.Exists(favIconDir))
                Directory.CreateDirectory(favIconDir);

            if (!Directory.Exists(dataPath))
                Directory.CreateDirectory(dataPath);

            if (!Directory.Exists(tempDir))
                Directory.CreateDirectory(tempDir);
        }
    }
}
