// Stand-in for the walker controller of the Character Movement Fundamentals asset, which cannot be had
// here: it keeps the momentum given to it and moves its object by it each frame.
using UnityEngine;

namespace CMF;

public class AdvancedWalkerController : MonoBehaviour
{
    public Vector3 momentum;

    public void AddMomentum(Vector3 _momentum) => momentum += _momentum;

    void Update() => transform.position += momentum * Time.deltaTime;
}
