// Stand-in for the Unity engine's scene objects: no engine runs here, so GameObjects, components and
// transforms live in Engine's list and Engine.Step drives them.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;
    internal bool destroyed;

    /// <summary>
    /// Removes the object at the end of the frame, or t seconds of game time later.
    /// </summary>
    public static void Destroy(Object obj, float t = 0) => Engine.destroys.Add((obj, Engine.now + t));

    /// <summary>
    /// Clones the whole GameObject, its components field by field; for a component, returns the
    /// clone's matching component.
    /// </summary>
    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
    {
        GameObject source = original as GameObject ?? (original as Component).gameObject;
        GameObject clone = new GameObject(source.name + "(Clone)") { layer = source.layer, tag = source.tag, active = source.active };
        clone.transform.position = position;
        clone.transform.rotation = rotation;
        foreach (Component component in source.components.Skip(1))
        {
            Component copy = (Component)component.MemberwiseClone();
            copy.gameObject = clone;
            clone.components.Add(copy);
        }
        return original as GameObject == null ? clone.components[source.components.IndexOf(original as Component)] as T : clone as T;
    }

    public static T FindObjectOfType<T>() where T : Object => Engine.Active().SelectMany(o => o.components).OfType<T>().FirstOrDefault();

    public static implicit operator bool(Object obj) => obj != null && !obj.destroyed;
}

public class GameObject : Object
{
    public int layer;
    public string tag = "Untagged";
    public Transform transform;
    internal bool active = true;
    internal List<Component> components = new();

    public GameObject(string name = "GameObject")
    {
        this.name = name;
        transform = AddComponent<Transform>();
        Engine.objects.Add(this);
    }

    public bool activeSelf => active;

    public void SetActive(bool value) => active = value;

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    /// <summary>
    /// Calls methodName, public or not, on each component: the host sends physics and mouse events
    /// this way.
    /// </summary>
    public void SendMessage(string methodName, object value = null)
    {
        foreach (Component component in components.ToList())
        {
            MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }

    public static GameObject Find(string name) => Engine.Active().FirstOrDefault(o => o.name == name);

    public static GameObject FindGameObjectWithTag(string tag) => Engine.Active().FirstOrDefault(o => o.tag == tag);
}

public class Component : Object
{
    public GameObject gameObject;

    public Transform transform => gameObject.transform;

    public string tag => gameObject.tag;

    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
    public void StartCoroutine(System.Collections.IEnumerator routine) => Engine.StartCoroutine(this, routine);
}

public enum Space
{
    World, Self
}

/// <summary>
/// Positions are world positions; moving an object moves its children by as much. Rotation is not
/// passed on to children, and scale is not modelled.
/// </summary>
public class Transform : Component
{
    Vector3 _position;
    Transform _parent;
    internal List<Transform> children = new();
    public Quaternion rotation = Quaternion.identity;

    public Vector3 position
    {
        get => _position;
        set
        {
            children.ForEach(child => child.position += value - _position);
            _position = value;
        }
    }

    public Quaternion localRotation
    {
        get => rotation;
        set => rotation = value;
    }

    public Vector3 forward => rotation * Vector3.forward;

    public Vector3 right => rotation * Vector3.right;

    public Vector3 up
    {
        get => rotation * Vector3.up;
        set => rotation = Quaternion.FromToRotation(Vector3.up, value);
    }

    public Transform parent
    {
        get => _parent;
        set => SetParent(value);
    }

    public void SetParent(Transform newParent)
    {
        _parent?.children.Remove(this);
        _parent = newParent;
        _parent?.children.Add(this);
    }

    public void Translate(Vector3 translation, Space relativeTo = Space.Self) => position += relativeTo == Space.World ? translation : rotation * translation;

    public Vector3 TransformDirection(float x, float y, float z) => rotation * new Vector3(x, y, z);

    public Vector3 TransformPoint(float x, float y, float z) => position + TransformDirection(x, y, z);
}
