/*
 * Pay creates the receiving object on first use and queues the result callback. It then asks the
 * platform activity to pay, naming this object and OnPayResult as the target. Each result goes to
 * the oldest queued callback.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sends payments to the billing side and receives their results (UnitySendMessage, in the order sent).
/// </summary>
public class Payment : MonoBehaviour
{
    public const int PAY_WAY_INTOUCH = 524288;

    private static Payment instance;
    private static readonly PayAnd_Intouch intouch = new PayAnd_Intouch();
    private Queue<Constant.VoidStringDelegate> pending = new Queue<Constant.VoidStringDelegate>();

    public static int CurrentPayWay
    {
        get { return PlatformUtil.Activity().Call<int>("getPayWay"); }
    }

    public static object PayPlugin
    {
        // Only the pay way 524288 selects the intouch plugin; any other pay way gives null.
        get { return CurrentPayWay == PAY_WAY_INTOUCH ? intouch : null; }
    }

    public static bool IsRIAChannel()
    {
        return PlatformUtil.Activity().Call<string>("getChannel") == "RIA";
    }

    public static void Pay(BuyInfo buyInfo, Constant.VoidStringDelegate onResult)
    {
        if (instance == null)
        {
            GameObject go = new GameObject("Payment");
            DontDestroyOnLoad(go);
            instance = go.AddComponent<Payment>();
        }
        instance.pending.Enqueue(onResult);
        PlatformUtil.Activity().Call("pay", buyInfo.PayCode, buyInfo.Price, instance.gameObject.name, "OnPayResult");
    }

    private void OnPayResult(string result)
    {
        // A result that arrives with no queued callback throws, since Dequeue on an empty queue
        // throws.
        pending.Dequeue()(result);
    }
}
