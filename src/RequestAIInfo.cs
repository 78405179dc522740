/// <summary>
/// Request body naming the user and the match whose start is asked.
/// </summary>
public class RequestAIInfo {
  public string userId;
  public int? matchId;
}
