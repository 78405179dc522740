// Stands in for the Unity player's scenes: makes what the game's scenes would hold.
using UnityEngine;

public static class SceneBuilder
{
    public static void Build(string levelName)
    {
        if (levelName == "Welcome")
        {
            GameObject go = new GameObject("Welcome");
            go.SetActive(false);
            Welcome welcome = go.AddComponent<Welcome>();
            welcome.labelComp = Child(go, "labelComp").AddComponent<UILabel>();
            welcome.imageMore = Child(go, "imageMore").AddComponent<UITexture>();
            welcome.sound = Child(go, "sound").AddComponent<AudioSource>();
            welcome.imageMoreEn = new Texture2D();
            welcome.imageMoreEn.name = "imageMoreEn";
            go.SetActive(true);
        }
        else if (levelName == "PreloadScene")
        {
            new GameObject("Preload").AddComponent<Preload>();
        }
        else
        {
            // Any other name, even of no scene, builds this UI root; Unity would load nothing for
            // a scene not in the build.
            GameObject root = new GameObject("UIRoot");
            GameObject panel = Child(root, "Panel");
            panel.tag = "PanelRoot";
            panel.AddComponent<UIPanel>();
            root.AddComponent<CommonController>();
            root.AddComponent<CommonSceneAdsHandler>();
        }
    }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent.transform;
        return go;
    }
}
