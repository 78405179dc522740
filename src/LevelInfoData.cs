public class LevelInfoData
{
	public const int LEVELS_PER_CHAPTER = 6;
	/// <summary>
	/// Levels 0..53 belong to chapters 0..8, six each; 54..62 are the exams, named after the rank
	/// each one leads to (RANK_2..RANK_10).
	/// </summary>
	public const int LV_EXAM_BEGIN = 54;
	public const int _ID_MAX = 63;

	public static readonly LevelInfo[] datas = Build ();

	private static LevelInfo[] Build ()
	{
		LevelInfo[] levels = new LevelInfo[_ID_MAX];
		for (int i = 0; i < LV_EXAM_BEGIN; i++)
			levels [i] = new LevelInfo (i, i / LEVELS_PER_CHAPTER, 810 + i % LEVELS_PER_CHAPTER);
		for (int i = LV_EXAM_BEGIN; i < _ID_MAX; i++)
			levels [i] = new LevelInfo (i, ChapterInfoData.CPT_EXAM, 532 + i - LV_EXAM_BEGIN);
		return levels;
	}
}
