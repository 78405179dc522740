/// <summary>
/// One row of a match ranking: place, nickname and score.
/// </summary>
public class EntityRankUser {
  public int? rank;
  public string nickName;
  public int? score;
}
