// Stand-in for Unity's physics: plain boxes, forces, gravity and drag, and the enter messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode
    {
        Force,
        Impulse
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1f;
        public float drag;
        public bool useGravity = true;
        internal Vector3 force;

        public Vector3 position
        {
            get { return transform.position; }
            set { transform.position = value; }
        }

        public void AddForce(float x, float y, float z)
        {
            AddForce(new Vector3(x, y, z), ForceMode.Force);
        }

        public void AddForce(Vector3 force, ForceMode mode)
        {
            if (mode == ForceMode.Impulse)
            {
                velocity += force * (1f / mass);
            }
            else
            {
                this.force += force;
            }
        }
    }

    /// <summary>
    /// A box centred on its object's position and sized by its localScale.
    /// </summary>
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        internal Vector3 Extent
        {
            // Only the object's own localScale is used, so the box ignores parent scale, rotation
            // and any collider shape or size, whereas Unity's colliders follow their shape and the
            // full transform.
            get { return new Vector3(Math.Abs(transform.localScale.x), Math.Abs(transform.localScale.y), Math.Abs(transform.localScale.z)) * 0.5f; }
        }

        internal bool Touches(Collider other)
        {
            Vector3 distance = transform.position - other.transform.position;
            Vector3 reach = Extent + other.Extent;
            const float contact = 0.001f;
            return Math.Abs(distance.x) <= reach.x + contact && Math.Abs(distance.y) <= reach.y + contact && Math.Abs(distance.z) <= reach.z + contact;
        }
    }

    public class Collision
    {
        public Collider collider { get; internal set; }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
        static readonly HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

        internal static void Step()
        {
            float step = Time.fixedDeltaTime;
            List<Collider> colliders = Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled).ToList();
            contacts.RemoveWhere(pair => !colliders.Contains(pair.Item1) || !colliders.Contains(pair.Item2));
            foreach (Rigidbody body in Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Rigidbody>()).Where(b => b != null).ToList())
            {
                body.velocity += body.force * (step / body.mass);
                body.force = new Vector3(0f, 0f, 0f);
                if (body.useGravity)
                {
                    body.velocity += gravity * step;
                }
                body.velocity = body.velocity * Math.Max(0f, 1f - body.drag * step);
                body.position += body.velocity * step;
                Collider own = body.GetComponent<Collider>();
                if (own == null || !own.enabled || body.gameObject.destroyed)
                {
                    continue;
                }
                // Solid overlaps are resolved only by lifting the body onto the other box's top;
                // overlaps from the side or from below stay, unlike Unity, which pushes bodies
                // apart in any direction.
                foreach (Collider other in colliders.Where(c => c.gameObject != body.gameObject && !c.isTrigger && c.Touches(own)))
                {
                    // A body on or in a solid box whose top is below its centre stands on that top.
                    float top = other.transform.position.y + other.Extent.y;
                    if (top < body.position.y)
                    {
                        body.position = new Vector3(body.position.x, top + own.Extent.y, body.position.z);
                        body.velocity = new Vector3(body.velocity.x, Math.Max(0f, body.velocity.y), body.velocity.z);
                    }
                }
                foreach (Collider other in colliders.Where(c => c.gameObject != body.gameObject))
                {
                    (Collider, Collider) pair = (own, other);
                    if (!other.Touches(own))
                    {
                        contacts.Remove(pair);
                    }
                    else if (contacts.Add(pair))
                    {
                        if (own.isTrigger || other.isTrigger)
                        {
                            body.gameObject.SendMessage("OnTriggerEnter", other);
                            other.gameObject.SendMessage("OnTriggerEnter", own);
                        }
                        else
                        {
                            body.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = other });
                            other.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = own });
                        }
                    }
                }
            }
        }
    }
}
