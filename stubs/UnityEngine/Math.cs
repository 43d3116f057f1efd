// Stand-in for the Unity engine's vectors, rotations and colours; System.Numerics does the maths.
using N = System.Numerics;

namespace UnityEngine;

public struct Vector2
{
    public float x, y;

    public Vector2(float x, float y) => (this.x, this.y) = (x, y);

    public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);

    public static Vector2 operator *(float d, Vector2 a) => new Vector2(a.x * d, a.y * d);
}

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

    public static Vector3 zero = new Vector3(0, 0, 0), one = new Vector3(1, 1, 1), up = new Vector3(0, 1, 0);
    public static Vector3 right = new Vector3(1, 0, 0), forward = new Vector3(0, 0, 1), back = new Vector3(0, 0, -1);

    /// <summary>
    /// Any index other than 0 or 1 gives z here, while Unity throws for an index outside 0 to 2.
    /// </summary>
    public float this[int index] => index == 0 ? x : index == 1 ? y : z;

    public float magnitude => ((N.Vector3)this).Length();

    /// <summary>
    /// Only an exact zero length gives zero here, whereas Unity already returns zero for very short
    /// vectors.
    /// </summary>
    public Vector3 normalized => magnitude == 0 ? zero : this / magnitude;

    public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

    public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * System.Math.Clamp(t, 0, 1);

    public static implicit operator N.Vector3(Vector3 v) => new N.Vector3(v.x, v.y, v.z);

    public static implicit operator Vector3(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);

    public static Vector3 operator +(Vector3 a, Vector3 b) => (N.Vector3)a + (N.Vector3)b;

    public static Vector3 operator -(Vector3 a, Vector3 b) => (N.Vector3)a - (N.Vector3)b;

    public static Vector3 operator *(Vector3 a, float d) => (N.Vector3)a * d;

    public static Vector3 operator /(Vector3 a, float d) => (N.Vector3)a / d;

    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public struct Quaternion
{
    public float x, y, z, w;

    public static Quaternion identity = new Quaternion { w = 1 };

    public static implicit operator N.Quaternion(Quaternion q) => new N.Quaternion(q.x, q.y, q.z, q.w);

    public static implicit operator Quaternion(N.Quaternion q) => new Quaternion { x = q.X, y = q.Y, z = q.Z, w = q.W };

    /// <summary>
    /// Turns +z to forward, keeping the world's up above it.
    /// </summary>
    public static Quaternion LookRotation(Vector3 forward)
    {
        // A zero forward, or one straight up or down, makes a zero vector here and so a NaN
        // rotation, where Unity still returns a usable rotation.
        N.Vector3 z = N.Vector3.Normalize(forward);
        N.Vector3 x = N.Vector3.Normalize(N.Vector3.Cross(Vector3.up, z));
        N.Vector3 y = N.Vector3.Cross(z, x);
        return N.Quaternion.CreateFromRotationMatrix(new N.Matrix4x4(x.X, x.Y, x.Z, 0, y.X, y.Y, y.Z, 0, z.X, z.Y, z.Z, 0, 0, 0, 0, 1));
    }

    /// <summary>
    /// The shortest turn from one direction to the other; opposite ones turn half way round x.
    /// </summary>
    public static Quaternion FromToRotation(Vector3 fromDirection, Vector3 toDirection)
    {
        N.Vector3 from = N.Vector3.Normalize(fromDirection), to = N.Vector3.Normalize(toDirection);
        float w = 1 + N.Vector3.Dot(from, to);
        return w < 1e-6f ? new Quaternion { x = 1 } : N.Quaternion.Normalize(new N.Quaternion(N.Vector3.Cross(from, to), w));
    }

    public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => N.Quaternion.Slerp(a, b, System.Math.Clamp(t, 0, 1));

    public static Vector3 operator *(Quaternion rotation, Vector3 point) => N.Vector3.Transform(point, rotation);
}

public struct Color
{
    public float r, g, b, a;

    public static Color red = new Color { r = 1, a = 1 };
}
