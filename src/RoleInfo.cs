/// <summary>
/// The driver an AI opponent shows.
/// </summary>
public class RoleInfo
{
	public int id;
	public string name;
}
