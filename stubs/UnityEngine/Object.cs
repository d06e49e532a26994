// Stand-in for the Unity engine, not Unity's code: objects, components and transforms, 2D only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class SerializeField : Attribute { }

public class Object
{
    public string name { get; set; }
    internal bool destroyed;

    /// <summary>
    /// A destroyed object is false here, as in Unity, but == null stays false for it, since == is
    /// not overloaded as Unity's is.
    /// </summary>
    public static implicit operator bool(Object o) => o is not null && !o.destroyed;

    /// <summary>Clones the object's tree; references into the tree point at the clones, which awake at once.</summary>
    public static T Instantiate<T>(T original) where T : Object
    {
        var map = new Dictionary<Object, Object>();
        GameObject root = Of(original);
        Clone(root, null, map).name = root.name + "(Clone)";
        foreach (MonoBehaviour c in map.Values.OfType<MonoBehaviour>())
            for (Type t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(Engine.Members | BindingFlags.DeclaredOnly))
                    f.SetValue(c, Map(f.GetValue(c), map));
        foreach (MonoBehaviour b in map.Values.OfType<MonoBehaviour>().ToList())
            if (b.gameObject.activeInHierarchy) Engine.Awake(b);
        return (T)map[original];
    }

    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
    {
        T copy = Instantiate(original);
        Transform t = Of(copy).transform;
        t.position = position;
        t.rotation = rotation;
        return copy;
    }

    /// <summary>
    /// Destroying a component throws InvalidCastException here; Unity removes just that component.
    /// </summary>
    public static void Destroy(Object obj, float t = 0) => Engine.destroys.Add(((GameObject)obj, Time.time + t));

    static GameObject Of(Object o) => o as GameObject ?? ((Component)o).gameObject;

    static GameObject Clone(GameObject g, Transform parent, Dictionary<Object, Object> map)
    {
        var copy = new GameObject(g.name) { tag = g.tag, layer = g.layer, activeSelf = g.activeSelf };
        Transform t = copy.transform;
        map[g] = copy;
        map[g.transform] = t;
        if (parent != null) (t.p = parent).children.Add(t);
        t.localPosition = g.transform.localPosition;
        t.localRotation = g.transform.localRotation;
        t.localScale = g.transform.localScale;
        foreach (Component c in g.components.Skip(1))
        {
            // Every field is copied, private and non-serialized ones too; Unity's Instantiate
            // carries only serialized fields and leaves the rest as a new instance has them.
            var k = (Component)c.MemberwiseClone();
            k.gameObject = copy;
            k.awoken = k.started = false;
            copy.components.Add(k);
            map[c] = k;
        }
        foreach (Transform child in g.transform.children) Clone(child.gameObject, t, map);
        return copy;
    }

    static object Map(object value, Dictionary<Object, Object> map)
    {
        if (value is Object o) return map.GetValueOrDefault(o, o);
        if (value is not Object[] array) return value;
        array = (Object[])array.Clone();
        for (int i = 0; i < array.Length; i++) array[i] = map.GetValueOrDefault(array[i], array[i]);
        return array;
    }
}

public class GameObject : Object
{
    public string tag = "Untagged";
    public int layer;
    public bool activeSelf { get; internal set; } = true;
    internal List<Component> components = new();
    public Transform transform { get; }
    public bool activeInHierarchy => activeSelf && (transform.p == null || transform.p.gameObject.activeInHierarchy);

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        Engine.objects.Add(this);
    }

    /// <summary>
    /// Only the flag flips: no OnEnable or OnDisable as in Unity, and Awake waits for the next
    /// frame.
    /// </summary>
    public void SetActive(bool value) => activeSelf = value;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
    public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);

    public T AddComponent<T>() where T : Component, new()
    {
        var c = new T { gameObject = this };
        components.Add(c);
        return c;
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public bool enabled = true;
    internal bool awoken, started;

    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
    public void StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);
}

public class WaitForSeconds
{
    internal float until;

    public WaitForSeconds(float seconds) => until = Time.time + seconds;
}

public enum Space { World, Self }

public class Transform : Component
{
    public Vector3 localPosition, localScale = new Vector3(1, 1, 1);
    public Quaternion localRotation;
    internal Transform p;
    internal List<Transform> children = new();
    public Vector3 up => rotation * new Vector3(0, 1);
    public Vector3 right => rotation * new Vector3(1, 0);

    public Transform parent
    {
        get => p;
        set
        {
            Vector3 world = position;
            p?.children.Remove(this);
            (p = value)?.children.Add(this);
            position = world;
        }
    }

    public Vector3 position
    {
        // A parent's scale does not stretch the child's offset here, unlike Unity.
        get => p == null ? localPosition : p.position + p.rotation * localPosition;
        set => localPosition = p == null ? value : Quaternion.Euler(0, 0, -p.rotation.z) * (value - p.position);
    }

    public Quaternion rotation
    {
        get => p == null ? localRotation : p.rotation * localRotation;
        set => localRotation = Quaternion.Euler(0, 0, value.z - (p == null ? 0 : p.rotation.z));
    }

    public Transform GetChild(int index) => children[index];
    public void Rotate(Vector3 eulers, Space relativeTo) => localRotation = localRotation * Quaternion.Euler(0, 0, eulers.z);
}
