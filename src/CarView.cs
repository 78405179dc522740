/// <summary>
/// The car-select scene's view is not part of this code; entry is set before that scene loads.
/// </summary>
public class CarView
{
	public static int entry;
}
