// Stands for the Unity player: `Player <MonoBehaviour class>` makes a scene of one GameObject with that script,
// runs frames (60 a second), and takes typed commands on standard input, one a line:
// tree | click <path> | type <path> <text> | press <path> [<x> <y> [<frames>]] | slide <path> <value> |
// drag <path> <onto path> | pinch <from> <to> [<frames>] | wait <frames> | quit. At the end of the input it runs
// 300 more frames and exits. The scene and the commands are UnityEngine.PlayerHost (in the engine stand-in).
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

static class Program
{
    static int Main(string[] args)
    {
        if (args.Length < 1) { Console.Error.WriteLine("usage: Player <MonoBehaviour class>"); return 2; }
        PlayerLoop.InstallSyncContext();
        PlayerLoop.PersistPlayerPrefs = true;
        var host = new PlayerHost { Realtime = true };
        try { host.Start(args[0]); }
        catch (ArgumentException e) { Console.Error.WriteLine(e.Message); return 2; }

        var lines = new BlockingCollection<string>();
        new Thread(() =>
        {
            string l;
            while ((l = Console.In.ReadLine()) != null) lines.Add(l);
            lines.CompleteAdding();
        }) { IsBackground = true }.Start();

        int framesAfterEnd = -1;
        var clock = Stopwatch.StartNew();
        while (!PlayerLoop.QuitRequested)
        {
            while (!PlayerLoop.QuitRequested && lines.TryTake(out var command))
            {
                var output = host.Execute(command);
                if (output.Length > 0) Console.WriteLine(output);
                Console.Out.Flush();
            }
            if (PlayerLoop.QuitRequested) break;
            if (framesAfterEnd < 0 && lines.IsCompleted) framesAfterEnd = 300;
            if (framesAfterEnd == 0) { Application.Quit(); return 0; }
            if (framesAfterEnd > 0) framesAfterEnd--;

            long start = clock.ElapsedMilliseconds;
            PlayerLoop.RunFrame();
            int rest = (int)(PlayerLoop.DefaultDeltaTime * 1000) - (int)(clock.ElapsedMilliseconds - start);
            if (rest > 0) Thread.Sleep(rest);
        }
        return PlayerLoop.ExitCode;
    }
}
