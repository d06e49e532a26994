// Stand-in for the Unity engine, not Unity's code: the frame loop, and 2D physics with axis-aligned boxes,
// no gravity and no collision response (bodies pass through, contacts are only reported).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Rigidbody2D : Component
{
    public Vector2 velocity;
    public bool isKinematic;

    /// <summary>
    /// Adds the force straight to velocity whatever the mode; Unity's Impulse divides by mass, so
    /// the two agree only at its default mass of 1.
    /// </summary>
    public void AddForce(Vector2 force, ForceMode2D mode) => velocity = velocity + force;
}

public class Collider2D : Component
{
    public Vector2 size = new Vector2(1, 1);
    public bool isTrigger;

    /// <summary>
    /// Only the object's own localScale counts here; Unity sizes a box by its world scale, parents
    /// included.
    /// </summary>
    internal Vector2 Half => new Vector2(size.x * transform.localScale.x, size.y * transform.localScale.y) * 0.5f;
}

public class Collision2D
{
    public Collider2D collider;
    public GameObject gameObject => collider.gameObject;
    public Transform transform => collider.transform;
}

public struct RaycastHit2D
{
    public Collider2D collider;
}

public static class Physics2D
{
    /// <summary>The nearest collider in layerMask whose box the ray meets within distance.</summary>
    public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
    {
        var hit = new RaycastHit2D();
        foreach (Collider2D c in Engine.Colliders().Where(c => (layerMask >> c.gameObject.layer & 1) != 0))
        {
            Vector2 center = c.transform.position;
            float near = 0, far = distance;
            if (Slab(origin.x - center.x, direction.x, c.Half.x, ref near, ref far) && Slab(origin.y - center.y, direction.y, c.Half.y, ref near, ref far))
                (distance, hit.collider) = (near, c);
        }
        return hit;
    }

    static bool Slab(float from, float direction, float half, ref float near, ref float far)
    {
        if (direction == 0) return Math.Abs(from) <= half;
        float t1 = (-half - from) / direction, t2 = (half - from) / direction;
        near = Math.Max(near, Math.Min(t1, t2));
        far = Math.Min(far, Math.Max(t1, t2));
        return near <= far;
    }
}

/// <summary>The host side, what the Unity player does.</summary>
public static class Engine
{
    internal const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
    internal static List<GameObject> objects = new();
    internal static List<(GameObject, float)> destroys = new();
    static List<(MonoBehaviour b, IEnumerator e, int frame)> routines = new();
    static HashSet<(Collider2D, Collider2D)> contacts = new();

    /// <summary>Empties the scene and the assets; time back to 0, PlayerPrefs empty.</summary>
    public static void Clear()
    {
        objects.Clear();
        destroys.Clear();
        routines.Clear();
        contacts.Clear();
        Resources.assets.Clear();
        PlayerPrefs.ints.Clear();
        Time.time = 0;
        Time.timeScale = 1;
    }

    /// <summary>Awake, Start, Update, coroutines, physics, then the destroys; time moves by seconds x timeScale.</summary>
    public static void Frame(float seconds)
    {
        // Unlike Unity, where physics and contact messages come before Update, here they follow
        // Update and coroutines; Awake for objects added during a frame waits for the next Frame,
        // where Unity calls it at once.
        Time.time += Time.deltaTime = seconds * Time.timeScale;
        Time.frameCount++;
        foreach (MonoBehaviour b in Behaviours()) if (!b.awoken) Awake(b);
        List<MonoBehaviour> live = Behaviours();
        // Start and Update reach disabled behaviours too; Unity skips a behaviour whose enabled is
        // false.
        foreach (MonoBehaviour b in live) if (b && !b.started) { b.started = true; Send(b, "Start"); }
        foreach (MonoBehaviour b in live) if (b) Send(b, "Update");
        foreach (var r in routines.ToList())
            if (!r.b || r.frame < Time.frameCount && !(r.e.Current is WaitForSeconds w && Time.time < w.until))
            {
                routines.Remove(r);
                if (r.b) Run(r.b, r.e);
            }
        foreach (Rigidbody2D body in Active().Select(g => g.GetComponent<Rigidbody2D>()).Where(r => r != null && !r.isKinematic))
            body.transform.position = body.transform.position + (Vector3)(body.velocity * Time.deltaTime);
        Touch();
        foreach (var d in destroys.Where(d => d.Item2 <= Time.time).ToList()) Kill(d.Item1);
        destroys.RemoveAll(d => d.Item2 <= Time.time);
    }

    internal static void Awake(MonoBehaviour b)
    {
        b.awoken = true;
        Send(b, "Awake");
    }

    internal static void Run(MonoBehaviour b, IEnumerator e)
    {
        if (e.MoveNext()) routines.Add((b, e, Time.frameCount));
    }

    internal static void Remove(GameObject g)
    {
        objects.Remove(g);
        g.transform.children.ForEach(child => Remove(child.gameObject));
    }

    internal static IEnumerable<Collider2D> Colliders() => Active().SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled);

    static List<GameObject> Active() => objects.Where(g => g.activeInHierarchy).ToList();

    static List<MonoBehaviour> Behaviours() => Active().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

    static void Kill(GameObject g)
    {
        g.transform.children.ToList().ForEach(child => Kill(child.gameObject));
        g.transform.p?.children.Remove(g.transform);
        g.destroyed = true;
        g.components.ForEach(c => c.destroyed = true);
        objects.Remove(g);
    }

    /// <summary>Each overlapping pair, one of them with a body, gets Enter, then Stay each frame, then Exit.</summary>
    static void Touch()
    {
        List<Collider2D> all = Colliders().ToList();
        var now = new HashSet<(Collider2D, Collider2D)>();
        for (int i = 0; i < all.Count; i++)
            for (int j = i + 1; j < all.Count; j++)
            {
                Collider2D a = all[i], b = all[j];
                Vector3 d = a.transform.position - b.transform.position;
                if (a.gameObject != b.gameObject && (a.GetComponent<Rigidbody2D>() != null || b.GetComponent<Rigidbody2D>() != null)
                    && Math.Abs(d.x) < a.Half.x + b.Half.x && Math.Abs(d.y) < a.Half.y + b.Half.y)
                    now.Add((a, b));
            }
        foreach (var pair in now)
        {
            if (!contacts.Contains(pair)) Message(pair, "Enter2D");
            Message(pair, "Stay2D");
        }
        foreach (var pair in contacts.Except(now)) Message(pair, "Exit2D");
        contacts = now;
    }

    static void Message((Collider2D a, Collider2D b) pair, string phase)
    {
        bool trigger = pair.a.isTrigger || pair.b.isTrigger;
        foreach (var (self, other) in new[] { pair, (pair.b, pair.a) })
            foreach (MonoBehaviour m in self.gameObject.components.OfType<MonoBehaviour>().ToList())
                if (m) Send(m, (trigger ? "OnTrigger" : "OnCollision") + phase, trigger ? other : new Collision2D { collider = other });
    }

    static void Send(MonoBehaviour b, string method, object arg = null)
    {
        MethodInfo m = b.GetType().GetMethod(method, Members);
        m?.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg });
    }
}
