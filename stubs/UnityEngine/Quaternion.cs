// A plain stand-in for the Unity engine, which can't run here.
using System;

namespace UnityEngine
{
    /// <summary>A rotation; Euler angles in degrees turn about z, then x, then y.</summary>
    public struct Quaternion
    {
        public float x, y, z, w;

        public static Quaternion Euler(float x, float y, float z)
        {
            float half = MathF.PI / 360;
            float sx = MathF.Sin(x * half), cx = MathF.Cos(x * half);
            float sy = MathF.Sin(y * half), cy = MathF.Cos(y * half);
            float sz = MathF.Sin(z * half), cz = MathF.Cos(z * half);
            return new Quaternion
            {
                x = sx * cy * cz + cx * sy * sz,
                y = cx * sy * cz - sx * cy * sz,
                z = cx * cy * sz - sx * sy * cz,
                w = cx * cy * cz + sx * sy * sz,
            };
        }

        public static Quaternion Euler(Vector3 euler) => Euler(euler.x, euler.y, euler.z);

        public Vector3 eulerAngles => new(
            degrees(MathF.Asin(Math.Clamp(2 * (w * x - y * z), -1f, 1f))),
            degrees(MathF.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y))),
            degrees(MathF.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z))));

        static float degrees(float radians)
        {
            float d = radians * 180 / MathF.PI;
            return d < 0 ? d + 360 : d;
        }
    }
}
