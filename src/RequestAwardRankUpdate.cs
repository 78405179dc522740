/// <summary>
/// Wraps a user update; its answer type carries the match list too.
/// </summary>
public class RequestAwardRankUpdate {
  public RequestUserUpdate userUpdateReq;
}
