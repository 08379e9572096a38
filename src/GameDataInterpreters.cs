using TallenorCommon.GlobalCommon;

public enum GameEyeTwinkState
{
	Open,
	Close,
}

public enum GameSceneId
{
	Loading,
	FeedIndoor,
	FeedOutdoor,
	Dressup,
	Race,
	Photo,
	Award,
	
	RWPhoto,
	Invitation,
	Store,
	
	Hospital,
	Shower,
	
	Max,
}

public enum GameDressMainCategory
{
	Loading,
	TopMenu,
	Dressup,
	
	Max,
}

public enum GameDressSubCategory//主要用来获取套装服装名前缀，一对一的对应关系
{
	Loading,
	
	Accessories,
	Dress,                      
	Eyelash,
	Eyeshadow,
	Hair,
	Horn,
	Shoes,
	Skin,
	Tail,
	Tattoo,
	Eyecolor,
	Wing,
	
	Max,
}

public enum GameFeedMainCategory
{
	Indoor,
	Outdoor,
}

public enum GameFeedCategory//用来找到对应的内部装配资源名，如Water_BucketwithWater_red
{
	Balloon,
	Carrot,//一对一的对应关系   资源名
	Grape,
	Grass,
	Icecream,
	Kiss,
	Heart,
	Nozzle,
	Sleep,
	Water,
	Whistle,
	Gift,
	Lemon,
	Lolly,
	Toyball,
	Stroke,     
	Radio,
	WantToRace,
	WantToHospital,
	WantToShower,
}

public class GameBgMusicContentInfo
{
	public GameBgMusicContentInfo(string pMusicResName, float pMusicVolume)
	{
		this.musicResName = pMusicResName;
		this.musicVolume = pMusicVolume;
	}
	
	public string musicResName;
	public float musicVolume;
}

public enum GameCharacterAnimType//一对一的对应关系
{                                   
	Common_Idle,
	Common_Walk,
	Common_Run,
	//赛车
	Race_Idle,
	Race_Run,
	Race_Jump,
	Race_Crouch,
	Race_Win,   
	Race_WinLoop,
	Race_Lose,
	Race_Collide,
	//飞行
	Fly_Idle,
	Fly_Glide,
	Fly_Sprint,
	Fly_Slow,
	Fly_TakeOff,
	Fly_SlowNormal,
	//医院
	Hospital_CureIdle,
	Hospital_PainThron,                     
	Hospital_PainInjection,
	Hospital_Wash,
	Hospital_Recovery,
	Hospital_MessionAllComplete,
	Hospital_Thermometer,
	Hospital_Medicine,
	//Spa
	Shower_ShakeWater,
	Shower_StartFirst,
	Shower_UpdateFirst,
	Shower_EndFirst,
	Shower_StartSecond,
	Shower_UpdateSecond,
	Shower_EndSecond,
	Shower_Blower,
	Shower_SingelCompleteOnce,
	Shower_AllComplete,	
	Shower_SingleComplete,//不合播放中的结构，唯独启动时播放
}

public enum GameAudioClipType
{
	Shower_ToolFinishedAudio,
	Shower_BrushMoveAudio,
	Shower_BrushDropAudio,
	Shower_ShampooMoveAudio,
	Shower_NozzleWorkAudio,
	Shower_TowelWorkAudio,
	Shower_BlowerWorkAudio,
	Shower_FlourWorkAudio,
	Shower_PerfumeWorkAudio,
	Shower_TipAudio,
	Shower_TapBubbleAudio,
	
	Hospital_CureListShowAudio,
	Hospital_MessionCompleteAudio,
	Hospital_ClipCollideAudio,
	Hospital_InjectionWorkAudio,
	Hospital_WashAudion,
	Hospital_InPlateAudio,
	Hospital_SprayAudio,
	Hospital_ThermometerAudio,
	Hospital_WoundplastWorkAudio,
	Hospital_HeartWorkAudio,
	Hospital_SpliceBoneAudio,
	Hospital_XRayMachineMoveAudio,
	Hospital_EatMedcineAudio,
	Hospital_XRayFindAudio,
	Hospital_EatMedcinePersonAudio,
	Hospital_SickPersonAudio,
	Hospital_SprayPersonAudio,
	Hospital_InjectionOrClipPersonAudio,
	Hospital_RecoveryPersonAudio,
	
	Race_TimeCutAudio,
	Race_GetCoinAudio,
	Race_GetFlyPropAudio,
	Race_GetPropAudio,
	Race_CollideObstacleAudio,
	Race_JumpAudio,
	Race_CollideEndAudio,
	Race_ScoreAddingAudio,
	Race_FontUIFallEffectAudio,
	Race_ShowSysUIAudio,
}
