// Stand-in for the engine's vector math (not the engine): the members src/ calls.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 right => new Vector2(1, 0);
        public static Vector2 down => new Vector2(0, -1);

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public Vector3(float x, float y) : this(x, y, 0) { }

        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 down => new Vector3(0, -1, 0);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        /// <summary>Eases each axis toward the target as a critically damped spring that settles in
        /// about smoothTime, over this frame's Time.deltaTime; it never passes the target.</summary>
        public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 velocity, float smoothTime) =>
            new Vector3(Damp(current.x, target.x, ref velocity.x, smoothTime),
                Damp(current.y, target.y, ref velocity.y, smoothTime),
                Damp(current.z, target.z, ref velocity.z, smoothTime));

        /// <summary>
        /// Uses the exact exponential decay, where Unity uses a polynomial approximation of it, so
        /// the eased values differ slightly from Unity's.
        /// </summary>
        static float Damp(float current, float target, ref float velocity, float smoothTime)
        {
            float omega = 2f / Math.Max(smoothTime, 0.0001f), dt = Time.deltaTime;
            float offset = current - target, slope = velocity + omega * offset;
            float decay = (float)Math.Exp(-omega * dt);
            float next = (offset + slope * dt) * decay;
            velocity = (velocity - omega * slope * dt) * decay;
            if (next * offset < 0)
            {
                next = 0;
                velocity = 0;
            }
            return target + next;
        }
    }

    public static class Mathf
    {
        public static float MoveTowards(float current, float target, float maxDelta) =>
            Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
    }
}
