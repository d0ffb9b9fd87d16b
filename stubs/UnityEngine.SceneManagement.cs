// Plain stand-in for Unity's scene manager.
using System;

namespace UnityEngine.SceneManagement;

public record struct Scene(int buildIndex);

public static class SceneManager
{
    // Filled by the start.
    public static Action[] buildOrder;
    static int active, asked = -1;

    public static Scene GetActiveScene() => new Scene(active);

    /// <summary>
    /// Unlike Unity, which logs an error, an index outside buildOrder throws later in LoadAsked.
    /// </summary>
    public static void LoadScene(int sceneBuildIndex) => asked = sceneBuildIndex;

    internal static void LoadAsked()
    {
        if (asked >= 0)
        {
            GameObject.scene.Clear();
            buildOrder[active = asked]();
            asked = -1;
        }
    }
}
