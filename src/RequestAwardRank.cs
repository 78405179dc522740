/// <summary>
/// Request body asking for the match list as one user sees it.
/// </summary>
public class RequestAwardRank {
  public string userId;
}
