// Stand-in for the Unity engine, which does not run here: plain box physics. Boxes are axis-aligned
// at the object's position plus center; bodies fall, stand on solid boxes and pass through walls.
namespace UnityEngine
{
    public sealed class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class Collider : Component
    {
        public bool isTrigger;
        public bool enabled = true;
    }

    public sealed class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);
        internal Vector3 min => transform.position + center - size * 0.5f;
        internal Vector3 max => transform.position + center + size * 0.5f;
    }

    /// <summary>
    /// This carries no data here; Unity's Collision gives the other collider, the contacts and the
    /// relative velocity.
    /// </summary>
    public sealed class Collision { }

    public struct RaycastHit
    {
        public float distance;
        public Transform transform;
    }

    public static class Physics
    {
        const float gravity = 9.81f, touch = 0.01f;
        static HashSet<(BoxCollider body, BoxCollider other)> triggers = new(), touching = new();

        static List<BoxCollider> Boxes() => Engine.scene.Where(g => g.activeInHierarchy)
            .Select(g => g.GetComponent<BoxCollider>()).Where(c => c != null && c.enabled).ToList();

        static bool Overlap(BoxCollider a, BoxCollider b, float margin) =>
            a.min.x < b.max.x + margin && b.min.x < a.max.x + margin &&
            a.min.y < b.max.y + margin && b.min.y < a.max.y + margin &&
            a.min.z < b.max.z + margin && b.min.z < a.max.z + margin;

        internal static void Forget()
        {
            triggers.Clear();
            touching.Clear();
        }

        internal static void Step(float dt)
        {
            List<BoxCollider> boxes = Boxes();
            var nowTriggers = new HashSet<(BoxCollider, BoxCollider)>();
            var nowTouching = new HashSet<(BoxCollider, BoxCollider)>();
            foreach (Rigidbody rb in Engine.scene.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Rigidbody>()).Where(r => r != null).ToList())
            {
                Vector3 v = rb.velocity;
                v.y -= gravity * dt;
                BoxCollider own = rb.GetComponent<BoxCollider>();
                float bottom = own ? own.min.y : 0;
                rb.transform.position += v * dt;
                if (own && own.enabled)
                {
                    // A body moving down onto the top of a solid box stands on it; standing, it
                    // keeps no sliding speed.
                    foreach (BoxCollider box in boxes)
                        if (box != own && !box.isTrigger && v.y <= 0 && bottom >= box.max.y - touch && Overlap(own, box, 0))
                        {
                            rb.transform.position += new Vector3(0, box.max.y - own.min.y, 0);
                            v = Vector3.zero;
                        }
                    foreach (BoxCollider box in boxes.Where(b => b != own))
                    {
                        if (box.isTrigger && Overlap(own, box, 0)) nowTriggers.Add((own, box));
                        if (!box.isTrigger && Overlap(own, box, touch)) nowTouching.Add((own, box));
                    }
                }
                rb.velocity = v;
            }
            foreach (var (body, other) in triggers.Except(nowTriggers).ToList()) Message(body, other, "OnTriggerExit");
            foreach (var (body, other) in nowTriggers.Except(triggers).ToList()) Message(body, other, "OnTriggerEnter");
            foreach (var (body, other) in nowTouching.Except(touching).ToList())
                if (body) Engine.Send(body.gameObject, "OnCollisionEnter", new Collision());
            triggers = nowTriggers;
            touching = nowTouching;
        }

        static void Message(BoxCollider body, BoxCollider other, string message)
        {
            if (other) Engine.Send(other.gameObject, message, body);
            if (body && other) Engine.Send(body.gameObject, message, other);
        }

        /// <summary>The nearest enabled box along the ray, trigger or solid, skipping boxes that hold the origin.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            Vector3 d = direction * (1 / direction.magnitude);
            float best = maxDistance;
            foreach (BoxCollider box in Boxes())
            {
                float near = 0, far = float.MaxValue;
                bool inside = true;
                for (int axis = 0; axis < 3; axis++)
                {
                    float o = Axis(origin, axis), dir = Axis(d, axis), lo = Axis(box.min, axis), hi = Axis(box.max, axis);
                    inside &= o >= lo && o <= hi;
                    if (dir == 0)
                    {
                        if (o < lo || o > hi) far = -1;
                        continue;
                    }
                    float t1 = (lo - o) / dir, t2 = (hi - o) / dir;
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (!inside && near <= far && near <= best)
                {
                    best = near;
                    hitInfo = new RaycastHit { distance = near, transform = box.transform };
                }
            }
            return hitInfo.transform != null;
        }

        static float Axis(Vector3 v, int axis) => axis == 0 ? v.x : axis == 1 ? v.y : v.z;
    }
}
