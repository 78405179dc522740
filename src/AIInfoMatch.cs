/*
 * An AI entry that copies its constructor arguments into the inherited AIInfo fields and carries a
 * role record supplied afterwards through SetRoleInfo; RoleInfo stays null until that call.
 */
using UnityEngine;

public class AIInfoMatch : AIInfo
{
	private RoleInfo roleInfo;

	public AIInfoMatch (int id, int gid, int levelId, int aiLevel, int carId, int carPaintId, int aiGroup, int aiCompensate, int aiRotate, int ain2oAmount, string aiRhythmType, int aiCrush, int aiBlock, int aiUnfollow, int maxSpeed, int accele)
	{
		mId = id;
		mGID = gid;
		mLevelId = levelId;
		mAILevel = aiLevel;
		mCarId = carId;
		mCarPaintId = carPaintId;
		mAIGroup = aiGroup;
		mAIRotate = aiRotate;
		mAIRhythmType = aiRhythmType;
		mAICompensate = aiCompensate;
		mAIN2OAmount = ain2oAmount;
		mAICrush = aiCrush;
		mAIBlock = aiBlock;
		mAIUnfollow = aiUnfollow;
		mMaxSpeed = maxSpeed;
		mAccele = accele;
	}

	public override RoleInfo RoleInfo {
		get {
			return roleInfo;
		}
	}
	
	/// <summary>
	/// Replaces any earlier role, and passing null clears it.
	/// </summary>
	public void SetRoleInfo (RoleInfo info)
	{
		roleInfo = info;
	}
}
