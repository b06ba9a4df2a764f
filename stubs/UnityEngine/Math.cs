// Stand-in for Unity's maths types (UnityEngine.Vector3, Quaternion, Mathf, Color): Unity's conventions,
// left-handed, degrees, Euler angles applied Z, X, Y; System.Numerics does the rotation.
using System;
using Numerics = System.Numerics;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
    }

    public struct Quaternion
    {
        Numerics.Quaternion q;

        // Yaw about y, pitch about x, roll about z: roll is applied first, then pitch, then yaw.
        public static Quaternion Euler(float x, float y, float z)
        {
            const float rad = (float)(Math.PI / 180);
            return new Quaternion { q = Numerics.Quaternion.CreateFromYawPitchRoll(y * rad, x * rad, z * rad) };
        }

        public static Vector3 operator *(Quaternion rotation, Vector3 v)
        {
            Numerics.Vector3 r = Numerics.Vector3.Transform(new Numerics.Vector3(v.x, v.y, v.z), rotation.q);
            return new Vector3(r.X, r.Y, r.Z);
        }
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * Math.Clamp(t, 0f, 1f);
        }

        // Takes the short way round, through 360 where that is shorter.
        public static float LerpAngle(float a, float b, float t)
        {
            float d = ((b - a) % 360 + 360) % 360;
            if (d > 180) d -= 360;
            return a + d * Math.Clamp(t, 0f, 1f);
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }
}
