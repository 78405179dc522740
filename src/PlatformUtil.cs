using UnityEngine;

public class PlatformUtil
{
    public static AndroidJavaObject Activity()
    {
        return new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
    }

    public static bool QX_HasVideo()
    {
        return Activity().Call<bool>("hasVideoAd");
    }

    /// <summary>
    /// The callback must be a method of a MonoBehaviour: the result comes back as a message to its GameObject.
    /// </summary>
    public static void QX_ShowVideo(Constant.VoidStringDelegate callback)
    {
        Activity().Call("showVideoAdFor", ((Component)callback.Target).gameObject.name, callback.Method.Name);
    }
}
