// Stand-in for Unity's Vector3, Vector2 and Quaternion: the operators and statics the scripts
// call, with Unity's conventions (Euler angles turn about z, then x, then y, in degrees).
using System;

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

        public static Vector3 zero => new Vector3(0, 0, 0);

        public static Vector3 up => new Vector3(0, 1, 0);

        public static Vector3 right => new Vector3(1, 0, 0);

        internal float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

        /// <summary>
        /// Only an exact zero length gives zero, unlike Unity, which also returns zero for lengths
        /// below a tiny epsilon.
        /// </summary>
        internal Vector3 normalized => magnitude > 0 ? this / magnitude : zero;

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float distance = Distance(current, target);
            return distance <= maxDistanceDelta ? target : current + (target - current) / distance * maxDistanceDelta;
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Vector3 t = Cross(q, v) * 2;
            return v + t * q.w + Cross(q, t);
        }

        static Vector3 Cross(Quaternion q, Vector3 v) => new Vector3(q.y * v.z - q.z * v.y, q.z * v.x - q.x * v.z, q.x * v.y - q.y * v.x);

        public static Quaternion Euler(Vector3 euler) => Turn(0, 1, 0, euler.y) * Turn(1, 0, 0, euler.x) * Turn(0, 0, 1, euler.z);

        static Quaternion Turn(float axisX, float axisY, float axisZ, float degrees)
        {
            double half = degrees * Math.PI / 360;
            float sin = (float)Math.Sin(half);
            return new Quaternion(axisX * sin, axisY * sin, axisZ * sin, (float)Math.Cos(half));
        }

        // Read off the rotation matrix; each angle from 0 to 360.
        public Vector3 eulerAngles
        {
            get
            {
                float m00 = 1 - 2 * (y * y + z * z), m02 = 2 * (x * z + w * y), m10 = 2 * (x * y + w * z);
                float m11 = 1 - 2 * (x * x + z * z), m12 = 2 * (y * z - w * x), m20 = 2 * (x * z - w * y);
                float m22 = 1 - 2 * (x * x + y * y), cosX = (float)Math.Sqrt(m10 * m10 + m11 * m11);
                if (cosX < 1e-4f)
                {
                    return new Vector3(Degrees(-m12, cosX), Degrees(-m20, m00), 0);
                }
                return new Vector3(Degrees(-m12, cosX), Degrees(m02, m22), Degrees(m10, m11));
            }
        }

        static float Degrees(float sin, float cos)
        {
            float degrees = (float)(Math.Atan2(sin, cos) * 180 / Math.PI);
            degrees = degrees < 0 ? degrees + 360 : degrees;
            return degrees >= 360 ? 0 : degrees;
        }

        // Looks along forward with the world's up: yaw from x and z, then pitch (positive x looks down).
        public static Quaternion LookRotation(Vector3 forward)
        {
            float flat = (float)Math.Sqrt(forward.x * forward.x + forward.z * forward.z);
            // A zero forward gives the identity here with no message, unlike Unity, which logs
            // that the viewing vector is zero.
            return Euler(new Vector3(-Degrees(forward.y, flat), Degrees(forward.x, forward.z), 0));
        }

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            t = Math.Clamp(t, 0, 1);
            float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
            float sign = dot < 0 ? -1 : 1, weightA = 1 - t, weightB = t;
            double angle = Math.Acos(Math.Min(1, dot * sign));
            if (angle > 1e-3)
            {
                weightA = (float)(Math.Sin(weightA * angle) / Math.Sin(angle));
                weightB = (float)(Math.Sin(t * angle) / Math.Sin(angle));
            }
            weightB *= sign;
            Quaternion q = new Quaternion(weightA * a.x + weightB * b.x, weightA * a.y + weightB * b.y, weightA * a.z + weightB * b.z, weightA * a.w + weightB * b.w);
            float length = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
            return new Quaternion(q.x / length, q.y / length, q.z / length, q.w / length);
        }
    }
}
