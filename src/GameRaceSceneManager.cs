using UnityEngine;
using System.Collections;

/// <summary>
/// The race's start: sets up each AI pony and starts them together; answers obstacle messages.
/// </summary>
public class GameRaceSceneManager : MonoBehaviour
{
	public static GameRaceSceneManager SharedRaceController { get; private set; }
	
	/// <summary>
	/// Each on its pony's model, which stands under a rotate parent under a root.
	/// </summary>
	public GameAIPlayerController[] mAiPlayers;
	public float mPointUiMoveSpeed = 200.0f;
	public float mPointUiBgWidth = 400.0f;
	
	private GameAnimPlayerController mPlayerAnimController;
	
	void Awake()
	{
		SharedRaceController = this;
	}
	
	IEnumerator Start()
	{
		for(int i = 0; i < mAiPlayers.Length; i++)
		{
			Transform tRotateTrans = mAiPlayers[i].transform.parent;
			mAiPlayers[i].InitStoogeTrans(tRotateTrans, tRotateTrans.parent, new GameAnimPlayerController(), i);
			mAiPlayers[i].InitShadow();
			mAiPlayers[i].InitStoogeUi(mPointUiMoveSpeed, mPointUiBgWidth);
		}
		
		GameObject tPlayer = GameObject.FindWithTag("Player");
		if(tPlayer != null)
		{
			mPlayerAnimController = new GameAnimPlayerController();
			mPlayerAnimController.InitAnimationCompoment(tPlayer.transform);
		}
		
		// The AI ponies find the track in their own Start, which has run by the next frame.
		yield return null;
		foreach(GameAIPlayerController tAiPlayer in mAiPlayers)
		{
			tAiPlayer.SetAiStart();
		}
	}
	
	public void GetObstacleMessage(GameObstacleType pType, GameObject pObstacle)
	{
		if(pType == GameObstacleType.AiPlayer && mPlayerAnimController != null)
		{
			mPlayerAnimController.PlayCharacterAnimsQueue(GameCharacterAnimType.Race_Collide, GameCharacterAnimType.Race_Run, true, AnimListPlayMode.RandomList);
		}
	}
}
