// Stands for the trigger side of Unity's 2D physics: Rigidbody2D, and the pass that tells scripts when two 2D colliders
// begin to overlap. Each frame (after the scripts' updates), for each pair of enabled, active Collider2D whose bounds
// overlap in x/y (world space), where at least one side's GameObject has a Rigidbody2D and at least one is a trigger,
// both sides' scripts get OnTriggerEnter2D(the other collider) once when the overlap begins. No forces, no contacts.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed partial class Rigidbody2D : Component
    {
    }

    public partial class Collider2D
    {
        void Awake() { Physics2D.s_colliders.Add(this); }
        void OnDestroy() { Physics2D.s_colliders.RemoveRef(this); }
    }

    public static partial class Physics2D
    {
        internal static readonly List<Collider2D> s_colliders = new List<Collider2D>();
        static HashSet<(Collider2D, Collider2D)> s_touching = new HashSet<(Collider2D, Collider2D)>();

        static bool Live(Collider2D c) { return !c.m_destroyed && c.enabled && c.m_gameObject.activeInHierarchy; }

        static bool Overlap(Bounds a, Bounds b)
        {
            return a.min.x <= b.max.x && a.max.x >= b.min.x && a.min.y <= b.max.y && a.max.y >= b.min.y;
        }

        /// <summary>The frame's trigger pass (PlayerLoop.RunFrame calls it after the updates).</summary>
        internal static void RunTriggers()
        {
            var live = s_colliders.FindAll(Live);
            var touching = new HashSet<(Collider2D, Collider2D)>();
            var entered = new List<(Collider2D, Collider2D)>();
            for (int i = 0; i < live.Count; i++)
                for (int j = i + 1; j < live.Count; j++)
                {
                    Collider2D a = live[i], b = live[j];
                    if (a.m_gameObject == b.m_gameObject || !(a.isTrigger || b.isTrigger)) continue;
                    if (a.GetComponent<Rigidbody2D>() == null && b.GetComponent<Rigidbody2D>() == null) continue;
                    if (!Overlap(a.bounds, b.bounds)) continue;
                    touching.Add((a, b));
                    if (!s_touching.Contains((a, b))) entered.Add((a, b));
                }
            s_touching = touching;
            foreach (var (a, b) in entered)
            {
                if (Live(a)) a.m_gameObject.SendMessage("OnTriggerEnter2D", b, SendMessageOptions.DontRequireReceiver);
                if (Live(b)) b.m_gameObject.SendMessage("OnTriggerEnter2D", a, SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}
