// Stand-in for the Unity engine, which is not here: scenes are the build's names, each with the
// code that lays it out, listed by the host.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement;

public struct Scene
{
    public string name;
    public int buildIndex;
}

public static class SceneManager
{
    public static List<(string name, Action layOut)> buildScenes = new();

    internal static int active = -1, pending = -1;

    public static void LoadScene(string sceneName) => pending = buildScenes.FindIndex(s => s.name == sceneName);
    public static void LoadScene(int sceneBuildIndex) => pending = sceneBuildIndex;
    public static Scene GetActiveScene() => new Scene { name = active < 0 ? null : buildScenes[active].name, buildIndex = active };

    // All but the kept objects go, then the scene is laid out.
    internal static void loadPending()
    {
        if (pending < 0)
            return;
        active = pending;
        pending = -1;
        Engine.objects.Where(g => !g.kept).ToList().ForEach(Object.Destroy);
        buildScenes[active].layOut();
    }
}
