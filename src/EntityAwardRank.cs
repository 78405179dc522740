using System.Collections.Generic;
using UnityEngine;

public class EntityAwardRank {
  public enum InterfaceEnum { writeAwardInfo }

  public int? matchId;
  public string matchName;
  public int? costValue;
  public int state;
  public List<EntityAward> awardList;
  public List<EntityRankUser> rankList;
  public int? userRank;

  public bool isMatchFree() {
    return costValue == null || costValue.Value <= 0;
  }

  public void SortAwardList() {
    if (awardList != null) {
      awardList.Sort((a, b) => (a.rank ?? 0).CompareTo(b.rank ?? 0));
    }
  }

  public bool isUserHasAward() {
    return userRank != null && awardList != null && awardList.Exists(a => a.rank == userRank);
  }

  public bool GetPrefabValue(InterfaceEnum key) {
    return PlayerPrefs.GetInt(PrefKey(key), 0) != 0;
  }

  public void SetPrefabValue(InterfaceEnum key, int value) {
    PlayerPrefs.SetInt(PrefKey(key), value);
  }

  private string PrefKey(InterfaceEnum key) {
    return "match_" + matchId + "_" + key;
  }
}
