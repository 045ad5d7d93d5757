/*
 * Checks that CheckStartUpFiles creates the roaming, favicon, data and c:\temp folders. The
 * roaming folder is deleted first, so the call has to create it again.
 */
using RalneTec.model;
using System.IO;
using Xunit;

namespace RalneTec.Tests
{
    public class StartUpCheckerTests
    {
        public StartUpCheckerTests()
        {
            TemporaryAppData.Use();
        }

        [Fact]
        public void CheckStartUpFilesMakesTheFolders()
        {
            if (Directory.Exists(AppSettings.RoamingDirectory)) Directory.Delete(AppSettings.RoamingDirectory, true);

            StartUpChecker.CheckStartUpFiles();

            Assert.True(Directory.Exists(AppSettings.RoamingDirectory));
            Assert.True(Directory.Exists(AppSettings.FavIconPath));
            Assert.True(Directory.Exists(AppSettings.DataPath));
            // On Mono this folder is made inside the current folder, which TemporaryAppData set.
            Assert.True(Directory.Exists(@"c:\temp"));
        }
    }
}
