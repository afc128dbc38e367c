// The example host: starts the game on the stand-in engine and reads the player's input as lines.
using System;
using System.IO;

public static class Program
{
    public static void Main()
    {
        Scene.start(Path.Combine(Path.GetTempPath(), "game-host"));
        Console.WriteLine("ready (a path part #N is the Nth child): click PATH, type PATH TEXT, send PATH METHOD [ARG], show PATH, frames N, quit");
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            try { Console.Write(Scene.command(line)); }
            catch (Exception e) { Console.WriteLine("ERROR: " + e); }
        }
        UnityEngine.PlayerLoop.Quit();
    }
}
