/*
 * Enums and small data holders that key and fill the tables GameData builds. Enum members act as
 * dictionary keys there, and some names also become saved keys. GameFeedCategory names are hashed
 * for saved feed counts, and GameSceneId and gesture names form scene unlock and gesture keys.
 * Renaming a member therefore moves its saved value to a key nothing has written. The data classes
 * only copy their constructor arguments into fields.
 */
using TallenorCommon.GlobalCommon;

public enum GameEyeTwinkState
{
	Open,
	Close,
}

/// <summary>
/// Max has no scene name or unlock entry in GameData.
/// </summary>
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
	/// <summary>
	/// Loading and Max have no UI name, so GetCategoryName returns string.Empty for them.
	/// </summary>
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

/// <summary>
/// Every member has button data in GameData. Gift belongs to neither the indoor nor the outdoor
/// list but is counted as indoor.
/// </summary>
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

/// <summary>
/// GameData builds every entry with volume 1.
/// </summary>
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

public enum GameBgMusicType
{
	MainMap,
	Dressup,
	Feed,
	Play,
	Hospital,
	Race,
	Photo,
	Store,
	Spa,
}

public enum GameStoreProductId
{
	Unlock_All,
	SceneLimitation_Feed,
	SceneLimitation_Hospital,
	SceneLimitation_Photo,
	SceneLimitation_Shower,
	Dresses,
	RemoveAds,
}

/// <summary>
/// In GameData, every NoCountLimit button is non-draggable, while the HasHideCount and HasShowCount
/// buttons are draggable.
/// </summary>
public enum FeedCountStyleType
{
	HasHideCount,
	NoCountLimit,
	HasShowCount,
}

public enum GameObstacleType
{
	BottomVine,
	MiddleVine,
	AiPlayer,
}

public enum GameInteractionType
{
	JumpLimitResum,
	EndLine,
}

public enum AnimListPlayMode
{
	RandomList,
}

public class GameFeedDragFrameButtonStyleData
{
	public GameFeedDragFrameButtonStyleData(string pSpriteName)
	{
		this.spriteName = pSpriteName;
	}
	
	public string spriteName;
}

public class GameFeedDragFrameButtonData
{
	public GameFeedDragFrameButtonData(string pName, GameFeedCategory pCategory, FeedCountStyleType pCountStyle, bool pIsDraggable, GameFeedDragFrameButtonStyleData pStyleData)
	{
		this.name = pName;
		this.mCategory = pCategory;
		this.countStyle = pCountStyle;
		this.isDraggable = pIsDraggable;
		this.styleData = pStyleData;
	}
	
	public GameFeedCategory Category
	{
		get
		{
			return this.mCategory;
		}
	}
	
	public string name;
	private GameFeedCategory mCategory;
	public FeedCountStyleType countStyle;
	public bool isDraggable;
	public GameFeedDragFrameButtonStyleData styleData;
}

/// <summary>
/// GameData sets either strength or mood for each category, never both. For example, Lemon adds 26
/// strength and Toyball adds 20 mood.
/// </summary>
public class GameInteractionAddStrengthData
{
	public GameInteractionAddStrengthData(GameFeedCategory pCategory, int pAddStrength, int pAddMood)
	{
		this.category = pCategory;
		this.addStrength = pAddStrength;
		this.addMood = pAddMood;
	}
	
	public GameFeedCategory category;
	public int addStrength;
	public int addMood;
}

public class GameSceneSimpleAnimData
{
	/// <summary>
	/// Chains to the two-argument constructor, with string.Empty as the sound name.
	/// </summary>
	public GameSceneSimpleAnimData(string pAnimName) : this(pAnimName, string.Empty)
	{
	}
	
	public GameSceneSimpleAnimData(string pAnimName, string pAudioName)
	{
		this.animName = pAnimName;
		this.audioName = pAudioName;
	}
	
	public string animName;
	public string audioName;
}

/// <summary>
/// GameData creates every entry with 0 delay frames.
/// </summary>
public class GameSceneSimpleAudioData
{
	public GameSceneSimpleAudioData(GameAudioClipType pType, string pAudioName, int pDelayFrames)
	{
		this.audioType = pType;
		this.audioName = pAudioName;
		this.delayFrames = pDelayFrames;
	}
	
	public GameAudioClipType audioType;
	public string audioName;
	public int delayFrames;
}
