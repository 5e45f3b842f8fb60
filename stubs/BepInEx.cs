// Stand-in for BepInEx, as the plugin uses it.
using System;
using System.IO;
using BepInEx.Configuration;
using UnityEngine;

namespace BepInEx;

public class BepInPlugin : Attribute
{
    public readonly string GUID, Name;

    public BepInPlugin(string GUID, string Name, string Version)
    {
        this.GUID = GUID;
        this.Name = Name;
    }
}

public static class Paths
{
    // The game starts from its own folder.
    public static readonly string BepInExRootPath = Path.GetFullPath("BepInEx");
}

public class ManualLogSource
{
    public string SourceName;

    public void LogError(object data)
    {
        Log("Error", data);
    }

    public void LogWarning(object data)
    {
        Log("Warning", data);
    }

    public void LogDebug(object data)
    {
        Log("Debug", data);
    }

    /// <summary>
    /// Writes straight to the console, whereas BepInEx passes each message to its registered log
    /// listeners.
    /// </summary>
    private void Log(string level, object data)
    {
        Console.WriteLine("[{0}: {1}] {2}", level, SourceName, data);
    }
}

public class BaseUnityPlugin : MonoBehaviour
{
    protected readonly ManualLogSource Logger;
    protected readonly ConfigFile Config;

    protected BaseUnityPlugin()
    {
        var info = (BepInPlugin)Attribute.GetCustomAttribute(GetType(), typeof(BepInPlugin));
        Logger = new ManualLogSource { SourceName = info.Name };
        Config = new ConfigFile(Paths.BepInExRootPath + "/config/" + info.GUID + ".cfg");
    }
}
