/// <summary>
/// Joint answer carrying the match list and the result of the user update.
/// </summary>
public class ResponseAwardRankUpdate : ResponseQueryBase {
  public ResponseAwardRank matchQueryRsp;
  public ResponseUserUpdate userUpdateRsp;
}
