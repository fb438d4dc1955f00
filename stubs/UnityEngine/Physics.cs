// Stand-in for the Unity engine (see README.md): pointer, camera, collider boxes, raycasts and the
// few physics, sound and particle fields that the scripts set. Nothing moves by itself.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Input
    {
        // Set by the host: where the pointer is, in screen units (which are world units here).
        public static Vector3 mousePosition { get; set; }
    }

    public class Camera : Behaviour
    {
        public static Camera main => Engine.Live().Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public class Collider2D : Behaviour
    {
        internal virtual Vector2 Size => new Vector2(1f, 1f);

        // The box, centred on the transform, is Size times the absolute x and y of localScale.
        internal Vector2 Min => Centre - HalfSize;

        internal Vector2 Max => Centre + HalfSize;

        Vector2 Centre => transform.position;

        Vector2 HalfSize => new Vector2(Size.x * Math.Abs(transform.localScale.x) / 2f, Size.y * Math.Abs(transform.localScale.y) / 2f);

        internal bool Overlaps(Collider2D other) =>
            Min.x < other.Max.x && other.Min.x < Max.x && Min.y < other.Max.y && other.Min.y < Max.y;

        internal bool Holds(Vector2 point) => point.x >= Min.x && point.x <= Max.x && point.y >= Min.y && point.y <= Max.y;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(1f, 1f);

        internal override Vector2 Size => size;
    }

    public struct RaycastHit2D
    {
        internal Collider2D collider;

        public Transform transform => collider == null ? null : collider.transform;
    }

    public static class Physics2D
    {
        // Every enabled collider on an active object whose box the segment from origin, along the
        // normalised direction for distance, touches; nearest first.
        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance)
        {
            Vector2 reach = direction.normalized;
            reach = new Vector2(reach.x * distance, reach.y * distance);
            var hits = new List<(float at, Collider2D collider)>();
            foreach (Collider2D collider in Engine.Colliders())
            {
                float enter = 0f, leave = 1f;
                if (Slab(origin.x, reach.x, collider.Min.x, collider.Max.x, ref enter, ref leave)
                    && Slab(origin.y, reach.y, collider.Min.y, collider.Max.y, ref enter, ref leave))
                {
                    hits.Add((enter, collider));
                }
            }
            return hits.OrderBy(hit => hit.at).Select(hit => new RaycastHit2D { collider = hit.collider }).ToArray();
        }

        static bool Slab(float start, float along, float min, float max, ref float enter, ref float leave)
        {
            if (Math.Abs(along) < 1e-9f)
            {
                return start >= min && start <= max;
            }
            float first = (min - start) / along, second = (max - start) / along;
            enter = Math.Max(enter, Math.Min(first, second));
            leave = Math.Min(leave, Math.Max(first, second));
            return enter <= leave;
        }
    }

    public class Rigidbody2D : Component
    {
        public float gravityScale { get; set; } = 1f;

        public float angularVelocity { get; set; }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;
    }
}
