using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Plays a character's clips by GameData's animation types, with the sound a clip names.
/// </summary>
public class GameAnimPlayerController
{
	private Animation mAnimation;
	
	public void InitAnimationCompoment(Transform pTrans)
	{
		mAnimation = pTrans.GetComponentInChildren<Animation>();
	}
	
	public void PlayCharacterAnim(GameCharacterAnimType pType, WrapMode pWrapMode)
	{
		GameSceneSimpleAnimData tAnimData = AnimData(pType);
		if(tAnimData == null || mAnimation[tAnimData.animName] == null)
		{
			Debug.LogWarning("No clip for " + pType);
			return;
		}
		
		mAnimation[tAnimData.animName].wrapMode = pWrapMode;
		mAnimation.Play(tAnimData.animName);
		GameGlobalDefs.PlayAudioSource(mAnimation.gameObject, tAnimData.audioName, false);
	}
	
	public void SetCharacterAnimSpeed(GameCharacterAnimType pType, float pSpeed)
	{
		GameSceneSimpleAnimData tAnimData = AnimData(pType);
		if(tAnimData != null && mAnimation[tAnimData.animName] != null)
		{
			mAnimation[tAnimData.animName].speed = pSpeed;
		}
	}
	
	/// <summary>
	/// Plays pFirstType once, then pNextType, looping it with pLoopNext.
	/// </summary>
	public void PlayCharacterAnimsQueue(GameCharacterAnimType pFirstType, GameCharacterAnimType pNextType, bool pLoopNext, AnimListPlayMode pPlayMode)
	{
		PlayCharacterAnim(pFirstType, WrapMode.Once);
		
		GameSceneSimpleAnimData tNextData = AnimData(pNextType);
		if(tNextData == null || mAnimation[tNextData.animName] == null)
		{
			return;
		}
		mAnimation[tNextData.animName].wrapMode = pLoopNext ? WrapMode.Loop : WrapMode.Once;
		mAnimation.PlayQueued(tNextData.animName);
	}
	
	/// <summary>
	/// GameData's clip for the type; where it holds a list for the type, one picked at random.
	/// </summary>
	private GameSceneSimpleAnimData AnimData(GameCharacterAnimType pType)
	{
		GameSceneSimpleAnimData tAnimData = GameData.SharedData.GameSceneAnimDatas(pType);
		List<GameSceneSimpleAnimData> tAnimDatas = GameData.SharedData.GameScenePlayerAnimDatas(pType);
		if(tAnimData == null && tAnimDatas != null && tAnimDatas.Count > 0)
		{
			tAnimData = tAnimDatas[Random.Range(0, tAnimDatas.Count)];
		}
		return tAnimData;
	}
}
