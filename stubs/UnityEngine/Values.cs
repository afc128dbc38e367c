// Stand-in for the Unity engine's value types: Vector2, Vector3, Quaternion, Color.
namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero { get { return new Vector2(0, 0); } }
        public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
        /// <summary>
        /// Components print with default float formatting, whereas Unity prints a fixed number of
        /// decimals.
        /// </summary>
        public override string ToString() { return "(" + x + ", " + y + ")"; }
    }

    /// <summary>
    /// There is no == operator, so comparisons go through the default struct Equals, which is
    /// exact, as Unity's Equals is; Unity's == tolerates tiny differences.
    /// </summary>
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
        public float magnitude { get { return (float)System.Math.Sqrt(x * x + y * y + z * z); } }
        public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? new Vector3(x / m, y / m, z / m) : zero; } }
        public static Vector3 operator *(Vector3 a, float f) { return new Vector3(f * a.x, f * a.y, f * a.z); }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(float f, Vector3 a) { return new Vector3(f * a.x, f * a.y, f * a.z); }
        public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
    }

    public class Mathf
    {
        public static float Clamp01(float value) { return value < 0 ? 0 : value > 1 ? 1 : value; }
        public static float Max(float a, float b) { return a > b ? a : b; }
        public static float Min(float a, float b) { return a < b ? a : b; }
        public static float Abs(float f) { return f < 0 ? -f : f; }
        public static float Sqrt(float f) { return (float)System.Math.Sqrt(f); }
        public static float Atan2(float y, float x) { return (float)System.Math.Atan2(y, x); }
        public static int CeilToInt(float f) { return (int)System.Math.Ceiling(f); }
        public static int FloorToInt(float f) { return (int)System.Math.Floor(f); }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public static Quaternion identity { get { Quaternion q = new Quaternion(); q.w = 1; return q; } }

        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            Vector3 n = axis.normalized;
            double h = angle * System.Math.PI / 360;
            float s = (float)System.Math.Sin(h);
            Quaternion q;
            q.x = n.x * s; q.y = n.y * s; q.z = n.z * s; q.w = (float)System.Math.Cos(h);
            return q;
        }

        // The vector turned by the rotation.
        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Vector3 u = new Vector3(q.x, q.y, q.z);
            Vector3 t = 2 * new Vector3(u.y * v.z - u.z * v.y, u.z * v.x - u.x * v.z, u.x * v.y - u.y * v.x);
            return v + q.w * t + new Vector3(u.y * t.z - u.z * t.y, u.z * t.x - u.x * t.z, u.x * t.y - u.y * t.x);
        }
    }

    public struct Color
    {
        public float a;
        /// <summary>
        /// r, g and b are dropped and only alpha is kept, whereas Unity's Color stores all four
        /// channels.
        /// </summary>
        public Color(float r, float g, float b, float a) { this.a = a; }
        public static Color white { get { return new Color(1, 1, 1, 1); } }
    }
}
