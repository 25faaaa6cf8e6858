// Stand-in for the Unity engine, written from what the game's scripts call: rigidbodies with
// gravity, drag and rest on the floor, and box triggers. It is not Unity.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode
    {
        Impulse,
        VelocityChange
    }

    public class Rigidbody : Component
    {
        public bool useGravity = true;
        public float drag;
        public float mass = 1;
        internal Vector3 velocity;

        public void AddForce(float x, float y, float z, ForceMode mode)
        {
            var k = mode == ForceMode.Impulse ? 1 / mass : 1;
            velocity = velocity + new Vector3(x * k, y * k, z * k);
        }
    }

    /// <summary>
    /// Unity's Collider is abstract and has no size; here one concrete class works as an
    /// axis-aligned box of that size, which Unity gets from BoxCollider.
    /// </summary>
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Vector3 size = new Vector3(1, 1, 1);

        internal bool Live => enabled && gameObject.activeInHierarchy;

        // Cajas de size centradas en su objeto
        internal bool Overlaps(Collider otro)
        {
            var d = transform.position - otro.transform.position;
            return Math.Abs(d.x) < (size.x + otro.size.x) / 2 && Math.Abs(d.y) < (size.y + otro.size.y) / 2
                && Math.Abs(d.z) < (size.z + otro.size.z) / 2;
        }
    }

    /// <summary>
    /// Checked as the same default box, unlike Unity's capsule with a radius and a height.
    /// </summary>
    public class CapsuleCollider : Collider
    {
    }

    public class Collision
    {
    }

    static class Physics
    {
        internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        internal static void Step(float dt)
        {
            var componentes = Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).ToList();
            var colliders = componentes.OfType<Collider>().Where(c => c.Live).ToList();
            // El suelo: cajas solidas sin rigidbody
            var suelos = colliders.Where(c => !c.isTrigger && c.GetComponent<Rigidbody>() == null).ToList();
            foreach (var rb in componentes.OfType<Rigidbody>())
            {
                var v = rb.velocity;
                if (rb.useGravity)
                {
                    v.y -= 9.81f * dt;
                }
                var k = Math.Max(0, 1 - rb.drag * dt);
                v = new Vector3(v.x * k, v.y * k, v.z * k);
                var t = rb.transform;
                var antes = t.position.y;
                t.position = t.position + new Vector3(v.x * dt, v.y * dt, v.z * dt);
                var caja = rb.GetComponent<Collider>();
                // Al bajar sobre el suelo queda apoyado encima
                foreach (var suelo in suelos)
                {
                    var arriba = suelo.transform.position.y + suelo.size.y / 2;
                    if (caja != null && v.y < 0 && antes >= arriba && caja.Overlaps(suelo))
                    {
                        t.position = new Vector3(t.position.x, arriba + caja.size.y / 2, t.position.z);
                        v.y = 0;
                    }
                }
                rb.velocity = v;
            }

            var ahora = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    // Unity sends trigger messages only when one of the two colliders has a
                    // Rigidbody; this stub sends them for any overlapping pair that includes a
                    // trigger.
                    if ((colliders[i].isTrigger || colliders[j].isTrigger) && colliders[i].Overlaps(colliders[j]))
                    {
                        ahora.Add((colliders[i], colliders[j]));
                    }
                }
            }
            // Uno apagado o de un objeto desactivado se olvida sin OnTriggerExit
            foreach (var (a, b) in touching.Where(p => !ahora.Contains(p) && p.Item1.Live && p.Item2.Live).ToList())
            {
                Send(a, b, "OnTriggerExit");
            }
            foreach (var (a, b) in ahora)
            {
                Send(a, b, touching.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter");
            }
            touching = ahora;
        }

        static void Send(Collider a, Collider b, string message)
        {
            foreach (var comportamiento in a.gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                comportamiento.Send(message, b);
            }
            foreach (var comportamiento in b.gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                comportamiento.Send(message, a);
            }
        }
    }
}
