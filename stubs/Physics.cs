// Stand-in for Unity's physics: every collider is its transform's box (centre position, sides
// localScale, rotation ignored). Rays and lines hit the nearest box they enter; each step moves the
// rigidbodies by their velocity and tells scripts of new and ended overlaps. No gravity, mass 1.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;
    }

    // Moves as told, but stands on the top of a solid box under it rather than sinking in.
    public class CharacterController : Collider
    {
        public bool isGrounded { get; private set; }

        public void Move(Vector3 motion)
        {
            Vector3 to = transform.position + motion, size = transform.localScale;
            isGrounded = false;
            // Only the top of a solid box stops the move; walls are passed through, unlike Unity's
            // controller, which is blocked and slides along any collider it meets.
            foreach (Collider ground in Physics.Colliders().Where(c => c != this && !c.isTrigger))
            {
                Vector3 centre = ground.transform.position, sides = ground.transform.localScale;
                float top = centre.y + sides.y / 2;
                if (transform.position.y > top && to.y - size.y / 2 <= top
                    && Math.Abs(to.x - centre.x) < (size.x + sides.x) / 2 && Math.Abs(to.z - centre.z) < (size.z + sides.z) / 2)
                {
                    to.y = top + size.y / 2;
                    isGrounded = true;
                }
            }
            transform.position = to;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        public void AddForce(Vector3 force)
        {
            velocity += force * Time.deltaTime;
        }
    }

    public class Collision
    {
        public Collider collider { get; internal set; }
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; internal set; }
    }

    public static class Physics
    {
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) => Cast(origin, direction, float.PositiveInfinity, out hitInfo);

        public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Cast(ray.origin, ray.direction, float.PositiveInfinity, out hitInfo);

        public static bool Linecast(Vector3 start, Vector3 end) => Cast(start, end - start, Vector3.Distance(start, end), out RaycastHit hitInfo);

        internal static IEnumerable<Collider> Colliders() => Engine.Live().OfType<Collider>();

        static float Axis(Vector3 v, int i) => i == 0 ? v.x : i == 1 ? v.y : v.z;

        // Boxes that hold the start are left out.
        static bool Cast(Vector3 origin, Vector3 direction, float maxDistance, out RaycastHit hitInfo)
        {
            hitInfo = default;
            bool found = false;
            direction = direction.normalized;
            foreach (Collider box in Colliders())
            {
                float near = float.NegativeInfinity, far = float.PositiveInfinity;
                for (int i = 0; i < 3; i++)
                {
                    float start = Axis(origin, i), step = Axis(direction, i);
                    float low = Axis(box.transform.position, i) - Axis(box.transform.localScale, i) / 2;
                    float high = low + Axis(box.transform.localScale, i);
                    if (step == 0)
                    {
                        far = start < low || start > high ? float.NegativeInfinity : far;
                        continue;
                    }
                    near = Math.Max(near, Math.Min((low - start) / step, (high - start) / step));
                    far = Math.Min(far, Math.Max((low - start) / step, (high - start) / step));
                }
                if (near >= 0 && near <= far && near <= maxDistance)
                {
                    maxDistance = near;
                    hitInfo = new RaycastHit { point = origin + direction * near };
                    found = true;
                }
            }
            return found;
        }

        static bool Overlap(Collider a, Collider b)
        {
            for (int i = 0; i < 3; i++)
            {
                float gap = Math.Abs(Axis(a.transform.position, i) - Axis(b.transform.position, i));
                if (gap >= (Axis(a.transform.localScale, i) + Axis(b.transform.localScale, i)) / 2)
                {
                    return false;
                }
            }
            return true;
        }

        static bool Moves(Collider c) => c is CharacterController || c.GetComponent<Rigidbody>() != null;

        internal static void Step()
        {
            foreach (Rigidbody body in Engine.Live().OfType<Rigidbody>())
            {
                // Solid bodies that end up overlapping are not pushed apart, unlike Unity, which
                // resolves the penetration.
                body.transform.position += body.velocity * Time.deltaTime;
            }
            List<Collider> colliders = Colliders().ToList();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    // A controller and a solid box also get OnCollisionEnter here, unlike Unity,
                    // where a controller reports such contacts through OnControllerColliderHit
                    // instead.
                    if ((Moves(colliders[i]) || Moves(colliders[j])) && Overlap(colliders[i], colliders[j]))
                    {
                        now.Add((colliders[i], colliders[j]));
                    }
                }
            }
            foreach ((Collider a, Collider b) in now.Where(pair => !touching.Contains(pair)))
            {
                if (a.isTrigger || b.isTrigger)
                {
                    Engine.Send(a.gameObject, "OnTriggerEnter", b);
                    Engine.Send(b.gameObject, "OnTriggerEnter", a);
                }
                else
                {
                    Engine.Send(a.gameObject, "OnCollisionEnter", new Collision { collider = b });
                    Engine.Send(b.gameObject, "OnCollisionEnter", new Collision { collider = a });
                }
            }
            // Only trigger pairs get an exit message; OnCollisionExit and the Stay messages are
            // never sent, unlike Unity, which sends all of them.
            foreach ((Collider a, Collider b) in touching.Where(pair => !now.Contains(pair) && (pair.Item1.isTrigger || pair.Item2.isTrigger)))
            {
                if (Engine.Alive(a) && Engine.Alive(b))
                {
                    Engine.Send(a.gameObject, "OnTriggerExit", b);
                    Engine.Send(b.gameObject, "OnTriggerExit", a);
                }
            }
            touching = now;
        }
    }
}
