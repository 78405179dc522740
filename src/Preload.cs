/*
 * Initializes the archive info first, then loads MainScene.
 */
using UnityEngine;

public class Preload : MonoBehaviour
{
    void Start()
    {
        ArchiveInfoManager.Init();
        Application.LoadLevel("MainScene");
    }
}
