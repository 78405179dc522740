using UnityEngine;

public class CarInfo
{
	private const string UNLOCK_CAR_TAG = "UnlockCar";

	private int mId;
	private int mPrice;
	private bool bOwnedAtStart;

	public CarInfo (int id, int price, bool ownedAtStart)
	{
		mId = id;
		mPrice = price;
		bOwnedAtStart = ownedAtStart;
	}

	/// <summary>
	/// Coins the car is worth, counted in the player's wealth.
	/// </summary>
	public int Price {
		get {
			return mPrice;
		}
	}

	public bool IsLocked ()
	{
		return !bOwnedAtStart && PlayerPrefs.GetInt (UNLOCK_CAR_TAG + mId, 0) != 1;
	}

	/// <summary>
	/// Saves the car as owned. A null msg skips the toast.
	/// </summary>
	public void UnlockCarImmediately (string msg)
	{
		if (!IsLocked ()) {
			return;
		}
		if (msg != null) {
			ToastWidget.Toast (msg);
		}
		PlayerPrefs.SetInt (UNLOCK_CAR_TAG + mId, 1);
	}
}
