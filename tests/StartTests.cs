/*
 * Boots the game from the Welcome scene at two screen sizes and checks the settings Welcome
 * applies and the scene path it follows. The sequence is Welcome, then PreloadScene, then
 * MainScene. The screen ratios computed on the way are checked too, with ratioChanged as the
 * smaller of the width and height ratios. The test also checks that a skill point value stored as
 * a string preference is read back.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class StartTests
{
    [Theory]
    [InlineData(2560, 1080, 1, 0, 1f, 0.75f)]
    [InlineData(1280, 1024, 0, 1, 0.703125f, 1f)]
    public void StartsFromWelcomeThroughPreloadToMainScene(int width, int height, int sound, int language, float ratioWidth, float ratioHeight)
    {
        PlayerLoop.Reset();
        PlayerLoop.SetScreen(width, height);
        // Starting at 0 proves that Welcome itself sets the frame rate to 50.
        Application.targetFrameRate = 0;
        PlayerPrefs.SetInt("sound_switch", sound);
        PlayerPrefs.SetInt("language", language);
        PlayerPrefs.SetString("CurrentArchivementSkillPoint", "5000");
        List<string> levels = new List<string>();
        // Wrapping the builder records every level load in order while still building each scene.
        PlayerLoop.SceneBuilder = name => { levels.Add(name); SceneBuilder.Build(name); };

        Application.LoadLevel("Welcome");
        PlayerLoop.Step();
        Welcome welcome = GameObject.Find("Welcome").GetComponent<Welcome>();
        Assert.Equal(50, Application.targetFrameRate);
        Assert.Equal(i18n.GetString(44), welcome.labelComp.text);
        Assert.Equal(sound == 1, welcome.sound.enabled);
        // Any language other than 0 makes Welcome show the English texture on the "more" image.
        Assert.Equal(language != 0, welcome.imageMore.material.mainTexture == welcome.imageMoreEn);

        PlayerLoop.Run(0.2f);
        Assert.Equal(new[] { "Welcome", "PreloadScene", "MainScene" }, levels);
        Assert.Equal(ratioWidth, Constant.ratioWidth, 4);
        Assert.Equal(ratioHeight, Constant.ratioHeight, 4);
        Assert.Equal(Math.Min(ratioWidth, ratioHeight), Constant.ratioChanged, 4);
        Assert.Equal(5000, ArchiveInfoManager.SkillPoint);
        Assert.NotNull(GameObject.FindGameObjectWithTag("PanelRoot").GetComponent<UIPanel>());
        Assert.NotNull(CommonController.instance);
        Assert.Null(GameObject.Find("Welcome"));
    }
}
