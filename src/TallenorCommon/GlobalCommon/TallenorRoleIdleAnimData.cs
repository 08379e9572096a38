/*
 * Plain data for a role's idle animation: a clip name with an optional sound, and a player setup
 * made of a basic clip, special clips, a rate and a switch mode. The shorter constructors chain to
 * the full ones with defaults: a sound that does not loop, no sound, an empty special list and no
 * finished clip. TallenorDressAssetManager keeps one player setup, given to
 * InitRoleAnimationConfigurationDatas.
 */
using System.Collections.Generic;

namespace TallenorCommon.GlobalCommon
{
	public class TallenorRoleIdleAnimAudioData
	{
		public TallenorRoleIdleAnimAudioData(string pAudioName) : this(pAudioName, false)
		{
		}
		
		public TallenorRoleIdleAnimAudioData(string pAudioName, bool pIsLoop)
		{
			this.audioName = pAudioName;
			this.isLoop = pIsLoop;
		}
		
		public string audioName;
		public bool isLoop;
	}
	
	public class TallenorRoleIdleAnimData
	{
		/// <summary>
		/// audioData is set to null here, so this clip has no sound.
		/// </summary>
		public TallenorRoleIdleAnimData(string pAnimName) : this(pAnimName, null)
		{
		}
		
		public TallenorRoleIdleAnimData(string pAnimName, TallenorRoleIdleAnimAudioData pAudioData)
		{
			this.animName = pAnimName;
			this.audioData = pAudioData;
		}
		
		public string animName;
		public TallenorRoleIdleAnimAudioData audioData;
	}
	
	/// <summary>
	/// A role's idle animation and the special animations switched in by the given mode.
	/// </summary>
	public class TallenorRoleIdleAnimPlayerData
	{
		public enum AnimSwitchMode
		{
			SpecialRandomDifferently,
			SpecialOneByOneOnce,
		}
		
		/// <summary>
		/// Each instance gets a new empty list, so adding specials to one player does not touch
		/// another, and finishedAnimData is null.
		/// </summary>
		public TallenorRoleIdleAnimPlayerData(AnimSwitchMode pSwitchMode, float pSpecialRate, TallenorRoleIdleAnimData pBasicAnimData)
			: this(pSwitchMode, pSpecialRate, pBasicAnimData, new List<TallenorRoleIdleAnimData>(), null)
		{
		}
		
		public TallenorRoleIdleAnimPlayerData(AnimSwitchMode pSwitchMode, float pSpecialRate, TallenorRoleIdleAnimData pBasicAnimData,
			List<TallenorRoleIdleAnimData> pSpecialAnimDatas, TallenorRoleIdleAnimData pFinishedAnimData)
		{
			this.switchMode = pSwitchMode;
			this.specialRate = pSpecialRate;
			this.basicAnimData = pBasicAnimData;
			// The list is kept, not copied, so changes the caller makes to it later also change
			// this player's specials.
			this.specialAnimDatas = pSpecialAnimDatas;
			this.finishedAnimData = pFinishedAnimData;
		}
		
		public AnimSwitchMode switchMode;
		public float specialRate;
		public TallenorRoleIdleAnimData basicAnimData;
		public List<TallenorRoleIdleAnimData> specialAnimDatas;
		public TallenorRoleIdleAnimData finishedAnimData;
	}
}
