// Stand-in of the Unity engine: Matrix4x4 and Bounds, computed for real.
using System;

namespace UnityEngine
{
    public struct Matrix4x4
    {
        internal float m00, m10, m20, m30;
        internal float m01, m11, m21, m31;
        internal float m02, m12, m22, m32;
        internal float m03, m13, m23, m33;

        internal static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s)
        {
            Vector3 x = q * new Vector3(s.x, 0f, 0f);
            Vector3 y = q * new Vector3(0f, s.y, 0f);
            Vector3 z = q * new Vector3(0f, 0f, s.z);
            Matrix4x4 m = new Matrix4x4();
            m.m00 = x.x; m.m10 = x.y; m.m20 = x.z;
            m.m01 = y.x; m.m11 = y.y; m.m21 = y.z;
            m.m02 = z.x; m.m12 = z.y; m.m22 = z.z;
            m.m03 = pos.x; m.m13 = pos.y; m.m23 = pos.z;
            m.m33 = 1f;
            return m;
        }

        internal Vector3 MultiplyPoint(Vector3 v)
        {
            Vector4 r = this * new Vector4(v.x, v.y, v.z, 1f);
            // When w is 0, this stub returns x, y and z undivided; Unity's MultiplyPoint always
            // divides by w.
            return r.w != 0f && r.w != 1f ? new Vector3(r.x / r.w, r.y / r.w, r.z / r.w) : new Vector3(r.x, r.y, r.z);
        }

        public static Vector4 operator *(Matrix4x4 m, Vector4 v)
        {
            return new Vector4(
                m.m00 * v.x + m.m01 * v.y + m.m02 * v.z + m.m03 * v.w,
                m.m10 * v.x + m.m11 * v.y + m.m12 * v.z + m.m13 * v.w,
                m.m20 * v.x + m.m21 * v.y + m.m22 * v.z + m.m23 * v.w,
                m.m30 * v.x + m.m31 * v.y + m.m32 * v.z + m.m33 * v.w);
        }
    }

    public struct Bounds
    {
        Vector3 m_Center;
        Vector3 m_Extents;

        internal Bounds(Vector3 center, Vector3 size)
        {
            m_Center = center;
            m_Extents = size * 0.5f;
        }

        public Vector3 size { get { return m_Extents * 2f; } }
        public Vector3 center { get { return m_Center; } }

        public bool Intersects(Bounds b)
        {
            Vector3 d = m_Center - b.m_Center;
            return Math.Abs(d.x) <= m_Extents.x + b.m_Extents.x && Math.Abs(d.y) <= m_Extents.y + b.m_Extents.y
                && Math.Abs(d.z) <= m_Extents.z + b.m_Extents.z;
        }

        // The world box around a box of the given half extents turned and placed by the matrix.
        internal static Bounds Around(Matrix4x4 m, Vector3 localCenter, Vector3 localExtents)
        {
            Vector3 c = m.MultiplyPoint(localCenter);
            Vector3 e = new Vector3(
                Math.Abs(m.m00) * localExtents.x + Math.Abs(m.m01) * localExtents.y + Math.Abs(m.m02) * localExtents.z,
                Math.Abs(m.m10) * localExtents.x + Math.Abs(m.m11) * localExtents.y + Math.Abs(m.m12) * localExtents.z,
                Math.Abs(m.m20) * localExtents.x + Math.Abs(m.m21) * localExtents.y + Math.Abs(m.m22) * localExtents.z);
            return new Bounds(c, e * 2f);
        }
    }
}
