using UnityEngine;

public class TextureAnimator : MonoBehaviour
{
    public MeshRenderer Meshrenderer;
    public Vector2 FlowSpeed;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Reading material makes a per-renderer copy, so scrolling doesn't change other objects
        // that share it.
        Vector2 vOffset = Meshrenderer.material.mainTextureOffset;

       // Example: FlowSpeed (0.5, 0) scrolls half a texture width per second.
       vOffset += Time.deltaTime * FlowSpeed;

        Meshrenderer.material.mainTextureOffset = vOffset;
    }
}
