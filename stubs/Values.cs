// Stand-in for Unity's UnityEngine, not Unity itself: the plain values that src/ calls, written from
// those callers.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static Vector2 zero { get { return new Vector2(0, 0); } }

        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }

        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }

        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

        // Angles in degrees, turned about z, then x, then y.
        public static Quaternion Euler(float x, float y, float z)
        {
            return About(new Vector3(0, 1, 0), y) * About(new Vector3(1, 0, 0), x) * About(new Vector3(0, 0, 1), z);
        }

        static Quaternion About(Vector3 axis, float degrees)
        {
            double half = degrees * Math.PI / 360;
            Vector3 v = axis * (float)Math.Sin(half);
            return new Quaternion(v.x, v.y, v.z, (float)Math.Cos(half));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                                  a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                                  a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                                  a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        // Turns the vector by the rotation.
        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Vector3 u = new Vector3(q.x, q.y, q.z);
            Vector3 t = Cross(u, v) * 2;
            return v + t * q.w + Cross(u, t);
        }

        static Vector3 Cross(Vector3 a, Vector3 b)
        {
            return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color red { get { return new Color(1, 0, 0); } }
        public static Color white { get { return new Color(1, 1, 1); } }

        public static Color Lerp(Color from, Color to, float t)
        {
            t = Math.Max(0, Math.Min(1, t));
            return new Color(from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t,
                             from.b + (to.b - from.b) * t, from.a + (to.a - from.a) * t);
        }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

        public bool Contains(Vector2 point)
        {
            return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
        }

        public bool Overlaps(Rect other)
        {
            return other.x < x + width && x < other.x + other.width && other.y < y + height && y < other.y + other.height;
        }
    }

    public static class Mathf
    {
        public static float Sin(float f) { return (float)Math.Sin(f); }

        public static int RoundToInt(float f) { return (int)Math.Round(f); }
    }

    public static class Random
    {
        static readonly System.Random draw = new System.Random();

        /// <summary>
        /// NextDouble stays below one, so this float Range never returns max; Unity's float Range
        /// can return max itself.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)draw.NextDouble() * (max - min); }

        // The max is left out.
        public static int Range(int min, int max) { return min < max ? draw.Next(min, max) : min; }
    }

    public struct Ray
    {
        /// <summary>
        /// direction keeps whatever value is stored here, whereas Unity's Ray normalizes the
        /// direction it is given.
        /// </summary>
        public Vector3 origin, direction;
    }

    public struct RaycastHit
    {
        public Transform transform;
    }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public enum TouchPhase { Began, Ended }

    public enum KeyCode { Space, E, Escape }

    public enum ScaleMode { StretchToFill }
}
