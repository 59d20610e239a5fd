// Stand-in for the Unity engine: its values and small types.
using System;
using System.Collections.Generic;
using N = System.Numerics;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 forward => new Vector3(0, 0, 1);
        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static bool operator ==(Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            var distance = (target - current).magnitude;
            return distance <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / distance);
        }
    }

    public struct Quaternion
    {
        N.Quaternion q;
        public static Quaternion identity => new Quaternion { q = N.Quaternion.Identity };
        public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => new Quaternion { q = N.Quaternion.Slerp(a.q, b.q, Math.Clamp(t, 0, 1)) };

        // Unity turns about z, then x, then y: the order of CreateFromYawPitchRoll.
        public static Quaternion Euler(float x, float y, float z) =>
            new Quaternion { q = N.Quaternion.CreateFromYawPitchRoll(y / Mathf.Rad2Deg, x / Mathf.Rad2Deg, z / Mathf.Rad2Deg) };

        public Vector3 eulerAngles
        {
            get
            {
                Vector3 f = this * Vector3.forward, r = this * new Vector3(1, 0, 0), u = this * new Vector3(0, 1, 0);
                return new Vector3(Degrees(MathF.Asin(Math.Clamp(-f.y, -1, 1))), Degrees(MathF.Atan2(f.x, f.z)), Degrees(MathF.Atan2(r.y, u.y)));
            }
        }

        static float Degrees(float radians) => (radians * Mathf.Rad2Deg + 360) % 360;

        public static Vector3 operator *(Quaternion rotation, Vector3 v)
        {
            var w = N.Vector3.Transform(new N.Vector3(v.x, v.y, v.z), rotation.q);
            return new Vector3(w.X, w.Y, w.Z);
        }
    }

    public static class Mathf
    {
        public const float Rad2Deg = 57.29578f;
        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
        public static float LerpAngle(float a, float b, float t) => Lerp(a, a + ((b - a) % 360 + 540) % 360 - 180, t);
    }

    public static class Time
    {
        public static float deltaTime, time;
        public static int frameCount;
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in this dictionary for the run, unlike Unity, which saves them to disk.
        /// </summary>
        static Dictionary<string, object> saved = new();
        public static int GetInt(string key) => saved.GetValueOrDefault(key) as int? ?? 0;
        public static void SetInt(string key, int value) => saved[key] = value;
        public static string GetString(string key) => saved.GetValueOrDefault(key) as string ?? "";
        public static void SetString(string key, string value) => saved[key] = value;
    }

    public static class Random
    {
        static System.Random random = new();
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    /// <summary>
    /// Here it waits on the simulated Time.time, like WaitForSeconds, unlike Unity, which counts
    /// real clock time.
    /// </summary>
    public class WaitForSecondsRealtime : WaitForSeconds { public WaitForSecondsRealtime(float seconds) : base(seconds) { } }
    /// <summary>
    /// The clip name is ignored and isPlaying stays true once set; in Unity, isPlaying is read-only
    /// and turns false when the clip ends.
    /// </summary>
    public class Animation : Behaviour { public bool isPlaying; public void Play(string clip) => isPlaying = true; }
    /// <summary>
    /// isPlaying stays true here once Play is called, while Unity's turns false when playback ends.
    /// </summary>
    public class AudioSource : Behaviour { public bool isPlaying; public void Play() => isPlaying = true; }
    public class AnimationClip : Object { public float length; }
    public class SerializeField : Attribute { }
}

namespace UnityEngine.UI { public class Text : MonoBehaviour { } }

namespace UnityEngine.SceneManagement { }
