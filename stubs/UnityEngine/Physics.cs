// Stand-in for the Unity engine, written from the scripts' calls: 2D bodies, colliders, joints
// and queries. No physics is simulated: bodies and joints keep what is set on them and move only
// where the host puts them. Each physics step breaks overloaded joints and sends trigger entries;
// raycasts and triggers see every collider as a box of its size, oriented by its transform
// (a polygon collider as a unit box).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    [Flags]
    public enum RigidbodyConstraints2D
    {
        None = 0, FreezePositionX = 1, FreezePositionY = 2, FreezeRotation = 4,
        FreezePosition = FreezePositionX | FreezePositionY, FreezeAll = FreezePosition | FreezeRotation
    }

    public class Rigidbody2D : Component
    {
        public RigidbodyConstraints2D constraints;
        public Vector2 velocity;
        public float angularVelocity;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        /// <summary>
        /// This looks only on this object. In Unity the attached Rigidbody2D may also sit on a
        /// parent object.
        /// </summary>
        public Rigidbody2D attachedRigidbody => GetComponent<Rigidbody2D>();
        internal virtual Vector2 Size => new Vector2(1, 1);

        internal Vector2[] Corners()
        {
            float w = Size.x / 2, h = Size.y / 2;
            return new[] { transform.TransformPoint(-w, -h), transform.TransformPoint(w, -h), transform.TransformPoint(w, h), transform.TransformPoint(-w, h) };
        }

        internal bool Contains(Vector2 p)
        {
            var l = transform.InverseTransformPoint(p);
            return Math.Abs(l.x) <= Size.x / 2 && Math.Abs(l.y) <= Size.y / 2;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override Vector2 Size => size;
    }

    public class CapsuleCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(0.5f, 1);
        internal override Vector2 Size => size;
    }

    public class PolygonCollider2D : Collider2D { }

    public struct JointMotor2D
    {
        public float motorSpeed;
        public float maxMotorTorque;
    }

    public class Joint2D : Behaviour
    {
        public Rigidbody2D connectedBody;
        public float breakForce = float.PositiveInfinity;
        public bool enableCollision;
        // Nothing simulates the joint, so its force stays as the host sets it.
        public Vector2 reactionForce;
        public Rigidbody2D attachedRigidbody => GetComponent<Rigidbody2D>();
        /// <summary>
        /// timeStep is ignored here. In Unity the result depends on the time step passed.
        /// </summary>
        public Vector2 GetReactionForce(float timeStep) => reactionForce;
    }

    public class AnchoredJoint2D : Joint2D
    {
        public Vector2 anchor, connectedAnchor;
    }

    public class HingeJoint2D : AnchoredJoint2D
    {
        public bool useLimits;
    }

    public class SpringJoint2D : AnchoredJoint2D
    {
        public float dampingRatio, frequency;
    }

    public class DistanceJoint2D : AnchoredJoint2D { }

    public class FixedJoint2D : AnchoredJoint2D { }

    public class WheelJoint2D : AnchoredJoint2D
    {
        public bool useMotor;
        public JointMotor2D motor;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public Transform transform => collider.transform;
        public float distance { get; internal set; }
    }

    public static class LayerMask
    {
        /// <summary>
        /// A fixed table: only these two names are known and any other gives -1. Unity looks the
        /// name up in the project's layer settings.
        /// </summary>
        public static int NameToLayer(string name) => name == "Default" ? 0 : name == "Beam_base" ? 8 : -1;
    }

    public static class Physics2D
    {
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        internal static IEnumerable<Collider2D> Colliders() => Engine.Live().SelectMany(g => g.GetComponents<Collider2D>()).Where(c => c.enabled);

        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance, int layerMask, float minDepth, float maxDepth)
        {
            var hits = new List<RaycastHit2D>();
            float m = direction.magnitude;
            if (m == 0) return hits.ToArray();
            var end = new Vector2(origin.x + direction.x / m * distance, origin.y + direction.y / m * distance);
            foreach (var c in Colliders())
            {
                float z = c.transform.position.z;
                if ((layerMask & 1 << c.gameObject.layer) == 0 || z < minDepth || z > maxDepth) continue;
                float t = Crossing(c, origin, end);
                if (t >= 0) hits.Add(new RaycastHit2D { collider = c, distance = t * distance });
            }
            return hits.OrderBy(h => h.distance).ToArray();
        }

        // Where along the segment a to b (0..1) it first meets the collider's box, or -1.
        static float Crossing(Collider2D c, Vector2 a, Vector2 b)
        {
            Vector2 la = c.transform.InverseTransformPoint(a), lb = c.transform.InverseTransformPoint(b);
            float[] from = { la.x, la.y }, step = { lb.x - la.x, lb.y - la.y }, half = { c.Size.x / 2, c.Size.y / 2 };
            float enter = 0, leave = 1;
            for (int i = 0; i < 2; i++)
            {
                if (Math.Abs(step[i]) < 1e-9f)
                {
                    if (Math.Abs(from[i]) > half[i]) return -1;
                    continue;
                }
                float t1 = (-half[i] - from[i]) / step[i], t2 = (half[i] - from[i]) / step[i];
                enter = Math.Max(enter, Math.Min(t1, t2));
                leave = Math.Min(leave, Math.Max(t1, t2));
            }
            return enter <= leave ? enter : -1;
        }

        // Separating axes of two boxes.
        static bool Overlap(Collider2D p, Collider2D q)
        {
            Vector2[] a = p.Corners(), b = q.Corners();
            foreach (var box in new[] { a, b })
                for (int i = 0; i < 2; i++)
                {
                    var axis = new Vector2(-(box[i + 1].y - box[i].y), box[i + 1].x - box[i].x);
                    float amin = a.Min(v => v.x * axis.x + v.y * axis.y), amax = a.Max(v => v.x * axis.x + v.y * axis.y);
                    float bmin = b.Min(v => v.x * axis.x + v.y * axis.y), bmax = b.Max(v => v.x * axis.x + v.y * axis.y);
                    if (amax < bmin || bmax < amin) return false;
                }
            return true;
        }

        // One physics step: joints past their break force break, and triggers hear of new entries.
        internal static void Step()
        {
            foreach (var g in Engine.Live())
                foreach (var j in g.GetComponents<Joint2D>())
                    if (j.enabled && j.reactionForce.magnitude > j.breakForce)
                    {
                        Engine.SendToObject(g, "OnJointBreak2D", j);
                        Engine.DestroyNow(j);
                    }
            var colliders = Colliders().ToArray();
            var now = new HashSet<(Collider2D, Collider2D)>();
            foreach (var t in colliders.Where(c => c.isTrigger))
                foreach (var o in colliders)
                    if (o.gameObject != t.gameObject && (t.attachedRigidbody || o.attachedRigidbody) && Overlap(t, o))
                    {
                        now.Add((t, o));
                        // This stub sends only OnTriggerEnter2D, and only to the trigger's own
                        // object. Unity also sends it to the other collider's object and sends
                        // OnTriggerStay2D and OnTriggerExit2D, none of which happen here.
                        if (!touching.Contains((t, o)) && t.enabled && t.gameObject.InScene) Engine.SendToObject(t.gameObject, "OnTriggerEnter2D", o);
                    }
            touching = now;
        }
    }
}
