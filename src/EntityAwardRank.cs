/*
 * Holds one prize match as received: its fee, state, awards, rankings and the player's place. It
 * checks for a free match or a won award and keeps per-match flags in PlayerPrefs.
 */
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
      awardList.Sort(CompareRank);
    }
  }

  private static int CompareRank(EntityAward a, EntityAward b) {
    // A missing rank counts as 0, so such awards sort first.
    return a.rank.GetValueOrDefault().CompareTo(b.rank.GetValueOrDefault());
  }

  public bool isUserHasAward() {
    if (userRank != null && awardList != null) {
      foreach (EntityAward award in awardList) {
        // A null award.rank never equals userRank, which is known not to be null here.
        if (award.rank == userRank) {
          return true;
        }
      }
    }
    return false;
  }

  public bool GetPrefabValue(InterfaceEnum key) {
    return PlayerPrefs.GetInt(PrefKey(key), 0) != 0;
  }

  public void SetPrefabValue(InterfaceEnum key, int value) {
    PlayerPrefs.SetInt(PrefKey(key), value);
  }

  private string PrefKey(InterfaceEnum key) {
    // For match 7 the key is match_7_writeAwardInfo; a null matchId gives match__writeAwardInfo.
    return "match_" + matchId + "_" + key;
  }
}
