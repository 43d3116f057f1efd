using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine's state is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the engine's part: each test starts from a cleared scene, builds its objects with their
/// inspector values, steps frames and sends the events that physics or the mouse would.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Engine.Clear();
    }

    protected static void Run(float seconds, float deltaTime = 0.02f)
    {
        for (int i = 0; i < System.Math.Round(seconds / deltaTime); i++)
        {
            Engine.Step(deltaTime);
        }
    }

    protected static T Add<T>(string name, Vector3 position = default) where T : Component, new()
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.position = position;
        return gameObject.AddComponent<T>();
    }

    /// <summary>
    /// A collider on its own object, on the named layer and with the tag.
    /// </summary>
    protected static Collider Body(string name, string layer = "Default", string tag = "Untagged")
    {
        Collider collider = Add<BoxCollider>(name);
        collider.gameObject.layer = LayerMask.NameToLayer(layer);
        collider.gameObject.tag = tag;
        return collider;
    }

    /// <summary>
    /// Sets an inspector field that the script keeps private.
    /// </summary>
    protected static void SetField(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }

    protected static int Count(string name)
    {
        return Engine.objects.Count(o => o.name == name);
    }

    protected static void AssertNear(Vector3 expected, Vector3 actual)
    {
        Assert.True(Vector3.Distance(expected, actual) < 1e-3f, $"expected {expected}, got {actual}");
    }
}
