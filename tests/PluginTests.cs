/*
 * Each test runs the plugin end to end through Start, which rebuilds a BepInEx folder in the
 * working directory, writes the config and empty sound files, captures the console, runs Awake and
 * kills one sosig twice. Assertions read only that captured text.
 */
using System;
using System.IO;
using FistVR;
using Sellelia;
using UnityEngine;
using Xunit;

// One class: the plugin fixes its paths once per process, and the console is shared.
public class PluginTests
{
    private const string Sounds = "BepInEx/Sideloader/SosigKillNotificationSound";
    private const string Name = ": SosigKillNotificationSound Script] ";

    private static string Start(string config, string folder, params string[] files)
    {
        // Creating the folder first keeps the recursive delete from throwing on a first run, when
        // no folder exists yet.
        Directory.CreateDirectory("BepInEx");
        Directory.Delete("BepInEx", true);
        Directory.CreateDirectory("BepInEx/config");
        File.WriteAllText("BepInEx/config/h3vr.sellelia.SosigKillNotificationSound.cfg", config);
        Directory.CreateDirectory(folder);
        foreach (string file in files)
        {
            File.WriteAllText(Path.Combine(folder, file), "");
        }
        var output = new StringWriter();
        Console.SetOut(output);
        new SosigKillNotificationSound().Awake();
        var sosig = new Sosig();
        sosig.transform.position = new Vector3(0, 0, 5);
        sosig.SosigDies(0, 0);
        sosig.SosigDies(0, 0);
        return output.ToString();
    }

    [Fact]
    public void AwakeLoadsEachSoundFile()
    {
        string output = Start("", Sounds, "a.wav", "b.ogg");
        Assert.Contains("Added a.wav", output);
        Assert.Contains("Added b.ogg", output);
    }

    [Fact]
    public void KillPlaysOneSoundTowardTheSosig()
    {
        // The player head stays at its zero default, so (0, 0, 0.1) lies 0.1 from it toward the
        // sosig at (0, 0, 5); Single also shows that the second kill plays nothing.
        Assert.Single(Start("", Sounds, "a.wav").Split('\n'), l => l == "Playing a.wav at (0, 0, 0.1), volume 0.4");
    }

    [Fact]
    public void ConfigFileSetsTheVolume()
    {
        Assert.Contains("volume 0.7", Start("[Sosig Kill Notification Sound]\nDeath Sound Volume = 0.7", Sounds, "a.wav"));
    }

    [Fact]
    public void AwakeReportsMissingOrEmptyFolders()
    {
        // Each call creates one folder level less than the next: first no Sideloader folder, then
        // no plugin folder, then a plugin folder with no files.
        Assert.Contains("[Error" + Name + "Sideloader folder", Start("", "BepInEx"));
        Assert.Contains("[Error" + Name + "Sideloader/SosigKillNotificationSound folder", Start("", "BepInEx/Sideloader"));
        Assert.Contains("[Warning" + Name + "No Audio files found!", Start("", Sounds));
    }
}
