/*
 * Wraps PlayerPrefs for the player's coins, N2O, video ad count, exam page and personal details.
 * Each value is read with a default and written straight back. The exam page index wraps around
 * the exam chapter's level count.
 */
using UnityEngine;

public class GameSettings
{
	private const string COUNT_COIN = "CountCoin";
	private const string COUNT_N2O = "CountN2O";
	private const string VIDEO_ADS_COUNT = "VideoAdsCount";
	private const string INDEX_EXAM_PAGE = "IndexExamPage";
	private const string HERO_NAME = "HeroName";
	private const string REAL_NAME = "RealName";
	private const string PHONE_NUMBER = "PhoneNumber";

	public static int CountCoin {
		get {
			// A player with no saved value starts with 1000 coins.
			return PlayerPrefs.GetInt (COUNT_COIN, 1000);
		}
	}

	public static int CountN2O {
		get {
			// A player with no saved value starts with 10 N2O.
			return PlayerPrefs.GetInt (COUNT_N2O, 10);
		}
	}

	public static void AddCountCoin (int count)
	{
		PlayerPrefs.SetInt (COUNT_COIN, CountCoin + count);
	}

	public static void SubCountCoin (int count)
	{
		PlayerPrefs.SetInt (COUNT_COIN, CountCoin - count);
	}

	public static void AddCountN2O (int count)
	{
		PlayerPrefs.SetInt (COUNT_N2O, CountN2O + count);
	}

	public static int VideoAdsCount {
		get {
			return PlayerPrefs.GetInt (VIDEO_ADS_COUNT, 0);
		}
		set {
			PlayerPrefs.SetInt (VIDEO_ADS_COUNT, value);
		}
	}

	public static int IndexExamPage {
		get {
			return PlayerPrefs.GetInt (INDEX_EXAM_PAGE, 0);
		}
		set {
			PlayerPrefs.SetInt (INDEX_EXAM_PAGE, value);
		}
	}

	public static void AddIndexExamPage ()
	{
		// With a count of 9, page 8 moves to 0.
		IndexExamPage = (IndexExamPage + 1) % ExamPageCount;
	}

	public static void SubIndexExamPage ()
	{
		// Adding the count before the modulo keeps the result non-negative: with 9 pages, page 0
		// goes to 8.
		IndexExamPage = (IndexExamPage - 1 + ExamPageCount) % ExamPageCount;
	}

	private static int ExamPageCount {
		get {
			// The count is read from the exam chapter each time, so a count of zero would make the
			// modulo throw.
			return LevelInfoManager.GetExamChapter ().LevelInfos.Count;
		}
	}

	public static string HeroName {
		get {
			return PlayerPrefs.GetString (HERO_NAME, string.Empty);
		}
		set {
			PlayerPrefs.SetString (HERO_NAME, value);
		}
	}

	public static string RealName {
		get {
			return PlayerPrefs.GetString (REAL_NAME, string.Empty);
		}
		set {
			PlayerPrefs.SetString (REAL_NAME, value);
		}
	}

	public static string PhoneNumber {
		get {
			return PlayerPrefs.GetString (PHONE_NUMBER, string.Empty);
		}
		set {
			PlayerPrefs.SetString (PHONE_NUMBER, value);
		}
	}
}
