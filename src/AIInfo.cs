/// <summary>
/// Holds one AI opponent's settings in protected fields that subclasses fill; only the level id is
/// exposed, and RoleInfo stays null unless a subclass overrides it.
/// </summary>
public class AIInfo
{
	protected int mId;
	protected int mGID;
	protected int mLevelId;
	protected int mAILevel;
	protected int mCarId;
	protected int mCarPaintId;
	protected int mAIGroup;
	protected int mAIRotate;
	protected string mAIRhythmType;
	protected int mAICompensate;
	protected int mAIN2OAmount;
	protected int mAICrush;
	protected int mAIBlock;
	protected int mAIUnfollow;
	protected int mMaxSpeed;
	protected int mAccele;

	public int LevelId {
		get {
			return mLevelId;
		}
	}

	public virtual RoleInfo RoleInfo {
		get {
			return null;
		}
	}
}
