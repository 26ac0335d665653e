// Stand-in for Unity's engine: values, assets and static helpers, written from the calls in src/Assets.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white => new Color(1, 1, 1, 1);
        public static Color black => new Color(0, 0, 0, 1);

        /// <summary>
        /// Unity prints each channel with three decimals, as RGBA(1.000, 1.000, 1.000, 1.000). This
        /// prints plain floats, as RGBA(1, 1, 1, 1), which is the form the tests compare.
        /// </summary>
        public override string ToString() => $"RGBA({r}, {g}, {b}, {a})";
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public override string ToString() => $"({x}, {y})";
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public override string ToString() => $"({x}, {y}, {z})";
    }

    public static class Mathf
    {
        public static float Round(float f) => (float)Math.Round(f);
        public static float Pow(float f, float p) => (float)Math.Pow(f, p);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        // The upper bound is left out
        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);

        public static Vector3 insideUnitSphere
        {
            get
            {
                while (true)
                {
                    var point = new Vector3(Next(), Next(), Next());
                    if (point.x * point.x + point.y * point.y + point.z * point.z <= 1)
                    {
                        return point;
                    }
                }
            }
        }

        static float Next() => (float)(random.NextDouble() * 2 - 1);
    }

    public static class Time
    {
        public static float time => (float)FrameLoop.Now;
        /// <summary>
        /// Fixed at 0.01 s a frame, where Unity measures each frame's real duration.
        /// </summary>
        public static float deltaTime => 1f / FrameLoop.FramesPerSecond;
    }

    public enum KeyCode
    {
        Y,
        N
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => FrameLoop.keysDown.Contains(key);
    }

    public enum CursorLockMode
    {
        None,
        Locked
    }

    public static class Cursor
    {
        public static CursorLockMode lockState;
        public static bool visible = true;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key) => ints.TryGetValue(key, out var value) ? value : 0;
        public static void SetInt(string key, int value) => ints[key] = value;
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Sprite : Object
    {
    }

    public class Texture : Object
    {
    }

    public class Material : Object
    {
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

        public void SetTextureOffset(string name, Vector2 value) => offsets[name] = value;
        public Vector2 GetTextureOffset(string name) => offsets.TryGetValue(name, out var value) ? value : default;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }

        /// <summary>
        /// isPlaying stays true until Stop, whereas Unity's turns false by itself when a clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }
}
