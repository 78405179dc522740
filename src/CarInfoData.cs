/// <summary>
/// Defines the car ids 0 to 9 and the table of cars indexed by them. Only the first car is owned at
/// the start, and _ID_MAX equals the table length.
/// </summary>
public class CarInfoData
{
	public const int CAR_1 = 0;
	public const int CAR_2 = 1;
	public const int CAR_3 = 2;
	public const int CAR_4 = 3;
	public const int CAR_5 = 4;
	public const int CAR_6 = 5;
	public const int CAR_7 = 6;
	public const int CAR_8 = 7;
	public const int CAR_9 = 8;
	public const int CAR_10 = 9;

	/// <summary>
	/// CarInfoManager scans down from _ID_MAX - 1, so this must match the table's length.
	/// </summary>
	public const int _ID_MAX = 10;

	#region datas
	/// <summary>
	/// Index equals the CAR_ id; prices rise with the id.
	/// </summary>
	public static readonly CarInfo[] datas = new CarInfo[] {
		new CarInfo (CAR_1, 2000, true),
		new CarInfo (CAR_2, 8000, false),
		new CarInfo (CAR_3, 15000, false),
		new CarInfo (CAR_4, 25000, false),
		new CarInfo (CAR_5, 40000, false),
		new CarInfo (CAR_6, 60000, false),
		new CarInfo (CAR_7, 90000, false),
		new CarInfo (CAR_8, 130000, false),
		new CarInfo (CAR_9, 180000, false),
		new CarInfo (CAR_10, 250000, false)
	};
	#endregion
}
