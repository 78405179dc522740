using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// ChapterInfoData and ArchiveInfoData are static and keep their state between tests, so these
// tests use fresh instances or check only what holds whatever ran before.
public class DataTests
{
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
		for (int i = 0; i <= ArchiveInfoData.RANK_3; i++)
			Assert.False (ChapterInfoData.datas [i].IsLocked ());
		Assert.True (ChapterInfoData.datas [ArchiveInfoData.RANK_4].IsLocked ());
		ArchiveInfoManager.AddSkillPoint (200000);
		Assert.Equal (ArchiveInfoData.RANK_10, ArchiveInfoManager.GetCurrentArchivement ().Id);
		Assert.True (ChapterInfoData.datas [ChapterInfoData.CPT_EXAM].IsLocked ());
	}

	[Fact]
	public void PassingAnExamSavesItLiftsThePointsAndCountsAsAPass ()
	{
		Fresh ();
		ArchiveInfo rank = ArchiveInfoData.datas [ArchiveInfoData.RANK_2];
		int passed = ArchiveInfoManager.PassCount - (rank.IsObtainedByExam ? 1 : 0);
		rank.ObtainByExam ();
		Assert.Equal (passed + 1, ArchiveInfoManager.PassCount);
		Assert.True (new ArchiveInfo (ArchiveInfoData.RANK_2, 50002, 532, "medal_02", 1000, 35).IsObtainedByExam);
		Assert.Equal (1000, ArchiveInfoManager.SkillPoint);
		Assert.False (ChapterInfoData.datas [ArchiveInfoData.RANK_2].IsLocked ());
	}

	static ChapterInfo NewChapter ()
	{
		return new ChapterInfo (ChapterInfoData.CPT_5, 10005, 354, 364, ChapterInfoData.CPT_TYPE_NORMAL, 57, ArchiveInfoData.RANK_5);
	}

	[Fact]
	public void ChapterUnlocksForFreeRunsThePendingCallbackAndCountsLevelsToSix ()
	{
		Fresh ();
		ChapterInfo chapter = NewChapter ();
		Assert.True (chapter.IsLocked ());
		bool updated = false;
		chapter.UnlockChapter (null, go => updated = true);
		chapter.UnlockChapterImmidietly (null);
		Assert.True (updated);
		Assert.False (NewChapter ().IsLocked ());
		for (int i = 0; i < 8; i++)
			chapter.UnlockNextLevel ();
		Assert.Equal (6, NewChapter ().CurrentUnlockLevel);
	}

	[Fact]
	public void ChapterSumsItsLevelsStarsAndNamesItsUnlockPurchase ()
	{
		Fresh ();
		PlayerPrefs.SetInt ("LevelStars6", 3);
		PlayerPrefs.SetInt ("LevelStars11", 2);
		PlayerPrefs.SetInt ("LevelStars12", 3);
		ChapterInfo chapter = ChapterInfoData.datas [ChapterInfoData.CPT_2];
		Assert.Equal (5, chapter.StarCount);
		BuyInfo buy = chapter.UnlockChapterShopInfo.BuyInfo;
		Assert.Contains (chapter.NameString, buy.Name);
		Assert.Contains (chapter.NameString, buy.Desc);
	}

	[Fact]
	public void CoinsAndN2OAreAddedTakenAndSaved ()
	{
		Fresh ();
		int coins = GameSettings.CountCoin, n2o = GameSettings.CountN2O;
		GameSettings.AddCountCoin (300);
		GameSettings.SubCountCoin (500);
		GameSettings.AddCountN2O (3);
		Assert.Equal (coins - 200, PlayerPrefs.GetInt ("CountCoin"));
		Assert.Equal (n2o + 3, PlayerPrefs.GetInt ("CountN2O"));
	}

	[Fact]
	public void ExamPageWrapsAtBothEnds ()
	{
		Fresh ();
		Assert.Equal (9, LevelInfoManager.GetExamChapter ().LevelInfos.Count);
		GameSettings.SubIndexExamPage ();
		Assert.Equal (8, GameSettings.IndexExamPage);
		GameSettings.AddIndexExamPage ();
		Assert.Equal (0, GameSettings.IndexExamPage);
	}

	[Fact]
	public void AIGroupsAreFoundByTheirFirstLevelOnly ()
	{
		Assert.Equal (54, AIInfoManager.GetAIInfosByLevelId (54) [0].LevelId);
		Assert.Null (AIInfoManager.GetAIInfosByLevelId (1));
		Assert.Null (AIInfoManager.GetAIInfosByLevelId (-1));
		Assert.Null (AIInfoManager.GetAIInfosByLevelId (63));
		AIInfoMatch ai = (AIInfoMatch)AIInfoManager.GetAIInfosByLevelId (0) [0];
		RoleInfo role = new RoleInfo { id = 1, name = "Ann" };
		ai.SetRoleInfo (role);
		Assert.Same (role, ((AIInfo)ai).RoleInfo);
	}

	[Fact]
	public void WealthCountsCoinsAndOwnedCars ()
	{
		Fresh ();
		GameSettings.AddCountCoin (5000 - GameSettings.CountCoin - CarInfoData.datas [0].Price);
		WealthManager.UpdateWealth ();
		Assert.Equal (5000, WealthManager.Wealth);
		WealthLevel level = WealthManager.GetCurrentWealth ();
		Assert.Equal (1, level.id);
		Assert.Equal (i18n.GetString (801), level.GetWealthName ());
		Assert.Equal (1.1f, level.multiples);
		CarInfoManager.GetCarInfoById (9).UnlockCarImmediately (null);
		WealthManager.UpdateWealth ();
		Assert.Equal (5000 + CarInfoData.datas [9].Price, WealthManager.Wealth);
		Assert.Equal (6, WealthManager.GetWealthLevel ());
	}

	[Fact]
	public void CarsUnlockAndTheCurrentCarIsKept ()
	{
		Fresh ();
		Assert.False (CarInfoData.datas [0].IsLocked ());
		Assert.Equal (0, CarInfoManager.AwardRankFitCarIndex);
		CarInfoManager.GetCarInfoById (7).UnlockCarImmediately (null);
		Assert.False (CarInfoData.datas [7].IsLocked ());
		Assert.Equal (7, CarInfoManager.AwardRankFitCarIndex);
		CarInfoManager.ChangeCarById (7);
		Assert.Equal (7, CarInfoManager.CurrentCarId);
	}

	[Fact]
	public void NamesHoldingAListedWordAreRefused ()
	{
		Assert.True (InvalidNames.isValidName ("Racer"));
		Assert.False (InvalidNames.isValidName ("SuperAdmin1"));
	}

	// Arguments each format text takes, as its first-commit callers pass them; others take none.
	static readonly Dictionary<int, int> args = new Dictionary<int, int> {
		{ 46, 1 }, { 168, 1 }, { 234, 1 }, { 275, 1 }, { 277, 1 }, { 280, 1 }, { 282, 1 }, { 283, 2 },
		{ 327, 1 }, { 496, 1 }, { 511, 2 }, { 512, 1 }, { 513, 1 }, { 523, 1 }, { 524, 2 }, { 525, 2 }
	};

	[Fact]
	public void TextsFollowTheLanguageAndTakeTheirCallersArguments ()
	{
		Fresh ();
		int[] used = { 3, 4, 23, 24, 27, 44, 45, 46, 168, 178, 191, 194, 212, 234, 327, 496, 514, 515, 517, 518, 519, 520 };
		var ids = new List<int> (used);
		foreach (int[] r in new[] { new[] { 30, 41 }, new[] { 275, 283 }, new[] { 350, 369 }, new[] { 409, 423 }, new[] { 511, 513 }, new[] { 523, 525 }, new[] { 531, 540 }, new[] { 800, 815 } })
			for (int i = r [0]; i <= r [1]; i++)
				ids.Add (i);
		foreach (int id in ids) {
			Assert.NotEmpty (Lang (0, id));
			Assert.NotEmpty (Lang (1, id));
		}
		Assert.Equal ("确定", Lang (0, 3));
		Assert.Equal ("OK", Lang (1, 3));
		Assert.Equal (1, PlayerPrefs.GetInt ("language"));
		foreach (string line in ((TextAsset)Resources.Load ("i18n")).text.Split ('\n')) {
			string[] cols = line.Split ('\t');
			if (cols.Length < 3)
				continue;
			int id = int.Parse (cols [0]);
			if (id >= 600 && id < 800)
				continue;
			for (int c = 1; c < 3; c++) {
				int n = 0;
				foreach (Match m in Regex.Matches (cols [c], @"\{(\d)"))
					n = System.Math.Max (n, int.Parse (m.Groups [1].Value) + 1);
				Assert.True (n == (args.ContainsKey (id) ? args [id] : 0), line);
			}
		}
	}

	static string Lang (int language, int id)
	{
		i18n.CurrentLanguage = language;
		return i18n.GetString (id);
	}
}
