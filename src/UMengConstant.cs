/*
 * Sends analytics events to the Android activity; each first-time event is sent once, remembered
 * by a PlayerPrefs flag.
 */
using UnityEngine;

public class UMengConstant
{
    public static void OnEvent(string id, string label)
    {
        PlatformUtil.Activity().Call("onEvent", id, label);
    }

    public static void CheckFirstLaunch()
    {
        CheckFirst("FirstLaunch");
    }

    public static void CheckFirstClickCar()
    {
        CheckFirst("FirstClickCar");
    }

    public static void CheckFirstRankView()
    {
        CheckFirst("FirstRankView");
    }

    public static void CheckFirstCoinView()
    {
        CheckFirst("FirstCoinView");
    }

    public static void CheckFirstN2OView()
    {
        CheckFirst("FirstN2OView");
    }

    private static void CheckFirst(string id)
    {
        // The key is umeng_ plus the id, as umeng_FirstLaunch; 1 means already sent.
        if (PlayerPrefs.GetInt("umeng_" + id, 0) == 1)
        {
            return;
        }
        // The flag is set before the send, so a send that fails is not tried again.
        PlayerPrefs.SetInt("umeng_" + id, 1);
        OnEvent(id, "first");
    }
}
