using UnityEngine;

/// <summary>
/// A jump on the track: the speed to pass it, the top and fall heights, and whether the jumper stays
/// up until a JumpLimitResum message.
/// </summary>
public class GameSceneContentInteractionJump : MonoBehaviour
{
	public float mPassSpeed;
	public float mJumpTopPosY;
	public float mJumpFallPosY;
	public bool mIsLimitUse;
}
