/*
 * Represents one chapter and its persisted unlock progress. The PlayerPrefs value under a key
 * built from the id holds -1 while locked and 0 once unlocked, then counts upward as levels are
 * cleared; the lock flag is derived from it at construction. A chapter is unlocked either through
 * a purchase via BuyInfoModel, whose success callback is UnlockChapterImmidietly, or by calling
 * that method directly.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChapterInfo
{
	private const string UNLOCK_CHAPTER_LEVEL_TAG = "UnlockChapterLevel";

	private int mId;
	private int mGID;
	private int mNameStringId;
	private int mHintStringId;
	private int mShopInfoId;
	private int mRankId;
	private int mChapterType;
	private ShopInfo mShopInfo;
	private int mUnlockLevel = -1;
	
	private UIEventListener.VoidDelegate delUpdateUI;
	private bool bIsLocked;

	public ChapterInfo (int id, int gid, int nameStringId, int hintStringId, int chapterType, int shopInfoId, int rankId)
	{
		mId = id;
		mGID = gid;
		mNameStringId = nameStringId;
		mHintStringId = hintStringId;
		mChapterType = chapterType;
		
		mShopInfoId = shopInfoId;
		mRankId = rankId;
		
		mUnlockLevel = PlayerPrefs.GetInt (UNLOCK_CHAPTER_LEVEL_TAG + mId, -1);
		bIsLocked = mUnlockLevel == -1;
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

	public string NameString {
		get {
			return i18n.GetString (mNameStringId);
		}
	}
	
	public string HintString {
		get {
			return i18n.GetString (mHintStringId);
		}
	}
	
	public ShopInfo UnlockChapterShopInfo {
		get {
			// Each read rewrites the Name and Desc of the shared shop entry, filling the chapter
			// name into the shop's format strings.
			mShopInfo = ShopInfoData.datas [mShopInfoId];
			mShopInfo.BuyInfo.Name = string.Format (i18n.GetString (mShopInfo.GoodNameId), NameString);
			mShopInfo.BuyInfo.Desc = string.Format (i18n.GetString (mShopInfo.HintId), NameString);
			return mShopInfo;
		}
	}
	
	public int ChapterType {
		get {
			return mChapterType;
		}
	}
	
	public int RankId {
		get {
			return mRankId;
		}
	}
	
	public List<LevelInfo> LevelInfos {
		get {
			return LevelInfoManager.GetLevelInfosByChapterId (mId);
		}
	}
	
	public int StarCount {
		get {
			int starCount = 0;
			// Sums only the first LEVELS_PER_CHAPTER levels, so the chapter must have at least
			// that many.
			for (int i = 0; i < LevelInfoData.LEVELS_PER_CHAPTER; i++) {
				starCount += LevelInfos [i].UnlockStars;
			}
			return starCount;
		}
	}

	public void UnlockChapter (AbstractController parent, UIEventListener.VoidDelegate delAfterSuccess)
	{
		if (!bIsLocked)
			return;
			
		// A pending callback means a purchase is already under way, so the request is ignored
		// until success or UnlockFail clears it.
		if (delUpdateUI != null)
			return;
		delUpdateUI = delAfterSuccess;
				
		BuyInfoModel.Buy (UnlockChapterShopInfo.BuyInfo, parent, new Constant.VoidStringDelegate (UnlockChapterImmidietly), new UIEventListener.VoidDelegate (UnlockFail), false);
	}

	public void UnlockChapterImmidietly (string msg)
	{
		if (!bIsLocked)
			return;
			
		// A null message, as ArchiveInfo and ArchiveInfoManager pass, unlocks without a toast.
		if (msg != null)
			ToastWidget.Toast (GameObject.FindGameObjectWithTag ("PanelRoot"), msg);
		bIsLocked = false;
		mUnlockLevel = 0;
		PlayerPrefs.SetInt (UNLOCK_CHAPTER_LEVEL_TAG + mId, 0);
		if (delUpdateUI != null) {
			delUpdateUI (null);
			delUpdateUI = null;
		}
	}
	
	private void UnlockFail (GameObject obj)
	{
		if (delUpdateUI != null)
			delUpdateUI = null;
	}

	public void UnlockNextLevel ()
	{
		// Caps progress at LEVELS_PER_CHAPTER; starting from 0, it takes that many calls to reach
		// the cap.
		if (mUnlockLevel >= LevelInfoData.LEVELS_PER_CHAPTER)
			return;
		mUnlockLevel++;
		PlayerPrefs.SetInt (UNLOCK_CHAPTER_LEVEL_TAG + mId, mUnlockLevel);
	}
	
	public int CurrentUnlockLevel {
		get {
			return mUnlockLevel;
		}
	}
	
	public bool IsLocked ()
	{
		return bIsLocked;
	}
}
