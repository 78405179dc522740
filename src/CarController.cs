/// <summary>
/// The car-select scene's controller is not part of this code; the screens that open it set
/// entry (where it was opened from), which that scene reads.
/// </summary>
public class CarController
{
	public static int entry;
}
