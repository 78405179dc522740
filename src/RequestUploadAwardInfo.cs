/// <summary>
/// Contact details a user sends to claim the award of one match.
/// </summary>
public class RequestUploadAwardInfo {
  public string userId;
  public int? matchId;
  public string nickName;
  public string realName;
  public string phoneNumber;
}
