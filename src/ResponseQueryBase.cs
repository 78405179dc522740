/// <summary>
/// Shared base of the answers; a status left out of the answer stays null.
/// </summary>
public class ResponseQueryBase {
  public int? status;
}
