/*
 * Static table of the ten chapters, indexed by the CPT_ constants. Nine are normal chapters paired
 * with ranks RANK_1 to RANK_9 and shop entries 53 to 61. The last is the exam chapter, which uses
 * shop entry 62 and RANK_1. Each GID is 10000 plus id plus one, so CPT_3 gets 10003, and each
 * constructor reads that chapter's unlock state from PlayerPrefs.
 */
using UnityEngine;

public class ChapterInfoData
{
	public const int CPT_TYPE_NORMAL = 0;
	public const int CPT_TYPE_EXAM = 1;
	
	public const int CPT_1 = 0;
	public const int CPT_2 = 1;
	public const int CPT_3 = 2;
	public const int CPT_4 = 3;
	public const int CPT_5 = 4;
	public const int CPT_6 = 5;
	public const int CPT_7 = 6;
	public const int CPT_8 = 7;
	public const int CPT_9 = 8;
	/// <summary>
	/// CPT_EXAM is the index of the exam chapter, the last slot in datas.
	/// </summary>
	public const int CPT_EXAM = 9;

	public const int _ID_MAX = 10;
	
	#region datas
	public static readonly ChapterInfo[] datas = new ChapterInfo[] {
		new ChapterInfo (CPT_1, 1 * 10000 + CPT_1 +1, 350, 360, CPT_TYPE_NORMAL, 53, ArchiveInfoData.RANK_1),
		new ChapterInfo (CPT_2, 1 * 10000 + CPT_2 +1, 351, 361, CPT_TYPE_NORMAL, 54, ArchiveInfoData.RANK_2),
		new ChapterInfo (CPT_3, 1 * 10000 + CPT_3 +1, 352, 362, CPT_TYPE_NORMAL, 55, ArchiveInfoData.RANK_3),
		new ChapterInfo (CPT_4, 1 * 10000 + CPT_4 +1, 353, 363, CPT_TYPE_NORMAL, 56, ArchiveInfoData.RANK_4),
		new ChapterInfo (CPT_5, 1 * 10000 + CPT_5 +1, 354, 364, CPT_TYPE_NORMAL, 57, ArchiveInfoData.RANK_5),
		new ChapterInfo (CPT_6, 1 * 10000 + CPT_6 +1, 355, 365, CPT_TYPE_NORMAL, 58, ArchiveInfoData.RANK_6),
		new ChapterInfo (CPT_7, 1 * 10000 + CPT_7 +1, 356, 366, CPT_TYPE_NORMAL, 59, ArchiveInfoData.RANK_7),
		new ChapterInfo (CPT_8, 1 * 10000 + CPT_8 +1, 357, 367, CPT_TYPE_NORMAL, 60, ArchiveInfoData.RANK_8),
		new ChapterInfo (CPT_9, 1 * 10000 + CPT_9 +1, 358, 368, CPT_TYPE_NORMAL, 61, ArchiveInfoData.RANK_9),
		new ChapterInfo (CPT_EXAM, 1 * 10000 + CPT_EXAM +1, 359, 369, CPT_TYPE_EXAM, 62, ArchiveInfoData.RANK_1)
	};
	#endregion
}
