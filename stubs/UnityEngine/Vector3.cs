// A plain stand-in for the Unity engine, which can't run here.
using System;

namespace UnityEngine
{
    /// <summary>A point or direction in space.</summary>
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 forward => new(0, 0, 1);
        public static Vector3 left => new(-1, 0, 0);

        /// <summary>
        /// Unity's Vector3 also has an == that compares within a small tolerance, but this stub
        /// defines no == or != at all.
        /// </summary>
        public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);

        public static float Distance(Vector3 a, Vector3 b)
        {
            var d = a - b;
            return MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);

        public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
    }
}
