// Stand-in for the Unity engine (not Unity itself): plain 2D physics. Bodies gain gravity and forces
// and move; boxes that overlap send the trigger and collision messages. There is no collision response.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [Flags]
    public enum RigidbodyConstraints2D
    {
        None = 0,
        FreezePositionX = 1,
        FreezePositionY = 2,
        FreezeRotation = 4,
        FreezeAll = 7
    }

    public class Rigidbody2D : Component
    {
        Vector2 force;
        public Vector2 velocity;
        public float angularVelocity;
        public float gravityScale = 1f;
        public RigidbodyConstraints2D constraints;

        public void AddForce(Vector2 f)
        {
            force = force + f;
        }

        internal void Step(float dt)
        {
            velocity = velocity + (Physics2D.gravity * gravityScale + force) * dt;
            force = new Vector2(0f, 0f);
            if ((constraints & RigidbodyConstraints2D.FreezePositionX) != 0)
            {
                velocity.x = 0f;
            }
            if ((constraints & RigidbodyConstraints2D.FreezePositionY) != 0)
            {
                velocity.y = 0f;
            }
            if ((constraints & RigidbodyConstraints2D.FreezeRotation) != 0)
            {
                angularVelocity = 0f;
            }
            transform.position += (Vector3)(velocity * dt);
            transform.Rotate(0f, 0f, angularVelocity * dt);
        }
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);

        // Whether this box, grown by another box's size, holds the point: an axis-aligned box centred on the object.
        internal bool Holds(Vector2 point, Vector2 grow)
        {
            Vector2 centre = transform.position;
            // The box ignores the object's rotation and scale and the collider's offset, all of
            // which Unity's box collider follows.
            return Math.Abs(point.x - centre.x) <= (size.x + grow.x) / 2f && Math.Abs(point.y - centre.y) <= (size.y + grow.y) / 2f;
        }
    }

    public class Collision2D
    {
        /// <summary>
        /// Only the other object is filled in; Unity's Collision2D also carries contacts,
        /// velocities and colliders.
        /// </summary>
        public GameObject gameObject;
    }

    public static class Physics2D
    {
        static List<(BoxCollider2D, BoxCollider2D)> touching = new List<(BoxCollider2D, BoxCollider2D)>();
        public static Vector2 gravity = new Vector2(0f, -9.81f);

        public static Collider2D[] OverlapPointAll(Vector2 point)
        {
            return Colliders().FindAll(c => c.Holds(point, new Vector2(0f, 0f))).ToArray();
        }

        static List<BoxCollider2D> Colliders()
        {
            List<BoxCollider2D> found = new List<BoxCollider2D>();
            foreach (GameObject g in GameObject.live)
            {
                foreach (Component c in g.components)
                {
                    if (c is BoxCollider2D box && g.active)
                    {
                        found.Add(box);
                    }
                }
            }
            return found;
        }

        internal static void Step(float dt)
        {
            foreach (GameObject g in GameObject.live.ToArray())
            {
                if (g.active)
                {
                    g.GetComponent<Rigidbody2D>()?.Step(dt);
                }
            }
            List<BoxCollider2D> colliders = Colliders();
            List<(BoxCollider2D, BoxCollider2D)> now = new List<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    BoxCollider2D a = colliders[i];
                    BoxCollider2D b = colliders[j];
                    bool body = a.GetComponent<Rigidbody2D>() != null || b.GetComponent<Rigidbody2D>() != null;
                    if (body && a.Holds(b.transform.position, b.size))
                    {
                        now.Add((a, b));
                    }
                }
            }
            List<(BoxCollider2D, BoxCollider2D)> before = touching;
            touching = now;
            foreach ((BoxCollider2D a, BoxCollider2D b) in now)
            {
                bool was = before.Contains((a, b));
                if (a.isTrigger || b.isTrigger)
                {
                    Send(was ? "OnTriggerStay2D" : "OnTriggerEnter2D", a, b, b, a);
                }
                else if (!was)
                {
                    // Only the enter message is sent: Unity also sends OnCollisionStay2D and
                    // OnCollisionExit2D, which this stub never does.
                    Send("OnCollisionEnter2D", a, b, new Collision2D { gameObject = b.gameObject }, new Collision2D { gameObject = a.gameObject });
                }
            }
            foreach ((BoxCollider2D a, BoxCollider2D b) in before)
            {
                if (!now.Contains((a, b)) && (a.isTrigger || b.isTrigger))
                {
                    Send("OnTriggerExit2D", a, b, b, a);
                }
            }
        }

        // Each side's behaviours get their argument of the message, while their object is active.
        static void Send(string message, Component a, Component b, object toA, object toB)
        {
            foreach ((Component side, object other) in new[] { (a, toA), (b, toB) })
            {
                foreach (Component c in side.gameObject.components.ToArray())
                {
                    if (c is MonoBehaviour behaviour && side.gameObject.active)
                    {
                        behaviour.Call(message, other);
                    }
                }
            }
        }
    }
}
