/*
 * Returns the AI group whose first entry matches a level id, or null for out-of-range or unmatched
 * ids.
 */
using UnityEngine;

public class AIInfoManager
{
	public AIInfoManager ()
	{
	}
	
	public static AIInfo[] GetAIInfosByLevelId (int levelId)
	{
		if (levelId < 0 || levelId >= LevelInfoData._ID_MAX)
			return null;
		
		for (int i = 0; i < AIInfoData.datas.Length; i++) {
			if (AIInfoData.datas [i] [0].LevelId == levelId)
				return AIInfoData.datas [i];
		}
		return null;
	}
}
