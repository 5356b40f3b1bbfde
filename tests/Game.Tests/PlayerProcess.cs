using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;

/// <summary>A player started as its own process, the way the README starts it, fed commands on stdin.</summary>
sealed class PlayerProcess : IDisposable
{
    readonly Process process;
    readonly StringBuilder output = new StringBuilder();
    int read;

    public PlayerProcess(string prefs, string room, string scores)
    {
        ProcessStartInfo info = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "player.dll"))
        {
            RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false,
        };
        info.Environment["UNITY_PREFS"] = prefs;
        info.Environment["GPG_ROOM"] = room;
        info.Environment["GPG_SCORES"] = scores;
        info.Environment["UNITY_SPEED"] = "4";
        process = Process.Start(info);
        process.OutputDataReceived += (s, e) => { if (e.Data != null) lock (output) output.AppendLine(e.Data); };
        process.ErrorDataReceived += (s, e) => { };
        process.BeginOutputReadLine();
        process.BeginErrorReadLine();
    }

    public void Send(params string[] commands)
    {
        foreach (string c in commands) process.StandardInput.WriteLine(c);
        process.StandardInput.Flush();
    }

    /// <summary>
    /// Lets frames run until the screen shows one of the lines, and returns what it showed since the last
    /// wait. The player shows changes after a command, so a short wait is typed while nothing shows.
    /// </summary>
    public string WaitFor(params string[] expected)
    {
        DateTime end = DateTime.Now.AddSeconds(60);
        while (true)
        {
            lock (output)
            {
                string shown = output.ToString(read, output.Length - read);
                foreach (string e in expected)
                {
                    int at = shown.IndexOf(e, StringComparison.Ordinal);
                    if (at < 0) continue;
                    read += at + e.Length;
                    return shown;
                }
                if (DateTime.Now > end || process.HasExited) Xunit.Assert.Fail("expected \"" + string.Join("\" or \"", expected) + "\" on the screen:\n" + shown);
            }
            Send("wait 0.25");
            Thread.Sleep(100);
        }
    }

    public void Dispose()
    {
        if (!process.HasExited) process.Kill();
        process.Dispose();
    }
}
