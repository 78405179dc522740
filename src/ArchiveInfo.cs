/*
 * Describes one rank medal: its name, icons, skill-point threshold and N2O bonus, plus whether it
 * was earned by exam. The exam flag is read from PlayerPrefs at construction under a key built
 * from the id. ObtainByExam writes that flag back, raises the stored skill points to this rank's
 * threshold and unlocks chapters.
 */
using UnityEngine;

public class ArchiveInfo
{
	private const string OBTAIN_ARCHIVE_BY_EXAM = "ObtainArchiveByExam";
	
	private int mId;
	private int mGID;
	private int mNameStringId;
	private string mIcon;
	private int mSkillPoint;
	private bool bIsObtainedByExam;
	private int mN2OAddon;
	
	public ArchiveInfo (int id, int gid, int nameStringId, string icon, int skillPoint, int n2oAddon)
	{
		mId = id;
		mGID = gid;
		mNameStringId = nameStringId;
		mIcon = icon;
		mSkillPoint = skillPoint;
		
		bIsObtainedByExam = PlayerPrefs.GetInt (OBTAIN_ARCHIVE_BY_EXAM + mId, 0) == 1;
		mN2OAddon = n2oAddon;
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
	
	public string ArchiveName {
		get {
			return i18n.GetString (mNameStringId);
		}
	}
	
	public string Icon {
		get {
			return mIcon;
		}
	}
	
	public string IconForeground {
		get {
			return mIcon + "_foreground";
		}
	}
	
	public string IconLarge {
		get {
			// Ranks from RANK_5 upward share the RANK_5 medal's icon as their large icon.
			if (mId >= ArchiveInfoData.RANK_5)
				return ArchiveInfoData.datas [ArchiveInfoData.RANK_5].Icon;
			return Icon;
		}
	}

	public int SkillPoint {
		get {
			return mSkillPoint;
		}
	}
	
	public bool IsObtainedByExam {
		get {
			return bIsObtainedByExam;
		}
	}
	
	public int N2OAddon {
		get {
			return mN2OAddon;
		}
	}
	
	public void ObtainByExam ()
	{
		bIsObtainedByExam = true;
		PlayerPrefs.SetInt (OBTAIN_ARCHIVE_BY_EXAM + mId, 1);
		if (ArchiveInfoManager.SkillPoint < mSkillPoint)
			ArchiveInfoManager.SkillPoint = mSkillPoint;
		// Unlocks chapters 0 through Id inclusive, so RANK_3 (Id 2) opens three chapters.
		for (int i = 0; i < Id + 1; i++)
		{
			ChapterInfoData.datas[i].UnlockChapterImmidietly(null);
		}
	}
}
