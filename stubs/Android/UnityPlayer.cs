// Stands in for the Unity player's Java class on Android: the current activity, and messages from Java back to named GameObjects.
using UnityEngine;

namespace com.unity3d.player
{
    public class UnityPlayer
    {
        public static UnityPlayerActivity currentActivity = new UnityPlayerActivity();

        public static void UnitySendMessage(string obj, string method, string text)
        {
            PlayerLoop.SendMessageNextFrame(obj, method, text);
        }
    }
}
