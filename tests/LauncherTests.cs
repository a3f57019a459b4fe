using System;
using System.Diagnostics;
using System.IO;
using Xunit;

public class LauncherTests
{
    static readonly string Root = AppContext.BaseDirectory + "../../../../";
    readonly string data = Directory.CreateTempSubdirectory().FullName;

    // Starts the built launcher as a user does, with a local application data folder of its own,
    // and checks that the program it launches printed its line; returns the install folder.
    string Start()
    {
        var start = new ProcessStartInfo("mono", Root + "src/bin/Debug/net48/TgaLauncher.exe") { RedirectStandardOutput = true };
        start.Environment["XDG_DATA_HOME"] = data;
        var install = data + "/tangram/";
        Assert.Contains("started in " + install, Process.Start(start).StandardOutput.ReadToEnd());
        return install;
    }

    [Fact]
    public void FirstStartUnpacksThePayloadAndLaunchesIt()
    {
        var install = Start();
        var payload = Root + "stubs/payload/bin/Debug/net48/";
        foreach (var file in Directory.GetFiles(payload, "*", SearchOption.AllDirectories))
            Assert.True(File.Exists(install + Path.GetRelativePath(payload, file)));
    }

    [Fact]
    public void LaterStartOnlyLaunches()
    {
        var removed = Start() + "tangram.pdb";
        File.Delete(removed);
        Start();
        Assert.False(File.Exists(removed));
    }
}
