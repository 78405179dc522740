using UnityEngine;

public static class World
{
    public static void MainScene()
    {
        PlayerLoop.Reset();
        ArchiveInfoManager.Init();
        PlayerLoop.SceneBuilder = SceneBuilder.Build;
        Application.LoadLevel("MainScene");
        PlayerLoop.Step();
    }
}
