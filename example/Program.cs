// The example host: starts the game on the stand-in engine and reads the player's input as lines.
using System;
using System.IO;

public static class Program
{
    // Optional arguments: the platform (a RuntimePlatform name) and the build's platform (a platformCfg.PF_ID name).
    public static void Main(string[] args)
    {
        if (args.Length > 0) UnityEngine.Application.platform = (UnityEngine.RuntimePlatform)Enum.Parse(typeof(UnityEngine.RuntimePlatform), args[0]);
        if (args.Length > 1) platformSys.Ins.pf_id = (platformCfg.PF_ID)Enum.Parse(typeof(platformCfg.PF_ID), args[1]);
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
