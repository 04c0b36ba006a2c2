/*
 * Runs StartTMs.dll as its own process on a temporary configuration of two modules, 100 and 3000
 * milliseconds long. It checks that the program exits soon after the short module ends, and that
 * it prints one line for each module.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

public class ProgramTests
{
    [Fact]
    public void ModuleThatEndsStopsTheMeasurementAndTheOthers()
    {
        string configuration = Path.GetTempFileName();
        File.WriteAllLines(configuration, ["100", "3000"]);
        using Process process = Process.Start(new ProcessStartInfo("dotnet",
            [Path.Combine(AppContext.BaseDirectory, "StartTMs.dll"), configuration]) { RedirectStandardOutput = true });
        // 2500 ms is less than the 3000 ms module's run time, so the process only ends in time if
        // that module is stopped early rather than run to its end.
        bool ended = process.WaitForExit(2500);
        process.Kill();
        Assert.True(ended);
        string newLine = Environment.NewLine;
        Assert.Equal("The test module was executed completely." + newLine + "The test module was stopped by measurement stop. " + newLine,
            process.StandardOutput.ReadToEnd());
    }
}
