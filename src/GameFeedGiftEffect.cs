/*
 * Animates a gift icon. Init loads the texture for the set category, picks the number sprite from
 * WillAddFoodCount, and tweens the icon over one second from a tenth of its size to full size at
 * the screen centre, while two backgrounds spin in opposite directions. A button click, or the
 * timer when autoDisappear is on, starts the disappear sequence; mBeginDisappear lets it start
 * only once. That sequence flies the icon to the category button if one is set, then deactivates
 * it and sets IsGiftEffectHide. GiftCategory and WillAddFoodCount must be set before Start, since
 * Init reads them there.
 */
using UnityEngine;
using System.Collections;
using TallenorCommon.GlobalCommon;

public class GameFeedGiftEffect : MonoBehaviour {

	public Transform giftIconTrans;
	public Transform background1Trans;
	public Transform background2Trans;
	public Transform giftNumberTrans;

	public bool showGrayBackground = true;
	public bool playAudioEffect = true;
	public bool autoDisappear;

	private bool mIsGiftEffectHide = false;

	private float speed = 30f;

	private GameFeedCategory mCategory;

	private Transform mUiCategoryButtonTrans;

	private int mWillAddFoodCount = 1;

	private bool mBeginDisappear = false;
	public GameObject mGrayBgObj;
	// Use this for initialization
	void Start () {
		Init();
	}
	
	// Update is called once per frame
	void Update () {
	
		// The layers turn 30 degrees per second each way, 60 degrees per second relative to each
		// other.
		background1Trans.Rotate(Vector3.forward, speed * Time.deltaTime);
		background2Trans.Rotate(Vector3.forward, -speed * Time.deltaTime);
	}
	
	private void Init() {
		GameUISpriteIDButton[] buttons = GetComponentsInChildren<GameUISpriteIDButton>();
		foreach(GameUISpriteIDButton button in buttons) {
			button.onWidgetClicked += OnSpriteButtonClicked;
			button.onWidgetPressed += OnSpriteButtonPressed;
			
			UIPlaySound buttonSound = button.GetComponent<UIPlaySound>();
			if(buttonSound != null) {
				buttonSound.enabled = GameMainController.SharedController.MusicIsOn;
			}
		}
		
		string giftSpriteName = GameData.SharedData.GetCategoryGiftSpriteName(mCategory);		
		Texture giftTexture = Resources.Load(giftSpriteName, typeof(Texture)) as Texture;
		UITexture giftTextureWidget = giftIconTrans.GetComponent<UITexture>();
		giftTextureWidget.mainTexture = giftTexture;
		
		
		// The scale is saved here and put back after MakePixelPerfect, so it stays as it was
		// before the sprite change.
		Vector3 originScale = giftNumberTrans.localScale;
		UISprite uiAddFoodSprite = giftNumberTrans.GetComponent<UISprite>();
		// A count of 3 gives feed_addstrength_effect_03; a count of 12 gives
		// feed_addstrength_effect_012.
		uiAddFoodSprite.spriteName = string.Format("feed_addstrength_effect_0{0}", mWillAddFoodCount);
		uiAddFoodSprite.MakePixelPerfect();
		giftNumberTrans.localScale = originScale;
		
		// Converted with the camera that draws this object's layer, so the move tween gets a
		// world-space point.
		Vector3 screenCenter = new Vector3(Screen.width/2, Screen.height/2, 0);
		Camera cameraForLayer = NGUITools.FindCameraForLayer(gameObject.layer);
		Vector3 worldCenter = cameraForLayer.ScreenToWorldPoint(screenCenter);
		iTween.MoveTo(gameObject, worldCenter, 1f);
		
		transform.localScale = Vector3.one * 0.1f;
		iTween.ScaleTo(gameObject, Vector3.one, 1f);
		
		mGrayBgObj.SetActive(showGrayBackground);
		
		if (playAudioEffect) {
			GameGlobalDefs.PlayAudioSource(gameObject, "4.01", false);
		}
		
		UIPlaySound appearSound = GetComponent<UIPlaySound>();
		if (appearSound != null) {
			// Plays only when playAudioEffect and the global music setting are both on.
			appearSound.enabled = playAudioEffect && TallenorGlobalDefs.Settings_MusicIsOn;
		}
		
		if(autoDisappear) {
			StartCoroutine(CheckAutoDisappear());
		}
	}
	
	IEnumerator CheckAutoDisappear() {
		yield return new WaitForSeconds(2f);
		
		// If a click has already begun the disappear, the timer stops here, so StartGiftDisappear
		// runs at most once.
		if(mBeginDisappear) {
			yield break;
		}
		
		mBeginDisappear = true;
		StartCoroutine(StartGiftDisappear());
	}
	
	public GameFeedCategory GiftCategory {
		set {
			mCategory = value;
		}
	}
	
	public Transform UiCategoryButtonTrans {
		set {
			mUiCategoryButtonTrans = value;
		}
	}
	
	public bool IsGiftEffectHide {
		get {
			return mIsGiftEffectHide;
		}
	}
	
	public int WillAddFoodCount {
		get {
			return mWillAddFoodCount;
		}
		set {
			mWillAddFoodCount = value;
		}
	}
	
	private void OnSpriteButtonClicked(TallenorUIWidget<TallenorUISpriteButtonData> pButton) {
		if(mBeginDisappear) {
			return;
		}
		mBeginDisappear = true;
		StartCoroutine(StartGiftDisappear());
	}
	
	private void OnSpriteButtonPressed(TallenorUIWidget<TallenorUISpriteButtonData> pButton, bool pIsDown) {
		pButton.Pressed = pIsDown;
	}
	
	IEnumerator StartGiftDisappear() {
		
		background1Trans.gameObject.SetActive(false);
		background2Trans.gameObject.SetActive(false);
		mGrayBgObj.SetActive(false);
		// Without a category button, the icon skips the fly-away and hides at once.
		if (mUiCategoryButtonTrans != null) {
			
			Vector3 targetPos = mUiCategoryButtonTrans.position;
			iTween.MoveTo(gameObject, iTween.Hash("position", targetPos, "time", 1f, "easetype", iTween.EaseType.easeOutCubic));
			// Moves and shrinks to a tenth of its size together, the reverse of the appear tween.
			iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.one * 0.1f, "time", 1f, "easetype", iTween.EaseType.easeOutCubic));
			
			yield return new WaitForSeconds(1f);
		}
		
		gameObject.SetActive(false);
		
		// Set only after the object is deactivated, so a caller polling this sees the effect fully
		// gone.
		mIsGiftEffectHide = true;
	}
}
