using System;
using System.IO;
using System.Linq;

namespace Host
{
    /// <summary>
    /// The start: takes the game's name (and an optional --data folder), boots its kernel scene,
    /// then reads input lines from stdin until their end.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            string game = null;
            string data = "data";
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--data" && i + 1 < args.Length) data = args[++i];
                else game = args[i];
            }
            if (game == null || !GameHost.Games.Contains(game))
            {
                Console.Error.WriteLine("usage: Host GAME [--data FOLDER]   GAME: " + string.Join(", ", GameHost.Games));
                return 2;
            }
            var host = GameHost.Boot(game, Path.GetFullPath(data), Console.Out);
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                host.Execute(line);
            }
            return 0;
        }
    }
}
