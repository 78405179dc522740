using UnityEngine;

public class CarInfoManager
{
	private const string CURRENT_CAR_ID = "CurrentCarId";

	public static CarInfo GetCarInfoById (int id)
	{
		return CarInfoData.datas [id];
	}

	public static void ChangeCarById (int id)
	{
		PlayerPrefs.SetInt (CURRENT_CAR_ID, id);
	}

	/// <summary>
	/// The best car the player owns, raced in the prize tournament.
	/// </summary>
	public static int AwardRankFitCarIndex {
		get {
			for (int i = CarInfoData._ID_MAX - 1; i > 0; i--) {
				if (!CarInfoData.datas [i].IsLocked ()) {
					return i;
				}
			}
			return CarInfoData.CAR_1;
		}
	}
}
