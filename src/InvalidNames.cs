/// <summary>
/// Words a player name may not contain (reserved names and insults), compared ignoring case.
/// </summary>
public class InvalidNames
{
	private static readonly string[] names = new string[] {
		"admin", "system", "official", "客服", "管理员", "官方", "系统",
		"fuck", "shit", "bitch", "asshole", "bastard", "操你", "傻逼", "妈的", "混蛋"
	};

	public static bool isValidName (string name)
	{
		string lower = name.ToLowerInvariant ();
		foreach (string invalid in names) {
			if (lower.Contains (invalid)) {
				return false;
			}
		}
		return true;
	}
}
