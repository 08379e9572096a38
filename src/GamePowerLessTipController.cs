/*
 * Fills a tip popup's texture, text and font sizes per scene id through SetTargetDataBySceneId,
 * and dismisses it once. Start wires this object's press event to OnHomeButtonClick and
 * targetBrotherBotton's to OnCloseButtonClick, and disables UIPlaySound components under the
 * parent when music is off. Each dismiss path asks GameMainController.ShowOrHidePowerLessTip to
 * hide targetParentObj, passing true as the second argument only for the home button.
 */
using UnityEngine;

public class GamePowerLessTipController : MonoBehaviour 
{
	private GameMainController mMainController;
	public GameObject targetParentObj;
	public GameObject targetBrotherBotton;
	public UITexture targetTipTexture;
	public UILabel targetTipLabel;
	public UILabel targetButtonLabel;
	/// <summary>
	/// Set by the first dismiss and never cleared here, so later presses and back events are
	/// ignored.
	/// </summary>
	private bool mIsWork;
	
	void Start () 
	{
		if(GameMainController.SharedController != null)
		{
			mMainController = GameMainController.SharedController;
		}
		
		// onPress fires on both press and release; the handlers act only on release.
		UIEventListener.Get(gameObject).onPress = OnHomeButtonClick;
		UIEventListener.Get(targetBrotherBotton).onPress = OnCloseButtonClick;
		
		if(mMainController != null && mMainController.MusicIsOn == false)
		{
			UIPlaySound[] pUIPlaySounds = transform.parent.GetComponentsInChildren<UIPlaySound>();
			for(int i = 0; i < pUIPlaySounds.Length; i++)
			{
				pUIPlaySounds[i].enabled = false;
			}
		}
	}
	
	void OnHomeButtonClick (GameObject pObj, bool pIsDown)
	{
		if(!pIsDown)
		{
			if(mIsWork == true)
			{
				return;
			}
			
			mIsWork = true;
			// The coroutine runs on this component, so it depends on this object staying active;
			// the collider is disabled to stop further presses.
			StartCoroutine(mMainController.ShowOrHidePowerLessTip(false, true, targetParentObj));
			collider.enabled = false;
		}
	}
	
	void OnCloseButtonClick(GameObject pObj, bool pIsDown)
	{
		if(!pIsDown)
		{
			if(mIsWork == true)
			{
				return;
			}
			
			mIsWork = true;
			StartCoroutine(mMainController.ShowOrHidePowerLessTip(false, false, targetParentObj));
			collider.enabled = false;
		}
	}
	
	/// <summary>
	/// Same action as the close button, for external callers.
	/// </summary>
	public void ProgressBackEvent()
	{
		if(mIsWork == true)
		{
			return;
		}
		
		mIsWork = true;
		StartCoroutine(mMainController.ShowOrHidePowerLessTip(false, false, targetParentObj));
		collider.enabled = false;
	}
	
	public void SetTargetDataBySceneId(GameSceneId pTargetId)
	{
		// Ids not listed leave these empty, and the method returns without touching the popup.
		string pTextureName = string.Empty;
		string pContentText = string.Empty;
		string pButtonText = string.Empty;
		int pContentFontSize =  30;
		int pButtonFontSize = 30;
		switch(pTargetId)
		{
			case GameSceneId.Hospital:
				pContentFontSize = 30;
				pButtonFontSize = 30;
				pTextureName = "powerless/pony_powerless_sick";
				pContentText = Localization.Get("txt_powerless_hospital_tip");
				pButtonText = Localization.Get("txt_powerless_button_ok");
				break;
			case GameSceneId.Shower:
				pContentFontSize = 30;
				pButtonFontSize = 30;
				pTextureName = "powerless/pony_powerless_dirty";
				pContentText = Localization.Get("txt_powerless_spa_tip");
				pButtonText = Localization.Get("txt_powerless_button_ok");
				break;
			case GameSceneId.Race:
				pContentFontSize = 30;
				pButtonFontSize = 30;
				pTextureName = "powerless/pony_powerless_tired";
				pContentText = Localization.Get("txt_powerless_race_tip");
				pButtonText = Localization.Get("txt_powerless_button_ok");
				break;
			case GameSceneId.FeedIndoor:
				pContentFontSize = 30;
				pButtonFontSize = 30;
				pTextureName = "powerless/pony_powerless_good";
				pContentText = Localization.Get("txt_powerless_feed_tip");
				pButtonText = Localization.Get("txt_powerless_button_ok");
				break;
			case GameSceneId.FeedOutdoor:
				// FeedOutdoor and Dressup use smaller content fonts, 25 and 22, than the other
				// scenes' 30.
				pContentFontSize = 25;
				pButtonFontSize = 30;
				pTextureName = "powerless/pony_powerless_good";
				pContentText = Localization.Get("txt_powerless_play_tip");
				pButtonText = Localization.Get("txt_powerless_button_ok");
				break;
			case GameSceneId.Dressup:
				pContentFontSize = 22;
				pButtonFontSize = 30;
				pTextureName = "powerless/pony_powerless_good";
				pContentText = Localization.Get("txt_powerless_play_dress");
				pButtonText = Localization.Get("txt_powerless_button_ok");
				break;
		}
		
		if(pTextureName == string.Empty || pContentText == string.Empty)
		{
			return;
		}
		
		// Loads from a Resources folder path; a missing asset or one that is not a Texture2D gives
		// null and leaves the popup unchanged.
		Texture2D pLoadTexture = Resources.Load(pTextureName, typeof(Texture)) as Texture2D;
		if(pLoadTexture == null)
		{
			return;
		}
		
		targetTipTexture.mainTexture = pLoadTexture;
		// Resizes the widget to the loaded texture's pixel size.
		targetTipTexture.MakePixelPerfect();
		targetTipLabel.fontSize = pContentFontSize;
		targetTipLabel.text = pContentText;
		targetButtonLabel.fontSize = pButtonFontSize;
		targetButtonLabel.text = pButtonText;
	}
}
