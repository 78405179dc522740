/// <summary>
/// Shared delegate types for callbacks, and screen ratio fields that start at 1.
/// </summary>
public class Constant
{
	public delegate void VoidObjectDelegate (object request, object response, int error);
	public delegate void VoidStringDelegate (string msg);

	public static float ratioWidth = 1;
	public static float ratioHeight = 1;
	public static float ratioChanged = 1;
}
