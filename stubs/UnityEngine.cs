// Stand-in for Unity, as the plugin and its start use it.
using System;
using System.Collections;
using System.IO;

namespace UnityEngine;

public class Object
{
    public string name;

    public static void Destroy(Object obj)
    {
    }
}

public class AudioClip : Object
{
}

public class Transform
{
    public Vector3 position;
}

public class MonoBehaviour : Object
{
    public Transform transform = new Transform();

    /// <summary>
    /// Runs the whole routine at once, unlike Unity, which resumes it across frames.
    /// </summary>
    public void StartCoroutine(IEnumerator routine)
    {
        while (routine.MoveNext())
        {
        }
    }
}

public struct Vector2
{
    public static readonly Vector2 one = new Vector2(1, 1);
    public float x, y;

    public Vector2(float x, float y)
    {
        this.x = x;
        this.y = y;
    }
}

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public Vector3 normalized
    {
        // A zero vector gives NaN components here, whereas Unity returns a zero vector.
        get { return this * (1 / (float)Math.Sqrt(x * x + y * y + z * z)); }
    }

    public static Vector3 operator +(Vector3 a, Vector3 b)
    {
        return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    public static Vector3 operator -(Vector3 a, Vector3 b)
    {
        return a + b * -1;
    }

    public static Vector3 operator *(Vector3 a, float d)
    {
        return new Vector3(a.x * d, a.y * d, a.z * d);
    }
}

public class WWW : IDisposable
{
    public float progress;

    public WWW(string url)
    {
        File.ReadAllBytes(url.Substring(8));
        progress = 1;
    }

    public AudioClip GetAudioClip()
    {
        return new AudioClip();
    }

    public void Dispose()
    {
    }
}
