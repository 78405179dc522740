/*
 * Keeps the player's total skill points as a string cached from PlayerPrefs, and maps totals to
 * ranks by scanning the rank table from the top. Init must run before SkillPoint is read, because
 * the getter parses the cached string. Adding points can unlock chapters up to the newly reached
 * rank.
 */
using UnityEngine;

public class ArchiveInfoManager
{
	private const string CURRENT_ARCHIVEMENT_SKILL_POINT = "CurrentArchivementSkillPoint";
	private static string mSkillPoint;

	public ArchiveInfoManager ()
	{
	}

	public static int SkillPoint {
		get {
			return int.Parse (mSkillPoint);
		}
		set {
			// The stored total only grows: a value at or below the current one is dropped, so a
			// negative count in AddSkillPoint changes nothing.
			if (SkillPoint < value) {
				mSkillPoint = value.ToString ();
				PlayerPrefs.SetString (CURRENT_ARCHIVEMENT_SKILL_POINT, mSkillPoint);
			}
		}
	}
	
	public static void AddSkillPoint (int count)
	{
		Debug.Log("Add skill point : " + count);
		SkillPoint = int.Parse(mSkillPoint) + count;
		
		ArchiveInfo archive = GetCurrentArchivement();
		if(archive.Id != ArchiveInfoData.RANK_10)
		{
			for (int i = 0; i <= archive.Id; i++)
			{
				ChapterInfoData.datas[i].UnlockChapterImmidietly(null);
				Debug.Log("Unlock chapter : "+ChapterInfoData.datas[i].NameString);
			}
		}
	}

	public static void Init ()
	{
		mSkillPoint = PlayerPrefs.GetString (CURRENT_ARCHIVEMENT_SKILL_POINT, "0");
		GetCurrentArchivement ();
	}


	public static ArchiveInfo GetCurrentArchivement ()
	{
		// The first rank from the top whose threshold is at or below the total wins, so 5000
		// points gives RANK_3 (4000). The fallback is reached only below zero.
		for (int i = ArchiveInfoData._ID_MAX - 1; i >= 0; i--) {
			if (ArchiveInfoData.datas [i].SkillPoint <= SkillPoint)
				return ArchiveInfoData.datas [i];
		}
		return ArchiveInfoData.datas [0];
	}

	public static ArchiveInfo GetArchivementBySkillPoint (int skillPoint)
	{
		for (int i = ArchiveInfoData._ID_MAX - 1; i >= 0; i--) {
			if (ArchiveInfoData.datas [i].SkillPoint <= skillPoint)
				return ArchiveInfoData.datas [i];
		}
		return ArchiveInfoData.datas [0];
	}
	
	public static ArchiveInfo GetArchivementById (int id)
	{
		return ArchiveInfoData.datas [id];
	}
	
	public static int PassCount {
		get {
			int count = 0;
			for (int i = ArchiveInfoData._ID_MAX - 1; i >= 0; i--) {
				if (ArchiveInfoData.datas [i].IsObtainedByExam)
					count++;
			}
			return count;
		}
	}
}
