// Stand-in for the engine's physics: a plain model, not a physics engine. Free bodies fall and
// move by their velocity, rest on the tops of solid boxes and slide to a stop by the box's
// friction; touching a box sends OnCollisionEnter, entering a trigger box OnTriggerEnter.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        static readonly Dictionary<Rigidbody, HashSet<Collider>> contacts = new Dictionary<Rigidbody, HashSet<Collider>>();

        internal static void Simulate(float dt)
        {
            var boxes = new List<BoxCollider>();
            var bodies = new List<Rigidbody>();
            foreach (GameObject g in Host.objects.ToArray())
            {
                if (!g.activeInHierarchy || g.destroyed)
                {
                    continue;
                }
                foreach (Component c in g.components)
                {
                    if (c is BoxCollider box)
                    {
                        boxes.Add(box);
                    }
                    else if (c is Rigidbody body)
                    {
                        bodies.Add(body);
                    }
                }
            }
            foreach (Rigidbody body in bodies)
            {
                if (body.isKinematic)
                {
                    contacts.Remove(body);
                    continue;
                }
                Move(body, boxes, dt);
            }
        }

        static void Move(Rigidbody body, List<BoxCollider> boxes, float dt)
        {
            var own = body.GetComponent<BoxCollider>();
            if (body.useGravity)
            {
                body.v += gravity * dt;
            }
            float bottomBefore = own.Min().y;
            body.transform.position += body.v * dt;
            float friction = -1;
            foreach (BoxCollider box in boxes)
            {
                Vector3 min = own.Min(), max = own.Max(), boxMin = box.Min(), boxMax = box.Max();
                bool over = min.x <= boxMax.x && max.x >= boxMin.x && min.z <= boxMax.z && max.z >= boxMin.z;
                if (box.isTrigger || box.gameObject == body.gameObject || !over || body.v.y > 0)
                {
                    continue;
                }
                // A body is caught only on a box's top face, when its bottom started the step no
                // more than 0.05 below that top. Sides and undersides never block it, unlike
                // Unity's solid colliders.
                if (bottomBefore >= boxMax.y - 0.05f && min.y <= boxMax.y + 0.001f)
                {
                    body.transform.position += new Vector3(0, boxMax.y - min.y, 0);
                    body.v.y = 0;
                    friction = Math.Max(friction, box.friction);
                }
            }
            if (friction >= 0)
            {
                float speed = (float)Math.Sqrt(body.v.x * body.v.x + body.v.z * body.v.z);
                float slow = friction * Math.Abs(gravity.y) * dt;
                float keep = speed <= slow ? 0 : (speed - slow) / speed;
                body.v.x *= keep;
                body.v.z *= keep;
            }
            Touch(body, own, boxes);
        }

        // Sends the enter messages for every box the body has begun to touch.
        static void Touch(Rigidbody body, BoxCollider own, List<BoxCollider> boxes)
        {
            if (!contacts.TryGetValue(body, out HashSet<Collider> before))
            {
                before = new HashSet<Collider>();
            }
            var now = new HashSet<Collider>();
            Vector3 min = own.Min(), max = own.Max();
            foreach (BoxCollider box in boxes)
            {
                Vector3 boxMin = box.Min(), boxMax = box.Max();
                const float e = 0.01f;
                if (box.gameObject != body.gameObject && min.x <= boxMax.x + e && max.x >= boxMin.x - e && min.y <= boxMax.y + e
                    && max.y >= boxMin.y - e && min.z <= boxMax.z + e && max.z >= boxMin.z - e)
                {
                    now.Add(box);
                }
            }
            contacts[body] = now;
            // Only enter messages are sent, unlike Unity, which also sends Stay and Exit.
            foreach (Collider box in now)
            {
                if (before.Contains(box))
                {
                    continue;
                }
                if (box.isTrigger)
                {
                    body.gameObject.Send("OnTriggerEnter", new object[] { box }, true);
                    box.gameObject.Send("OnTriggerEnter", new object[] { own }, true);
                }
                else
                {
                    body.gameObject.Send("OnCollisionEnter", new object[] { new Collision { gameObject = box.gameObject } }, true);
                    box.gameObject.Send("OnCollisionEnter", new object[] { new Collision { gameObject = body.gameObject } }, true);
                }
            }
        }
    }

    public class Rigidbody : Component
    {
        public float mass = 1;
        public bool useGravity = true;
        bool kinematic;
        internal Vector3 v;

        public bool isKinematic
        {
            get { return kinematic; }
            set
            {
                kinematic = value;
                v = value ? Vector3.zero : v;
            }
        }

        public Vector3 velocity
        {
            get { return isKinematic ? Vector3.zero : v; }
            set { v = value; }
        }

        /// <summary>
        /// Stored but never applied, so bodies here never turn, unlike Unity.
        /// </summary>
        public Vector3 angularVelocity { get; set; }

        public void AddForce(float x, float y, float z)
        {
            v += new Vector3(x, y, z) * (0.02f / mass);
        }
    }

    public class Collider : Component
    {
        public bool isTrigger;
        // How much of gravity's pull a body sliding on this collider loses in speed.
        public float friction;
    }

    // Axis-aligned around its object's position.
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal Vector3 Min() { return transform.position + center - size * 0.5f; }

        internal Vector3 Max() { return transform.position + center + size * 0.5f; }
    }

    public class Collision
    {
        /// <summary>
        /// Only the other object is carried, whereas Unity's Collision also has contact points and
        /// relative velocity.
        /// </summary>
        public GameObject gameObject;
    }

    /// <summary>
    /// Has no fields, unlike Unity's, which holds the hit point, normal and collider.
    /// </summary>
    public struct RaycastHit
    {
    }
}
