public class WealthManager
{
	private static int mWealth;

	/// <summary>
	/// As last counted by UpdateWealth.
	/// </summary>
	public static int Wealth {
		get {
			return mWealth;
		}
	}

	/// <summary>
	/// Counts the coins plus the price of every car the player owns.
	/// </summary>
	public static void UpdateWealth ()
	{
		int wealth = GameSettings.CountCoin;
		foreach (CarInfo car in CarInfoData.datas) {
			if (!car.IsLocked ()) {
				wealth += car.Price;
			}
		}
		mWealth = wealth;
	}

	public static int GetWealthLevel ()
	{
		for (int i = WealthLevelData._ID_MAX - 1; i > 0; i--) {
			if (WealthLevelData.datas [i].wealthBegin <= mWealth) {
				return i;
			}
		}
		return 0;
	}

	public static WealthLevel GetCurrentWealth ()
	{
		return WealthLevelData.datas [GetWealthLevel ()];
	}
}
