// Stand-in for the Unity engine's scene manager: no scene files exist here, so loading a scene only
// makes it the active one.
namespace UnityEngine.SceneManagement;

public struct Scene
{
    public int buildIndex;
}

public static class SceneManager
{
    static Scene active;

    public static void LoadScene(int sceneBuildIndex) => active.buildIndex = sceneBuildIndex;

    public static Scene GetActiveScene() => active;
}
