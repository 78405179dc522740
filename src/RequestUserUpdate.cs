/// <summary>
/// User id and nickname sent when the user's name is updated.
/// </summary>
public class RequestUserUpdate {
  public string userId;
  public string nickName;
}
