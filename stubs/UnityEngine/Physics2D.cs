// Stand-in for the Unity engine: box colliders, bodies under gravity, and their contacts; no real physics engine.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Makes its object a moving body under gravity.
    /// </summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    /// <summary>
    /// A collider; a trigger reports overlaps and does not block.
    /// </summary>
    public class Collider2D : Component
    {
        public bool isTrigger;
    }

    /// <summary>
    /// A box centred on its transform, size times localScale.
    /// </summary>
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    /// <summary>
    /// A contact between two solid colliders, seen from one of them.
    /// </summary>
    public class Collision2D
    {
        public GameObject gameObject;
    }

    /// <summary>
    /// Moves the bodies, pushes them out of solid colliders and reports contacts as they begin.
    /// </summary>
    public static class Physics2D
    {
        private const float gravity = -9.81f;
        private const float touchTolerance = 0.01f;
        internal static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        /// <summary>
        /// True when another live collider on a layer in the mask overlaps or touches this one.
        /// </summary>
        public static bool IsTouchingLayers(Collider2D collider, int layerMask)
        {
            return Colliders().Where(other => other != collider && (layerMask & 1 << other.gameObject.layer) != 0)
                .Select(other => Overlap(collider, other)).Any(overlap => overlap.x > -touchTolerance && overlap.y > -touchTolerance);
        }

        internal static void Simulate(float deltaTime)
        {
            foreach (GameObject body in Engine.objects.ToArray())
            {
                Rigidbody2D rigidbody = body.GetComponent<Rigidbody2D>();
                if (rigidbody == null)
                {
                    continue;
                }
                rigidbody.velocity.y += gravity * deltaTime;
                Transform t = body.transform;
                t.position = new Vector3(t.position.x + rigidbody.velocity.x * deltaTime, t.position.y + rigidbody.velocity.y * deltaTime, t.position.z);
                Collider2D own = body.GetComponent<Collider2D>();
                if (own == null)
                {
                    continue;
                }
                foreach (Collider2D other in Colliders().Where(c => c.gameObject != body).ToArray())
                {
                    Vector2 overlap = Overlap(own, other);
                    if (overlap.x <= 0 || overlap.y <= 0)
                    {
                        contacts.Remove((own, other));
                        continue;
                    }
                    bool begins = contacts.Add((own, other));
                    if (own.isTrigger || other.isTrigger)
                    {
                        if (begins)
                        {
                            Engine.Send(body, "OnTriggerEnter2D", other);
                            Engine.Send(other.gameObject, "OnTriggerEnter2D", own);
                        }
                        continue;
                    }
                    // Out along the axis of least overlap, stopping the velocity on that axis.
                    if (overlap.x < overlap.y)
                    {
                        t.position.x += Math.Sign(t.position.x - other.transform.position.x) * overlap.x;
                        rigidbody.velocity.x = 0;
                    }
                    else
                    {
                        t.position.y += Math.Sign(t.position.y - other.transform.position.y) * overlap.y;
                        rigidbody.velocity.y = 0;
                    }
                    if (begins)
                    {
                        Engine.Send(body, "OnCollisionEnter2D", new Collision2D { gameObject = other.gameObject });
                        Engine.Send(other.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = body });
                    }
                }
            }
        }

        private static IEnumerable<Collider2D> Colliders()
        {
            return Engine.objects.Select(o => o.GetComponent<Collider2D>()).Where(c => c != null);
        }

        /// <summary>
        /// How far two boxes overlap on each axis; negative is the gap between them.
        /// </summary>
        private static Vector2 Overlap(Collider2D a, Collider2D b)
        {
            Vector2 sizeA = ((BoxCollider2D)a).size, sizeB = ((BoxCollider2D)b).size;
            Transform ta = a.transform, tb = b.transform;
            return new Vector2(
                (sizeA.x * ta.localScale.x + sizeB.x * tb.localScale.x) / 2 - Math.Abs(ta.position.x - tb.position.x),
                (sizeA.y * ta.localScale.y + sizeB.y * tb.localScale.y) / 2 - Math.Abs(ta.position.y - tb.position.y));
        }
    }
}
