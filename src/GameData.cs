/*
 * Holds the game's fixed lookup tables and the player's saved progress in one shared instance that
 * is created on first use. SharedData only constructs it. Init must then run once, building the
 * tables in an order where later steps read earlier ones, and ending with LoadRecord, which fills
 * counts, unlocks, invitations and ad state from PlayerPrefs. Each saved value sits under the hash
 * code of a name, beside a check value: the hash of EncryptionPrefix plus the value, stored under
 * the hash of the name plus VerificationSuffix. Loads reject values whose check does not match,
 * and table lookups answer null or empty strings for missing keys.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using TallenorCommon.GlobalCommon;
using TallenorCommon.DressOrganization;
using TallenorCommon.SceneManagement;

public class GameData
{
	#region //其他变量
	#region //小马角色成员变量
	/// <summary>
	/// Version number this build stores. LoadRecord compares it with the saved one. A mismatch,
	/// including -1 when nothing was saved, rewrites the saved version and raises the new-version
	/// flag for this session.
	/// </summary>
	private const int RECORD_VERSION = 1;
	
	/// <summary>
	/// Plain idle clip that the dress, feed and photo players share as their base clip. The sleep
	/// player is built without it.
	/// </summary>
	private TallenorRoleIdleAnimData mCharacterBasicIdleAnimData;
	/// <summary>
	/// Pose lists behind the four players. The feed and photo lists are built as copies of the
	/// dress list, so editing the dress poses in InitMainCharacterInfos changes all three.
	/// </summary>
	private List<TallenorRoleIdleAnimData> mCharacterDressPoseAnimDatas;
	private List<TallenorRoleIdleAnimData> mCharacterFeedPoseAnimDatas;
	private List<TallenorRoleIdleAnimData> mCharacterSleepPoseAnimDatas;
	private List<TallenorRoleIdleAnimData> mCharacterPhotoPoseAnimDatas;
	
	/// <summary>
	/// Players made from those lists. InitDressConfigurationInfos also hands the dress player to
	/// TallenorDressAssetManager, so it has to run after InitMainCharacterInfos.
	/// </summary>
	private TallenorRoleIdleAnimPlayerData mCharacterDressPoseAnimPlayerData;
	private TallenorRoleIdleAnimPlayerData mCharacterFeedPoseAnimPlayerData;
	
	private TallenorRoleIdleAnimPlayerData mCharacterSleepPoseAnimPlayerData;
	private TallenorRoleIdleAnimPlayerData mCharacterPhotoPoseAnimPlayerData;
	
	/// <summary>
	/// The public clip and audio fields below are assigned only in InitMainCharacterInfos, so they
	/// read as null until Init has run.
	/// </summary>
	public TallenorRoleIdleAnimData animCharacterInteractionIdleToSleep;
	public TallenorRoleIdleAnimData animCharacterInteractionSleep; 
	public TallenorRoleIdleAnimData animCharacterInteractionSleepToEnd;               
	public TallenorRoleIdleAnimData animCharacterInteractionSleepEndToIdle;          
	
	public TallenorRoleIdleAnimData animCharacterInteractionShyAfterKiss;         
	public TallenorRoleIdleAnimData animCharacterInteractionDizzyAfterLove;       
	public TallenorRoleIdleAnimData animCharacterInteractionShakeHead;            
	
	public TallenorRoleIdleAnimData animCharacterInteractionPlayingBalloon;        
	public TallenorRoleIdleAnimData animCharacterInteractionBalloonFright;         
	public TallenorRoleIdleAnimData animCharacterInteractionIdleToNozzle;         
	public TallenorRoleIdleAnimData animChatacterInteractionPlayingNozzle;         
	public TallenorRoleIdleAnimData animCharacterInteractionNozzleToIdle;          
	public TallenorRoleIdleAnimData animCharacterInteractionWhistle;              
	public TallenorRoleIdleAnimData animCharacterInteractionToyball;               
	
	public TallenorRoleIdleAnimData animCharacterInteractionIdleToFly;             
	public TallenorRoleIdleAnimData animCharacterInteractionFlying;                
	public TallenorRoleIdleAnimData animCharacterInteractionFlyToSky;              
	public TallenorRoleIdleAnimData animCharacterInteractionSkying1;                
	public TallenorRoleIdleAnimData animCharacterInteractionSkying2;               
	public TallenorRoleIdleAnimData animCharacterInteractionSkyToIdle;             
	
	public TallenorRoleIdleAnimData animCharacterInteractionThinkPrompt;          
	public TallenorRoleIdleAnimData animCharacterInteractionDance1;               
	public TallenorRoleIdleAnimData animCharacterInteractionDance2;                
	public TallenorRoleIdleAnimData animCharacterInteractionDance3;                
	public TallenorRoleIdleAnimData animCharacterInteractionDance4;
	public TallenorRoleIdleAnimData animCharacterInteractionIdleToDance;           
	public TallenorRoleIdleAnimData animCharacterInteractionDanceToIdle;          
	
	public TallenorRoleIdleAnimData animCharacterHappyJump;
	/// <summary>
	/// Eating players keyed by feed category. Only Grass, Water, Carrot, Icecream, Grape, Gift,
	/// Lemon and Lolly get one, so GetCharacterEatFoodAnimPlayerData answers null for the rest, for
	/// example Kiss or Radio.
	/// </summary>
	private Dictionary<GameFeedCategory,TallenorRoleIdleAnimPlayerData> mCharacterEatFoodAnimPlayerDatas;

	public TallenorRoleIdleAnimData animCharacterWalk;
	public TallenorRoleIdleAnimData animCharacterRun;
	public TallenorRoleIdleAnimData animCharacterJump;
	public TallenorRoleIdleAnimData animCharacterFlySpeed; 
	                
	/// <summary>
	/// Sound settings held on their own rather than inside a clip, all assigned in
	/// InitMainCharacterInfos.
	/// </summary>
	public TallenorRoleIdleAnimAudioData animWhistleAudioData;
	public TallenorRoleIdleAnimAudioData animCharacterKissedAudioData;
	public TallenorRoleIdleAnimAudioData animCharacterHeartedAudioData;
	public TallenorRoleIdleAnimAudioData animNozzleSprayingAudioData;
	public TallenorRoleIdleAnimAudioData animGroundTrinketAudioData;
	public TallenorRoleIdleAnimAudioData animCharacterFrightAudioData;
	public TallenorRoleIdleAnimAudioData animHitGroundAudioData;
	public TallenorRoleIdleAnimAudioData animStrokeHeadAudioData;
	public TallenorRoleIdleAnimAudioData animStrokeBodyAudioData;
	public TallenorRoleIdleAnimAudioData animFullStrengthAudioData;
	public TallenorRoleIdleAnimAudioData animSwiftScreenAudioData;
	public TallenorRoleIdleAnimAudioData animRadioDanceAudioData;
	public TallenorRoleIdleAnimAudioData animTonyballAudioData;
	public TallenorRoleIdleAnimAudioData animStrokeSceneAudioData;
	public TallenorRoleIdleAnimAudioData animGotoBedAudioData;
	/// <summary>
	/// Clips for what stays behind after eating, keyed by the same eight categories as the eating
	/// players. Other categories read as null.
	/// </summary>
	private Dictionary<GameFeedCategory, TallenorRoleIdleAnimData> mFoodIsEatedAnimDatas;
	
	public TallenorRoleIdleAnimData animIdleToStrokeBody;
	public TallenorRoleIdleAnimData animStrokeBody;
	public TallenorRoleIdleAnimData animStrokeBodyToIdle;
	public TallenorRoleIdleAnimData animStrokeBodyToLongStroke;
	public TallenorRoleIdleAnimData animLongStroke;
	public TallenorRoleIdleAnimData animLongStrokeToIdle;
	#endregion
	
	/// <summary>
	/// Music per type. Each type maps to an array so BgMusicResourceName can pick among several
	/// tracks at random. InitBgMusicInfos gives each of the nine types one track.
	/// </summary>
	private Dictionary<GameBgMusicType, GameBgMusicContentInfo[]> mBgMusicResNames;
	#endregion
	
	#region //单例模式
	/// <summary>
	/// Created on the first read of SharedData and reused afterwards.
	/// </summary>
	static GameData mSharedInstance = null;
	
	/// <summary>
	/// Empty until EncryptionPrefix is read, which fills it from the platform UUID. Every check
	/// value and every store product is built from it, so values saved under one prefix fail their
	/// checks under another.
	/// </summary>
	private string mEncryptionPrefix;
	
	/// <summary>
	/// int.MaxValue here means the invitation limit is lifted. The value starts at 0 and changes
	/// only through a verified load or the Invitation methods.
	/// </summary>
	private int mInvitationRemainingTimes; //剩余的可以邀请的次数
	#endregion
	
	#region //构造函数
	/// <summary>
	/// Creates no tables, because Init builds them. Table lookups made before Init therefore throw
	/// NullReferenceException.
	/// </summary>
	public GameData()
	{
	}
	#endregion
	
	#region //小马角色信息初始化
	/// <summary>
	/// Creates every character clip, sound setting, pose list and player, plus the per-food eating
	/// and leftover tables. Dictionary.Add throws ArgumentException on a repeated key, so each
	/// category may be added only once per table.
	/// </summary>
	private void InitMainCharacterInfos()
	{
		// The base idle clip has to exist before the players below are built, since they take this
		// reference.
		this.mCharacterBasicIdleAnimData = new TallenorRoleIdleAnimData("idle");
		//睡眠动作
		this.animCharacterInteractionIdleToSleep = new TallenorRoleIdleAnimData("sleep_01");
		// Clips built with a TallenorRoleIdleAnimAudioData carry a sound id with them. The others
		// are created from the clip name alone.
		this.animCharacterInteractionSleep = 
			new TallenorRoleIdleAnimData("sleep_02", new TallenorRoleIdleAnimAudioData("2.13", true));
		this.animCharacterInteractionSleepToEnd = new TallenorRoleIdleAnimData("sleep_03");
		this.animCharacterInteractionSleepEndToIdle = new TallenorRoleIdleAnimData("sleep_04");
		//喂食互动后动作
		this.animCharacterInteractionShyAfterKiss = new TallenorRoleIdleAnimData("interaction_01");
		this.animCharacterInteractionDizzyAfterLove = new TallenorRoleIdleAnimData("interaction_02");
		this.animCharacterInteractionShakeHead = new TallenorRoleIdleAnimData("interaction_03");
		//玩耍动作
		this.animCharacterInteractionPlayingBalloon = 
			new TallenorRoleIdleAnimData("play_01", new TallenorRoleIdleAnimAudioData("2.11"));
		this.animCharacterInteractionBalloonFright = 
			new TallenorRoleIdleAnimData("play_02", new TallenorRoleIdleAnimAudioData("5.13"));
		this.animCharacterInteractionIdleToNozzle = new TallenorRoleIdleAnimData("play_03");
		this.animChatacterInteractionPlayingNozzle = 
			new TallenorRoleIdleAnimData("play_04", new TallenorRoleIdleAnimAudioData("5.14", true));
		this.animCharacterInteractionNozzleToIdle = new TallenorRoleIdleAnimData("play_05");
		this.animCharacterInteractionWhistle = 
			new TallenorRoleIdleAnimData("whistle", new TallenorRoleIdleAnimAudioData("5.18"));
		this.animCharacterInteractionToyball = 
			new TallenorRoleIdleAnimData("playball", new TallenorRoleIdleAnimAudioData("5.19"));
		//飞翔动作
		this.animCharacterInteractionIdleToFly = new TallenorRoleIdleAnimData("takeoff_01");
		this.animCharacterInteractionFlying = new TallenorRoleIdleAnimData("takeoff_02");
		this.animCharacterInteractionFlyToSky = new TallenorRoleIdleAnimData("takeoff_03");
		this.animCharacterInteractionSkying1 = new TallenorRoleIdleAnimData("fly_01");
		this.animCharacterInteractionSkying2 = new TallenorRoleIdleAnimData("fly_02");
		this.animCharacterInteractionSkyToIdle = new TallenorRoleIdleAnimData("takeoff_04");
		//提示动作
		this.animCharacterInteractionThinkPrompt = new TallenorRoleIdleAnimData("think");
		//跳舞
		this.animCharacterInteractionDance1 = new TallenorRoleIdleAnimData("dance_01");
		this.animCharacterInteractionDance2 = new TallenorRoleIdleAnimData("dance_02");
		this.animCharacterInteractionDance3 = new TallenorRoleIdleAnimData("dance_03");
		this.animCharacterInteractionDance4 = new TallenorRoleIdleAnimData("dance_04");
		this.animCharacterInteractionDanceToIdle = new TallenorRoleIdleAnimData("dance_05");
		this.animCharacterInteractionIdleToDance = new TallenorRoleIdleAnimData("dance_06");
		
		//兴奋跳动作
		this.animCharacterHappyJump = 
			new TallenorRoleIdleAnimData("dress_04", new TallenorRoleIdleAnimAudioData("5.01"));
		
		//角色行走,奔跑,战斗跳跃
		this.animCharacterWalk = new TallenorRoleIdleAnimData("run_walk");
		this.animCharacterRun = new TallenorRoleIdleAnimData("race_run");
		this.animCharacterJump = new TallenorRoleIdleAnimData("race_jump");
		this.animCharacterFlySpeed = new TallenorRoleIdleAnimData("speed");
		
		//音效参数
		this.animWhistleAudioData = 
			new TallenorRoleIdleAnimAudioData("2.10");
		this.animCharacterKissedAudioData = new TallenorRoleIdleAnimAudioData("2.07");
		this.animCharacterHeartedAudioData = new TallenorRoleIdleAnimAudioData("2.08");
		this.animNozzleSprayingAudioData = 
			new TallenorRoleIdleAnimAudioData("2.12", true);
		this.animGroundTrinketAudioData = new TallenorRoleIdleAnimAudioData("1.06");
		this.animCharacterFrightAudioData =
			new TallenorRoleIdleAnimAudioData("5.13");
		this.animHitGroundAudioData =
			new TallenorRoleIdleAnimAudioData("1.01");
		this.animStrokeHeadAudioData =
			new TallenorRoleIdleAnimAudioData("5.07",true);
		this.animStrokeBodyAudioData =
			new TallenorRoleIdleAnimAudioData("5.08");
		this.animFullStrengthAudioData =
			new TallenorRoleIdleAnimAudioData("2.19");
		this.animSwiftScreenAudioData =
			new TallenorRoleIdleAnimAudioData("2.21");
		this.animRadioDanceAudioData =
			new TallenorRoleIdleAnimAudioData("5.25");
		this.animTonyballAudioData =
			new TallenorRoleIdleAnimAudioData("5.26");
		this.animStrokeSceneAudioData =
			new TallenorRoleIdleAnimAudioData("5.27",true);
		this.animGotoBedAudioData =
			new TallenorRoleIdleAnimAudioData("5.28");

		
		//服装换完后所摆的各种姿势
		this.mCharacterDressPoseAnimDatas = new List<TallenorRoleIdleAnimData>();
		// Five dress poses, each paired with its own sound id. The feed and photo lists copy all
		// five before adding their extra entry.
		this.mCharacterDressPoseAnimDatas.Add(new TallenorRoleIdleAnimData("dress_01", new TallenorRoleIdleAnimAudioData("5.01")));
		this.mCharacterDressPoseAnimDatas.Add(new TallenorRoleIdleAnimData("dress_02", new TallenorRoleIdleAnimAudioData("5.02")));
		this.mCharacterDressPoseAnimDatas.Add(new TallenorRoleIdleAnimData("dress_03", new TallenorRoleIdleAnimAudioData("5.03")));
		this.mCharacterDressPoseAnimDatas.Add(new TallenorRoleIdleAnimData("dress_04", new TallenorRoleIdleAnimAudioData("5.04")));
		this.mCharacterDressPoseAnimDatas.Add(new TallenorRoleIdleAnimData("dress_05", new TallenorRoleIdleAnimAudioData("5.20")));
		//吃食动作
		this.mCharacterFeedPoseAnimDatas = new List<TallenorRoleIdleAnimData>(this.mCharacterDressPoseAnimDatas);
		// Sixth feed entry, with the same clip and sound id as the fourth dress pose, so that pose
		// appears twice in the feed list.
		this.mCharacterFeedPoseAnimDatas.Add(new TallenorRoleIdleAnimData("dress_04", new TallenorRoleIdleAnimAudioData("5.04")));
		//拍照的各种姿势
		this.mCharacterPhotoPoseAnimDatas = new List<TallenorRoleIdleAnimData>(this.mCharacterDressPoseAnimDatas);
		// Sixth photo entry: a plain idle clip added after the five copied dress poses.
		this.mCharacterPhotoPoseAnimDatas.Add(new TallenorRoleIdleAnimData("idle", new TallenorRoleIdleAnimAudioData("")));
		
		//睡眠各种姿势
		this.mCharacterSleepPoseAnimDatas = new List<TallenorRoleIdleAnimData>();
		// The sleep list holds the same object as animCharacterInteractionSleep, so both share one
		// instance. All four players built next use SpecialRandomDifferently. The dress, feed and
		// photo players get the base idle clip and 0.4, while the sleep player gets 0.5 and no
		// base idle.
		this.mCharacterSleepPoseAnimDatas.Add(this.animCharacterInteractionSleep);
		
		//定义梳妆台专属播放机
		this.mCharacterDressPoseAnimPlayerData = new TallenorRoleIdleAnimPlayerData(
			TallenorRoleIdleAnimPlayerData.AnimSwitchMode.SpecialRandomDifferently, 
			0.4f, 
			this.mCharacterBasicIdleAnimData, 
			this.mCharacterDressPoseAnimDatas,null);
		//定义饲养专属播放机
		this.mCharacterFeedPoseAnimPlayerData = new TallenorRoleIdleAnimPlayerData(
			TallenorRoleIdleAnimPlayerData.AnimSwitchMode.SpecialRandomDifferently, 
			0.4f, 
			this.mCharacterBasicIdleAnimData, 
			this.mCharacterFeedPoseAnimDatas,null);
		
		//睡觉专属播放机
		this.mCharacterSleepPoseAnimPlayerData = new TallenorRoleIdleAnimPlayerData(
			TallenorRoleIdleAnimPlayerData.AnimSwitchMode.SpecialRandomDifferently, 
			0.5f, 
			null, 
			this.mCharacterSleepPoseAnimDatas,null);
		
		//定义拍照专属播放机
		this.mCharacterPhotoPoseAnimPlayerData = new TallenorRoleIdleAnimPlayerData(
			TallenorRoleIdleAnimPlayerData.AnimSwitchMode.SpecialRandomDifferently, 
			0.4f, 
			this.mCharacterBasicIdleAnimData, 
			this.mCharacterPhotoPoseAnimDatas,null);
		
		#region//角色吃食物动作
		// Each eating player uses the three-argument constructor with SpecialRandomDifferently, 0
		// and a single clip. Grass and Water share the eat_01 clip but carry different sound ids.
		this.mCharacterEatFoodAnimPlayerDatas = new Dictionary<GameFeedCategory, TallenorRoleIdleAnimPlayerData>();
		
		// tObj is reassigned for each category, so every Add receives a new player object.
		TallenorRoleIdleAnimPlayerData tObj =  new TallenorRoleIdleAnimPlayerData(
			TallenorRoleIdleAnimPlayerData.AnimSwitchMode.SpecialRandomDifferently,
			0,
			new TallenorRoleIdleAnimData("eat_01", new TallenorRoleIdleAnimAudioData("2.01")));
		this.mCharacterEatFoodAnimPlayerDatas.Add(GameFeedCategory.Grass, tObj);
		tObj =  new TallenorRoleIdleAnimPlayerData(
			TallenorRoleIdleAnimPlayerData.AnimSwitchMode.SpecialRandomDifferently,
			0,
			new TallenorRoleIdleAnimData("eat_01", new TallenorRoleIdleAnimAudioData("2.02")));
		this.mCharacterEatFoodAnimPlayerDatas.Add(GameFeedCategory.Water, tObj);
		tObj =  new TallenorRoleIdleAnimPlayerData(
			TallenorRoleIdleAnimPlayerData.AnimSwitchMode.SpecialRandomDifferently,
			0,
			new TallenorRoleIdleAnimData("eat_02", new TallenorRoleIdleAnimAudioData("2.03")));
		this.mCharacterEatFoodAnimPlayerDatas.Add(GameFeedCategory.Carrot, tObj);
		tObj =  new TallenorRoleIdleAnimPlayerData(
			TallenorRoleIdleAnimPlayerData.AnimSwitchMode.SpecialRandomDifferently,
			0,
			new TallenorRoleIdleAnimData("eat_03", new TallenorRoleIdleAnimAudioData("2.05")));
		this.mCharacterEatFoodAnimPlayerDatas.Add(GameFeedCategory.Icecream, tObj);
		tObj =  new TallenorRoleIdleAnimPlayerData(
			TallenorRoleIdleAnimPlayerData.AnimSwitchMode.SpecialRandomDifferently,
			0,
			new TallenorRoleIdleAnimData("eat_04", new TallenorRoleIdleAnimAudioData("2.04")));
		this.mCharacterEatFoodAnimPlayerDatas.Add(GameFeedCategory.Grape, tObj);
		#region//礼物
		tObj =  new TallenorRoleIdleAnimPlayerData(
			TallenorRoleIdleAnimPlayerData.AnimSwitchMode.SpecialRandomDifferently,
			0,
			new TallenorRoleIdleAnimData("gift", new TallenorRoleIdleAnimAudioData("5.17")));
		mCharacterEatFoodAnimPlayerDatas.Add(GameFeedCategory.Gift, tObj);
		#endregion
		#region//柠檬
		tObj =  new TallenorRoleIdleAnimPlayerData(
			TallenorRoleIdleAnimPlayerData.AnimSwitchMode.SpecialRandomDifferently,
			0,
			new TallenorRoleIdleAnimData("lemon", new TallenorRoleIdleAnimAudioData("5.15")));
		this.mCharacterEatFoodAnimPlayerDatas.Add(GameFeedCategory.Lemon, tObj);
		#endregion
		#region//棒棒糖
		tObj =  new TallenorRoleIdleAnimPlayerData(
			TallenorRoleIdleAnimPlayerData.AnimSwitchMode.SpecialRandomDifferently,
			0,
			new TallenorRoleIdleAnimData("lolly", new TallenorRoleIdleAnimAudioData("5.16")));
		this.mCharacterEatFoodAnimPlayerDatas.Add(GameFeedCategory.Lolly, tObj);
		#endregion
		#endregion
		
		#region//食用后的摆设
		// Leftover clips keyed by the same eight categories as the eating players. Categories
		// outside these eight get null from GetFoodIsEatedAnimData.
		this.mFoodIsEatedAnimDatas = new Dictionary<GameFeedCategory, TallenorRoleIdleAnimData>();
		
		this.mFoodIsEatedAnimDatas.Add(GameFeedCategory.Grass, new TallenorRoleIdleAnimData("home_hay_001"));
		this.mFoodIsEatedAnimDatas.Add(GameFeedCategory.Carrot, new TallenorRoleIdleAnimData("home_carrot_001"));
		this.mFoodIsEatedAnimDatas.Add(GameFeedCategory.Icecream, new TallenorRoleIdleAnimData("home_Icecream_001"));
		this.mFoodIsEatedAnimDatas.Add(GameFeedCategory.Grape, new TallenorRoleIdleAnimData("home_grape_001"));
		this.mFoodIsEatedAnimDatas.Add(GameFeedCategory.Water, new TallenorRoleIdleAnimData("home_bucket_001"));
		this.mFoodIsEatedAnimDatas.Add(GameFeedCategory.Gift, new TallenorRoleIdleAnimData("indoor_box_003"));
		this.mFoodIsEatedAnimDatas.Add(GameFeedCategory.Lemon, new TallenorRoleIdleAnimData("indoor_lemon_001"));
		this.mFoodIsEatedAnimDatas.Add(GameFeedCategory.Lolly, new TallenorRoleIdleAnimData("indoor_lolly_001"));
		#endregion
		
		#region//游乐目标动作
		// Six stroke clips, stroke_01 to stroke_06, each held in its own public field.
		this.animIdleToStrokeBody = new TallenorRoleIdleAnimData("stroke_01");
		this.animStrokeBody = new TallenorRoleIdleAnimData("stroke_02");
		this.animStrokeBodyToIdle = new TallenorRoleIdleAnimData("stroke_03");
		this.animStrokeBodyToLongStroke = new TallenorRoleIdleAnimData("stroke_04");
		this.animLongStroke = new TallenorRoleIdleAnimData("stroke_05");
		this.animLongStrokeToIdle = new TallenorRoleIdleAnimData("stroke_06");
		#endregion   
	}
	
	/// <summary>
	/// Fixed bone name returned as a constant rather than stored, so it can be read before Init.
	/// </summary>
	public string CharacterRootBoneName
	{
		
		get
		{
			return "pony_bone";
		}
	}
	
	/// <summary>
	/// The four pose-player getters return the shared player objects rather than copies. They are
	/// null before Init.
	/// </summary>
	public TallenorRoleIdleAnimPlayerData CharacterDressPoseAnimPlayerData
	{
		get
		{
			return this.mCharacterDressPoseAnimPlayerData;
		}
	}
	
	public TallenorRoleIdleAnimPlayerData CharacterFeedPoseAnimPlayerData
	{
		get
		{
			return this.mCharacterFeedPoseAnimPlayerData;
		}
	}
	
	public TallenorRoleIdleAnimPlayerData CharacterSleepPoseAnimPlayerData
	{
		get
		{
			return this.mCharacterSleepPoseAnimPlayerData;
		}
	}
	
	public TallenorRoleIdleAnimPlayerData CharacterPhotoPoseAnimPlayerData
	{
		get
		{
			return this.mCharacterPhotoPoseAnimPlayerData;
		}
	}
	
	/// <summary>
	/// Answers null for categories without an eating player, instead of letting the dictionary
	/// indexer throw KeyNotFoundException.
	/// </summary>
	public TallenorRoleIdleAnimPlayerData GetCharacterEatFoodAnimPlayerData(GameFeedCategory pCategory)
	{                              
		if(false == this.mCharacterEatFoodAnimPlayerDatas.ContainsKey(pCategory))
		{
			return null;
		}
		return this.mCharacterEatFoodAnimPlayerDatas[pCategory];
	}
	
	public TallenorRoleIdleAnimData GetFoodIsEatedAnimData(GameFeedCategory pCategory)
	{
		if(false == this.mFoodIsEatedAnimDatas.ContainsKey(pCategory))
		{
			return null;
		}
		return this.mFoodIsEatedAnimDatas[pCategory];
	}
	
	/// <summary>
	/// Looks up the track array for a type and returns one entry. It returns null when the type is
	/// missing or its array is null or empty. A single entry is returned without calling
	/// UnityEngine.Random, so the random sequence only advances when there is a real choice.
	/// </summary>
	public GameBgMusicContentInfo BgMusicResourceName(GameBgMusicType pMusicType)
	{
		if(false == this.mBgMusicResNames.ContainsKey(pMusicType))
		{
			return null;
		}
		GameBgMusicContentInfo[] tResourceNames = this.mBgMusicResNames[pMusicType];
		if(null == tResourceNames || tResourceNames.Length <= 0)
		{
			return null;
		}
		if(tResourceNames.Length == 1)
		{
			return tResourceNames[0];
		}
		
		// Random.Range with int arguments excludes the upper bound, so for an array of three it
		// yields 0, 1 or 2, each a valid index.
		return tResourceNames[UnityEngine.Random.Range(0, tResourceNames.Length)];
	}
	
	/// <summary>
	/// Registers one track at volume 1 for each of the nine GameBgMusicType members. Dressup, Photo
	/// and Store share one resource name, and Hospital and Spa share another.
	/// </summary>
	private void InitBgMusicInfos()
	{
		this.mBgMusicResNames = new Dictionary<GameBgMusicType, GameBgMusicContentInfo[]>();
		
		this.mBgMusicResNames.Add(GameBgMusicType.MainMap, 
		                           new GameBgMusicContentInfo[]{
			new GameBgMusicContentInfo("pony_BgMusic_MainMap", 1f)});
		this.mBgMusicResNames.Add(GameBgMusicType.Dressup, 
		                           new GameBgMusicContentInfo[]{
			new GameBgMusicContentInfo("pony_BgMusic_Dress_Photo_Store", 1f)});
		this.mBgMusicResNames.Add(GameBgMusicType.Feed, 
		                           new GameBgMusicContentInfo[]{
			//以下为音乐名+所占分贝
			new GameBgMusicContentInfo("pony_BgMusic_FeedInDoor", 1f)});
		this.mBgMusicResNames.Add(GameBgMusicType.Play, 
		                           new GameBgMusicContentInfo[]{
			new GameBgMusicContentInfo("pony_BgMusic_Play", 1f)});
		this.mBgMusicResNames.Add(GameBgMusicType.Hospital, 
		                           new GameBgMusicContentInfo[]{
			new GameBgMusicContentInfo("pony_BgMusic_Spa_Hospital", 1f)});
		this.mBgMusicResNames.Add(GameBgMusicType.Race, 
		                           new GameBgMusicContentInfo[]{
			new GameBgMusicContentInfo("pony_BgMusic_Race", 1f)});
		this.mBgMusicResNames.Add(GameBgMusicType.Photo, 
		                           new GameBgMusicContentInfo[]{
			new GameBgMusicContentInfo("pony_BgMusic_Dress_Photo_Store", 1f)});
		this.mBgMusicResNames.Add(GameBgMusicType.Store, 
		                           new GameBgMusicContentInfo[]{
			new GameBgMusicContentInfo("pony_BgMusic_Dress_Photo_Store", 1f)});
		this.mBgMusicResNames.Add(GameBgMusicType.Spa, 
		                           new GameBgMusicContentInfo[]{
			new GameBgMusicContentInfo("pony_BgMusic_Spa_Hospital", 1f)});
	}
	#endregion
	
	#region//单例模式
	/// <summary>
	/// Creates the instance on first read but does not call Init. The caller must run Init once
	/// before using any table or record method.
	/// </summary>
	public static GameData SharedData
	{
		get
		{
			if(GameData.mSharedInstance == null)
			{
				GameData.mSharedInstance = new GameData();
				// Left blank so that the first read of EncryptionPrefix fetches the platform UUID.
				GameData.mSharedInstance.mEncryptionPrefix = string.Empty;
			}
			return GameData.mSharedInstance;
		}
	}
	
	/// <summary>
	/// Builds all tables and then loads the record, and the order matters.
	/// InitDressConfigurationInfos reads the category map from InitDressUICategoryInfos and the
	/// dress player from InitMainCharacterInfos. InitStoreProductInfos creates the scene unlock map
	/// that LoadRecord reads. LoadRecord fills dictionaries that InitFeedCategoryDatas created.
	/// </summary>
	public void Init()
	{
		InitBgMusicInfos();                 //背景音乐初始化
		InitMainCharacterInfos();            //小马数据初始化
		InitDressUICategoryInfos();         //Dressup部分UI初始化
		InitDressConfigurationInfos();      //换装数据初始化
		InitFeedCategoryDatas();            //喂食数据初始化
		InitStoreProductInfos();            //购买限制初始化
		InitSceneAnimFlowInfos();           //初始化需要进行的动画
		InitSceneSignAnimInfos();           //粉丝路径数据
		InitAwardSceneNpcNameInfo();        //NPC名称
		InitFlyRaceHospitalSceneAnimData(); //赛车初试化动画
		InitRaceHospitalSPASceneAudioData();//SPA，赛车，医院音效初始化
		InitSceneName();                    //加载场景Name
		InitDeviceInfoData();              //获取设备型号
		// Runs last because it reads the scene unlock map, the feed category lists and the store
		// products built above.
		LoadRecord();
	}
	
	/// <summary>
	/// Returns the cached prefix, reading TallenorPlatformSpecialSettings.UUID into it while the
	/// cache is null or empty.
	/// </summary>
	public string EncryptionPrefix
	{
		get
		{
			if(true == string.IsNullOrEmpty(this.mEncryptionPrefix))
			{
				this.mEncryptionPrefix = TallenorPlatformSpecialSettings.UUID;
			}
			return this.mEncryptionPrefix;
		}
	}
	
	/// <summary>
	/// Appended to a record name before hashing to form the key of its check value. For example,
	/// the check for the invitation count sits under the hash of
	/// invitation_remaining_times_verification.
	/// </summary>
	private string VerificationSuffix
	{
		get
		{
			return this.mVerificationSuffix;
		}
	}
	#endregion
	
	#region //颁奖相关
	/// <summary>
	/// The red-carpet names below are returned as constants: the car root bone, plus the camera
	/// follow path name and the camera focus path name.
	/// </summary>
	public string RedCarpetCarRootBoneName
	{
		
		get
		{
			return "limo_002";
		}
	}
	
	public string RedCarpetInitCameraFollowPath
	{
		
		get
		{
			return "camera_motion_1_CarEnter";
		}
	}
	
	public string RedCarpetInitCameraFocusPath
	{
		
		get
		{
			return "camera_focus_1_CarEnter";
		}
	}
	
	#region//人数随机名称
	/// <summary>
	/// Fills the NPC name list with fifteen fixed first names in alphabetical order. Each call
	/// replaces the old list with a new one.
	/// </summary>
	private void InitAwardSceneNpcNameInfo()
	{
		this.mCharacterNpcNames = new List<string>();
		mCharacterNpcNames.Add("Amy");
		mCharacterNpcNames.Add("Angelina");
		mCharacterNpcNames.Add("Anne");
		mCharacterNpcNames.Add("Ava");
		mCharacterNpcNames.Add("Emma");
		mCharacterNpcNames.Add("Isabella");
		mCharacterNpcNames.Add("Jennifer");
		mCharacterNpcNames.Add("Judi");
		mCharacterNpcNames.Add("Julia");
		mCharacterNpcNames.Add("Mania");
		mCharacterNpcNames.Add("Mary");
		mCharacterNpcNames.Add("Sally");
		mCharacterNpcNames.Add("Sandra");
		mCharacterNpcNames.Add("Sara");
		mCharacterNpcNames.Add("Sophie");
	}
	
	/// <summary>
	/// Returns the live list, so changes a caller makes affect every later reader.
	/// </summary>
	public List<string> CharacterNpcNames
	{
		get
		{
			return this.mCharacterNpcNames;
		}
	}
	
	private List<string> mCharacterNpcNames;
	
	#region//获取场景名称
	/// <summary>
	/// Maps eight scene ids to scene names. Loading, Award, RWPhoto, Invitation and Max get no
	/// entry, so indexing mSceneName with them throws KeyNotFoundException.
	/// </summary>
	private void InitSceneName()
	{
		mSceneName = new Dictionary<GameSceneId, string>();                    
		mSceneName.Add(GameSceneId.Dressup,                         "DressUp_Scene");           
		mSceneName.Add(GameSceneId.Race,                            "Race_Scene");              
		mSceneName.Add(GameSceneId.FeedIndoor,                      "Home_Scene");            
		mSceneName.Add(GameSceneId.FeedOutdoor,                     "Playtime_Scene");          
		mSceneName.Add(GameSceneId.Photo,                           "Photo_Scene");             
		mSceneName.Add(GameSceneId.Store,                           "Store_Scene");             
		mSceneName.Add(GameSceneId.Hospital,                        "Clinic_Scene");            
		mSceneName.Add(GameSceneId.Shower,                          "Spa_Scene");               
	}
	#endregion
	/// <summary>
	/// Public field filled by InitSceneName. It is null before Init, and callers can change it
	/// directly.
	/// </summary>
	public  Dictionary<GameSceneId, string> mSceneName;  
	#endregion
	#region//获取设备型号
	/// <summary>
	/// Maps every listed device generation to one of two family strings, grouping ten generations
	/// under the first and seventeen under the second.
	/// </summary>
	private void InitDeviceInfoData()
	{
		mTargetDeviceInfo = new Dictionary<iPhoneGeneration, string>();
		mTargetDeviceInfo.Add(iPhoneGeneration.iPad1Gen,       "iPad");
		mTargetDeviceInfo.Add(iPhoneGeneration.iPad2Gen,       "iPad");
		mTargetDeviceInfo.Add(iPhoneGeneration.iPad3Gen,       "iPad");
		mTargetDeviceInfo.Add(iPhoneGeneration.iPad4Gen,       "iPad");
		mTargetDeviceInfo.Add(iPhoneGeneration.iPadAir1,       "iPad");
		mTargetDeviceInfo.Add(iPhoneGeneration.iPadAir2,       "iPad");
		mTargetDeviceInfo.Add(iPhoneGeneration.iPadMini1Gen,   "iPad");
		mTargetDeviceInfo.Add(iPhoneGeneration.iPadMini2Gen,   "iPad");
		mTargetDeviceInfo.Add(iPhoneGeneration.iPadMini3Gen,   "iPad");
		mTargetDeviceInfo.Add(iPhoneGeneration.iPadUnknown,    "iPad");
		
		mTargetDeviceInfo.Add(iPhoneGeneration.iPhone,          "iPhone");
		mTargetDeviceInfo.Add(iPhoneGeneration.iPhone3G,        "iPhone");
		mTargetDeviceInfo.Add(iPhoneGeneration.iPhone3GS,       "iPhone");
		mTargetDeviceInfo.Add(iPhoneGeneration.iPhone4,         "iPhone");
		mTargetDeviceInfo.Add(iPhoneGeneration.iPhone4S,        "iPhone");
		mTargetDeviceInfo.Add(iPhoneGeneration.iPhone5,         "iPhone");
		mTargetDeviceInfo.Add(iPhoneGeneration.iPhone5C,        "iPhone");
		mTargetDeviceInfo.Add(iPhoneGeneration.iPhone5S,        "iPhone");
		mTargetDeviceInfo.Add(iPhoneGeneration.iPhone6,         "iPhone");
		mTargetDeviceInfo.Add(iPhoneGeneration.iPhone6Plus,     "iPhone");
		mTargetDeviceInfo.Add(iPhoneGeneration.iPhoneUnknown,   "iPhone");
		mTargetDeviceInfo.Add(iPhoneGeneration.iPodTouch1Gen,   "iPhone");
		mTargetDeviceInfo.Add(iPhoneGeneration.iPodTouch2Gen,   "iPhone");
		mTargetDeviceInfo.Add(iPhoneGeneration.iPodTouch3Gen,   "iPhone");
		mTargetDeviceInfo.Add(iPhoneGeneration.iPodTouch4Gen,   "iPhone");
		mTargetDeviceInfo.Add(iPhoneGeneration.iPodTouch5Gen,   "iPhone");
		mTargetDeviceInfo.Add(iPhoneGeneration.iPodTouchUnknown, "iPhone");
	}
	 
	/// <summary>
	/// Returns string.Empty for a generation without an entry, so callers can test the result with
	/// string.IsNullOrEmpty.
	/// </summary>
	public string GetDeviceInfo(iPhoneGeneration pDeviceGeneration)
	{
		if(this.mTargetDeviceInfo.ContainsKey(pDeviceGeneration))
		{
			return this.mTargetDeviceInfo[pDeviceGeneration];
		}
		return string.Empty;
	}
	#endregion
	#endregion
	
	#region//动画属性
	public float mInterstitialsFinishedTime;
	                                               
	#region//登陆完成之后的操作
	private void InitSceneAnimFlowInfos()
	{
		
	}
	#endregion
	#endregion
	
	#region//获取服装大纲资源路径
	/// <summary>
	/// Builds the nested map from main category to sub category to UI category name. It then
	/// derives the clean, colour and palette tables by reading names back out of that map, so those
	/// tables always hold the same strings as the map. Only the Dressup main category is filled.
	/// This must run before InitDressConfigurationInfos, which indexes the map.
	/// </summary>
	private void InitDressUICategoryInfos()
	{
		this.mDressCategoryStepInfos = 
			new Dictionary<GameDressMainCategory, Dictionary<GameDressSubCategory, string>>();
		
		Dictionary<GameDressSubCategory, string> tDressUpStepCategoryInfos = null;
		tDressUpStepCategoryInfos = new Dictionary<GameDressSubCategory, string>();
		tDressUpStepCategoryInfos.Add(GameDressSubCategory.Skin,         "skin");
		tDressUpStepCategoryInfos.Add(GameDressSubCategory.Dress,        "dress");
		tDressUpStepCategoryInfos.Add(GameDressSubCategory.Hair,         "hair");
		tDressUpStepCategoryInfos.Add(GameDressSubCategory.Tail,         "tail");
		tDressUpStepCategoryInfos.Add(GameDressSubCategory.Shoes,        "shoes");
		tDressUpStepCategoryInfos.Add(GameDressSubCategory.Wing,         "wing");
		tDressUpStepCategoryInfos.Add(GameDressSubCategory.Horn,         "horn");
		tDressUpStepCategoryInfos.Add(GameDressSubCategory.Accessories,  "accessories");
		tDressUpStepCategoryInfos.Add(GameDressSubCategory.Eyecolor,     "eyecolor");
		tDressUpStepCategoryInfos.Add(GameDressSubCategory.Eyelash,      "eyelash");
		tDressUpStepCategoryInfos.Add(GameDressSubCategory.Eyeshadow,    "eyeshadow");
		tDressUpStepCategoryInfos.Add(GameDressSubCategory.Tattoo,       "tattoo");
		this.mDressCategoryStepInfos.Add(GameDressMainCategory.Dressup, tDressUpStepCategoryInfos);
		
		// Order in which main categories are stepped through. It holds Dressup alone.
		this.mDressCategoryStepOrders = new GameDressMainCategory[]{
			GameDressMainCategory.Dressup,};
		
		// UI categories that may be cleared: accessories, dress, eyeshadow, shoes and tattoo. Each
		// entry indexes the map above, so removing one of those sub categories from the map makes
		// this code throw KeyNotFoundException.
		this.mDressAllowCleanUICategories = new HashSet<string>();
		this.mDressAllowCleanUICategories.Add(this.mDressCategoryStepInfos[GameDressMainCategory.Dressup][GameDressSubCategory.Accessories]);
		this.mDressAllowCleanUICategories.Add(this.mDressCategoryStepInfos[GameDressMainCategory.Dressup][GameDressSubCategory.Dress]);
		this.mDressAllowCleanUICategories.Add(this.mDressCategoryStepInfos[GameDressMainCategory.Dressup][GameDressSubCategory.Eyeshadow]);
		this.mDressAllowCleanUICategories.Add(this.mDressCategoryStepInfos[GameDressMainCategory.Dressup][GameDressSubCategory.Shoes]);
		this.mDressAllowCleanUICategories.Add(this.mDressCategoryStepInfos[GameDressMainCategory.Dressup][GameDressSubCategory.Tattoo]);
		
		// Six UI categories that support colour change. GetDressSupportChangeColor checks them
		// with a linear List.Contains.
		this.mDressSupportChangeColorCategories = new List<string>();
		this.mDressSupportChangeColorCategories.Add(this.mDressCategoryStepInfos[GameDressMainCategory.Dressup][GameDressSubCategory.Dress]);
		this.mDressSupportChangeColorCategories.Add(this.mDressCategoryStepInfos[GameDressMainCategory.Dressup][GameDressSubCategory.Hair]);
		this.mDressSupportChangeColorCategories.Add(this.mDressCategoryStepInfos[GameDressMainCategory.Dressup][GameDressSubCategory.Horn]);
		this.mDressSupportChangeColorCategories.Add(this.mDressCategoryStepInfos[GameDressMainCategory.Dressup][GameDressSubCategory.Shoes]);
		this.mDressSupportChangeColorCategories.Add(this.mDressCategoryStepInfos[GameDressMainCategory.Dressup][GameDressSubCategory.Tail]);
		this.mDressSupportChangeColorCategories.Add(this.mDressCategoryStepInfos[GameDressMainCategory.Dressup][GameDressSubCategory.Wing]);
		
		// Fallback palette path. The hair entry below points at the same path, so
		// GetDressColorSliderPalette yields this path for every name.
		this.mDressColorSliderDefaultPalette = "color/dressup_color_slider_default";
		this.mDressColorSliderPalettes = new Dictionary<string, string>();
		this.mDressColorSliderPalettes.Add(this.mDressCategoryStepInfos[GameDressMainCategory.Dressup][GameDressSubCategory.Hair], "color/dressup_color_slider_default");
	}
	
	/// <summary>
	/// Returns the live sub category map for a main category, or null when there is none. TopMenu,
	/// Loading and Max all give null.
	/// </summary>
	public Dictionary<GameDressSubCategory, string> DressUISubCategoryInfos(GameDressMainCategory pMainCategory)
	{
		if(false == this.mDressCategoryStepInfos.ContainsKey(pMainCategory))
		{
			return null;
		}
		
		return this.mDressCategoryStepInfos[pMainCategory];
	}
	
	public GameDressMainCategory[] DressCategoryStepOrders
	{
		get
		{
			return this.mDressCategoryStepOrders;
		}
	}
	
	/// <summary>
	/// Null or empty names return false before the set lookup. The lookup itself matches names
	/// exactly and is case-sensitive.
	/// </summary>
	public bool DressUICategoryAllowCleaned(string pUICategoryName)
	{
		if(true == string.IsNullOrEmpty(pUICategoryName))
		{
			return false;
		}
		
		return this.mDressAllowCleanUICategories.Contains(pUICategoryName);
	}
	
	public bool GetDressSupportChangeColor(string pUICategoryName)
	{
		if(true == string.IsNullOrEmpty(pUICategoryName))
		{
			return false;
		}
		
		return this.mDressSupportChangeColorCategories.Contains(pUICategoryName);
	}
	
	/// <summary>
	/// Null, empty or unlisted names fall back to the default palette, so the result is never null
	/// once Init has run.
	/// </summary>
	public string GetDressColorSliderPalette(string pUICategoryName)
	{
		if(true == string.IsNullOrEmpty(pUICategoryName))
		{
			return this.mDressColorSliderDefaultPalette;
		}
		
		if(false == this.mDressColorSliderPalettes.ContainsKey(pUICategoryName))
		{
			return this.mDressColorSliderDefaultPalette;
		}
		return this.mDressColorSliderPalettes[pUICategoryName];
	}
	
	/// <summary>
	/// Scans the main categories in dictionary enumeration order and returns the first name found
	/// for the sub category. With only Dressup filled, Hair yields hair, while Loading and Max
	/// yield string.Empty.
	/// </summary>
	public string GetCategoryName(GameDressSubCategory pSubCategory)
	{
		foreach(KeyValuePair<GameDressMainCategory, Dictionary<GameDressSubCategory, string>>  tKeyValPair in this.mDressCategoryStepInfos)
		{
			if(tKeyValPair.Value.ContainsKey(pSubCategory))
			{
				return tKeyValPair.Value[pSubCategory];
			}
		}
		return string.Empty;
	}
	
	/// <summary>
	/// The tables below are filled by InitDressUICategoryInfos and stay null before Init.
	/// </summary>
	private Dictionary<GameDressMainCategory, Dictionary<GameDressSubCategory, string>> mDressCategoryStepInfos;
	private GameDressMainCategory[] mDressCategoryStepOrders;
	private HashSet<string> mDressAllowCleanUICategories;
	private List<string> mDressSupportChangeColorCategories;
	private string mDressColorSliderDefaultPalette;
	private Dictionary<string, string> mDressColorSliderPalettes;
	#endregion
	
	#region//换装关键数据
	/// <summary>
	/// Registers the twelve dress UI categories with the shared TallenorDressAssetManager. It then
	/// passes thirteen model pack settings, the material and part sets, and the dress pose player.
	/// Eleven categories use TallenorUIDressStyleCategoryData with one resource category name, and
	/// skin uses TallenorUIDressSkinCategoryData with none. Each UI name is read from
	/// mDressCategoryStepInfos, so InitDressUICategoryInfos must run first.
	/// </summary>
	private void InitDressConfigurationInfos()
	{
		TallenorDressAssetManager tDressMgr = TallenorDressAssetManager.SharedManager;
		
		tDressMgr.AddUICategoryData(new TallenorUIDressStyleCategoryData(
			this.mDressCategoryStepInfos[GameDressMainCategory.Dressup][GameDressSubCategory.Accessories],
			new TallenorUIFrameSpriteButtonData("dressup_btn_kind_accessories", "dressup_btn_kind_accessories", "dressup_btn_kind_accessories_s"),
			new string[]{"accessories"}));
		//这样写模块个数刚好为前面资源CategoryNames的字符串个数，并正好和对应模型的frame顺序一致
		tDressMgr.AddUICategoryData(new TallenorUIDressStyleCategoryData(
			this.mDressCategoryStepInfos[GameDressMainCategory.Dressup][GameDressSubCategory.Dress],
			new TallenorUIFrameSpriteButtonData("dressup_btn_kind_dress", "dressup_btn_kind_dress", "dressup_btn_kind_dress_s"),
			new string[]{"dress"}));
		tDressMgr.AddUICategoryData(new TallenorUIDressStyleCategoryData(
			this.mDressCategoryStepInfos[GameDressMainCategory.Dressup][GameDressSubCategory.Eyecolor],
			new TallenorUIFrameSpriteButtonData("dressup_btn_kind_eyecolor", "dressup_btn_kind_eyecolor", "dressup_btn_kind_eyecolor_s"),
			new string[]{"eyecolor"}));
		tDressMgr.AddUICategoryData(new TallenorUIDressStyleCategoryData(
			this.mDressCategoryStepInfos[GameDressMainCategory.Dressup][GameDressSubCategory.Eyelash],
			new TallenorUIFrameSpriteButtonData("dressup_btn_kind_eyelash", "dressup_btn_kind_eyelash", "dressup_btn_kind_eyelash_s"),
			new string[]{"eyelash"}));
		tDressMgr.AddUICategoryData(new TallenorUIDressStyleCategoryData(
			this.mDressCategoryStepInfos[GameDressMainCategory.Dressup][GameDressSubCategory.Eyeshadow],
			new TallenorUIFrameSpriteButtonData("dressup_btn_kind_eyeshadow", "dressup_btn_kind_eyeshadow", "dressup_btn_kind_eyeshadow_s"),
			new string[]{"eyeshadow"}));
		tDressMgr.AddUICategoryData(new TallenorUIDressStyleCategoryData(
			this.mDressCategoryStepInfos[GameDressMainCategory.Dressup][GameDressSubCategory.Hair],
			new TallenorUIFrameSpriteButtonData("dressup_btn_kind_hair", "dressup_btn_kind_hair", "dressup_btn_kind_hair_s"),
			new string[]{"hair"}));
		tDressMgr.AddUICategoryData(new TallenorUIDressStyleCategoryData(
			this.mDressCategoryStepInfos[GameDressMainCategory.Dressup][GameDressSubCategory.Horn],
			new TallenorUIFrameSpriteButtonData("dressup_btn_kind_horn", "dressup_btn_kind_horn", "dressup_btn_kind_horn_s"),
			new string[]{"horn"}));
		tDressMgr.AddUICategoryData(new TallenorUIDressStyleCategoryData(
			this.mDressCategoryStepInfos[GameDressMainCategory.Dressup][GameDressSubCategory.Shoes],
			new TallenorUIFrameSpriteButtonData("dressup_btn_kind_shoes", "dressup_btn_kind_shoes", "dressup_btn_kind_shoes_s"),
			new string[]{"shoes"}));
		// Skin is registered through the skin category type, which takes no resource category
		// names.
		tDressMgr.AddUICategoryData(new TallenorUIDressSkinCategoryData(
			this.mDressCategoryStepInfos[GameDressMainCategory.Dressup][GameDressSubCategory.Skin],
			new TallenorUIFrameSpriteButtonData("dressup_btn_kind_skin", "dressup_btn_kind_skin", "dressup_btn_kind_skin_s")));
		tDressMgr.AddUICategoryData(new TallenorUIDressStyleCategoryData(
			this.mDressCategoryStepInfos[GameDressMainCategory.Dressup][GameDressSubCategory.Tail],
			new TallenorUIFrameSpriteButtonData("dressup_btn_kind_tail", "dressup_btn_kind_tail", "dressup_btn_kind_tail_s"),
			new string[]{"tail"}));
		tDressMgr.AddUICategoryData(new TallenorUIDressStyleCategoryData(
			this.mDressCategoryStepInfos[GameDressMainCategory.Dressup][GameDressSubCategory.Tattoo],
			new TallenorUIFrameSpriteButtonData("dressup_btn_kind_tattoo", "dressup_btn_kind_tattoo", "dressup_btn_kind_tattoo_s"),
			new string[]{"tattoo"}));
		tDressMgr.AddUICategoryData(new TallenorUIDressStyleCategoryData(
			this.mDressCategoryStepInfos[GameDressMainCategory.Dressup][GameDressSubCategory.Wing],
			new TallenorUIFrameSpriteButtonData("dressup_btn_kind_wing", "dressup_btn_kind_wing", "dressup_btn_kind_wing_s"),
			new string[]{"wing"}));
		
		//初始化模块配置============================
		Dictionary<string, TallenorDressModelPackConfigurationData> tConfigurationDatas = 
			new Dictionary<string, TallenorDressModelPackConfigurationData>();
		
		// Thirteen model pack ids. InitStoreProductInfos lists the same thirteen ids for the dress
		// purchases, so the two lists must be kept in step.
		tConfigurationDatas.Add("model_accessories_002", new TallenorDressModelPackConfigurationData(true, false));//true真自身不暂停   false自身不从池中检索资源
		tConfigurationDatas.Add("model_basic_002", new TallenorDressModelPackConfigurationData(true, false));
		tConfigurationDatas.Add("model_dress_002", new TallenorDressModelPackConfigurationData(true, false));
		tConfigurationDatas.Add("model_eyecolor_002", new TallenorDressModelPackConfigurationData(true, false));
		tConfigurationDatas.Add("model_eyeshadow_002", new TallenorDressModelPackConfigurationData(true, false));
		tConfigurationDatas.Add("model_eyelash_002", new TallenorDressModelPackConfigurationData(true, false));
		tConfigurationDatas.Add("model_hair_002", new TallenorDressModelPackConfigurationData(true, false));
		tConfigurationDatas.Add("model_horn_002", new TallenorDressModelPackConfigurationData(true, false));
		tConfigurationDatas.Add("model_shoes_002", new TallenorDressModelPackConfigurationData(true, false));
		tConfigurationDatas.Add("model_skin_002", new TallenorDressModelPackConfigurationData(true, false));                 
		tConfigurationDatas.Add("model_tail_002", new TallenorDressModelPackConfigurationData(true, false));
		tConfigurationDatas.Add("model_tattoo_002", new TallenorDressModelPackConfigurationData(true, false));
		tConfigurationDatas.Add("model_wing_002", new TallenorDressModelPackConfigurationData(true, false));
		
		// Hands the whole configuration table to the manager in one call, after all entries have
		// been added.
		tDressMgr.InitConfigurationDatas(tConfigurationDatas);
		
		// Six resource categories, all passed with false, go to
		// InitLightEffectCategoryConfigurationDatas together with the three part names below.
		Dictionary<string, bool> tNeedChangeMaterialCategories = new Dictionary<string, bool>();
		tNeedChangeMaterialCategories.Add("hair", false);
		tNeedChangeMaterialCategories.Add("tail", false);
		tNeedChangeMaterialCategories.Add("horn", false);
		tNeedChangeMaterialCategories.Add("wing", false);
		tNeedChangeMaterialCategories.Add("dress", false);
		tNeedChangeMaterialCategories.Add("shoes", false);
		HashSet<string> tNeedChangeMaterialCategoryPartCountSet = new HashSet<string>();
		tNeedChangeMaterialCategoryPartCountSet.Add("tops");
		tNeedChangeMaterialCategoryPartCountSet.Add("pants");
		tNeedChangeMaterialCategoryPartCountSet.Add("skirt");
		tDressMgr.InitLightEffectCategoryConfigurationDatas(
			tNeedChangeMaterialCategories, tNeedChangeMaterialCategoryPartCountSet);
		
		// Reuses the dress pose player built in InitMainCharacterInfos. It would be null if that
		// step had not run.
		tDressMgr.InitRoleAnimationConfigurationDatas(
			this.mCharacterDressPoseAnimPlayerData);
	}
	#endregion
	
	#region//喂食关键数据
	/// <summary>
	/// Builds every feed table: button data for all twenty GameFeedCategory members, the indoor and
	/// outdoor category lists, prefab names, strength and mood gains, gift sprites, the food list
	/// and default counts. The two remaining-count maps are created empty and filled later by
	/// LoadFeedCategoryRecord.
	/// </summary>
	private void InitFeedCategoryDatas()
	{
		#region //初始化贴图等信息
		this.mFeedCategoryDatas = 
			new Dictionary<GameFeedCategory, GameFeedDragFrameButtonData>();
		
		// tCategoryButtonData is reassigned for each entry, and each entry is keyed by its own
		// Category, so the key always matches the data.
		GameFeedDragFrameButtonData tCategoryButtonData = null;
		tCategoryButtonData = new GameFeedDragFrameButtonData(
			"balloon", GameFeedCategory.Balloon, FeedCountStyleType.HasHideCount, true,
			new GameFeedDragFrameButtonStyleData("feed_kind_balloon"));
		this.mFeedCategoryDatas.Add(
			tCategoryButtonData.Category, tCategoryButtonData);
		
		tCategoryButtonData = new GameFeedDragFrameButtonData(
			"nozzle", GameFeedCategory.Nozzle, FeedCountStyleType.NoCountLimit, false,
			new GameFeedDragFrameButtonStyleData("feed_kind_nozzle"));
		this.mFeedCategoryDatas.Add(
			tCategoryButtonData.Category, tCategoryButtonData);
		
		tCategoryButtonData = new GameFeedDragFrameButtonData(
			"carrot", GameFeedCategory.Carrot, FeedCountStyleType.HasShowCount, true,
			new GameFeedDragFrameButtonStyleData("feed_kind_carrot"));
		this.mFeedCategoryDatas.Add(
			tCategoryButtonData.Category, tCategoryButtonData);
		
		tCategoryButtonData = new GameFeedDragFrameButtonData(
			"grape", GameFeedCategory.Grape, FeedCountStyleType.HasShowCount, true,
			new GameFeedDragFrameButtonStyleData("feed_kind_grape"));
		this.mFeedCategoryDatas.Add(
			tCategoryButtonData.Category, tCategoryButtonData);
		
		tCategoryButtonData = new GameFeedDragFrameButtonData(
			"grass", GameFeedCategory.Grass, FeedCountStyleType.HasShowCount, true,
			new GameFeedDragFrameButtonStyleData("feed_kind_grass"));
		this.mFeedCategoryDatas.Add(
			tCategoryButtonData.Category, tCategoryButtonData);
		
		tCategoryButtonData = new GameFeedDragFrameButtonData(
			"icecream", GameFeedCategory.Icecream, FeedCountStyleType.HasShowCount, true,
			new GameFeedDragFrameButtonStyleData("feed_kind_icecream"));
		this.mFeedCategoryDatas.Add(
			tCategoryButtonData.Category, tCategoryButtonData);
		
		tCategoryButtonData = new GameFeedDragFrameButtonData(
			"kiss", GameFeedCategory.Kiss, FeedCountStyleType.NoCountLimit, false,
			new GameFeedDragFrameButtonStyleData("feed_kind_kiss"));
		this.mFeedCategoryDatas.Add(
			tCategoryButtonData.Category, tCategoryButtonData);
		
		// The button named love is stored under GameFeedCategory.Heart.
		tCategoryButtonData = new GameFeedDragFrameButtonData(
			"love", GameFeedCategory.Heart, FeedCountStyleType.NoCountLimit, false,
			new GameFeedDragFrameButtonStyleData("feed_kind_love"));
		this.mFeedCategoryDatas.Add(
			tCategoryButtonData.Category, tCategoryButtonData);
		
		tCategoryButtonData = new GameFeedDragFrameButtonData(
			"sleep", GameFeedCategory.Sleep, FeedCountStyleType.NoCountLimit, false,
			new GameFeedDragFrameButtonStyleData("feed_kind_sleep"));
		this.mFeedCategoryDatas.Add(
			tCategoryButtonData.Category, tCategoryButtonData);
		
		tCategoryButtonData = new GameFeedDragFrameButtonData(
			"water", GameFeedCategory.Water, FeedCountStyleType.HasShowCount, true,
			new GameFeedDragFrameButtonStyleData("feed_kind_water"));
		this.mFeedCategoryDatas.Add(
			tCategoryButtonData.Category, tCategoryButtonData);
		
		tCategoryButtonData = new GameFeedDragFrameButtonData(
			"whistle", GameFeedCategory.Whistle, FeedCountStyleType.HasHideCount, true,
			new GameFeedDragFrameButtonStyleData("feed_kind_whistle"));
		this.mFeedCategoryDatas.Add(
			tCategoryButtonData.Category, tCategoryButtonData);
		
		tCategoryButtonData = new GameFeedDragFrameButtonData(
			"gift", GameFeedCategory.Gift, FeedCountStyleType.HasShowCount, true,
			new GameFeedDragFrameButtonStyleData("feed_kind_gift"));
		this.mFeedCategoryDatas.Add(
			tCategoryButtonData.Category, tCategoryButtonData);
		
		tCategoryButtonData = new GameFeedDragFrameButtonData(
			"lemon", GameFeedCategory.Lemon, FeedCountStyleType.HasShowCount, true,
			new GameFeedDragFrameButtonStyleData("feed_kind_lemon"));
		this.mFeedCategoryDatas.Add(
			tCategoryButtonData.Category, tCategoryButtonData);
		
		tCategoryButtonData = new GameFeedDragFrameButtonData(
			"lolly", GameFeedCategory.Lolly, FeedCountStyleType.HasShowCount, true,
			new GameFeedDragFrameButtonStyleData("feed_kind_lolly"));
		this.mFeedCategoryDatas.Add(
			tCategoryButtonData.Category, tCategoryButtonData);
		
		tCategoryButtonData = new GameFeedDragFrameButtonData(
			"toyball", GameFeedCategory.Toyball, FeedCountStyleType.HasHideCount, true,
			new GameFeedDragFrameButtonStyleData("feed_kind_toyball"));
		this.mFeedCategoryDatas.Add(
			tCategoryButtonData.Category, tCategoryButtonData);
		
		tCategoryButtonData = new GameFeedDragFrameButtonData(
			"stroke", GameFeedCategory.Stroke, FeedCountStyleType.NoCountLimit, false,
			new GameFeedDragFrameButtonStyleData("feed_kind_stroke"));
		this.mFeedCategoryDatas.Add(
			tCategoryButtonData.Category, tCategoryButtonData);
		
		tCategoryButtonData = new GameFeedDragFrameButtonData(
			"radio", GameFeedCategory.Radio, FeedCountStyleType.NoCountLimit, false,
			new GameFeedDragFrameButtonStyleData("feed_kind_radio"));
		this.mFeedCategoryDatas.Add(
			tCategoryButtonData.Category, tCategoryButtonData);
		
		#region//游玩
		// The three WantTo entries have button data but no prefab, gain or default count.
		tCategoryButtonData = new GameFeedDragFrameButtonData(
			"wanttorace", GameFeedCategory.WantToRace, FeedCountStyleType.NoCountLimit, false,
			new GameFeedDragFrameButtonStyleData("feed_kind_wanttorace"));
		this.mFeedCategoryDatas.Add(
			tCategoryButtonData.Category, tCategoryButtonData);
		#endregion
		tCategoryButtonData = new GameFeedDragFrameButtonData(
			"wanttohospital", GameFeedCategory.WantToHospital, FeedCountStyleType.NoCountLimit, false,
			new GameFeedDragFrameButtonStyleData("feed_kind_wanttohospital"));
		this.mFeedCategoryDatas.Add(
			tCategoryButtonData.Category, tCategoryButtonData);
		tCategoryButtonData = new GameFeedDragFrameButtonData(
			"wanttoshower", GameFeedCategory.WantToShower, FeedCountStyleType.NoCountLimit, false,
			new GameFeedDragFrameButtonStyleData("feed_kind_wanttoshower"));
		this.mFeedCategoryDatas.Add(
			tCategoryButtonData.Category, tCategoryButtonData);
			
		#endregion
		// The indoor and outdoor lists decide which count map a category uses. Indoor counts are
		// saved to PlayerPrefs, while outdoor counts stay in memory. Gift is in neither list, but
		// the count methods handle it as indoor.
		this.mMainCategoryInfos = 
			new Dictionary<GameFeedMainCategory, List<GameFeedCategory>>();
		List<GameFeedCategory> tSubCategorys = null;
		tSubCategorys = new List<GameFeedCategory>();
		tSubCategorys.Add(GameFeedCategory.Grass);
		tSubCategorys.Add(GameFeedCategory.Water);
		tSubCategorys.Add(GameFeedCategory.Carrot);
		tSubCategorys.Add(GameFeedCategory.Grape);
		tSubCategorys.Add(GameFeedCategory.Lemon);                
		tSubCategorys.Add(GameFeedCategory.Icecream);
		tSubCategorys.Add(GameFeedCategory.Lolly);
		this.mMainCategoryInfos.Add(GameFeedMainCategory.Indoor, tSubCategorys);
		
		tSubCategorys = new List<GameFeedCategory>();
		tSubCategorys.Add(GameFeedCategory.Kiss);
		tSubCategorys.Add(GameFeedCategory.Heart);
		tSubCategorys.Add(GameFeedCategory.Whistle);
		tSubCategorys.Add(GameFeedCategory.Balloon);
		tSubCategorys.Add(GameFeedCategory.Nozzle);
		tSubCategorys.Add(GameFeedCategory.Toyball);	
		tSubCategorys.Add(GameFeedCategory.Radio);	
		this.mMainCategoryInfos.Add(GameFeedMainCategory.Outdoor, tSubCategorys);
		
		// Prefab names for fifteen categories. Sleep, Whistle and the three WantTo categories have
		// none, so GetInteractionPrefabName returns string.Empty for them.
		this.mInteractionPrefabName = new Dictionary<GameFeedCategory, string>();
		this.mInteractionPrefabName.Add(GameFeedCategory.Carrot, "home_carrot");
		this.mInteractionPrefabName.Add(GameFeedCategory.Grape, "home_grape");
		this.mInteractionPrefabName.Add(GameFeedCategory.Grass, "home_hay");
		this.mInteractionPrefabName.Add(GameFeedCategory.Icecream, "home_icecream");
		this.mInteractionPrefabName.Add(GameFeedCategory.Kiss, "home_kiss");
		this.mInteractionPrefabName.Add(GameFeedCategory.Heart, "home_heart");                
		this.mInteractionPrefabName.Add(GameFeedCategory.Water, "home_bucket");                
		this.mInteractionPrefabName.Add(GameFeedCategory.Balloon, "home_balloon");         
		this.mInteractionPrefabName.Add(GameFeedCategory.Nozzle, "home_nozzle"); 
		this.mInteractionPrefabName.Add(GameFeedCategory.Gift, "home_gift"); 
		this.mInteractionPrefabName.Add(GameFeedCategory.Lemon, "home_lemon"); 
		this.mInteractionPrefabName.Add(GameFeedCategory.Lolly, "home_lolly"); 
		this.mInteractionPrefabName.Add(GameFeedCategory.Toyball, "home_toyball"); 
		this.mInteractionPrefabName.Add(GameFeedCategory.Stroke, "home_stroke"); 
		this.mInteractionPrefabName.Add(GameFeedCategory.Radio,"home_radio");
		
		// Gains per category: the second argument is strength and the third is mood. Foods and
		// Sleep add only strength, and play items add only mood. Gift and the WantTo categories
		// have no entry and read as null.
		this.mInteractionAddStrengthDatas = new Dictionary<GameFeedCategory, GameInteractionAddStrengthData>();
		
		GameInteractionAddStrengthData tObj = null;
		tObj = new GameInteractionAddStrengthData(GameFeedCategory.Sleep, 10, 0);
		this.mInteractionAddStrengthDatas.Add(tObj.category, tObj);
		tObj = new GameInteractionAddStrengthData(GameFeedCategory.Grass, 12, 0);
		this.mInteractionAddStrengthDatas.Add(tObj.category, tObj);
		tObj = new GameInteractionAddStrengthData(GameFeedCategory.Water, 8, 0);
		this.mInteractionAddStrengthDatas.Add(tObj.category, tObj);
		tObj = new GameInteractionAddStrengthData(GameFeedCategory.Carrot, 18, 0);
		this.mInteractionAddStrengthDatas.Add(tObj.category, tObj);
		tObj = new GameInteractionAddStrengthData(GameFeedCategory.Icecream, 18, 0);
		this.mInteractionAddStrengthDatas.Add(tObj.category, tObj);
		tObj = new GameInteractionAddStrengthData(GameFeedCategory.Grape, 18, 0);
		this.mInteractionAddStrengthDatas.Add(tObj.category, tObj);
		tObj = new GameInteractionAddStrengthData(GameFeedCategory.Lemon, 26, 0);
		this.mInteractionAddStrengthDatas.Add(tObj.category, tObj);
		tObj = new GameInteractionAddStrengthData(GameFeedCategory.Lolly, 18, 0);
		this.mInteractionAddStrengthDatas.Add(tObj.category, tObj);
		tObj = new GameInteractionAddStrengthData(GameFeedCategory.Heart, 0, 10);
		this.mInteractionAddStrengthDatas.Add(tObj.category, tObj);
		tObj = new GameInteractionAddStrengthData(GameFeedCategory.Kiss, 0, 10);
		this.mInteractionAddStrengthDatas.Add(tObj.category, tObj);
		tObj = new GameInteractionAddStrengthData(GameFeedCategory.Balloon, 0, 15);
		this.mInteractionAddStrengthDatas.Add(tObj.category, tObj);
		tObj = new GameInteractionAddStrengthData(GameFeedCategory.Nozzle, 0, 15);
		this.mInteractionAddStrengthDatas.Add(tObj.category, tObj);
		tObj = new GameInteractionAddStrengthData(GameFeedCategory.Toyball, 0, 20);
		this.mInteractionAddStrengthDatas.Add(tObj.category, tObj);
		tObj = new GameInteractionAddStrengthData(GameFeedCategory.Stroke, 0, 15);
		this.mInteractionAddStrengthDatas.Add(tObj.category, tObj);
		tObj = new GameInteractionAddStrengthData(GameFeedCategory.Whistle, 0, 15);
		this.mInteractionAddStrengthDatas.Add(tObj.category, tObj);
		tObj = new GameInteractionAddStrengthData(GameFeedCategory.Radio, 0, 15);
		this.mInteractionAddStrengthDatas.Add(tObj.category, tObj);
		
		// Gift sprite names for nine categories. Any other category gets string.Empty from
		// GetCategoryGiftSpriteName.
		this.mCategoryGiftSpriteNames = 
			new Dictionary<GameFeedCategory, string>();
		this.mCategoryGiftSpriteNames.Add(GameFeedCategory.Carrot, "feed_gift_carrot");
		this.mCategoryGiftSpriteNames.Add(GameFeedCategory.Grape, "feed_gift_grape");
		this.mCategoryGiftSpriteNames.Add(GameFeedCategory.Grass, "feed_gift_grass");
		this.mCategoryGiftSpriteNames.Add(GameFeedCategory.Icecream, "feed_gift_icecream");
		this.mCategoryGiftSpriteNames.Add(GameFeedCategory.Water, "feed_gift_water");
		this.mCategoryGiftSpriteNames.Add(GameFeedCategory.Nozzle, "feed_gift_nozzle");
		this.mCategoryGiftSpriteNames.Add(GameFeedCategory.Lemon, "feed_gift_lemon");
		this.mCategoryGiftSpriteNames.Add(GameFeedCategory.Lolly, "feed_gift_lolly");
		this.mCategoryGiftSpriteNames.Add(GameFeedCategory.Gift, "feed_gift_gift");
		
		// Seven food categories, the same set as the indoor list in a different order.
		// RandomFoodCategory draws from this list, and the release-all methods loop over it.
		this.mFoodCategorys = new List<GameFeedCategory>();
		this.mFoodCategorys.Add(GameFeedCategory.Carrot);
		this.mFoodCategorys.Add(GameFeedCategory.Grape);
		this.mFoodCategorys.Add(GameFeedCategory.Grass);
		this.mFoodCategorys.Add(GameFeedCategory.Icecream);
		this.mFoodCategorys.Add(GameFeedCategory.Water);
		this.mFoodCategorys.Add(GameFeedCategory.Lemon);
		this.mFoodCategorys.Add(GameFeedCategory.Lolly);
		
		// Starting counts used when nothing is saved. int.MaxValue marks a category as unlimited,
		// so Grass, Water, Kiss, Heart, Nozzle and Stroke start unlimited. Categories missing
		// here, such as Radio or Sleep, default to 0 through CategoryDefaultCount.
		this.mCategoryDefaultCounts = new Dictionary<GameFeedCategory, int>();
		this.mCategoryDefaultCounts.Add(GameFeedCategory.Carrot, 1);
		this.mCategoryDefaultCounts.Add(GameFeedCategory.Grape, 0);
		this.mCategoryDefaultCounts.Add(GameFeedCategory.Grass, int.MaxValue);
		this.mCategoryDefaultCounts.Add(GameFeedCategory.Icecream, 0);
		this.mCategoryDefaultCounts.Add(GameFeedCategory.Water, int.MaxValue);
		this.mCategoryDefaultCounts.Add(GameFeedCategory.Gift, 1);
		this.mCategoryDefaultCounts.Add(GameFeedCategory.Lemon, 1);
		this.mCategoryDefaultCounts.Add(GameFeedCategory.Lolly, 0);
		this.mCategoryDefaultCounts.Add(GameFeedCategory.Kiss, int.MaxValue);
		this.mCategoryDefaultCounts.Add(GameFeedCategory.Heart, int.MaxValue);
		this.mCategoryDefaultCounts.Add(GameFeedCategory.Balloon, 0);
		this.mCategoryDefaultCounts.Add(GameFeedCategory.Toyball, 0);
		this.mCategoryDefaultCounts.Add(GameFeedCategory.Nozzle, int.MaxValue);
		this.mCategoryDefaultCounts.Add(GameFeedCategory.Whistle, 0);
		this.mCategoryDefaultCounts.Add(GameFeedCategory.Stroke, int.MaxValue);
		
		// Empty until LoadFeedCategoryRecord runs, so FeedRemainingCount answers 0 for every
		// category before LoadRecord.
		this.mCategoryIndoorRemainingCounts = new Dictionary<GameFeedCategory, int>();
		this.mCategoryOutdoorRemainingCounts = new Dictionary<GameFeedCategory, int>();
	}
	
	/// <summary>
	/// Returns the live list for the main category, or null if that main category has no list.
	/// </summary>
	public List<GameFeedCategory> FeedStepOrderCategorys(GameFeedMainCategory pFeedStepOrder)
	{
		if(false == this.mMainCategoryInfos.ContainsKey(pFeedStepOrder))
		{
			return null;
		}
		return this.mMainCategoryInfos[pFeedStepOrder];
	}
	
	/// <summary>
	/// Returns the button data for a category, or null when it is missing. After Init every
	/// category has an entry.
	/// </summary>
	public GameFeedDragFrameButtonData FeedUICategoryData(
		GameFeedCategory pCategory)
	{
		if(false == this.mFeedCategoryDatas.ContainsKey(pCategory))
		{
			return null;
		}
		
		return this.mFeedCategoryDatas[pCategory];
	}
	
	public string GetInteractionPrefabName(
		GameFeedCategory pCategory)
	{
		if(false == this.mInteractionPrefabName.ContainsKey(pCategory))
		{
			return string.Empty;
		}
		
		return this.mInteractionPrefabName[pCategory];
	}
	
	/// <summary>
	/// Returns the shared gain object or null. Callers reading category, addStrength or addMood
	/// must check for null first, for example with Gift.
	/// </summary>
	public GameInteractionAddStrengthData GetInteractionAddStrengthData(
		GameFeedCategory pCategory)
	{
		if(false == this.mInteractionAddStrengthDatas.ContainsKey(pCategory))
		{
			return null;
		}
		
		return this.mInteractionAddStrengthDatas[pCategory];
	}
	
	public string GetCategoryGiftSpriteName(
		GameFeedCategory pCategory)
	{
		if(false == this.mCategoryGiftSpriteNames.ContainsKey(pCategory))
		{
			return string.Empty;
		}
		return this.mCategoryGiftSpriteNames[pCategory];
	}
	
	/// <summary>
	/// Linear search over seven entries. Gift does not count as food.
	/// </summary>
	public bool CategoryIsFood(GameFeedCategory pCategory)
	{
		return this.mFoodCategorys.Contains(pCategory);
	}
	
	/// <summary>
	/// Random.Range with int arguments excludes the upper bound, so with seven foods the index runs
	/// from 0 to 6 and each food is equally likely.
	/// </summary>
	public GameFeedCategory RandomFoodCategory
	{
		get
		{
			int tFoodIndex = UnityEngine.Random.Range(0, this.mFoodCategorys.Count);
			return this.mFoodCategorys[tFoodIndex];
		}
	}
	
	/// <summary>
	/// Fills the remaining-count maps. Gift and the indoor categories come from PlayerPrefs through
	/// LoadCategoryCount. Outdoor categories come from their defaults and are never read from
	/// storage. Outdoor counts become int.MaxValue when FeedOutdoor is unlocked, so
	/// LoadSceneLimitation must run first. The maps are filled with Add, so a second call without
	/// rebuilding them throws ArgumentException.
	/// </summary>
	private void LoadFeedCategoryRecord()
	{
		// Gift is loaded first and on its own because it sits in neither category list.
		int tCategoryCount = this.LoadCategoryCount(GameFeedCategory.Gift);
		
		this.mCategoryIndoorRemainingCounts.Add(GameFeedCategory.Gift, tCategoryCount);
		
		List<GameFeedCategory> tCategorys = null;
		tCategorys = this.FeedStepOrderCategorys(GameFeedMainCategory.Indoor);
		foreach(GameFeedCategory tCategory in tCategorys)
		{
			tCategoryCount = this.LoadCategoryCount(tCategory);
			this.mCategoryIndoorRemainingCounts.Add(tCategory, tCategoryCount);
		}
		
		tCategorys = this.FeedStepOrderCategorys(GameFeedMainCategory.Outdoor);
		foreach(GameFeedCategory tCategory in tCategorys)
		{
			// Radio has no default count, so it starts at 0 here, while Kiss starts at
			// int.MaxValue.
			int tOutdoorCategoryCount = this.CategoryDefaultCount(tCategory);
			// The unlock check is repeated for each category. An unlocked FeedOutdoor makes all
			// seven outdoor counts unlimited.
			if(true == this.IsSceneReleasedAllowEnter(GameSceneId.FeedOutdoor))
			{
				tOutdoorCategoryCount = int.MaxValue;
			}
			this.mCategoryOutdoorRemainingCounts.Add(tCategory, tOutdoorCategoryCount);
		}
	}
	
	/// <summary>
	/// Reads a saved count, returning the default count when no key is saved. A saved value counts
	/// only when its check value matches the hash of EncryptionPrefix plus the value as text.
	/// Otherwise 0 is returned rather than the default, so a Grass count that fails its check
	/// becomes 0 even though Grass defaults to unlimited.
	/// </summary>
	private int LoadCategoryCount(GameFeedCategory pCategory)
	{
		// The storage key is the hash code of the category name written out as text, for example
		// the hash of Carrot rendered as digits.
		string tCountKey = pCategory.ToString().GetHashCode().ToString();
		if(false == PlayerPrefs.HasKey(tCountKey))
		{
			return this.CategoryDefaultCount(pCategory);
		}
		
		int tLoadedCount = PlayerPrefs.GetInt(tCountKey);
		// Check-value key: the hash of the category name followed by VerificationSuffix.
		string tVerificationKey = (pCategory.ToString() + this.VerificationSuffix).GetHashCode().ToString();
		
		// The check value is recomputed from the loaded number and must equal the int that
		// SaveCategoryCount saved beside it.
		int tValidationValue = (this.EncryptionPrefix + tLoadedCount.ToString()).GetHashCode();
		if(tValidationValue == PlayerPrefs.GetInt(tVerificationKey))
		{
			return tLoadedCount;
		}
		
		return 0;
	}
	
	/// <summary>
	/// Stores a count in the indoor map, and in PlayerPrefs together with its check value. The
	/// writes use PlayerPrefs.SetInt, so they reach disk when SaveRecord calls PlayerPrefs.Save or
	/// when Unity writes preferences on quit.
	/// </summary>
	private void SaveCategoryCount(GameFeedCategory pCategory, int pCount)
	{
		// Mathf.Clamp on ints with int.MaxValue as the top only lifts negatives: -2 becomes 0, and
		// 5 stays 5.
		pCount = Mathf.Clamp(pCount, 0, int.MaxValue);
		if(true == this.mCategoryIndoorRemainingCounts.ContainsKey(pCategory))
		{
			this.mCategoryIndoorRemainingCounts[pCategory] = pCount;
		}
		else
		{
			this.mCategoryIndoorRemainingCounts.Add(pCategory, pCount);
		}
		
		// The saved number is whatever FeedRemainingCount reports. For Gift and the indoor
		// categories, that is the count just stored in the map.
		int tRealRemainsCount = this.FeedRemainingCount(pCategory);
		
		// Same key and check-value scheme that LoadCategoryCount reads back.
		string tCountKey = pCategory.ToString().GetHashCode().ToString();
		PlayerPrefs.SetInt(tCountKey, tRealRemainsCount);
		
		string tVerificationKey = (pCategory.ToString() + this.VerificationSuffix).GetHashCode().ToString();
		int tValidationValue = (this.EncryptionPrefix + tRealRemainsCount.ToString()).GetHashCode();
		PlayerPrefs.SetInt(tVerificationKey, tValidationValue);
	}
	
	/// <summary>
	/// Default count for a category, or 0 when it has none.
	/// </summary>
	private int CategoryDefaultCount(GameFeedCategory pCategory)
	{
		if(false == this.mCategoryDefaultCounts.ContainsKey(pCategory))
		{
			return 0;
		}
		return this.mCategoryDefaultCounts[pCategory];
	}
	
	/// <summary>
	/// Gift and indoor categories read the indoor map, and outdoor categories read the outdoor map.
	/// Any other category, or a missing key, reads 0, so Sleep and the WantTo categories always
	/// report 0.
	/// </summary>
	public int FeedRemainingCount(GameFeedCategory pCategory)
	{
		// Indexing the main category map requires Init to have run; both lists exist afterwards.
		if((pCategory == GameFeedCategory.Gift) || (true == this.mMainCategoryInfos[GameFeedMainCategory.Indoor].Contains(pCategory)))
		{
			if(true == this.mCategoryIndoorRemainingCounts.ContainsKey(pCategory))
			{
				return this.mCategoryIndoorRemainingCounts[pCategory];
			}
		}
		else if(true == this.mMainCategoryInfos[GameFeedMainCategory.Outdoor].Contains(pCategory))
		{
			if(true == this.mCategoryOutdoorRemainingCounts.ContainsKey(pCategory))
			{
				return this.mCategoryOutdoorRemainingCounts[pCategory];
			}
		}
		
		return 0;
	}
	
	/// <summary>
	/// Adds to a count. Gift and indoor categories are skipped when unlimited, and otherwise added
	/// to and saved, with negatives clamped: Carrot at 1 plus 2 saves 3, and 1 plus -5 saves 0.
	/// Outdoor categories are skipped once FeedOutdoor is unlocked, and otherwise change in memory
	/// only, without clamping or saving. Other categories are ignored.
	/// </summary>
	public void AddFeedRemainingCount(GameFeedCategory pCategory, int pCount)
	{
		if((pCategory == GameFeedCategory.Gift) || (true == this.mMainCategoryInfos[GameFeedMainCategory.Indoor].Contains(pCategory)))
		{
			if(true == this.FeedCountLimitationIsReleased(pCategory))
			{
				return;
			}
			
			// Read through FeedRemainingCount, so a category without an entry starts from 0.
			int tPrevCount = this.FeedRemainingCount(pCategory);
			tPrevCount += pCount;
			
			this.SaveCategoryCount(pCategory, tPrevCount);
		}
		else if(true == this.mMainCategoryInfos[GameFeedMainCategory.Outdoor].Contains(pCategory))
		{
			// Once FeedOutdoor is unlocked, outdoor counts already sit at int.MaxValue, so adding
			// is skipped.
			if(true == this.IsSceneReleasedAllowEnter(GameSceneId.FeedOutdoor))
			{
				return;
			}
			// All seven outdoor categories have a key after LoadFeedCategoryRecord, so this
			// indexer finds one once LoadRecord has run.
			this.mCategoryOutdoorRemainingCounts[pCategory] += pCount;
		}
	}
	
	/// <summary>
	/// A count equal to int.MaxValue is the unlimited marker; a 0 from a missing entry is not.
	/// </summary>
	public bool FeedCountLimitationIsReleased(GameFeedCategory pCategory)
	{
		int tCount = this.FeedRemainingCount(pCategory);
		return tCount == int.MaxValue;
	}
	
	/// <summary>
	/// Unlimited categories return true before the count test. Other categories need a count above
	/// 0.
	/// </summary>
	public bool FeedHasRemainingCount(GameFeedCategory pCategory)
	{
		if(true == this.FeedCountLimitationIsReleased(pCategory))
		{
			return true;
		}
		
		int tCount = this.FeedRemainingCount(pCategory);
		return tCount > 0;
	}
	
	/// <summary>
	/// Does nothing when the count is already int.MaxValue. Otherwise it saves int.MaxValue through
	/// SaveCategoryCount, which stores it with its check value.
	/// </summary>
	public void FeedReleaseRemainingCountLimitation(GameFeedCategory pCategory)
	{
		if(true == this.FeedCountLimitationIsReleased(pCategory))
		{
			return;
		}
		
		this.SaveCategoryCount(pCategory, int.MaxValue);
	}
	
	/// <summary>
	/// Lifts the limit for the seven food categories only; Gift keeps its count.
	/// </summary>
	public void FeedReleaseAllRemainingCountsLimitation()
	{
		foreach(GameFeedCategory tCategory in this.mFoodCategorys)
		{
			this.FeedReleaseRemainingCountLimitation(tCategory);
		}
	}
	
	/// <summary>
	/// True only when all seven food counts are int.MaxValue. With fresh defaults, Grass and Water
	/// pass but Carrot, at 1, does not.
	/// </summary>
	public bool FeedAllCountsLimitationIsReleased()
	{
		foreach(GameFeedCategory tCategory in this.mFoodCategorys)
		{
			if(false == this.FeedCountLimitationIsReleased(tCategory))
			{
				return false;
			}
		}
		return true;
	}
	
	/// <summary>
	/// Goes through the indoor branch of AddFeedRemainingCount, so gift counts are saved and
	/// clamped at 0.
	/// </summary>
	public void AddFeedGiftCount(int pCount)
	{
		this.AddFeedRemainingCount(GameFeedCategory.Gift, pCount);
	}
	
	private Dictionary<GameFeedCategory, GameFeedDragFrameButtonData> mFeedCategoryDatas;
	private Dictionary<GameFeedCategory, string> mInteractionPrefabName;
	private Dictionary<GameFeedCategory, GameInteractionAddStrengthData> mInteractionAddStrengthDatas;
	private Dictionary<GameFeedMainCategory, List<GameFeedCategory>> mMainCategoryInfos;
	private Dictionary<GameFeedCategory, string> mCategoryGiftSpriteNames;
	private List<GameFeedCategory> mFoodCategorys;
	private Dictionary<GameFeedCategory, int> mCategoryDefaultCounts;
	/// <summary>
	/// The indoor map also holds Gift, and only this map is written to PlayerPrefs.
	/// </summary>
	private Dictionary<GameFeedCategory, int> mCategoryIndoorRemainingCounts;
	/// <summary>
	/// The outdoor map lives in memory only and is rebuilt from defaults on each load.
	/// </summary>
	private Dictionary<GameFeedCategory, int> mCategoryOutdoorRemainingCounts;
	#endregion
	#region//飞行，医院，赛车动画播放模块
	/// <summary>
	/// Builds two tables for the race, fly, hospital and shower scenes: one clip per animation
	/// type, and clip lists for a few types. The optional second string is a sound name. Types with
	/// no entry, such as Common_Walk or Race_Idle, return null from both getters.
	/// </summary>
	private void InitFlyRaceHospitalSceneAnimData()
	{
		// Both tables are replaced on every call.
		mGameSceneAnimDatas = new Dictionary<GameCharacterAnimType, GameSceneSimpleAnimData>();
		mGameScenePlayerAnimDatas = new Dictionary<GameCharacterAnimType, List<GameSceneSimpleAnimData>>();
		
		mGameSceneAnimDatas.Add(GameCharacterAnimType.Common_Idle,          new GameSceneSimpleAnimData("idle"));
		
		mGameSceneAnimDatas.Add(GameCharacterAnimType.Race_Run,             new GameSceneSimpleAnimData("race_run"));
		mGameSceneAnimDatas.Add(GameCharacterAnimType.Race_Jump,            new GameSceneSimpleAnimData("race_jump"));
		mGameSceneAnimDatas.Add(GameCharacterAnimType.Race_Crouch,          new GameSceneSimpleAnimData("race_crouch"));
		// Win and lose reuse dress pose clips together with their dress sound ids.
		mGameSceneAnimDatas.Add(GameCharacterAnimType.Race_Win,             new GameSceneSimpleAnimData("dress_04","5.04"));
		mGameSceneAnimDatas.Add(GameCharacterAnimType.Race_Lose,            new GameSceneSimpleAnimData("dress_03","5.03"));
		mGameSceneAnimDatas.Add(GameCharacterAnimType.Race_Collide,         new GameSceneSimpleAnimData("run_collide"));
		
		mGameSceneAnimDatas.Add(GameCharacterAnimType.Fly_Idle,             new GameSceneSimpleAnimData("fly_02"));
		mGameSceneAnimDatas.Add(GameCharacterAnimType.Fly_Glide,            new GameSceneSimpleAnimData("fly_01"));
		mGameSceneAnimDatas.Add(GameCharacterAnimType.Fly_Sprint,           new GameSceneSimpleAnimData("fly_01"));
		mGameSceneAnimDatas.Add(GameCharacterAnimType.Fly_Slow,             new GameSceneSimpleAnimData("fly_02"));
		mGameSceneAnimDatas.Add(GameCharacterAnimType.Fly_TakeOff,          new GameSceneSimpleAnimData("fly_takeoff"));
		
		mGameSceneAnimDatas.Add(GameCharacterAnimType.Hospital_CureIdle,            new GameSceneSimpleAnimData("cure_idle"));
		mGameSceneAnimDatas.Add(GameCharacterAnimType.Hospital_PainThron,           new GameSceneSimpleAnimData("cure_pain01"));
		mGameSceneAnimDatas.Add(GameCharacterAnimType.Hospital_PainInjection,       new GameSceneSimpleAnimData("cure_pain02"));
		mGameSceneAnimDatas.Add(GameCharacterAnimType.Hospital_Wash,                new GameSceneSimpleAnimData("cure_wash"));
		mGameSceneAnimDatas.Add(GameCharacterAnimType.Hospital_Recovery,            new GameSceneSimpleAnimData("cure_recovery"));
		mGameSceneAnimDatas.Add(GameCharacterAnimType.Hospital_Thermometer,         new GameSceneSimpleAnimData("cure_thermometer"));
		mGameSceneAnimDatas.Add(GameCharacterAnimType.Hospital_Medicine,            new GameSceneSimpleAnimData("cure_medicine"));
		
		mGameSceneAnimDatas.Add(GameCharacterAnimType.Shower_ShakeWater,            new GameSceneSimpleAnimData("SPA_ShakeWater"));
		
		mGameSceneAnimDatas.Add(GameCharacterAnimType.Shower_StartFirst,            new GameSceneSimpleAnimData("SPA_Start_0"));
		mGameSceneAnimDatas.Add(GameCharacterAnimType.Shower_UpdateFirst,           new GameSceneSimpleAnimData("SPA_Update_0"));
		mGameSceneAnimDatas.Add(GameCharacterAnimType.Shower_EndFirst,              new GameSceneSimpleAnimData("SPA_End_0"));
		mGameSceneAnimDatas.Add(GameCharacterAnimType.Shower_StartSecond,           new GameSceneSimpleAnimData("SPA_Start_1"));
		mGameSceneAnimDatas.Add(GameCharacterAnimType.Shower_UpdateSecond,          new GameSceneSimpleAnimData("SPA_Update_1"));
		mGameSceneAnimDatas.Add(GameCharacterAnimType.Shower_EndSecond,             new GameSceneSimpleAnimData("SPA_End_1"));
		mGameSceneAnimDatas.Add(GameCharacterAnimType.Shower_Blower,                new GameSceneSimpleAnimData("SPA_Blower"));
		// Shower_SingelCompleteOnce is the single-clip type. Shower_SingleComplete below is a list
		// holding the same clip followed by idle.
		mGameSceneAnimDatas.Add(GameCharacterAnimType.Shower_SingelCompleteOnce,    new GameSceneSimpleAnimData("dress_01","5.08"));
		
		// Each local list below is handed to one type in mGameScenePlayerAnimDatas.
		List<GameSceneSimpleAnimData> tFlySlowNormalAnimNames = new List<GameSceneSimpleAnimData>();
		tFlySlowNormalAnimNames.Add(new GameSceneSimpleAnimData("fly_normal"));
		tFlySlowNormalAnimNames.Add(new GameSceneSimpleAnimData("fly_glide"));
		
		List<GameSceneSimpleAnimData> tShowerSingleCompleteAnimNames = new List<GameSceneSimpleAnimData>();
		tShowerSingleCompleteAnimNames.Add(new GameSceneSimpleAnimData("dress_01","5.08"));
		tShowerSingleCompleteAnimNames.Add(new GameSceneSimpleAnimData("idle"));
		
		List<GameSceneSimpleAnimData> tHospitalCompleteAnimNames = new List<GameSceneSimpleAnimData>();
		tHospitalCompleteAnimNames.Add(new GameSceneSimpleAnimData("cure_recovery"));
		tHospitalCompleteAnimNames.Add(new GameSceneSimpleAnimData("dress_01","5.01"));
		tHospitalCompleteAnimNames.Add(new GameSceneSimpleAnimData("dress_04","5.04"));
		tHospitalCompleteAnimNames.Add(new GameSceneSimpleAnimData("idle"));
		
		// Ten entries: four poses with sound names, then six plain idle entries.
		List<GameSceneSimpleAnimData> tShowerAllCompleteAnimNames = new List<GameSceneSimpleAnimData>();
		tShowerAllCompleteAnimNames.Add(new GameSceneSimpleAnimData("dress_01","5.01"));
		tShowerAllCompleteAnimNames.Add(new GameSceneSimpleAnimData("dress_02","5.02"));
		tShowerAllCompleteAnimNames.Add(new GameSceneSimpleAnimData("dress_04","5.04"));
		tShowerAllCompleteAnimNames.Add(new GameSceneSimpleAnimData("dress_05","5.20"));
		tShowerAllCompleteAnimNames.Add(new GameSceneSimpleAnimData("idle"));
		tShowerAllCompleteAnimNames.Add(new GameSceneSimpleAnimData("idle"));
		tShowerAllCompleteAnimNames.Add(new GameSceneSimpleAnimData("idle"));
		tShowerAllCompleteAnimNames.Add(new GameSceneSimpleAnimData("idle"));
		tShowerAllCompleteAnimNames.Add(new GameSceneSimpleAnimData("idle"));
		tShowerAllCompleteAnimNames.Add(new GameSceneSimpleAnimData("idle"));
		
		List<GameSceneSimpleAnimData> tRaceWinLoopAnimNames = new List<GameSceneSimpleAnimData>();
		tRaceWinLoopAnimNames.Add(new GameSceneSimpleAnimData("idle"));
		tRaceWinLoopAnimNames.Add(new GameSceneSimpleAnimData("dress_04","5.04"));
		
		// Five types get lists, and none of them also appears in the single-clip table.
		mGameScenePlayerAnimDatas.Add(GameCharacterAnimType.Fly_SlowNormal               ,tFlySlowNormalAnimNames);
		mGameScenePlayerAnimDatas.Add(GameCharacterAnimType.Hospital_MessionAllComplete  ,tHospitalCompleteAnimNames);               
		mGameScenePlayerAnimDatas.Add(GameCharacterAnimType.Shower_AllComplete           ,tShowerAllCompleteAnimNames);
		mGameScenePlayerAnimDatas.Add(GameCharacterAnimType.Shower_SingleComplete        ,tShowerSingleCompleteAnimNames);
		mGameScenePlayerAnimDatas.Add(GameCharacterAnimType.Race_WinLoop                 ,tRaceWinLoopAnimNames);
	}
	
	/// <summary>
	/// Returns the shared entry, or null for a type without a single clip.
	/// </summary>
	public GameSceneSimpleAnimData GameSceneAnimDatas(GameCharacterAnimType pType)
	{
		if(false == mGameSceneAnimDatas.ContainsKey(pType))
		{
			return null;
		}
		return mGameSceneAnimDatas[pType];
	}
	
	/// <summary>
	/// Returns the live list or null. A caller that changes the list changes it for every reader.
	/// </summary>
	public List<GameSceneSimpleAnimData> GameScenePlayerAnimDatas(GameCharacterAnimType pType)
	{
		if(false == mGameScenePlayerAnimDatas.ContainsKey(pType))
		{
			return null;
		}
		return mGameScenePlayerAnimDatas[pType];
	}       
	
	private Dictionary<GameCharacterAnimType, GameSceneSimpleAnimData> mGameSceneAnimDatas;
	private Dictionary<GameCharacterAnimType, List<GameSceneSimpleAnimData>> mGameScenePlayerAnimDatas;
	#endregion
	#region//音效检索
	/// <summary>
	/// Builds three ordered sound lists, one each for shower, hospital and race. It then indexes
	/// every entry by its GameAudioClipType in one lookup table. Between them the lists cover each
	/// of the forty sound types once. Every entry is created with 0 delay frames.
	/// </summary>
	private void InitRaceHospitalSPASceneAudioData()
	{
		this.mGameSceneAudioClipDatas = new Dictionary<GameAudioClipType, GameSceneSimpleAudioData>();
		this.mGameSceneAudioClipListData = new Dictionary<GameAudioClipType, List<GameSceneSimpleAudioData>>();
		
		//Shower
		this.mShowerSceneAudioClipDatas = new List<GameSceneSimpleAudioData>();
		// List order is kept as written, because the three list getters return these lists
		// directly.
		this.mShowerSceneAudioClipDatas.Add(new GameSceneSimpleAudioData(
			GameAudioClipType.Shower_ToolFinishedAudio, "particle_effect", 0));
		this.mShowerSceneAudioClipDatas.Add(new GameSceneSimpleAudioData(
			GameAudioClipType.Shower_BrushMoveAudio, "6.01", 0));
		this.mShowerSceneAudioClipDatas.Add(new GameSceneSimpleAudioData(
			GameAudioClipType.Shower_BrushDropAudio, "1.02", 0));
		this.mShowerSceneAudioClipDatas.Add(new GameSceneSimpleAudioData(
			GameAudioClipType.Shower_ShampooMoveAudio, "6.02", 0));
		this.mShowerSceneAudioClipDatas.Add(new GameSceneSimpleAudioData(
			GameAudioClipType.Shower_NozzleWorkAudio, "2.12", 0));
		this.mShowerSceneAudioClipDatas.Add(new GameSceneSimpleAudioData(
			GameAudioClipType.Shower_TowelWorkAudio, "6.03", 0));
		this.mShowerSceneAudioClipDatas.Add(new GameSceneSimpleAudioData(
			GameAudioClipType.Shower_BlowerWorkAudio, "6.04", 0));
		this.mShowerSceneAudioClipDatas.Add(new GameSceneSimpleAudioData(
			GameAudioClipType.Shower_FlourWorkAudio, "6.06", 0));
		this.mShowerSceneAudioClipDatas.Add(new GameSceneSimpleAudioData(
			GameAudioClipType.Shower_PerfumeWorkAudio, "6.05", 0));
		this.mShowerSceneAudioClipDatas.Add(new GameSceneSimpleAudioData(
			GameAudioClipType.Shower_TipAudio, string.Empty, 0));
		this.mShowerSceneAudioClipDatas.Add(new GameSceneSimpleAudioData(
			GameAudioClipType.Shower_TapBubbleAudio, "1.01", 0));
		
		//Hospital
		this.mHospitalSceneAudioClipDatas = new List<GameSceneSimpleAudioData>();
		this.mHospitalSceneAudioClipDatas.Add(new GameSceneSimpleAudioData(
			GameAudioClipType.Hospital_CureListShowAudio, string.Empty, 0));
		this.mHospitalSceneAudioClipDatas.Add(new GameSceneSimpleAudioData(
			GameAudioClipType.Hospital_MessionCompleteAudio, "4.01", 0));
		this.mHospitalSceneAudioClipDatas.Add(new GameSceneSimpleAudioData(
			GameAudioClipType.Hospital_ClipCollideAudio, "4.02", 0));
		this.mHospitalSceneAudioClipDatas.Add(new GameSceneSimpleAudioData(
			GameAudioClipType.Hospital_InjectionWorkAudio, "4.03", 0));
		this.mHospitalSceneAudioClipDatas.Add(new GameSceneSimpleAudioData(
			GameAudioClipType.Hospital_WashAudion, "4.05", 0));
		this.mHospitalSceneAudioClipDatas.Add(new GameSceneSimpleAudioData(
			GameAudioClipType.Hospital_InPlateAudio, "4.06", 0));
		this.mHospitalSceneAudioClipDatas.Add(new GameSceneSimpleAudioData(
			GameAudioClipType.Hospital_SprayAudio, "4.04", 0));
		this.mHospitalSceneAudioClipDatas.Add(new GameSceneSimpleAudioData(
			GameAudioClipType.Hospital_ThermometerAudio, "4.09", 0));
		this.mHospitalSceneAudioClipDatas.Add(new GameSceneSimpleAudioData(
			GameAudioClipType.Hospital_WoundplastWorkAudio, "4.07", 0));
		this.mHospitalSceneAudioClipDatas.Add(new GameSceneSimpleAudioData(
			GameAudioClipType.Hospital_HeartWorkAudio, "4.08", 0));
		this.mHospitalSceneAudioClipDatas.Add(new GameSceneSimpleAudioData(
			GameAudioClipType.Hospital_SpliceBoneAudio, "4.10", 0));
		this.mHospitalSceneAudioClipDatas.Add(new GameSceneSimpleAudioData(
			GameAudioClipType.Hospital_XRayMachineMoveAudio, "4.11", 0));
		this.mHospitalSceneAudioClipDatas.Add(new GameSceneSimpleAudioData(
			GameAudioClipType.Hospital_EatMedcineAudio, "4.12", 0));
		this.mHospitalSceneAudioClipDatas.Add(new GameSceneSimpleAudioData(
			GameAudioClipType.Hospital_XRayFindAudio, "4.13", 0));
		this.mHospitalSceneAudioClipDatas.Add(new GameSceneSimpleAudioData(
			GameAudioClipType.Hospital_EatMedcinePersonAudio, "4.12", 0));
		this.mHospitalSceneAudioClipDatas.Add(new GameSceneSimpleAudioData(
			GameAudioClipType.Hospital_SickPersonAudio, "5.10", 0));
		this.mHospitalSceneAudioClipDatas.Add(new GameSceneSimpleAudioData(
			GameAudioClipType.Hospital_SprayPersonAudio, "5.11", 0));
		this.mHospitalSceneAudioClipDatas.Add(new GameSceneSimpleAudioData(
			GameAudioClipType.Hospital_InjectionOrClipPersonAudio, "5.12", 0));
		this.mHospitalSceneAudioClipDatas.Add(new GameSceneSimpleAudioData(
			GameAudioClipType.Hospital_RecoveryPersonAudio, "5.01", 0));
		
		//Race
		this.mRaceSceneAudioClipDatas = new List<GameSceneSimpleAudioData>();
		this.mRaceSceneAudioClipDatas.Add(new GameSceneSimpleAudioData(
			GameAudioClipType.Race_TimeCutAudio, "3.01", 0));
		this.mRaceSceneAudioClipDatas.Add(new GameSceneSimpleAudioData(
			GameAudioClipType.Race_GetCoinAudio, "3.02", 0));
		this.mRaceSceneAudioClipDatas.Add(new GameSceneSimpleAudioData(
			GameAudioClipType.Race_GetFlyPropAudio, "3.03", 0));
		this.mRaceSceneAudioClipDatas.Add(new GameSceneSimpleAudioData(
			GameAudioClipType.Race_GetPropAudio, "3.04", 0));
		this.mRaceSceneAudioClipDatas.Add(new GameSceneSimpleAudioData(
			GameAudioClipType.Race_CollideObstacleAudio, "3.05", 0));
		this.mRaceSceneAudioClipDatas.Add(new GameSceneSimpleAudioData(
			GameAudioClipType.Race_JumpAudio, "3.06", 0));
		this.mRaceSceneAudioClipDatas.Add(new GameSceneSimpleAudioData(
			GameAudioClipType.Race_CollideEndAudio, "3.08", 0));
		this.mRaceSceneAudioClipDatas.Add(new GameSceneSimpleAudioData(
			GameAudioClipType.Race_ScoreAddingAudio, "3.09", 0));
		this.mRaceSceneAudioClipDatas.Add(new GameSceneSimpleAudioData(
			GameAudioClipType.Race_FontUIFallEffectAudio, "3.10", 0));
		this.mRaceSceneAudioClipDatas.Add(new GameSceneSimpleAudioData(
			GameAudioClipType.Race_ShowSysUIAudio, string.Empty, 0));
		
		//单个音效检索
		foreach(List<GameSceneSimpleAudioData> tAudioDatas in new List<GameSceneSimpleAudioData>[]{
			this.mShowerSceneAudioClipDatas, this.mHospitalSceneAudioClipDatas, this.mRaceSceneAudioClipDatas})
		{
			// Uses indexer assignment instead of Add, so a type listed twice would keep the later
			// entry rather than throw.
			foreach(GameSceneSimpleAudioData tAudioData in tAudioDatas)
			{
				this.mGameSceneAudioClipDatas[tAudioData.audioType] = tAudioData;
			}
		}
	}
	
	/// <summary>
	/// Returns null for a type without an entry. After Init every sound type has one.
	/// </summary>
	public GameSceneSimpleAudioData GameSceneAudioClipData(GameAudioClipType pType)
	{
		if(false == mGameSceneAudioClipDatas.ContainsKey(pType))
		{
			return null;
		}
		return mGameSceneAudioClipDatas[pType];
	}
	
	public List<GameSceneSimpleAudioData> GameSceneAudioClipListDatas(GameAudioClipType pType)
	{
		if(false == mGameSceneAudioClipListData.ContainsKey(pType))
		{
			return null;
		}
		return mGameSceneAudioClipListData[pType];
	}  
	
	/// <summary>
	/// These three getters expose the live per-scene lists built above. They are null before Init.
	/// </summary>
	public List<GameSceneSimpleAudioData> GameRaceAudioClipListData
	{
		get
		{
			return mRaceSceneAudioClipDatas;
		}
	}
	
	public List<GameSceneSimpleAudioData> GameHospitalAudioClipListData
	{
		get
		{
			return mHospitalSceneAudioClipDatas;
		}
	}
	
	public List<GameSceneSimpleAudioData> GameShowerAudioClipListData
	{
		get
		{
			return mShowerSceneAudioClipDatas;
		}
	}
	
	private Dictionary<GameAudioClipType, GameSceneSimpleAudioData> mGameSceneAudioClipDatas;
	private Dictionary<GameAudioClipType, List<GameSceneSimpleAudioData>> mGameSceneAudioClipListData;
	private List<GameSceneSimpleAudioData> mRaceSceneAudioClipDatas;
	private List<GameSceneSimpleAudioData> mHospitalSceneAudioClipDatas;
	private List<GameSceneSimpleAudioData> mShowerSceneAudioClipDatas;
	#endregion
	#region//游戏记录
	/// <summary>
	/// Reads the saved record into the tables built by Init. The version is read first and, when it
	/// has changed, rewritten. Scene unlocks load before feed counts because outdoor counts depend
	/// on the FeedOutdoor unlock, and the products then load their purchase status. The new-version
	/// flag compares against the version read at load, which UpdateRecordVersion leaves untouched,
	/// so the flag is true after an upgrade or a first install.
	/// </summary>
	public void LoadRecord()
	{
		LoadRecordVersion();
		UpdateRecordVersion();
		
		this.InvitationLoadRemainingTimes();
		this.LoadSceneLimitation();
		this.LoadRemoveAdsState();
		// Feed counts need the scene unlock map loaded just above.
		this.LoadFeedCategoryRecord();
		
		// Calls LoadPurchaseStatus on every visible product, then on every hidden product.
		foreach(TallenorStoreProductItemData tStoreProductData in this.mStoreProductDatas)
		{
			tStoreProductData.LoadPurchaseStatus();
		}
		foreach(TallenorStoreProductItemData tHiddenProductData in this.mHiddenProductDatas.Values)
		{
			tHiddenProductData.LoadPurchaseStatus();
		}
		
		//使新版本提示应该在游戏载入后只提示一次
		this.mIsFirstCheckNewVersion = (this.mLoadedRecordVersion != GameData.RECORD_VERSION);
	}
	
	/// <summary>
	/// Flushes all pending PlayerPrefs writes to disk. The save methods in this class only call
	/// SetInt or SetString.
	/// </summary>
	public void SaveRecord()
	{
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Compares against the version read at load, which UpdateRecordVersion does not overwrite, so
	/// this stays true for the whole session after an upgrade or a first install.
	/// </summary>
	public bool RecordVersionIsChanged
	{
		get
		{
			return this.mLoadedRecordVersion != GameData.RECORD_VERSION;
		}
	}
	
	/// <summary>
	/// True when no version was saved before this launch, because LoadRecordVersion then sets -1. A
	/// later launch reads 1 and reports neither a new install nor a change.
	/// </summary>
	public bool RecordIsNewInstalled
	{
		get
		{
			return this.mLoadedRecordVersion < 0;
		}
	}
	
	/// <summary>
	/// Reads the saved version, or -1 when the key is absent.
	/// </summary>
	private void LoadRecordVersion()
	{
		//记录版本号
		if(true == PlayerPrefs.HasKey(this.mRecordVersionKey))
		{
			this.mLoadedRecordVersion = PlayerPrefs.GetInt(this.mRecordVersionKey);
		}
		else
		{
			this.mLoadedRecordVersion = -1;
		}
	}
	
	/// <summary>
	/// Writes RECORD_VERSION and flushes PlayerPrefs only when the loaded version differs.
	/// mLoadedRecordVersion is left unchanged.
	/// </summary>
	private void UpdateRecordVersion()
	{
		//没有更改过版本无需操作
		if(false == this.RecordVersionIsChanged)
		{
			return;
		}
		//记录版本更改版本号后需要保存
		PlayerPrefs.SetInt(this.mRecordVersionKey, RECORD_VERSION);
		//重新保存记录
		this.SaveRecord();
	}
	#endregion
	#region//购买限制
	/// <summary>
	/// Resets the scene unlock map and rebuilds the visible store products; the hidden product map
	/// is created or cleared, and left empty. Each product receives EncryptionPrefix and a bundle
	/// id from GamePluginManager, and products keep the order in which they are added. Because the
	/// scene map is created here, LoadSceneLimitation and every scene check need this step first.
	/// </summary>
	private void InitStoreProductInfos()
	{
		// Clearing instead of replacing keeps the same dictionary object when this runs again.
		if(null == this.mSceneAllowEnterLimitation)
		{
			this.mSceneAllowEnterLimitation = new Dictionary<GameSceneId, bool>();
		}
		else
		{
			this.mSceneAllowEnterLimitation.Clear();
		}
		// Four scenes start locked. IsSceneReleasedAllowEnter treats scenes outside this map as
		// open.
		this.mSceneAllowEnterLimitation.Add(GameSceneId.FeedOutdoor ,false);
		this.mSceneAllowEnterLimitation.Add(GameSceneId.Photo,false);
		this.mSceneAllowEnterLimitation.Add(GameSceneId.Hospital,false);
		this.mSceneAllowEnterLimitation.Add(GameSceneId.Shower,false);
		
		// Bundle ids come from GamePluginManager.ShareManager, one per GameStoreProductId.
		GamePluginManager tPluginMgr = GamePluginManager.ShareManager;
		
		TallenorStoreProductItemData tStoreProductData = null;
		if(null == this.mStoreProductDatas)
		{
			this.mStoreProductDatas = new List<TallenorStoreProductItemData>();
		}
		else
		{
			this.mStoreProductDatas.Clear();
		}

		// The same thirteen model pack ids as the configuration table in
		// InitDressConfigurationInfos, shared by the unlock-all product and the dresses product.
		string[] tCategoryModelPackIds = new string[]{"model_accessories_002",
			"model_basic_002",
			"model_dress_002",
			"model_eyecolor_002",
			"model_eyeshadow_002",
			"model_eyelash_002",
			"model_hair_002",
			"model_horn_002",
			"model_shoes_002",
			"model_skin_002",
			"model_tail_002",
			"model_tattoo_002",
			"model_wing_002"};
		
		// Unlock-all product: dress packs, the invitation limit, the four locked scenes, ad
		// removal and feed categories in one purchase.
		tStoreProductData = 
			new TallenorStoreProductItemData(
				this.EncryptionPrefix,
				tPluginMgr.StoreProductBundleIdentifier(GameStoreProductId.Unlock_All), 
				"txt_store_product_title_01",
				new TallenorUISpriteButtonData("store_unlock_all", string.Empty),
				string.Empty, //默认商品说明为空
				new TallenorStoreProductItemContentBaseData[]{
					new GameStoreProductItemContentDressModelPackData(tCategoryModelPackIds),
					new GameStoreProductItemContentInvitationLimitationData(),
					new GameStoreProductItemContentSceneLimitationData(
						new GameSceneId[]{
							GameSceneId.FeedOutdoor,
							GameSceneId.Hospital,
							GameSceneId.Photo,
							GameSceneId.Shower}),
					new GameStoreProductItemContentRemoveAdsData(),
					new GameStoreProductItemFeedCategoryData()
				});
		this.mStoreProductDatas.Add(tStoreProductData);
		
		// Four single-scene products follow, one for each locked scene.
		tStoreProductData = 
			new TallenorStoreProductItemData(
				this.EncryptionPrefix,
				tPluginMgr.StoreProductBundleIdentifier(
					GameStoreProductId.SceneLimitation_Feed), 
				"txt_store_product_title_02",
				new TallenorUISpriteButtonData("store_unlock_feed", string.Empty),
				string.Empty, //默认商品说明为空
				new TallenorStoreProductItemContentBaseData[]{
					new GameStoreProductItemContentSceneLimitationData(
						new GameSceneId[]{
							GameSceneId.FeedOutdoor})
				});
		this.mStoreProductDatas.Add(tStoreProductData);
		
		tStoreProductData = 
			new TallenorStoreProductItemData(
				this.EncryptionPrefix,
				tPluginMgr.StoreProductBundleIdentifier(
					GameStoreProductId.SceneLimitation_Hospital), 
				"txt_store_product_title_03",
				new TallenorUISpriteButtonData("store_unlock_hospital", string.Empty),
				string.Empty, //默认商品说明为空
				new TallenorStoreProductItemContentBaseData[]{
					new GameStoreProductItemContentSceneLimitationData(
						new GameSceneId[]{
							GameSceneId.Hospital})
				});
		this.mStoreProductDatas.Add(tStoreProductData);
		
		tStoreProductData = 
			new TallenorStoreProductItemData(
				this.EncryptionPrefix,
				tPluginMgr.StoreProductBundleIdentifier(
					GameStoreProductId.SceneLimitation_Photo), 
				"txt_store_product_title_04",
				new TallenorUISpriteButtonData("store_unlock_photo", string.Empty),
				string.Empty, //默认商品说明为空
				new TallenorStoreProductItemContentBaseData[]{
					new GameStoreProductItemContentSceneLimitationData(
						new GameSceneId[]{
							GameSceneId.Photo})
				});
		this.mStoreProductDatas.Add(tStoreProductData);
		
		tStoreProductData = 
			new TallenorStoreProductItemData(
				this.EncryptionPrefix,
				tPluginMgr.StoreProductBundleIdentifier(
					GameStoreProductId.SceneLimitation_Shower), 
				"txt_store_product_title_06",
				new TallenorUISpriteButtonData("store_unlock_shower", string.Empty),
				string.Empty, //默认商品说明为空
				new TallenorStoreProductItemContentBaseData[]{
					new GameStoreProductItemContentSceneLimitationData(
						new GameSceneId[]{
							GameSceneId.Shower})
				});
		this.mStoreProductDatas.Add(tStoreProductData);
		
		// Dresses product: the same model packs plus the feed category content.
		tStoreProductData = 
			new TallenorStoreProductItemData(
				this.EncryptionPrefix,
				tPluginMgr.StoreProductBundleIdentifier(
					GameStoreProductId.Dresses), 
				"txt_store_product_title_05",
				new TallenorUISpriteButtonData("store_unlock_dresses", string.Empty),
				string.Empty, //默认商品说明为空
				new TallenorStoreProductItemContentBaseData[]{
					new GameStoreProductItemContentDressModelPackData(
						tCategoryModelPackIds),
					new GameStoreProductItemFeedCategoryData()
				});
		this.mStoreProductDatas.Add(tStoreProductData);
		
		// The ad removal product uses the GameStoreProductItemData type, which takes one more text
		// key after the contents.
		tStoreProductData = 
			new GameStoreProductItemData(
				this.EncryptionPrefix,
				tPluginMgr.StoreProductBundleIdentifier(
					GameStoreProductId.RemoveAds),
				"txt_store_remove_ads",
				new TallenorUISpriteButtonData("store_btn_bg", string.Empty),
				string.Empty, //默认商品说明为空
				new TallenorStoreProductItemContentBaseData[]{
					new GameStoreProductItemContentRemoveAdsData(),
				},"txt_store_no_ads");
		this.mStoreProductDatas.Add(tStoreProductData);
		
		if(null == this.mHiddenProductDatas)
		{
			this.mHiddenProductDatas = new Dictionary<GameStoreProductId, TallenorStoreProductItemData>();
		}
		else
		{
			this.mHiddenProductDatas.Clear();
		}
	}
	
	public List<TallenorStoreProductItemData> StoreProductDatas
	{
		get
		{
			return this.mStoreProductDatas;
		}
	}
	
	/// <summary>
	/// Returns null for product ids without a hidden entry.
	/// </summary>
	public TallenorStoreProductItemData HiddenStoreData(GameStoreProductId pProductId)
	{
		if(false == this.mHiddenProductDatas.ContainsKey(pProductId))
		{
			return null;
		}
		return this.mHiddenProductDatas[pProductId];
	}
	
	/// <summary>
	/// Finds the first visible product whose BundleId equals the given id, calls Purchase on it and
	/// flushes PlayerPrefs. An unknown id, or one found only among hidden products, changes
	/// nothing.
	/// </summary>
	public void PurchaseStoreProduct(string pProductBundleId)
	{
		foreach(TallenorStoreProductItemData tStoreProductData in this.mStoreProductDatas)
		{
			if (tStoreProductData.BundleId == pProductBundleId)
			{
				tStoreProductData.Purchase();
				// Flushes PlayerPrefs right after Purchase returns.
				this.SaveRecord();
				break;
			}
		}
	}
	
	private List<TallenorStoreProductItemData> mStoreProductDatas;
	private Dictionary<GameStoreProductId, TallenorStoreProductItemData> mHiddenProductDatas;
	#endregion
	#region//游戏内一些次数的记录
	/// <summary>
	/// Saves the invitation count under the hash of its key name. Its check value, the hash of
	/// EncryptionPrefix plus the count as text, goes under the hash of the key name plus
	/// VerificationSuffix.
	/// </summary>
	private void InvitationSaveRemainingTimes()
	{
		string tCountKey = this.mInvitationRemainngTimesKey.GetHashCode().ToString();
		PlayerPrefs.SetInt(tCountKey, this.mInvitationRemainingTimes);
		
		string tVerificationKey = (
			this.mInvitationRemainngTimesKey + this.VerificationSuffix).GetHashCode().ToString();
		int tValidationValue = (
			this.EncryptionPrefix +this.mInvitationRemainingTimes.ToString()).GetHashCode();
		PlayerPrefs.SetInt(tVerificationKey, tValidationValue);
	}
	
	/// <summary>
	/// Replaces the in-memory count only when a saved count exists and its check value matches.
	/// Otherwise the current value is kept, which is 0 on the first load.
	/// </summary>
	private void InvitationLoadRemainingTimes()
	{
		string tCountKey = this.mInvitationRemainngTimesKey.GetHashCode().ToString();
		if(false == PlayerPrefs.HasKey(tCountKey))
		{//找不到不用进行操作
			return;
		}
		
		int tLoadedRemainingTimes = PlayerPrefs.GetInt(tCountKey);
		
		string tVerificationKey = (
			this.mInvitationRemainngTimesKey + this.VerificationSuffix).GetHashCode().ToString();
		
		int tValidationValue = (
			this.EncryptionPrefix + tLoadedRemainingTimes.ToString()).GetHashCode();
		if(tValidationValue == PlayerPrefs.GetInt(tVerificationKey))
		{//验证通过，保存为最新的数据
			this.mInvitationRemainingTimes = tLoadedRemainingTimes;
		}
	}
	
	public bool InvitationTimesLimitationIsReleased
	{
		get
		{
			return this.mInvitationRemainingTimes == int.MaxValue;
		}
	}
	
	/// <summary>
	/// Logs the count before and after, sets int.MaxValue and saves it. A count that is already
	/// unlimited is left alone.
	/// </summary>
	public void InvitationReleaseRemainingTimesLimitation()
	{
		if(this.InvitationTimesLimitationIsReleased)
		{//已经不是受限暂不进行操作
			return;
		}
		Debug.LogWarning("Before Release: " + this.mInvitationRemainingTimes);
		
		this.mInvitationRemainingTimes = int.MaxValue;
		Debug.LogWarning("After Release: " + this.mInvitationRemainingTimes);
		this.InvitationSaveRemainingTimes();
	}
	
	public bool InvitationHasRemainingTimes
	{
		get
		{
			if(true == this.InvitationTimesLimitationIsReleased)
			{
				return true;
			}
			
			return this.mInvitationRemainingTimes > 0;
		}
	}
	
	public int InvitationRemainingTimes
	{
		get
		{
			return mInvitationRemainingTimes;
		}
	}
	
	/// <summary>
	/// Adds to the count unless it is unlimited, clamps it below at 0 and saves it: 2 plus -5 gives
	/// -3, which is stored as 0.
	/// </summary>
	public void InvitationAddRemainingTimes(int pTimes)
	{
		if(true == this.InvitationTimesLimitationIsReleased)
		{//限制解除了，无需操作
			return;
		}
		
		this.mInvitationRemainingTimes += pTimes;
		this.mInvitationRemainingTimes = 
			Mathf.Clamp(this.mInvitationRemainingTimes, 0, int.MaxValue);
		this.InvitationSaveRemainingTimes();
	}
	
	/// <summary>
	/// FeedOutdoor is the one scene that remaining invitations can open.
	/// </summary>
	public GameSceneId InvitationAllowSceneId
	{
		get
		{
			return GameSceneId.FeedOutdoor;
		}
	}
	
	/// <summary>
	/// LoadRecord sets this when the saved version differed. Callers can clear it after showing the
	/// prompt once.
	/// </summary>
	public bool IsFristCheckNewVersion//判断游戏是否第一次加载
	{
		get
		{
			return this.mIsFirstCheckNewVersion;
		}
		set
		{
			this.mIsFirstCheckNewVersion = value;
		}
		
	}
	
	/// <summary>
	/// Saves today's date once per day, with its check value, as strings. The date text comes from
	/// ToShortDateString, so its format follows the current culture, and DailyPresentIntervalDays
	/// parses it back with DateTime.TryParse under the culture current at that time.
	/// </summary>
	public void DailyPresentSaveDate()
	{
		string tCountKey = this.mDailyPresentLastDayKey.GetHashCode().ToString();
		
		// GetString returns an empty string for a missing key, which never equals today's date, so
		// the first call always saves.
		string tLastDate = PlayerPrefs.GetString(tCountKey);
		// Today's date only, with no time part.
		string tTodayDate = DateTime.Today.ToShortDateString();
		
		if(tLastDate == tTodayDate)
		{//相等无需操作
			return;
		}
		//记录日期
		PlayerPrefs.SetString(tCountKey, tTodayDate);
		
		string tVerificationKey = (
			this.mDailyPresentLastDayKey + this.VerificationSuffix).GetHashCode().ToString();
		
		string tValidationValue = (
			this.EncryptionPrefix + tTodayDate).GetHashCode().ToString();
		PlayerPrefs.SetString(tVerificationKey, tValidationValue);
	}
	
	/// <summary>
	/// Returns the whole days since the saved date. No saved date gives 1, and an unparseable date
	/// or a failed check gives 0. Otherwise it is today minus the saved day: saved yesterday gives
	/// 1, saved today gives 0, saved three days ago gives 3, and a saved date after today gives a
	/// negative number.
	/// </summary>
	public int DailyPresentIntervalDays
	{
		get
		{
			string tCountKey = this.mDailyPresentLastDayKey.GetHashCode().ToString();
			
			string tLastDate = PlayerPrefs.GetString(tCountKey);
			if(true == string.IsNullOrEmpty(tLastDate))
			{//为空算作第一次登陆游戏
				return 1;
			}
			
			DateTime tLastDay;
			// TryParse returns false on text that is not a date instead of throwing, and the
			// method then reports 0 days.
			if(false == DateTime.TryParse(tLastDate, out tLastDay))
			{//时间解析失败
				return 0;
			}
			
			string tVerificationKey = (
				this.mDailyPresentLastDayKey + this.VerificationSuffix).GetHashCode().ToString();
			
			string tValidationValue = (
				this.EncryptionPrefix + tLastDate).GetHashCode().ToString();
			// The check compares strings, matching how DailyPresentSaveDate stored the hash as
			// text.
			if(tValidationValue != PlayerPrefs.GetString(tVerificationKey))
			{
				return 0;
			}
			
			// Both dates fall at midnight, so Days is the exact day difference.
			return (DateTime.Today - tLastDay).Days;
		}
	}
	
	/// <summary>
	/// FeedOutdoor opens while invitations remain or are unlimited. Every scene then falls back to
	/// the purchase unlock.
	/// </summary>
	public bool IsSceneAllowEnter(GameSceneId pSceneId)
	{
		if((pSceneId == this.InvitationAllowSceneId) 
		   && (true == this.InvitationHasRemainingTimes))
		{//有邀请卡PASS
			return true;
		}
		return this.IsSceneReleasedAllowEnter(pSceneId);
	}
	
	/// <summary>
	/// Scenes outside the unlock map count as open, so only the four listed scenes can be locked.
	/// </summary>
	public bool IsSceneReleasedAllowEnter(GameSceneId pSceneId)
	{
		if(true == this.mSceneAllowEnterLimitation.ContainsKey(pSceneId))
		{
			return this.mSceneAllowEnterLimitation[pSceneId];
		}
		return true;
	}
	
	/// <summary>
	/// Sets and saves each scene's unlock flag. Opening FeedOutdoor also lifts the invitation limit
	/// and sets all seven outdoor counts to int.MaxValue. Saving false writes 0, which
	/// LoadSceneLimitation skips, so a saved false leaves that scene at its initial locked value on
	/// the next load.
	/// </summary>
	public void ReleaseSceneAllowEnter(
		GameSceneId[] pSceneIds, 
		bool pAllowEnter)
	{
		foreach(GameSceneId tSceneId in pSceneIds)
		{
			this.mSceneAllowEnterLimitation[tSceneId] = pAllowEnter;
			
			// Only unlocking FeedOutdoor triggers the extra changes. Locking it leaves invitations
			// and counts as they are.
			if((true == pAllowEnter) && (tSceneId == GameSceneId.FeedOutdoor))
			{
				this.InvitationReleaseRemainingTimesLimitation();
				List<GameFeedCategory> tSubCategorys = null;
				tSubCategorys = this.FeedStepOrderCategorys(GameFeedMainCategory.Outdoor);
				foreach(GameFeedCategory tSubCategory in tSubCategorys)
				{
					this.mCategoryOutdoorRemainingCounts[tSubCategory] = int.MaxValue;
				}
			}
			
			// Each scene is saved as it is processed, in array order.
			this.SaveSceneLimitation(tSceneId, pAllowEnter);
		}
	}
	
	/// <summary>
	/// Turns on each scene whose saved flag is nonzero and passes its check. A 0, a missing key or
	/// a failed check leaves the initial false. The keys are copied first because assigning through
	/// the indexer while enumerating Keys throws InvalidOperationException.
	/// </summary>
	private void LoadSceneLimitation()
	{
		List<GameSceneId> tKeys = new List<GameSceneId>();
		tKeys.AddRange(this.mSceneAllowEnterLimitation.Keys);
		foreach(GameSceneId tSceneId in tKeys)
		{
			string tLimitationKey = this.MakeSceneAllowEnterKey(tSceneId);
			if(false == PlayerPrefs.HasKey(tLimitationKey))
			{//之前没有保存过则不改变
				continue;
			}
			
			int tLimitation = PlayerPrefs.GetInt(tLimitationKey);
			
			// A saved 0 is skipped, so only saved unlocks have any effect.
			if(tLimitation == 0)
			{
				continue;
			}
			
			string tVerificationKey = (
				tLimitationKey + this.VerificationSuffix).GetHashCode().ToString();
			
			int tValidationValue = (
				this.EncryptionPrefix + tLimitation.ToString()).GetHashCode();
			if(tValidationValue == PlayerPrefs.GetInt(tVerificationKey))
			{//验证通过直接使用
				this.mSceneAllowEnterLimitation[tSceneId] = true;
			}
		}
	}
	
	/// <summary>
	/// Saves 1 or 0 with its check value, the hash of EncryptionPrefix plus that digit.
	/// </summary>
	private void SaveSceneLimitation(GameSceneId pSceneId, bool pAllowEnter)
	{
		string tLimitationKey = this.MakeSceneAllowEnterKey(pSceneId);
		int tLimitation = pAllowEnter ? 1 : 0;
		PlayerPrefs.SetInt(tLimitationKey, tLimitation);
		
		string tVerificationKey = (tLimitationKey + this.VerificationSuffix).GetHashCode().ToString();
		int tValidationValue = (this.EncryptionPrefix + tLimitation.ToString()).GetHashCode();
		PlayerPrefs.SetInt(tVerificationKey, tValidationValue);
	}
	
	/// <summary>
	/// Builds the name from the key prefix and the scene id's enum name, for example
	/// scene_allow_enter_id_Photo, and returns its hash code as text.
	/// </summary>
	private string MakeSceneAllowEnterKey(GameSceneId pSceneId)
	{
		string tLimitationKey = string.Format(
			"{0}_{1}", this.mSceneAllowEnterKey, pSceneId);
		return tLimitationKey.GetHashCode().ToString();
	}
	
	public bool AdsIsRemoved
	{
		get
		{
			return this.mAdsIsRemoved;
		}
	}
	
	/// <summary>
	/// Sets the flag once and saves 1 with its check value. Repeated calls do nothing.
	/// </summary>
	public void RemoveAds()
	{
		if(this.mAdsIsRemoved)
		{
			return;
		}
		
		this.mAdsIsRemoved = true;
		this.SaveRemoveAdsState(true);
	}
	
	private void SaveRemoveAdsState(bool pRemoveAds)
	{
		string tLimitationKey = this.mRemoveAdsStateKey.GetHashCode().ToString();
		int tLimitation = pRemoveAds ? 1 : 0;
		PlayerPrefs.SetInt(tLimitationKey, tLimitation);
		
		string tVerificationKey = (
			this.mRemoveAdsStateKey + this.VerificationSuffix).GetHashCode().ToString();
		
		int tValidationValue = (
			this.EncryptionPrefix + tLimitation.ToString()).GetHashCode();
		PlayerPrefs.SetInt(tVerificationKey, tValidationValue);
	}
	
	/// <summary>
	/// Starts from false and turns on only when a saved value exists, its check matches and the
	/// value is 1.
	/// </summary>
	private void LoadRemoveAdsState()
	{
		// Reset first, so a missing or failed record leaves the flag false.
		this.mAdsIsRemoved = false;
		
		string tLimitationKey = this.mRemoveAdsStateKey.GetHashCode().ToString();
		if(false == PlayerPrefs.HasKey(tLimitationKey))
		{//之前没有保存过则不改变
			return;
		}
		
		int tLimitation = PlayerPrefs.GetInt(tLimitationKey);
		
		string tVerificationKey = (
			this.mRemoveAdsStateKey + this.VerificationSuffix).GetHashCode().ToString();
		int tValidationValue = (
			this.EncryptionPrefix + tLimitation.ToString()).GetHashCode();
		if(tValidationValue == PlayerPrefs.GetInt(tVerificationKey))
		{//验证通过才需要使用
			this.mAdsIsRemoved = tLimitation == 1;
		}
	}
	
	/// <summary>
	/// Stores 1 under a plain key made of the scene and gesture enum names joined by an underscore,
	/// with no hashing and no check value.
	/// </summary>
	public void GestureIconUsed(GameSceneId pSceneId, TallenorGestureType pGestureType)
	{
		PlayerPrefs.SetInt(pSceneId + "_" + pGestureType, 1);
	}
	
	/// <summary>
	/// GetInt returns 0 for a missing key, so an unrecorded gesture reads as unused.
	/// </summary>
	public bool GestureIconIsUsed(GameSceneId pSceneId, TallenorGestureType pGestureType)
	{
		return !(PlayerPrefs.GetInt(pSceneId + "_" + pGestureType) == 0);
	}
	#endregion
	#region  //多个记录上面定义的变量
	/// <summary>
	/// Names from which the hashed storage keys are built. Changing one moves its values to new
	/// keys, so values saved under the old name are no longer found.
	/// </summary>
	private string mVerificationSuffix = "_verification";
	
	private string mInvitationRemainngTimesKey = "invitation_remaining_times";
	private string mDailyPresentLastDayKey = "daily_present_last_date";
	private string mRecordVersionKey = "record_version";
	private string mSceneAllowEnterKey = "scene_allow_enter_id";
	private string mRemoveAdsStateKey = "remove_ads";
	
	/// <summary>
	/// Holds -1 when no version was saved.
	/// </summary>
	private int mLoadedRecordVersion;
	private int mGoldCoinCount;
	private bool mIsFirstCheckNewVersion;
	/// <summary>
	/// InitStoreProductInfos fills this with four locked scenes, and LoadSceneLimitation and
	/// ReleaseSceneAllowEnter update it afterwards.
	/// </summary>
	private Dictionary<GameSceneId, bool> mSceneAllowEnterLimitation;
	private bool mAdsIsRemoved;
	#endregion
	#region//粉丝路径转换
	/// <summary>
	/// Builds two fan-sign players, each with one clip, SpecialOneByOneOnce mode, 1.0 and no base
	/// idle.
	/// </summary>
	private void InitSceneSignAnimInfos()
	{
		List<TallenorRoleIdleAnimData> tAnimationDatas = null;
		//--------------以下签名动作
		tAnimationDatas = new List<TallenorRoleIdleAnimData>();
		tAnimationDatas.Add(new TallenorRoleIdleAnimData("sign_in"));
		
		this.mFansSignInAnimPlayerData =	new TallenorRoleIdleAnimPlayerData(
			TallenorRoleIdleAnimPlayerData.AnimSwitchMode.SpecialOneByOneOnce, 1.0f, null, tAnimationDatas,null);
		
		tAnimationDatas = new List<TallenorRoleIdleAnimData>();
		tAnimationDatas.Add(new TallenorRoleIdleAnimData("signing"));
		this.mFansSigningAnimPlayerData =	new TallenorRoleIdleAnimPlayerData(
			TallenorRoleIdleAnimPlayerData.AnimSwitchMode.SpecialOneByOneOnce, 1.0f, null, tAnimationDatas,null);
	}
	
	/// <summary>
	/// Both getters return the shared players, which are null before Init.
	/// </summary>
	public TallenorRoleIdleAnimPlayerData FansSignInAnimPlayerData
	{
		get
		{
			return this.mFansSignInAnimPlayerData;
		}
	}
	
	public TallenorRoleIdleAnimPlayerData FansSigningAnimPlayerData
	{
		get
		{
			return this.mFansSigningAnimPlayerData;
		}
	}
	
	private TallenorRoleIdleAnimPlayerData mFansSignInAnimPlayerData;
	private TallenorRoleIdleAnimPlayerData mFansSigningAnimPlayerData;
	#endregion
	#region//获取设备型号
	/// <summary>
	/// Filled by InitDeviceInfoData and null before Init.
	/// </summary>
	private Dictionary<iPhoneGeneration, string> mTargetDeviceInfo;
	#endregion
}
