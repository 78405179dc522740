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

	public const int _ID_MAX = 10;

	#region datas
	/// <summary>
	/// Index equals the CAR_ id; prices rise with the id. GID is 30000 + id + 1.
	/// </summary>
	public static readonly CarInfo[] datas = new CarInfo[] {
		new CarInfo (CAR_1, 3 * 10000 + CAR_1 + 1, BrandInfoData.BRAND_CHVL, "Camaro", 2000, true),
		new CarInfo (CAR_2, 3 * 10000 + CAR_2 + 1, BrandInfoData.BRAND_TESLA, "Model S", 8000, false),
		new CarInfo (CAR_3, 3 * 10000 + CAR_3 + 1, BrandInfoData.BRAND_PSCH, "911", 15000, false),
		new CarInfo (CAR_4, 3 * 10000 + CAR_4 + 1, BrandInfoData.BRAND_AUDI, "R8", 25000, false),
		new CarInfo (CAR_5, 3 * 10000 + CAR_5 + 1, BrandInfoData.BRAND_MSRT, "MC12", 40000, false),
		new CarInfo (CAR_6, 3 * 10000 + CAR_6 + 1, BrandInfoData.BRAND_ASTN, "One-77", 60000, false),
		new CarInfo (CAR_7, 3 * 10000 + CAR_7 + 1, BrandInfoData.BRAND_LAMBO, "Aventador", 90000, false),
		new CarInfo (CAR_8, 3 * 10000 + CAR_8 + 1, BrandInfoData.BRAND_MCLAREN, "P1", 130000, false),
		new CarInfo (CAR_9, 3 * 10000 + CAR_9 + 1, BrandInfoData.BRAND_FERRARI, "LaFerrari", 180000, false),
		new CarInfo (CAR_10, 3 * 10000 + CAR_10 + 1, BrandInfoData.BRAND_BUGATTI, "Veyron", 250000, false)
	};
	#endregion
}
