/*
 * Shows a popup prefab under the screen root with a dimmed mask behind it, waits until the popup
 * has disappeared, then tears it down and calls onPopupProcessFinished. Start runs the ShowPopup
 * coroutine. The button, collider and back handlers call Disappear on the transition player, and
 * its onUIDisappeared event clears mPreviewPopupIsShowing, which ends the coroutine's wait loop.
 */
using UnityEngine;
using System.Collections;
using TallenorCommon.GlobalCommon;

public class GameFeedFlyGiftPopupManager : MonoBehaviour {
	public delegate void OnPopupProcessFinished();
	public OnPopupProcessFinished onPopupProcessFinished;

	public GameObject flyGiftUIPopupObjectPrefab;
	
	private GameObject mFlyGiftUIPopupObject;

	private TallenorUITransitionPlayer mGiftPopupTransitionPlayer;
	
	private GameMainController mMainController;
	
	/// <summary>
	/// True if popup is Showing.
	/// </summary>
	private bool mPreviewPopupIsShowing;
	
	// Use this for initialization
	void Start () {
		mMainController = GameMainController.SharedController;
		
		// Set before the coroutine starts, because the wait loop exits as soon as this is false.
		mPreviewPopupIsShowing = true;
		
		StartCoroutine(ShowPopup());
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	IEnumerator ShowPopup() {
		
		// An existing popup object means a run is already in progress, so a second run returns at
		// once.
		if(mFlyGiftUIPopupObject != null) {
			yield break;
		}

		if(flyGiftUIPopupObjectPrefab == null) {
			Debug.LogError("[Feed] Fly Gift UIPopup Prefab is null.");
			yield break;
		}
		
		mFlyGiftUIPopupObject	= TallenorGlobalDefs.AddChild(mMainController.ScreenRootTrans.gameObject, flyGiftUIPopupObjectPrefab);

		mGiftPopupTransitionPlayer = mFlyGiftUIPopupObject.GetComponent<TallenorUITransitionPlayer>();
		
		mGiftPopupTransitionPlayer.onUIAppeared += OnPreviewPopupAppeared;
		mGiftPopupTransitionPlayer.onUIDisappeared += OnPreviewPopupDisappeared;
		
		// The mask collider and the half-transparent black fade stay on until the wait loop ends,
		// and are undone after it.
		mMainController.MainScreenMask.ColliderEnabled = true;
		
		mMainController.ScreenFadeMask(new Color(0, 0, 0, 0.5f), 0.3f);
		
		GameUISpriteIDButton[] buttons = mFlyGiftUIPopupObject.GetComponentsInChildren<GameUISpriteIDButton>();
		foreach(GameUISpriteIDButton button in buttons) {
			button.onWidgetClicked += OnSpriteButtonClicked;
			button.onWidgetPressed += OnSpriteButtonPressed;
			
			UIPlaySound buttonSound = button.GetComponent<UIPlaySound>();
			if(buttonSound != null) {
				// Click sounds follow the music setting as it was when the popup opened.
				buttonSound.enabled = mMainController.MusicIsOn;
			}
		}
		
		UIButton uiColliderArea = mFlyGiftUIPopupObject.GetComponentInChildren<UIButton>();
		UIEventListener.Get(uiColliderArea.gameObject).onClick = OnClickColliderArea;
		
		mGiftPopupTransitionPlayer.Appear();
		
		// Polls once per frame. If the disappear event never fires, the coroutine never finishes
		// and the cleanup below never runs.
		while(mPreviewPopupIsShowing) {
			yield return new WaitForEndOfFrame();
		}

		mMainController.ScreenPopupIsShowing 	= false;
		mMainController.MainScreenMask.ColliderEnabled = false;
		mMainController.ScreenFadeMask(Color.clear, 0.3f);

		// Handlers are detached before the popup object is destroyed.
		foreach(GameUISpriteIDButton button in buttons) {
			button.onWidgetClicked -= OnSpriteButtonClicked;
			button.onWidgetPressed -= OnSpriteButtonPressed;
		}

		Destroy(mFlyGiftUIPopupObject);
		mFlyGiftUIPopupObject = null;
		
		if(onPopupProcessFinished != null) {
			onPopupProcessFinished();
		}
	}
	
	private void OnPreviewPopupAppeared(TallenorUITransitionPlayer pPanel) {
	}
	
	private void OnPreviewPopupDisappeared(TallenorUITransitionPlayer pPanel) {
		mPreviewPopupIsShowing	= false;
	}
	
	private void OnSpriteButtonClicked(TallenorUIWidget<TallenorUISpriteButtonData> pItem) {
		if(!mPreviewPopupIsShowing) {
			return;
		}
		
		mGiftPopupTransitionPlayer.Disappear();
	}
	
	/// <summary>
	/// Press feedback is passed to the button only while the popup is showing.
	/// </summary>
	private void OnSpriteButtonPressed(TallenorUIWidget<TallenorUISpriteButtonData> pItem, bool pIsDown) {
		if(!mPreviewPopupIsShowing) {
			return;
		}
		
		pItem.Pressed	= pIsDown;
	}
	
	private void OnClickColliderArea(GameObject go) {
		if(!mPreviewPopupIsShowing) {
			return;
		}
		
		mGiftPopupTransitionPlayer.Disappear();
	}
	
	public void BackEventProgress() {
		// Like the click handlers, a back event before Start or after the popup has disappeared is
		// ignored.
		if(!mPreviewPopupIsShowing) {
			return;
		}
		
		mGiftPopupTransitionPlayer.Disappear();
	}
}
