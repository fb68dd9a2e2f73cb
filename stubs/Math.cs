// Stand-in for the Unity engine (not Unity's code): the vector, rotation and number helpers that
// the game's scripts call.
using System;
using System.Globalization;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

        public float magnitude
        {
            get { return (float)Math.Sqrt(x * x + y * y + z * z); }
        }

        public static float Distance(Vector3 a, Vector3 b)
        {
            return (a - b).magnitude;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
        }
    }

    /// <summary>
    /// A rotation held as its Euler angles, in degrees.
    /// </summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion Euler(float x, float y, float z)
        {
            Quaternion q = new Quaternion();
            // Angles stay as given here; Unity reads eulerAngles back within 0 to 360, so -90
            // becomes 270 there.
            q.eulerAngles = new Vector3(x, y, z);
            return q;
        }

        public override string ToString()
        {
            return eulerAngles.ToString();
        }
    }

    public struct Color
    {
        public float r, g, b;

        public Color(float r, float g, float b)
        {
            this.r = r;
            this.g = g;
            this.b = b;
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "RGB({0:F2}, {1:F2}, {2:F2})", r, g, b);
        }
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
        public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
        public static int RoundToInt(float f) { return (int)Math.Round(f); }
        public static int Max(int a, int b) { return Math.Max(a, b); }
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        /// <summary>
        /// min to max, max excluded.
        /// </summary>
        public static int Range(int min, int max)
        {
            return max <= min ? min : random.Next(min, max);
        }

        public static float Range(float min, float max)
        {
            // Never returns max, unlike Unity's float Range, which includes it.
            return min + (float)random.NextDouble() * (max - min);
        }
    }
}
