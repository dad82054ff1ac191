// Stand-in for the Unity engine's value types (UnityEngine): vectors, rotations, colours, Mathf and
// Random, with the members the game calls. System.Numerics does the vector maths.
using N = System.Numerics;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    /// <summary>
    /// Defines no == or Equals, so comparisons such as Assert.Equal on a Vector3 use the exact
    /// field values, unlike Unity's ==, which treats vectors a tiny distance apart as equal.
    /// </summary>
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public float sqrMagnitude { get { return x * x + y * y + z * z; } }
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = System.Math.Clamp(t, 0f, 1f);
            return a + (b - a) * t;
        }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        internal N.Vector3 Num { get { return new N.Vector3(x, y, z); } }
        internal static Vector3 From(N.Vector3 v) { return new Vector3(v.X, v.Y, v.Z); }
        public override string ToString() { return "(" + x.ToString("0.0") + ", " + y.ToString("0.0") + ", " + z.ToString("0.0") + ")"; }
    }

    public struct Quaternion
    {
        internal N.Quaternion q;
        public static Quaternion identity { get { return new Quaternion { q = N.Quaternion.Identity }; } }

        /// <summary>The rotation whose forward (z) is forward and whose up leans to the world's up.</summary>
        public static Quaternion LookRotation(Vector3 forward)
        {
            N.Vector3 f = forward.Num;
            if (f.LengthSquared() < 1e-12f) return identity;
            f = N.Vector3.Normalize(f);
            N.Vector3 r = N.Vector3.Cross(N.Vector3.UnitY, f);
            r = r.LengthSquared() < 1e-12f ? N.Vector3.UnitX : N.Vector3.Normalize(r);
            N.Vector3 u = N.Vector3.Cross(f, r);
            var m = new N.Matrix4x4(r.X, r.Y, r.Z, 0, u.X, u.Y, u.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1);
            return new Quaternion { q = N.Quaternion.Normalize(N.Quaternion.CreateFromRotationMatrix(m)) };
        }
        internal static Quaternion AngleAxis(float degrees, Vector3 axis)
        {
            N.Vector3 a = axis.Num;
            if (a.LengthSquared() < 1e-12f) return identity;
            return new Quaternion { q = N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(a), degrees * (System.MathF.PI / 180f)) };
        }
        internal static Quaternion Euler(Vector3 degrees)
        {
            const float d = System.MathF.PI / 180f;
            return new Quaternion { q = N.Quaternion.CreateFromYawPitchRoll(degrees.y * d, degrees.x * d, degrees.z * d) };
        }
        internal static Quaternion Inverse(Quaternion a) { return new Quaternion { q = N.Quaternion.Inverse(a.q) }; }
        /// <summary>
        /// Normalizes the product in this stub; Unity returns the plain product without normalizing
        /// it.
        /// </summary>
        public static Quaternion operator *(Quaternion a, Quaternion b) { return new Quaternion { q = N.Quaternion.Normalize(a.q * b.q) }; }
        public static Vector3 operator *(Quaternion a, Vector3 v) { return Vector3.From(N.Vector3.Transform(v.Num, a.q)); }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white { get { return new Color(1, 1, 1, 1); } }
        public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f, 1); } }
        public static Color black { get { return new Color(0, 0, 0, 1); } }
        public override string ToString() { return "RGBA(" + r.ToString("0.00") + ", " + g.ToString("0.00") + ", " + b.ToString("0.00") + ", " + a.ToString("0.00") + ")"; }
    }

    public static class Mathf
    {
        public const float Deg2Rad = System.MathF.PI / 180f;
        public static float Min(float a, float b) { return a < b ? a : b; }
        public static int Min(int a, int b) { return a < b ? a : b; }
        public static float Max(float a, float b) { return a > b ? a : b; }
        public static int Max(int a, int b) { return a > b ? a : b; }
        public static float PingPong(float t, float length)
        {
            float m = t % (length * 2);
            if (m < 0) m += length * 2;
            return length - System.Math.Abs(m - length);
        }
    }

    public static class Random
    {
        internal static System.Random generator = new System.Random();
        /// <summary>An int from min up to, not including, max.</summary>
        public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }
        /// <summary>A float from min to max, both included.</summary>
        public static float Range(float min, float max) { return min + (float)generator.NextDouble() * (max - min); }
    }
}
