public class AIInfoData
{
	#region datas
	/// <summary>
	/// One group of opponents a level, found by the level id of its first entry: the first level of
	/// each chapter and every exam. The AI level rises with the chapter.
	/// </summary>
	public static readonly AIInfo[][] datas = new AIInfo[][] {
		Group (0, 1, CarInfoData.CAR_1, CarInfoData.CAR_1, CarInfoData.CAR_2),
		Group (6, 2, CarInfoData.CAR_1, CarInfoData.CAR_2, CarInfoData.CAR_3),
		Group (12, 3, CarInfoData.CAR_2, CarInfoData.CAR_3, CarInfoData.CAR_4),
		Group (18, 4, CarInfoData.CAR_3, CarInfoData.CAR_4, CarInfoData.CAR_5),
		Group (24, 5, CarInfoData.CAR_4, CarInfoData.CAR_5, CarInfoData.CAR_6),
		Group (30, 6, CarInfoData.CAR_5, CarInfoData.CAR_6, CarInfoData.CAR_7),
		Group (36, 7, CarInfoData.CAR_6, CarInfoData.CAR_7, CarInfoData.CAR_8),
		Group (42, 8, CarInfoData.CAR_7, CarInfoData.CAR_8, CarInfoData.CAR_9),
		Group (48, 9, CarInfoData.CAR_8, CarInfoData.CAR_9, CarInfoData.CAR_10),
		Group (54, 2, CarInfoData.CAR_2),
		Group (55, 3, CarInfoData.CAR_3),
		Group (56, 4, CarInfoData.CAR_4),
		Group (57, 5, CarInfoData.CAR_5),
		Group (58, 6, CarInfoData.CAR_6),
		Group (59, 7, CarInfoData.CAR_7),
		Group (60, 8, CarInfoData.CAR_8),
		Group (61, 9, CarInfoData.CAR_9),
		Group (62, 10, CarInfoData.CAR_10)
	};
	#endregion

	/// <summary>
	/// Id is levelId * 3 + place, GID 40000 + id + 1; faster cars get a higher top speed.
	/// </summary>
	private static AIInfo[] Group (int levelId, int aiLevel, params int[] carIds)
	{
		AIInfo[] group = new AIInfo[carIds.Length];
		for (int i = 0; i < carIds.Length; i++) {
			int id = levelId * 3 + i;
			group [i] = new AIInfoMatch (id, 4 * 10000 + id + 1, levelId, aiLevel, carIds [i], i, levelId, 0, i, aiLevel, "normal", aiLevel / 3, aiLevel / 4, 0, 200 + carIds [i] * 10, 10 + aiLevel);
		}
		return group;
	}
}
