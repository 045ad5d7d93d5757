using System;
using System.IO;
using Xunit;

// AppSettings.Settings is one shared instance, so the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RalneTec.Tests
{
    /// <summary>
    /// Points the application-data folder (Mono takes it from XDG_CONFIG_HOME) at a new temporary
    /// folder before AppSettings first works out its paths, so that no test writes into the home
    /// folder. It is also the current folder, where Mono makes the code's c:\temp folder. Every
    /// test class calls Use in its constructor.
    /// </summary>
    internal static class TemporaryAppData
    {
        static TemporaryAppData()
        {
            string folder = Path.Combine(Path.GetTempPath(), "RalneTec.Tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", folder);
            Environment.CurrentDirectory = folder;
        }

        public static void Use()
        {
        }
    }
}
