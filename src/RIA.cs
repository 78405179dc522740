/// <summary>
/// Passes a WIFI passport request, with account and password, to the Android activity.
/// </summary>
public class RIA
{
    public static readonly RIA instance = new RIA();

    public void RequestWIFIPassport(string account, string password)
    {
        PlatformUtil.Activity().Call("requestWIFIPassport", account, password);
    }
}
