using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as a player does (the host, example/), types the commands and returns all it printed.
/// Each run gets its own save folder, so a test may start the game again on the same saves.
/// </summary>
public class Host
{
    public readonly string DataPath = Path.Combine(Path.GetTempPath(), "tank-tests", Guid.NewGuid().ToString("N"));
    /// <summary>The device's locale (LC_ALL), when not the machine's.</summary>
    public string Locale;

    /// <summary>Starts the game on this host's saves; the caller types the commands and reads what it prints.</summary>
    public Process Start()
    {
        var dir = AppContext.BaseDirectory;
        var info = new ProcessStartInfo("dotnet", "\"" + Path.Combine(dir, "Example.dll") + "\"")
        {
            RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true,
            UseShellExecute = false, WorkingDirectory = dir,
        };
        info.Environment["GAME_DATA_PATH"] = DataPath;
        if (Locale != null) info.Environment["LC_ALL"] = Locale;
        return Process.Start(info);
    }

    public string Play(params string[] commands)
    {
        using (var p = Start())
        {
            var err = p.StandardError.ReadToEndAsync();
            var output = p.StandardOutput.ReadToEndAsync();
            // The same rolls every run (after the launch-state net lines, which come first).
            int launch = commands.TakeWhile(c => c.StartsWith("net ")).Count();
            foreach (var c in commands.Take(launch).Append("call Random.InitState 7").Concat(commands.Skip(launch))) p.StandardInput.WriteLine(c);
            p.StandardInput.Close();
            Assert.True(p.WaitForExit(120000), "the game did not end");
            return output.Result + err.Result;
        }
    }

    /// <summary>The lines of the output that start with the word.</summary>
    public static string[] Lines(string output, string word) =>
        output.Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l.StartsWith(word)).ToArray();
}
