// Stand-in for the Unity engine: vectors, rotations and numbers in Unity's conventions (degrees,
// q1 * q2 turns by q2 first), the rotations handed on to System.Numerics.
using Num = System.Numerics;

namespace UnityEngine
{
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

        public static Vector3 zero => new Vector3(0f, 0f, 0f);
        public static Vector3 up => new Vector3(0f, 1f, 0f);
        public static Vector3 left => new Vector3(-1f, 0f, 0f);

        internal Num.Vector3 numerics => new Num.Vector3(x, y, z);

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }

        public override string ToString()
        {
            return $"({x:F2}, {y:F2}, {z:F2})";
        }
    }

    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        Quaternion(Num.Quaternion q)
        {
            x = q.X;
            y = q.Y;
            z = q.Z;
            w = q.W;
        }

        internal static Quaternion identity => new Quaternion(Num.Quaternion.Identity);

        Num.Quaternion numerics => new Num.Quaternion(x, y, z, w);

        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            return new Quaternion(Num.Quaternion.CreateFromAxisAngle(Num.Vector3.Normalize(axis.numerics), angle * Mathf.Deg2Rad));
        }

        // z degrees about z first, then x about x, then y about y.
        internal static Quaternion Euler(float x, float y, float z)
        {
            return new Quaternion(Num.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad));
        }

        public static Quaternion operator *(Quaternion lhs, Quaternion rhs)
        {
            return new Quaternion(lhs.numerics * rhs.numerics);
        }

        public static Vector3 operator *(Quaternion rotation, Vector3 point)
        {
            Num.Vector3 turned = Num.Vector3.Transform(point.numerics, rotation.numerics);
            return new Vector3(turned.X, turned.Y, turned.Z);
        }

        public override string ToString()
        {
            return $"({x:F2}, {y:F2}, {z:F2}, {w:F2})";
        }
    }

    public static class Mathf
    {
        internal const float Deg2Rad = System.MathF.PI / 180f;

        public static float Clamp(float value, float min, float max)
        {
            return value < min ? min : value > max ? max : value;
        }

        // Takes the short way round 360 degrees.
        public static float LerpAngle(float a, float b, float t)
        {
            // When the angles differ by exactly 180 degrees this gives -180, where Unity's
            // LerpAngle gives +180: a = 0, b = 180 gives (180 + 540) % 360 - 180 = -180.
            float delta = ((b - a) % 360f + 540f) % 360f - 180f;
            return a + delta * Clamp(t, 0f, 1f);
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        // Both ends included.
        public static float Range(float minInclusive, float maxInclusive)
        {
            return minInclusive + (maxInclusive - minInclusive) * random.Next(16777217) / 16777216f;
        }

        public static int Range(int minInclusive, int maxExclusive)
        {
            return random.Next(minInclusive, maxExclusive);
        }
    }
}
