/*
 * Moves one AI racer along the race track. InitStoogeTrans must precede InitShadow and
 * InitStoogeUi, which use its rotate transform and index. SetAiStart then starts movement plus
 * coroutines for random target speeds, passed-point counting and a UI progress marker. Each
 * FixedUpdate eases mAiMoveSpeed toward mAiTargetSpeed and advances the root along GameTrackPoints
 * by that speed, at height mContactPointY. Obstacle and interaction messages start jumps,
 * crouches, a tweened interaction jump or the end-of-race slowdown.
 */
using UnityEngine;
using System.Collections;

public class GameAIPlayerController : MonoBehaviour 
{
	private GameRaceSceneManager mRaceController;
	private GameSceneContentInteractionJump mCurInteractionJump;
	
	public float mAnimationSpeed = 1.0f;
	private Transform mStoogeRotateTrans;
	private Transform mStoogeRootTrans;
	private int mStoogeIndex;
	
	//控制AI及移动速度
	private Transform mDistancePointTrans;
	private float mPointUiMoveSpeed;
	private float mPointUiBgLimitWidth;
	
	/// <summary>
	/// Eased toward mAiTargetSpeed each physics step and passed to the track as the step size.
	/// </summary>
	private float mAiMoveSpeed = 0.7f;
	private float mAiTargetSpeed = 0.7f;
	private float mAiMoveAcceleration = 5.0f;
	private float mTempSpeed;
	private bool mIsCanMove;
	
	//控制AI寻路
	private GameTrackPoints mTrackDatas;
	private ObjOnPathData mPathData;
	private int mCurTrackIndex;
	/// <summary>
	/// Height the root is placed at: the ground hit while running, or the tween value during an
	/// interaction jump.
	/// </summary>
	private float mContactPointY;
	
	//小马动画
	private GameAnimPlayerController mStoogeAnimFlowController;
	
	private TallenorCommon.GlobalCommon.TallenorSceneObjectShadow mStoogeShadow;
	
	/// <summary>
	/// At the end of the race, 0 plays the win animation and any other value plays the lose
	/// animation.
	/// </summary>
	public int mRankingvalue;
	
	
	private bool IsInteractionJumpUp{get;set;}
	private bool IsJumpUp{get;set;}
	private bool IsGameOver{get;set;}
	private bool IsJumpLimit{get;set;}
	private bool IsCollide{get;set;}
	
	void Start () 
	{
		if(GameRaceSceneManager.SharedRaceController != null)
		{
			mRaceController = GameRaceSceneManager.SharedRaceController;
		}
		
		mTrackDatas = GameObject.Find("Race_Pony_Points").GetComponent<GameTrackPoints>();
	}
	
	void FixedUpdate () 
	{
		if(mIsCanMove)
		{		
			SetStoogeRootTransform();
			
			// While CollideWithPlayer runs, the speed is held at its slowed value instead of
			// easing.
			if(IsCollide == false)
			{
				// Example: speed 0.7, target 1.7, acceleration 5 and a 0.02 s step give t = 0.1,
				// so speed becomes 0.8.
				mAiMoveSpeed = Mathf.Lerp(mAiMoveSpeed, mAiTargetSpeed, Time.deltaTime * mAiMoveAcceleration);
			}
			
			float pCurMoveSpeed = mAiMoveSpeed * 1.1f;
			mStoogeAnimFlowController.SetCharacterAnimSpeed(GameCharacterAnimType.Race_Run, pCurMoveSpeed);
		}
	}
	
	/// <summary>
	/// Needs InitStoogeTrans and InitStoogeUi first, for the animation controller and the marker
	/// used by CheckCrossedDistance.
	/// </summary>
	public void SetAiStart()
	{
		mIsCanMove = true;
		mStoogeAnimFlowController.PlayCharacterAnim(GameCharacterAnimType.Race_Run, WrapMode.Loop);
		StartCoroutine(RandomMoveSpeed());
		StartCoroutine(PonyAutoFindWay());
		StartCoroutine(CheckCrossedDistance());
	}
	
	public void SetAiEnd()
	{
		mIsCanMove = false;
	}
	
	/// <summary>
	/// Rises to local y 1.6, then falls to -0.7 and restores InitShadow's shadow scale, 0.3 s each
	/// way; IsJumpUp meanwhile stops ground snapping and random speed picks.
	/// </summary>
	private IEnumerator AiJumpProgress()
	{
		IsJumpUp = true;
		iTween.ScaleTo(mStoogeShadow.gameObject, iTween.Hash("scale", new Vector3(1.0f, 2.0f, 1.0f), "time", 0.3f, "easetype", iTween.EaseType.easeOutQuad));
		iTween.MoveTo(gameObject, iTween.Hash("y", 1.6f, "islocal", true, "time", 0.3f, "easetype", iTween.EaseType.easeOutQuad));
		yield return new WaitForSeconds(0.3f);
		iTween.ScaleTo(mStoogeShadow.gameObject, iTween.Hash("scale", new Vector3(3.0f, 5.0f, 3.0f), "time", 0.3f, "easetype", iTween.EaseType.easeInQuad));
		iTween.MoveTo(gameObject, iTween.Hash("y", -0.7f, "islocal", true, "time", 0.3f, "easetype", iTween.EaseType.easeInQuad));
		
		yield return new WaitForSeconds(0.3f);
		IsJumpUp = false;
	}
	
	private IEnumerator AiCrouchProgress()
	{
		mStoogeAnimFlowController.PlayCharacterAnim(GameCharacterAnimType.Race_Crouch, WrapMode.Once);
		yield return new WaitForSeconds(0.767f);
		mStoogeAnimFlowController.PlayCharacterAnim(GameCharacterAnimType.Race_Run, WrapMode.Loop);
	}
	
	private IEnumerator RandomMoveSpeed()
	{
		while(mIsCanMove == true)
		{
			// Outside jumps and game over, a new target in [1.6, 1.82] is picked about once a
			// second; otherwise the state is rechecked each frame.
			if(IsInteractionJumpUp == false && IsJumpUp == false && IsGameOver == false)
			{
				mAiTargetSpeed = UnityEngine.Random.Range(1.6f, 1.82f);	
				yield return new WaitForSeconds(1.0f);
			}
			yield return new WaitForEndOfFrame();
		}
	}
	
	/// <summary>
	/// Speed and target jump to the pass speed, with acceleration 25. Only when mIsLimitUse is
	/// false does the arc run, tweening mContactPointY to mJumpTopPosY, then to mJumpFallPosY, then
	/// landing in InteractionFallProgress; otherwise a JumpLimitResum message restores the run
	/// state.
	/// </summary>
	public void InteractionJumpActive(GameSceneContentInteractionJump pJump)
	{
		mCurInteractionJump = pJump;
		mStoogeShadow.gameObject.SetActive(false);
		mAiMoveAcceleration = 25.0f;
		mAiTargetSpeed = mCurInteractionJump.mPassSpeed;
		mAiMoveSpeed = mCurInteractionJump.mPassSpeed;
		mStoogeAnimFlowController.SetCharacterAnimSpeed(GameCharacterAnimType.Race_Jump, 0.3f);
		mStoogeAnimFlowController.PlayCharacterAnim(GameCharacterAnimType.Race_Jump, WrapMode.Once);
		if(pJump.mIsLimitUse == false)
		{
			IsInteractionJumpUp = true;
			// iTween calls the onupdate and oncomplete methods by name on this object, so renaming
			// them breaks the jump chain.
			iTween.ValueTo(gameObject, iTween.Hash("from", mContactPointY, "to", mCurInteractionJump.mJumpTopPosY, "easetype", iTween.EaseType.easeOutQuad, "speed", 30.0f, "onupdate", "OnItweenJumpHeightValue", "oncomplete", "InteractionJumpUpProgress"));
		}
	}
	
	private void InteractionJumpUpProgress()
	{
		iTween.ValueTo(gameObject, iTween.Hash("from", mCurInteractionJump.mJumpTopPosY, "to", mCurInteractionJump.mJumpFallPosY, "easetype", iTween.EaseType.easeInQuad, "speed", 30.0f, "onupdate", "OnItweenJumpHeightValue", "oncomplete", "InteractionFallProgress"));
	}
	
	private void InteractionFallProgress()
	{		
		IsInteractionJumpUp = false;
		mStoogeShadow.gameObject.SetActive(true);
		IsJumpUp = false;
		mStoogeAnimFlowController.PlayCharacterAnim(GameCharacterAnimType.Race_Run, WrapMode.Loop);
		mStoogeAnimFlowController.SetCharacterAnimSpeed(GameCharacterAnimType.Race_Jump, 1.0f);
	}
	
	private void OnItweenJumpHeightValue(float pValue)
	{
		mContactPointY = pValue;
		mContactPointY = Mathf.Clamp(mContactPointY, 0.0f, 100.0f);
	}
	
	private void GameOverProgress()
	{
		IsGameOver = true;
		StartCoroutine(GameOverEffect());
	}
	
	/// <summary>
	/// Acceleration 1.2 and target 0 make speed decay geometrically: from 1.7 at a 0.02 s step it
	/// reaches 0.6 after about 43 steps, and only then does movement stop.
	/// </summary>
	private IEnumerator GameOverEffect()
	{		
		mAiMoveAcceleration = 1.2f;
		mAiTargetSpeed = 0.0f;
		while(mAiMoveSpeed > 0.6f)
		{
			yield return new WaitForFixedUpdate();
		}
		mIsCanMove = false;
		if(mRankingvalue == 0)
		{
			mStoogeAnimFlowController.PlayCharacterAnimsQueue(GameCharacterAnimType.Race_Win, GameCharacterAnimType.Common_Idle, true, AnimListPlayMode.RandomList);
		}
		else
		{
			mStoogeAnimFlowController.PlayCharacterAnimsQueue(GameCharacterAnimType.Race_Lose, GameCharacterAnimType.Common_Idle, true, AnimListPlayMode.RandomList);
		}
	}
	
	public void GetObstacleMessage(GameObstacleType pType)
	{
		switch(pType)
		{
		case GameObstacleType.BottomVine:
			StartCoroutine(AiJumpProgress());
			break;
		case GameObstacleType.MiddleVine:
			StartCoroutine(AiCrouchProgress());
			break;
		}
	}
	
	public void GetInteractionMessage(GameInteractionType pType)
	{
		switch(pType)
		{
		case GameInteractionType.JumpLimitResum:
			InteractionFallProgress();
			break;
		case GameInteractionType.EndLine:
			GameOverProgress();
			break;
		}
	}
	
	public void InitStoogeTrans(Transform pRotateParentTrans, Transform pCharacterRootTrans, GameAnimPlayerController pController, int pIndex)
	{
		mStoogeRotateTrans = pRotateParentTrans;
		mStoogeRootTrans = pCharacterRootTrans;
		mStoogeAnimFlowController = pController;
		mStoogeAnimFlowController.InitAnimationCompoment(transform);
		mStoogeIndex = pIndex;
		mPathData = new ObjOnPathData();
		mStoogeAnimFlowController.PlayCharacterAnim(GameCharacterAnimType.Common_Idle, WrapMode.Loop);
	}
	
	public void InitStoogeUi(float pSpeed, float pWidth)
	{
		string pSpriteName = "Sprite_other_" + mStoogeIndex.ToString();
		mDistancePointTrans = GameObject.Find(pSpriteName).transform;
		mPointUiMoveSpeed = pSpeed;
		mPointUiBgLimitWidth = pWidth;
	}
	
	public void InitShadow()
	{
		mStoogeShadow = transform.GetComponentInChildren<TallenorCommon.GlobalCommon.TallenorSceneObjectShadow>();
		// Parenting under the rotate transform lets the shadow turn with the racer.
		mStoogeShadow.transform.parent = mStoogeRotateTrans;
		mStoogeShadow.transform.localPosition = new Vector3(0.0f, -0.7f, 0.0f);
		mStoogeShadow.transform.localScale = new Vector3(3.0f, 5.0f, 3.0f);
	}
	
	private void SetStoogeRootTransform()
	{		
		// The track returns a 2D midpoint whose y is used as world z, plus the yaw applied to the
		// root.
		mPathData = mTrackDatas.SetNextMidPointandRotationNew(mPathData, mAiMoveSpeed);
		mStoogeRootTrans.localEulerAngles = new Vector3(0.0f, mPathData.mCurrentAngle, 0.0f);
		float pPosX = mPathData.mCurrentMidPoint.x;
		float pPosZ = mPathData.mCurrentMidPoint.y;
		
		// During any jump the ground probe is skipped, so the tweened mContactPointY sets the
		// height.
		if(IsInteractionJumpUp == false && IsJumpUp == false)
		{
			RaycastHit pHit;			
			Vector3 pRayStartPos = new Vector3(mStoogeRootTrans.position.x, 80.0f, mStoogeRootTrans.position.z);
			Vector3 pRayEndPos = new Vector3(mStoogeRootTrans.position.x, -80.0f, mStoogeRootTrans.position.z);
			
			// Mask 1 << 12 limits the vertical line from y 80 to -80 to layer 12; a miss keeps the
			// last height.
			if(Physics.Linecast(pRayStartPos, pRayEndPos, out pHit, 1 << 12))
			{
				mContactPointY = pHit.point.y + 0.01f;
			}
			
		}
		
		mStoogeRootTrans.position = new Vector3(pPosX, mContactPointY, pPosZ);
	}
	
	private IEnumerator PonyAutoFindWay()
	{		
		mCurTrackIndex = 0;
		int pPointCount = mTrackDatas.mPathPoints.Length;
		if(mIsCanMove == false)
		{
			mIsCanMove = true;
		}
		while(mCurTrackIndex < pPointCount - 1)
		{
			yield return StartCoroutine(CheckRemainingDistance(mCurTrackIndex));
			yield return new WaitForFixedUpdate();
		}
	}
	
	/// <summary>
	/// Progress is judged on z alone: point pPointIndex+1 counts as passed once this object's z is
	/// no longer greater than the point's.
	/// </summary>
	private IEnumerator CheckRemainingDistance(int pPointIndex)
	{
		Vector3 pCurPointPos = mTrackDatas.mPathPoints[pPointIndex+1];
		
		float pDistance = transform.position.z - pCurPointPos.z;
		while(pDistance > 0)
		{
			yield return new WaitForFixedUpdate();
			pDistance = transform.position.z - pCurPointPos.z;
		}
		
		mCurTrackIndex++;
	}
	
	private IEnumerator CheckCrossedDistance()
	{		
		while(IsGameOver == false)
		{
			float pFromValue = mDistancePointTrans.localPosition.x;
			// Example: index 82 with width 400 gives x 200; the clamp keeps the marker within the
			// bar.
			float pMarkerX = mCurTrackIndex / 164.0f * mPointUiBgLimitWidth;
			pMarkerX = Mathf.Clamp(pMarkerX, 0.0f, mPointUiBgLimitWidth);
			// A new tween starts every 0.2 s from the marker's current x, feeding SetSliderValue
			// until the race ends.
			iTween.ValueTo(gameObject, iTween.Hash("from", pFromValue, "to", pMarkerX, "speed", mPointUiMoveSpeed, "onupdate", "SetSliderValue"));
			yield return new WaitForSeconds(0.2f);
		}
	}
	
	private void SetSliderValue(float pValue)
	{
		float pCurrPosY = mDistancePointTrans.localPosition.y;
		mDistancePointTrans.localPosition = new Vector3(pValue, pCurrPosY, 0.0f);
	}
	
	void OnTriggerEnter(Collider pCollider)
	{
		if(pCollider.tag != "Player")
		{
			return;
		}
		else
		{			
			// As points are passed with falling z, a larger z means this racer trails the player
			// and is slowed; otherwise the race manager is told.
			if(transform.position.z > pCollider.transform.position.z)
			{
				StartCoroutine(CollideWithPlayer());
			}
			else
			{
				mRaceController.GetObstacleMessage(GameObstacleType.AiPlayer, null);
			}
		}
	}
	
	/// <summary>
	/// Cuts speed to 0.5 and blocks easing for 0.5 s, after which FixedUpdate eases back toward the
	/// target.
	/// </summary>
	IEnumerator CollideWithPlayer()
	{
		IsCollide = true;
		mAiMoveSpeed = 0.5f;
		yield return new WaitForSeconds(0.5f);
		IsCollide = false;
	}
}
