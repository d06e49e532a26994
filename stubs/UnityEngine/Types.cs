// Stand-in for the Unity engine, not Unity's code: values, time, settings, assets and sound (a played sound is a console line).
using System;
using System.Collections.Generic;

namespace UnityEngine;

public struct Vector2
{
    public float x, y;

    public Vector2(float x, float y) { this.x = x; this.y = y; }

    public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
    public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
    public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y);
}

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + -b;
    public static Vector3 operator -(Vector3 a) => a * -1;
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
}

/// <summary>2D only: a rotation about z, kept as its angle in degrees.</summary>
public struct Quaternion
{
    internal float z;

    public static Quaternion identity => default;
    public Vector3 eulerAngles => new Vector3(0, 0, (z % 360 + 360) % 360);
    public static Quaternion Euler(float x, float y, float z) => new Quaternion { z = z };
    public static Quaternion operator *(Quaternion a, Quaternion b) => Euler(0, 0, a.z + b.z);

    public static Vector3 operator *(Quaternion q, Vector3 v)
    {
        float c = MathF.Cos(q.z * MathF.PI / 180), s = MathF.Sin(q.z * MathF.PI / 180);
        return new Vector3(v.x * c - v.y * s, v.x * s + v.y * c, v.z);
    }
}

public record struct Color(float r, float g, float b, float a);

public static class Mathf
{
    public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp(t, 0, 1);
    public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
    public static float Abs(float f) => Math.Abs(f);
    /// <summary>
    /// For negative t this leaves 0..length, since % keeps the sign: t = -0.5, length 1 gives -0.5,
    /// where Unity gives 0.5.
    /// </summary>
    public static float PingPong(float t, float length) => length - Math.Abs(t % (2 * length) - length);
}

public static class Time
{
    public static float deltaTime, time, timeScale = 1;
    public static int frameCount;
}

public enum ForceMode2D { Impulse }

public struct LayerMask
{
    int value;

    public static implicit operator int(LayerMask mask) => mask.value;
    public static implicit operator LayerMask(int value) => new LayerMask { value = value };
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
    public static void LogError(object message) => Console.WriteLine("error: " + message);
}

public static class PlayerPrefs
{
    /// <summary>
    /// Kept in memory only and emptied by Engine.Clear; Unity's PlayerPrefs persist between runs.
    /// </summary>
    internal static Dictionary<string, int> ints = new();

    public static int GetInt(string key, int defaultValue = 0) => ints.GetValueOrDefault(key, defaultValue);
    public static void SetInt(string key, int value) => ints[key] = value;
}

/// <summary>The asset database: the host adds the prefabs, the scripts load them (null when absent).</summary>
public static class Resources
{
    internal static Dictionary<string, GameObject> assets = new();

    public static Object Load(string path) => assets.GetValueOrDefault(path);

    public static void Add(string path, GameObject prefab)
    {
        assets[path] = prefab;
        Engine.Remove(prefab);
    }
}

public static class AudioListener
{
    public static float volume = 1;
}

public class AudioClip : Object { }

public class AudioSource : Component
{
    public AudioClip clip;
    /// <summary>
    /// isPlaying stays true until Stop; in Unity it turns false when a clip that does not loop
    /// ends.
    /// </summary>
    public bool loop, isPlaying;

    public void Stop() => isPlaying = false;
    public void PlayOneShot(AudioClip clip) => Console.WriteLine("play " + clip.name);

    public void Play()
    {
        isPlaying = true;
        PlayOneShot(clip);
    }
}

public class ParticleSystem : Component { }
