/// <summary>
/// Answer to a user update, carrying the id of the user.
/// </summary>
public class ResponseUserUpdate : ResponseQueryBase {
  public string userId;
}
