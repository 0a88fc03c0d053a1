using System;
using System.IO;
using Host;

namespace MatchThree.Tests
{
    /// <summary>A fresh data folder per test; boots go through the host's own boot code, input through its input lines.</summary>
    public static class TestData
    {
        public static string NewFolder()
        {
            var path = Path.Combine(Path.GetTempPath(), "matchthree-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path;
        }

        public static GameHost Boot(string game, string folder, StringWriter log = null)
        {
            return GameHost.Boot(game, folder, log ?? new StringWriter());
        }

        /// <summary>Input lines, one after another, as the host reads them.</summary>
        public static void Run(GameHost host, params string[] lines)
        {
            foreach (var line in lines) host.Execute(line);
        }
    }
}
