// Stand-in for Unity: the value types that the scripts use (no rotation: Quaternion is only identity).
using System;

namespace UnityEngine
{
    public struct Vector2(float x, float y)
    {
        public float x = x, y = y;

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);
    }

    public struct Vector3(float x, float y, float z)
    {
        public float x = x, y = y, z = z;

        public static Vector3 zero => new Vector3(0f, 0f, 0f);
        public float sqrMagnitude => x * x + y * y + z * z;

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        // As Unity's: equal within 1e-5.
        public static bool operator ==(Vector3 a, Vector3 b) => (a - b).sqrMagnitude < 1e-10f;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    // Scale, then offset: all that a transform without rotation needs.
    public struct Matrix4x4
    {
        readonly Vector3 scale, offset;

        internal Matrix4x4(Vector3 scale, Vector3 offset)
        {
            this.scale = scale;
            this.offset = offset;
        }

        public Matrix4x4 inverse
        {
            get
            {
                Vector3 inverseScale = new Vector3(1f / scale.x, 1f / scale.y, 1f / scale.z);
                return new Matrix4x4(inverseScale, Vector3.zero - multiply(inverseScale, offset));
            }
        }

        public static Matrix4x4 operator *(Matrix4x4 a, Matrix4x4 b) => new Matrix4x4(multiply(a.scale, b.scale), a.MultiplyPoint(b.offset));
        public Vector3 MultiplyPoint(Vector3 point) => multiply(scale, point) + offset;
        static Vector3 multiply(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
    }

    public struct Rect(float x, float y, float width, float height)
    {
        public float xMin = x, yMin = y, xMax = x + width, yMax = y + height;
        /// <summary>
        /// Unlike Unity's Rect, width and height are read-only here, derived from the stored edges.
        /// </summary>
        public float width => xMax - xMin;
        public float height => yMax - yMin;
    }

    public struct Bounds(Vector3 center, Vector3 size)
    {
        public Vector3 center = center, size = size;

        public float SqrDistance(Vector3 point)
        {
            float outside(float p, float c, float s) => Math.Max(Math.Abs(p - c) - s / 2f, 0f);
            return new Vector3(outside(point.x, center.x, size.x), outside(point.y, center.y, size.y),
                outside(point.z, center.z, size.z)).sqrMagnitude;
        }
    }

    public struct Color(float r, float g, float b, float a = 1f)
    {
        public float r = r, g = g, b = b, a = a;

        public static Color white => new Color(1f, 1f, 1f);
        public static Color green => new Color(0f, 1f, 0f);
        public static Color red => new Color(1f, 0f, 0f);
    }

    public static class Mathf
    {
        /// <summary>
        /// Only the int overload exists here; Unity's Mathf also clamps floats.
        /// </summary>
        public static int Clamp(int value, int min, int max) => value < min ? min : value > max ? max : value;
    }
}
