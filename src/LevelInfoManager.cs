/*
 * Finds a chapter's levels by scanning the whole level table in order, and fetches the exam
 * chapter's entry.
 */
using System.Collections.Generic;

public class LevelInfoManager
{
	public static List<LevelInfo> GetLevelInfosByChapterId (int chapterId)
	{
		List<LevelInfo> levels = new List<LevelInfo> ();
		foreach (LevelInfo level in LevelInfoData.datas) {
			if (level.ChapterId == chapterId) {
				levels.Add (level);
			}
		}
		return levels;
	}

	public static ChapterInfo GetExamChapter ()
	{
		return ChapterInfoData.datas [ChapterInfoData.CPT_EXAM];
	}
}
