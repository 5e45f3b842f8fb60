// Stand-in for BepInEx's settings, as the plugin uses them.
using System.Globalization;
using System.IO;

namespace BepInEx.Configuration;

public class ConfigEntry<T>
{
    public T Value;
}

public class ConfigFile
{
    private readonly string _path;

    public ConfigFile(string path)
    {
        _path = path;
    }

    /// <summary>
    /// Only reads the file; BepInEx also writes the entry with its default back to the file when it
    /// is missing.
    /// </summary>
    public ConfigEntry<float> Bind(string section, string key, float defaultValue)
    {
        var entry = new ConfigEntry<float> { Value = defaultValue };
        string current = null;
        foreach (string line in File.Exists(_path) ? File.ReadAllLines(_path) : new string[0])
        {
            string[] pair = line.Split('=');
            if (line.StartsWith("["))
            {
                current = line.Trim('[', ']');
            }
            else if (current == section && pair[0].Trim() == key)
            {
                entry.Value = float.Parse(pair[1], CultureInfo.InvariantCulture);
            }
        }
        return entry;
    }
}
