/// <summary>
/// Static table of the ten ranks, indexed by the RANK_ constants so that datas[RANK_n] has Id
/// RANK_n. Each GID is 50000 plus id plus one, so RANK_5 gets 50005. Skill-point thresholds rise
/// from 0 to 200000, and the N2O bonus rises by 5 per rank from 30 to 75. Building the table reads
/// each rank's exam flag from PlayerPrefs.
/// </summary>
public class ArchiveInfoData
{
	public const int RANK_1 = 0;
	public const int RANK_2 = 1;
	public const int RANK_3 = 2;
	public const int RANK_4 = 3;
	public const int RANK_5 = 4;
	public const int RANK_6 = 5;
	public const int RANK_7 = 6;
	public const int RANK_8 = 7;
	public const int RANK_9 = 8;
	public const int RANK_10 = 9;
	
	public const int _ID_MAX = 10;
	#region datas
	public static readonly ArchiveInfo[] datas = new ArchiveInfo[] {
		new ArchiveInfo (RANK_1, 5 * 10000 + RANK_1 +1, 531, "medal_01", 0, 30),
		new ArchiveInfo (RANK_2, 5 * 10000 + RANK_2 +1, 532, "medal_02", 1000, 35),
		new ArchiveInfo (RANK_3, 5 * 10000 + RANK_3 +1, 533, "medal_03", 4000, 40),
		new ArchiveInfo (RANK_4, 5 * 10000 + RANK_4 +1, 534, "medal_04", 8000, 45),
		new ArchiveInfo (RANK_5, 5 * 10000 + RANK_5 +1, 535, "medal_05", 15000, 50),
		new ArchiveInfo (RANK_6, 5 * 10000 + RANK_6 +1, 536, "medal_06", 25000, 55),
		new ArchiveInfo (RANK_7, 5 * 10000 + RANK_7 +1, 537, "medal_07", 40000, 60),
		new ArchiveInfo (RANK_8, 5 * 10000 + RANK_8 +1, 538, "medal_08", 60000, 65),
		new ArchiveInfo (RANK_9, 5 * 10000 + RANK_9 +1, 539, "medal_09", 100000, 70),
		new ArchiveInfo (RANK_10, 5 * 10000 + RANK_10 +1, 540, "medal_10", 200000, 75)
	};
	#endregion
}
