// Stand-in for the Unity engine: plain 2D physics. Bodies move by their velocity; box colliders the size of their
// transform's scale report when they start to overlap. No bouncing or pushing apart.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        /// <summary>
        /// rotation is never applied by Step in this stub, unlike Unity, where it turns the body.
        /// </summary>
        public float rotation;
        public bool simulated = true;
        public float drag;

        public Vector2 position
        {
            get => transform.position;
            set => transform.position = new Vector3(value.x, value.y, transform.position.z);
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
    }

    public struct ContactPoint2D
    {
    }

    public class Collision2D
    {
        public GameObject gameObject { get; }
        public ContactPoint2D[] contacts { get; } = new ContactPoint2D[1];

        internal Collision2D(GameObject other)
        {
            gameObject = other;
        }
    }

    public static class Physics2D
    {
        internal static readonly HashSet<(Collider2D, Collider2D)> ignored = new HashSet<(Collider2D, Collider2D)>();
        internal static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        public static void IgnoreCollision(Collider2D a, Collider2D b)
        {
            ignored.Add((a, b));
            ignored.Add((b, a));
        }

        internal static void Step(float seconds)
        {
            foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>())
            {
                if (!body.simulated) continue;
                body.velocity = body.velocity * (1f / (1f + seconds * body.drag));
                body.position += body.velocity * seconds;
            }
            Collider2D[] colliders = Object.FindObjectsOfType<Collider2D>();
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Length; i++)
            {
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if (!Solid(a) || !Solid(b) || !(Simulated(a) || Simulated(b)) || ignored.Contains((a, b)) || !Overlap(a.transform, b.transform)) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    if (a.isTrigger || b.isTrigger)
                    {
                        a.gameObject.Send("OnTriggerEnter2D", b);
                        b.gameObject.Send("OnTriggerEnter2D", a);
                    }
                    else
                    {
                        a.gameObject.Send("OnCollisionEnter2D", new Collision2D(b.gameObject));
                        b.gameObject.Send("OnCollisionEnter2D", new Collision2D(a.gameObject));
                    }
                }
            }
            // A pair that stops overlapping is dropped without any OnCollisionExit2D or
            // OnTriggerExit2D, unlike Unity, which sends those.
            touching.Clear();
            touching.UnionWith(now);
        }

        static bool Simulated(Collider2D collider)
        {
            Rigidbody2D body = collider.GetComponent<Rigidbody2D>();
            return body != null && body.simulated;
        }

        // A collider counts while enabled, unless its body is not simulated.
        static bool Solid(Collider2D collider)
        {
            return collider.enabled && (Simulated(collider) || collider.GetComponent<Rigidbody2D>() == null);
        }

        static bool Overlap(Transform a, Transform b)
        {
            return Math.Abs(a.position.x - b.position.x) < (a.localScale.x + b.localScale.x) / 2
                && Math.Abs(a.position.y - b.position.y) < (a.localScale.y + b.localScale.y) / 2;
        }
    }
}
