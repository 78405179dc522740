// Stands in for the game's Android activity and the SDKs behind it: video ads (always available, a shown video
// reports "true"), billing (knows no store products, answers every payment unpaid), analytics and the RIA WIFI
// passport request (both logged). Channel and pay way come from the PlayerPrefs keys "channel" and "pay_way".
using UnityEngine;

namespace com.unity3d.player
{
    public class UnityPlayerActivity
    {
        // Only tests set this, to have payments answered paid.
        public static bool Paid;

        public static void showVideoAd()
        {
            Debug.Log("showVideoAd");
        }

        public bool hasVideoAd()
        {
            return true;
        }

        public void showVideoAdFor(string obj, string method)
        {
            showVideoAd();
            UnityPlayer.UnitySendMessage(obj, method, "true");
        }

        public string getChannel()
        {
            return PlayerPrefs.GetString("channel", "");
        }

        public int getPayWay()
        {
            return PlayerPrefs.GetInt("pay_way", 0);
        }

        public string getProductInfo(string payCode)
        {
            return null;
        }

        public void pay(string payCode, int price, string obj, string method)
        {
            Debug.Log("pay " + payCode + " " + price + (Paid ? " paid" : " unpaid"));
            UnityPlayer.UnitySendMessage(obj, method, Paid ? "paid" : "unpaid");
        }

        public void onEvent(string id, string label)
        {
            Debug.Log("UMeng event " + id + " " + label);
        }

        public void requestWIFIPassport(string account, string password)
        {
            Debug.Log("RIA requestWIFIPassport " + account + " " + password);
        }
    }
}
