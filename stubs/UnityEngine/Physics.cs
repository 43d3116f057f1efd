// Stand-in for the Unity engine's physics: there is no simulation, so bodies only keep their state,
// the host sends collisions with SendMessage, and Raycast tests the boxes of BoxColliders.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class Rigidbody : Component
{
    public bool isKinematic, useGravity = true;
    public float mass = 1;
    public Vector3 velocity;

    public void AddForce(Vector3 force) => velocity += force / mass;
}

public class Collider : Component
{
    public bool enabled = true;
}

public class BoxCollider : Collider
{
    public Vector3 center, size = Vector3.one;
}

public class MeshCollider : Collider
{
}

public class CharacterController : Collider
{
    public void Move(Vector3 motion) => transform.position += motion;
}

public class Collision
{
    public Collider collider;

    public Collision(Collider collider) => this.collider = collider;
}

public struct RaycastHit
{
    public Vector3 point, normal;
}

public struct LayerMask
{
    static List<string> layers = new() { "Default" };
    public int value;

    public static implicit operator int(LayerMask mask) => mask.value;

    public static implicit operator LayerMask(int value) => new LayerMask { value = value };

    /// <summary>
    /// A name not seen before gets the next free layer from 8 on.
    /// </summary>
    public static int NameToLayer(string layerName)
    {
        if (!layers.Contains(layerName))
        {
            layers.Add(layerName);
        }
        int index = layers.IndexOf(layerName);
        return index == 0 ? 0 : index + 7;
    }
}

public static class Physics
{
    /// <summary>
    /// The nearest hit on the axis-aligned box of an enabled BoxCollider of an active object whose
    /// layer is in layerMask, with the normal of the face hit.
    /// </summary>
    public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
    {
        hitInfo = default;
        float nearest = maxDistance;
        direction = direction.normalized;
        foreach (BoxCollider box in Engine.Active().SelectMany(o => o.components).OfType<BoxCollider>())
        {
            if (!box.enabled || (layerMask & (1 << box.gameObject.layer)) == 0)
            {
                continue;
            }
            Vector3 min = box.transform.position + box.center - box.size / 2, max = min + box.size;
            float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
            int face = 0;
            for (int i = 0; i < 3; i++)
            {
                float near = (min[i] - origin[i]) / direction[i], far = (max[i] - origin[i]) / direction[i];
                // A ray parallel to this slab and inside it is not held back by it.
                if (float.IsNaN(near + far))
                {
                    continue;
                }
                if (System.Math.Min(near, far) > enter)
                {
                    enter = System.Math.Min(near, far);
                    face = i;
                }
                exit = System.Math.Min(exit, System.Math.Max(near, far));
            }
            if (enter <= exit && enter >= 0 && enter <= nearest)
            {
                nearest = enter;
                float[] normal = new float[3];
                normal[face] = direction[face] > 0 ? -1 : 1;
                hitInfo = new RaycastHit { point = origin + direction * enter, normal = new Vector3(normal[0], normal[1], normal[2]) };
            }
        }
        return hitInfo.normal.magnitude > 0;
    }
}
