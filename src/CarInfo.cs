using UnityEngine;

public class CarInfo
{
	private const string UNLOCK_CAR_TAG = "UnlockCar";

	private int mId;
	private int mGID;
	private int mBrandId;
	private string mModel;
	private int mPrice;
	private bool bOwnedAtStart;

	public CarInfo (int id, int gid, int brandId, string model, int price, bool ownedAtStart)
	{
		mId = id;
		mGID = gid;
		mBrandId = brandId;
		mModel = model;
		mPrice = price;
		bOwnedAtStart = ownedAtStart;
	}

	public int Id {
		get {
			return mId;
		}
	}

	public int GID {
		get {
			return mGID;
		}
	}

	public string Name {
		get {
			return BrandInfoData.datas [mBrandId].Name + " " + mModel;
		}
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
		if (!IsLocked ())
			return;
		if (msg != null)
			ToastWidget.Toast (msg);
		PlayerPrefs.SetInt (UNLOCK_CAR_TAG + mId, 1);
	}
}
