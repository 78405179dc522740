using UnityEngine;

public class LevelInfo
{
	private const string LEVEL_STARS_TAG = "LevelStars";

	private int mId;
	private int mChapterId;
	private int mNameStringId;

	public LevelInfo (int id, int chapterId, int nameStringId)
	{
		mId = id;
		mChapterId = chapterId;
		mNameStringId = nameStringId;
	}

	public int ChapterId {
		get {
			return mChapterId;
		}
	}

	public string Name {
		get {
			return i18n.GetString (mNameStringId);
		}
	}

	/// <summary>
	/// Stars earned in this level, saved by the race under the tag plus the id.
	/// </summary>
	public int UnlockStars {
		get {
			return PlayerPrefs.GetInt (LEVEL_STARS_TAG + mId, 0);
		}
	}
}
