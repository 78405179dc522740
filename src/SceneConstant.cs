/*
 * Switches scenes by an index from 0 to 3 into SCENES, removing the current controller before the
 * new scene loads.
 */
using UnityEngine;

public class SceneConstant
{
    public static readonly string[] SCENES = { "MainScene", "CarSelectScene", "ExamScene", "AwardRankScene" };

    public static void ReplaceScene(AbstractController current, int from, int to)
    {
        current.Remove();
        Application.LoadLevel(SCENES[to]);
    }
}
