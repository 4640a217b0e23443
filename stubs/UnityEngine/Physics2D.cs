// Engine stand-in: plays the part of Unity's 2D physics (bodies, colliders, joints, ray and line
// casts) with a plain step: gravity, forces, motion, push-out from solid colliders, contacts.
// Shapes are axis-aligned boxes and circles. Not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity, gravityScale = 1f, mass = 1f;
        public bool fixedAngle;
        bool kinematic;
        // A body made kinematic stops where it is.
        public bool isKinematic
        {
            get { return kinematic; }
            set { if (value && !kinematic) { velocity = Vector2.zero; angularVelocity = 0; } kinematic = value; }
        }
        internal Vector2 force;
        internal float torque;
        public void AddForce(Vector2 f) { force += f; }
        public void AddTorque(float t) { torque += t; }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;
        internal Rigidbody2D attachedBody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    var body = t.gameObject.GetComponent<Rigidbody2D>();
                    if (body != null) return body;
                }
                return null;
            }
        }
        internal virtual bool hasShape { get { return false; } }
        internal Vector2 center { get { return transform.position + Vector3.Scale(offset, Scale); } }
        internal Vector3 Scale
        {
            get
            {
                Vector3 s = Vector3.one;
                for (Transform t = transform; t != null; t = t.parent) s = Vector3.Scale(s, t.localScale);
                return new Vector3(Math.Abs(s.x), Math.Abs(s.y), 1);
            }
        }
        internal virtual Vector2 half { get { return Vector2.zero; } }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override bool hasShape { get { return true; } }
        internal override Vector2 half { get { return new Vector2(size.x * Scale.x / 2, size.y * Scale.y / 2); } }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal override bool hasShape { get { return true; } }
        internal float worldRadius { get { return radius * Math.Max(Scale.x, Scale.y); } }
        internal override Vector2 half { get { return new Vector2(worldRadius, worldRadius); } }
    }

    /// <summary>
    /// These two never report a shape, so raycasts, push-out and contact messages leave them out
    /// altogether. In Unity, edge and polygon colliders collide like the other colliders.
    /// </summary>
    public class EdgeCollider2D : Collider2D { }
    public class PolygonCollider2D : Collider2D { }

    /// <summary>
    /// Unity's Collision2D also carries the collider, the contact points and the relative velocity.
    /// Here only the other object is given.
    /// </summary>
    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;
        public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
    }

    public struct JointMotor2D { public float motorSpeed, maxMotorTorque; }
    public struct JointAngleLimits2D { public float max; }

    public class HingeJoint2D : Behaviour
    {
        JointMotor2D jointMotor;
        internal bool motorSet;
        public JointAngleLimits2D limits;
        public JointMotor2D motor { get { return jointMotor; } set { jointMotor = value; motorSet = true; } }
    }

    public static class Physics2D
    {
        const float gravity = -9.81f;

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            float m = direction.magnitude;
            if (m > 0) direction = direction * (1 / m);
            var best = new RaycastHit2D();
            float bestT = float.PositiveInfinity;
            foreach (Collider2D c in Colliders())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                float t = Entry(c, origin, direction);
                if (t <= distance && t < bestT) { bestT = t; best.collider = c; best.point = origin + direction * t; }
            }
            return best;
        }
        public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask)
        {
            return Raycast(start, end - start, Vector2.Distance(start, end), layerMask);
        }

        // Distance along the ray to the collider's shape, 0 from inside, infinity for a miss.
        static float Entry(Collider2D c, Vector2 o, Vector2 d)
        {
            Vector2 ctr = c.center;
            if (c is CircleCollider2D)
            {
                float r = ((CircleCollider2D)c).worldRadius;
                Vector2 f = o - ctr;
                float b = f.x * d.x + f.y * d.y, cc = f.x * f.x + f.y * f.y - r * r;
                if (cc <= 0) return 0;
                float disc = b * b - cc;
                if (disc < 0) return float.PositiveInfinity;
                float t = -b - (float)Math.Sqrt(disc);
                return t >= 0 ? t : float.PositiveInfinity;
            }
            Vector2 h = c.half;
            float tMin = 0, tMax = float.PositiveInfinity;
            float[] os = { o.x, o.y }, ds = { d.x, d.y }, lo = { ctr.x - h.x, ctr.y - h.y }, hi = { ctr.x + h.x, ctr.y + h.y };
            for (int i = 0; i < 2; i++)
            {
                if (Math.Abs(ds[i]) < 1e-9f)
                {
                    if (os[i] < lo[i] || os[i] > hi[i]) return float.PositiveInfinity;
                    continue;
                }
                float t1 = (lo[i] - os[i]) / ds[i], t2 = (hi[i] - os[i]) / ds[i];
                tMin = Math.Max(tMin, Math.Min(t1, t2));
                tMax = Math.Min(tMax, Math.Max(t1, t2));
            }
            return tMin <= tMax ? tMin : float.PositiveInfinity;
        }

        internal static List<Collider2D> Colliders()
        {
            var list = new List<Collider2D>();
            foreach (GameObject go in Host.objects)
                if (go.activeInHierarchy && !go.Gone)
                    foreach (Component c in go.components)
                        if (c is Collider2D && ((Collider2D)c).enabled && ((Collider2D)c).hasShape && !c.isDestroyed) list.Add((Collider2D)c);
            return list;
        }

        // Overlap depth along x and y (both positive when the shapes overlap by more than slack).
        static bool Overlap(Collider2D a, Collider2D b, float slack, out Vector2 depth)
        {
            Vector2 ca = a.center, cb = b.center, ha = a.half, hb = b.half;
            depth = new Vector2(ha.x + hb.x - Math.Abs(ca.x - cb.x), ha.y + hb.y - Math.Abs(ca.y - cb.y));
            if (depth.x <= -slack || depth.y <= -slack) return false;
            var circle = a as CircleCollider2D ?? b as CircleCollider2D;
            if (circle == null) return true;
            Collider2D other = circle == a ? b : a;
            Vector2 cc = circle.center, oc = other.center, oh = other.half;
            float r = circle.worldRadius + slack;
            if (other is CircleCollider2D) { r += ((CircleCollider2D)other).worldRadius; return Vector2.Distance(cc, oc) < r; }
            float nx = Math.Max(oc.x - oh.x, Math.Min(cc.x, oc.x + oh.x)), ny = Math.Max(oc.y - oh.y, Math.Min(cc.y, oc.y + oh.y));
            return Vector2.Distance(cc, new Vector2(nx, ny)) < r;
        }

        internal static void Step(float dt, HashSet<KeyValuePair<Collider2D, Collider2D>> contacts)
        {
            var bodies = new List<Rigidbody2D>();
            foreach (GameObject go in Host.objects)
                if (go.activeInHierarchy && !go.Gone)
                    foreach (Component c in go.components)
                    {
                        if (c is Rigidbody2D) bodies.Add((Rigidbody2D)c);
                        var hinge = c as HingeJoint2D;
                        // The motor turns the object's own transform by motorSpeed degrees per
                        // second, ignoring maxMotorTorque, the angle limits and any connected
                        // body. Unity's motor drives the joint through torque capped at
                        // maxMotorTorque.
                        if (hinge != null && hinge.enabled && hinge.motorSet) c.transform.Rotate(0, 0, hinge.motor.motorSpeed * dt);
                    }
            foreach (Rigidbody2D b in bodies)
            {
                if (!b.isKinematic)
                {
                    b.velocity += new Vector2(0, gravity * b.gravityScale * dt) + b.force * (dt / b.mass);
                    b.angularVelocity += b.torque / b.mass * dt;
                }
                b.force = Vector2.zero; b.torque = 0;
                b.transform.position += (Vector3)(b.velocity * dt);
                if (!b.fixedAngle) b.transform.Rotate(0, 0, b.angularVelocity * dt);
            }
            List<Collider2D> all = Colliders();
            foreach (Collider2D a in all)
            {
                // Only a body on the collider's own object counts here, so a collider on a child
                // of a body is never pushed out. In Unity, such a collider belongs to its parent's
                // body and is resolved with it.
                Rigidbody2D body = a.GetComponent<Rigidbody2D>();
                if (body == null || body.isKinematic || a.isTrigger) continue;
                foreach (Collider2D s in all)
                {
                    Rigidbody2D sb = s.attachedBody;
                    // A dynamic collider is pushed out of static and kinematic colliders only. Two
                    // dynamic bodies pass through each other, whereas Unity resolves the contact
                    // between them.
                    if (s.isTrigger || (sb != null && !sb.isKinematic)) continue;
                    Vector2 depth;
                    if (!Overlap(a, s, 0, out depth) || depth.x <= 0 || depth.y <= 0) continue;
                    Vector2 delta = a.center - s.center;
                    if (depth.x < depth.y)
                    {
                        float sign = delta.x >= 0 ? 1 : -1;
                        a.transform.position += new Vector3(sign * depth.x, 0, 0);
                        if (body.velocity.x * sign < 0) body.velocity.x = 0;
                    }
                    else
                    {
                        float sign = delta.y >= 0 ? 1 : -1;
                        a.transform.position += new Vector3(0, sign * depth.y, 0);
                        if (body.velocity.y * sign < 0) body.velocity.y = 0;
                    }
                }
            }
            Touch(all, contacts);
        }

        static void Touch(List<Collider2D> all, HashSet<KeyValuePair<Collider2D, Collider2D>> contacts)
        {
            var now = new HashSet<KeyValuePair<Collider2D, Collider2D>>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider2D a = all[i], b = all[j];
                    Rigidbody2D ra = a.attachedBody, rb = b.attachedBody;
                    if ((ra == null && rb == null) || ra == rb) continue;
                    Vector2 depth;
                    if (Overlap(a, b, 0.01f, out depth)) now.Add(new KeyValuePair<Collider2D, Collider2D>(a, b));
                }
            foreach (var pair in now) Tell(pair, contacts.Contains(pair) ? "Stay2D" : "Enter2D");
            foreach (var pair in contacts) if (!now.Contains(pair)) Tell(pair, "Exit2D");
            contacts.Clear();
            contacts.UnionWith(now);
        }

        static void Tell(KeyValuePair<Collider2D, Collider2D> pair, string when)
        {
            bool trigger = pair.Key.isTrigger || pair.Value.isTrigger;
            string message = (trigger ? "OnTrigger" : "OnCollision") + when;
            Deliver(pair.Key, pair.Value, message, trigger);
            Deliver(pair.Value, pair.Key, message, trigger);
        }

        static void Deliver(Collider2D self, Collider2D other, string message, bool trigger)
        {
            if (self.Gone || (object)other.gameObject == null) return;
            object arg = trigger ? (object)other : new Collision2D { gameObject = other.gameObject };
            foreach (Component c in self.gameObject.components.ToArray())
                if (c is MonoBehaviour && !c.isDestroyed) Host.Send((MonoBehaviour)c, message, arg);
        }
    }
}
