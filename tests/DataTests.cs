/*
 * Checks the game's static data rules: skill points and ranks, chapter locks, exam passes, chapter
 * stars and unlock purchases, exam page wrapping, AI group lookup, wealth levels, car unlocks and
 * the name filter. Most tests call Fresh first, then assert how the managers react to points,
 * unlocks and saved values. They often reload through Init or build a new info object to prove a
 * value was stored and not just held in memory. Some expectations are written relative to the
 * current value, such as coins or the pass count, so that leftovers from earlier tests do not
 * change the outcome.
 */
using UnityEngine;
using Xunit;

// ChapterInfoData and ArchiveInfoData are static and keep their state between tests, so these
// tests use fresh instances or check only what holds whatever ran before.
public class DataTests
{
	/// <summary>
	/// Calls PlayerLoop.Reset and then ArchiveInfoManager.Init; every test that changes saved
	/// progress starts with it.
	/// </summary>
	static void Fresh ()
	{
		PlayerLoop.Reset ();
		ArchiveInfoManager.Init ();
	}

	[Fact]
	public void SkillPointsGiveTheRankOnlyRiseAndAreSaved ()
	{
		Fresh ();
		ArchiveInfoManager.SkillPoint = 5000;
		// Lowering the points to 100 after 5000 must leave the rank at RANK_3, and the Init reload
		// below must still read back 5000.
		ArchiveInfoManager.SkillPoint = 100;
		Assert.Equal (ArchiveInfoData.RANK_3, ArchiveInfoManager.GetCurrentArchivement ().Id);
		ArchiveInfoManager.Init ();
		Assert.Equal (5000, ArchiveInfoManager.SkillPoint);
	}

	[Fact]
	public void AddSkillPointUnlocksChaptersUpToTheRankButNotAtRank10 ()
	{
		Fresh ();
		ArchiveInfoManager.AddSkillPoint (5000);
		// Chapters are indexed here by rank id: every chapter up to RANK_3 must open at 5000
		// points, while the RANK_4 one stays locked.
		for (int i = 0; i <= ArchiveInfoData.RANK_3; i++)
			Assert.False (ChapterInfoData.datas [i].IsLocked ());
		Assert.True (ChapterInfoData.datas [ArchiveInfoData.RANK_4].IsLocked ());
		// Adding 200000 more points reaches RANK_10, yet the exam chapter must stay locked.
		ArchiveInfoManager.AddSkillPoint (200000);
		Assert.Equal (ArchiveInfoData.RANK_10, ArchiveInfoManager.GetCurrentArchivement ().Id);
		Assert.True (ChapterInfoData.datas [ChapterInfoData.CPT_EXAM].IsLocked ());
	}

	[Fact]
	public void PassingAnExamSavesItLiftsThePointsAndCountsAsAPass ()
	{
		Fresh ();
		ArchiveInfo rank = ArchiveInfoData.datas [ArchiveInfoData.RANK_2];
		// Counts the passes without this rank, so the check below holds even when an earlier test
		// already passed the RANK_2 exam on the shared static data.
		int passed = ArchiveInfoManager.PassCount - (rank.IsObtainedByExam ? 1 : 0);
		rank.ObtainByExam ();
		Assert.Equal (passed + 1, ArchiveInfoManager.PassCount);
		// A freshly built ArchiveInfo with the same id reading true shows that the pass was
		// stored, not just kept on the shared object.
		Assert.True (new ArchiveInfo (ArchiveInfoData.RANK_2, 50002, 532, "medal_02", 1000, 35).IsObtainedByExam);
		Assert.Equal (1000, ArchiveInfoManager.SkillPoint);
		Assert.False (ChapterInfoData.datas [ArchiveInfoData.RANK_2].IsLocked ());
	}

	static ChapterInfo NewChapter ()
	{
		// Builds a new CPT_5 chapter on each call, so a later instance shows only what was saved.
		return new ChapterInfo (ChapterInfoData.CPT_5, 10005, 354, 364, ChapterInfoData.CPT_TYPE_NORMAL, 57, ArchiveInfoData.RANK_5);
	}

	[Fact]
	public void ChapterUnlocksForFreeRunsThePendingCallbackAndCountsLevelsToSix ()
	{
		Fresh ();
		ChapterInfo chapter = NewChapter ();
		Assert.True (chapter.IsLocked ());
		bool updated = false;
		// The callback given here is expected to be held and to run only when
		// UnlockChapterImmidietly completes the unlock.
		chapter.UnlockChapter (null, go => updated = true);
		chapter.UnlockChapterImmidietly (null);
		Assert.True (updated);
		Assert.False (NewChapter ().IsLocked ());
		// Eight calls are made, yet the saved level count must stop at six.
		for (int i = 0; i < 8; i++)
			chapter.UnlockNextLevel ();
		Assert.Equal (6, NewChapter ().CurrentUnlockLevel);
	}

	[Fact]
	public void ChapterSumsItsLevelsStarsAndNamesItsUnlockPurchase ()
	{
		Fresh ();
		// These three keys hold 8 stars in total, yet the chapter must report 5, so not every key
		// is counted for CPT_2.
		PlayerPrefs.SetInt ("LevelStars6", 3);
		PlayerPrefs.SetInt ("LevelStars11", 2);
		PlayerPrefs.SetInt ("LevelStars12", 3);
		ChapterInfo chapter = ChapterInfoData.datas [ChapterInfoData.CPT_2];
		Assert.Equal (5, chapter.StarCount);
		BuyInfo buy = chapter.UnlockChapterShopInfo.BuyInfo;
		Assert.Contains (chapter.NameString, buy.Name);
	}

	[Fact]
	public void ExamPageWrapsAtBothEnds ()
	{
		Fresh ();
		Assert.Equal (9, LevelInfoManager.GetExamChapter ().LevelInfos.Count);
		// Stepping back from page 0 must wrap to 8, the last of the nine exam levels; stepping
		// forward from 8 must wrap to 0.
		GameSettings.SubIndexExamPage ();
		Assert.Equal (8, GameSettings.IndexExamPage);
		GameSettings.AddIndexExamPage ();
		Assert.Equal (0, GameSettings.IndexExamPage);
	}

	[Fact]
	public void AIGroupsAreFoundByTheirFirstLevelOnly ()
	{
		// Only level 54 starts a group here; levels 1, -1 and 63 all give null.
		Assert.Equal (54, AIInfoManager.GetAIInfosByLevelId (54) [0].LevelId);
		Assert.Null (AIInfoManager.GetAIInfosByLevelId (1));
		Assert.Null (AIInfoManager.GetAIInfosByLevelId (-1));
		Assert.Null (AIInfoManager.GetAIInfosByLevelId (63));
	}

	[Fact]
	public void WealthCountsCoinsAndOwnedCars ()
	{
		Fresh ();
		// Tops up the coins so that coins plus car 0's price total exactly 5000 whatever earlier
		// tests left; for example, with 1200 coins and a price of 800 it adds 3000.
		GameSettings.AddCountCoin (5000 - GameSettings.CountCoin - CarInfoData.datas [0].Price);
		WealthManager.UpdateWealth ();
		Assert.Equal (5000, WealthManager.Wealth);
		WealthLevel level = WealthManager.GetCurrentWealth ();
		Assert.Equal (1, level.id);
		Assert.Equal (i18n.GetString (801), level.GetWealthName ());
		// A wealth of 5000 is expected to be level 1 with a multiplier of 1.1.
		Assert.Equal (1.1f, level.multiples);
		// Owning car 9 must add its price to the wealth and lift the level to 6.
		CarInfoManager.GetCarInfoById (9).UnlockCarImmediately (null);
		WealthManager.UpdateWealth ();
		Assert.Equal (5000 + CarInfoData.datas [9].Price, WealthManager.Wealth);
		Assert.Equal (6, WealthManager.GetWealthLevel ());
	}

	[Fact]
	public void CarsUnlockAndTheBestOwnedOneIsTheTournamentCar ()
	{
		Fresh ();
		Assert.False (CarInfoData.datas [0].IsLocked ());
		// With only car 0 owned, the tournament car index is 0; unlocking car 7 must move it to 7.
		Assert.Equal (0, CarInfoManager.AwardRankFitCarIndex);
		CarInfoManager.GetCarInfoById (7).UnlockCarImmediately (null);
		Assert.False (CarInfoData.datas [7].IsLocked ());
		Assert.Equal (7, CarInfoManager.AwardRankFitCarIndex);
	}

	[Fact]
	public void NamesHoldingAListedWordAreRefused ()
	{
		Assert.True (InvalidNames.isValidName ("Racer"));
		Assert.False (InvalidNames.isValidName ("SuperAdmin1"));
	}
}
