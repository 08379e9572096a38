using UnityEngine;
using System.Collections;
using TallenorCommon.GlobalCommon;

/// <summary>
/// The game's start: loads GameData, and owns the screen's mask and pop-ups.
/// </summary>
public class GameMainController : MonoBehaviour
{
	public static GameMainController SharedController { get; private set; }
	
	public Transform sceneCharacterRootTrans;
	public Transform screenRootTrans;
	public GameScreenMask mainScreenMask;
	
	private int mFadeIndex;
	
	void Awake()
	{
		SharedController = this;
		GameData.SharedData.Init();
	}
	
	public Transform SceneCharacterRootTrans
	{
		get
		{
			return sceneCharacterRootTrans;
		}
	}
	
	public Transform ScreenRootTrans
	{
		get
		{
			return screenRootTrans;
		}
	}
	
	public GameScreenMask MainScreenMask
	{
		get
		{
			return mainScreenMask;
		}
	}
	
	public bool MusicIsOn
	{
		get
		{
			return TallenorGlobalDefs.Settings_MusicIsOn;
		}
		set
		{
			TallenorGlobalDefs.Settings_MusicIsOn = value;
		}
	}
	
	public bool ScreenPopupIsShowing { get; set; }
	
	/// <summary>
	/// Fades the mask's colour to pColor over pTime; a newer fade takes over.
	/// </summary>
	public void ScreenFadeMask(Color pColor, float pTime)
	{
		StartCoroutine(FadeMask(pColor, pTime, ++mFadeIndex));
	}
	
	IEnumerator FadeMask(Color pColor, float pTime, int pFadeIndex)
	{
		UIWidget tWidget = mainScreenMask.GetComponent<UIWidget>();
		Color tFromColor = tWidget.color;
		for(float tTime = 0; tTime < pTime && pFadeIndex == mFadeIndex; tTime += Time.deltaTime)
		{
			tWidget.color = Color.Lerp(tFromColor, pColor, tTime / pTime);
			yield return null;
		}
		
		if(pFadeIndex == mFadeIndex)
		{
			tWidget.color = pColor;
		}
	}
	
	/// <summary>
	/// Shows or hides the powerless tip; with pGoHome it then loads the home scene. It runs on the
	/// tip's own behaviour, so it deactivates the tip last.
	/// </summary>
	public IEnumerator ShowOrHidePowerLessTip(bool pShow, bool pGoHome, GameObject pTipObj)
	{
		ScreenPopupIsShowing = pShow;
		mainScreenMask.ColliderEnabled = pShow;
		if(pShow)
		{
			pTipObj.SetActive(true);
		}
		ScreenFadeMask(pShow ? new Color(0, 0, 0, 0.5f) : Color.clear, 0.3f);
		yield return new WaitForSeconds(0.3f);
		
		if(pShow)
		{
			yield break;
		}
		if(pGoHome)
		{
			Application.LoadLevel(GameData.SharedData.mSceneName[GameSceneId.FeedIndoor]);
		}
		pTipObj.SetActive(false);
	}
}
