using System;
using System.Collections.Generic;

// Does the game's part: creates the script, hands it mapSize and the player count, runs Main()
// and prints what the map builder stand-in recorded.
public static class Program {
    public static void Main(string[] args) {
        string mapSize = args.Length > 0 ? args[0] : "Standard";
        int players = args.Length > 1 ? int.Parse(args[1]) : 1;

        RMScript script = new RMScript();
        script.Setup(players, new Dictionary<string, string> { { "mapSize", mapSize } });
        script.Main();
        foreach (string line in script.Recorded) {
            Console.WriteLine(line);
        }
    }
}
