public class WealthLevelData
{
	public const int _ID_MAX = 10;

	#region datas
	/// <summary>
	/// Index equals the id. wealthBegin must rise with the index, as WealthManager scans downward.
	/// </summary>
	public static readonly WealthLevel[] datas = new WealthLevel[] {
		new WealthLevel (0, 800, 0, 1f),
		new WealthLevel (1, 801, 5000, 1.1f),
		new WealthLevel (2, 802, 15000, 1.2f),
		new WealthLevel (3, 803, 30000, 1.3f),
		new WealthLevel (4, 804, 60000, 1.4f),
		new WealthLevel (5, 805, 100000, 1.5f),
		new WealthLevel (6, 806, 200000, 1.6f),
		new WealthLevel (7, 807, 350000, 1.7f),
		new WealthLevel (8, 808, 550000, 1.8f),
		new WealthLevel (9, 809, 800000, 2f)
	};
	#endregion
}
