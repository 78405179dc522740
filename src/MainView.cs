/// <summary>
/// Free coins show exactly when PlatformUtil.QX_HasVideo returns true.
/// </summary>
public class MainView
{
    public static bool ShouldShowFreeCoins()
    {
        return PlatformUtil.QX_HasVideo();
    }
}
