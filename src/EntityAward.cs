/// <summary>
/// One award of a match: the place that wins it and its name.
/// </summary>
public class EntityAward {
  public int? rank;
  public string awardName;
}
