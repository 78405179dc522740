public class WealthLevel
{
	public int id;
	private int mNameStringId;
	public int wealthBegin;
	/// <summary>
	/// The reward multiple this wealth level gives.
	/// </summary>
	public float multiples;

	public WealthLevel (int id, int nameStringId, int wealthBegin, float multiples)
	{
		this.id = id;
		mNameStringId = nameStringId;
		this.wealthBegin = wealthBegin;
		this.multiples = multiples;
	}

	public string GetWealthName ()
	{
		return i18n.GetString (mNameStringId);
	}
}
