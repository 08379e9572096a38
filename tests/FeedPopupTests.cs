/*
 * Drives two feed pop-ups through the scene loop. The fly gift pop-up is built from a prefab kept
 * under an inactive holder and shown under the screen root with the main screen mask dimmed behind
 * it. It is dismissed by its button, its collider area or the back event, and each dismissal
 * raises the manager's finished event once. The gift effect is a UI-layer object that grows while
 * flying to the centre of the UI camera's view. It then either flies into its category button when
 * clicked or hides by itself.
 */
using TallenorCommon.GlobalCommon;
using UnityEngine;
using Xunit;

public class FeedPopupTests
{
	GameMainController mMain;
	GameFeedFlyGiftPopupManager mPopupManager;
	/// <summary>
	/// Counts the manager's finished events; each start sets it back to 0, so one dismissed pop-up
	/// must leave it at 1.
	/// </summary>
	int mFinishedCount;

	static void AssertNear(Vector3 pExpected, Vector3 pActual, float pTolerance)
	{
		Assert.True(Vector3.Distance(pExpected, pActual) < pTolerance, "expected " + pExpected + " but was " + pActual);
	}

	/// <summary>The fly gift pop-up's manager with its prefab kept under an inactive holder, as an asset.</summary>
	void StartFlyGiftPopup(bool pWithPrefab)
	{
		mMain = Scene.NewGame();
		GameObject tAssets = new GameObject("Assets");
		tAssets.SetActive(false);
		GameObject tPrefab = Scene.Child(tAssets, "FlyGiftPopup");
		tPrefab.AddComponent<TallenorUITransitionPlayer>();
		GameObject tButton = Scene.Child(tPrefab, "OkButton");
		tButton.AddComponent<UISprite>().spriteName = "btn_ok";
		tButton.AddComponent<GameUISpriteIDButton>().widgetData = new TallenorUISpriteButtonData("btn_ok", "btn_ok_pressed");
		tButton.AddComponent<UIPlaySound>();
		Scene.Child(tPrefab, "ColliderArea").AddComponent<UIButton>();

		mPopupManager = new GameObject("FlyGift").AddComponent<GameFeedFlyGiftPopupManager>();
		// With no prefab the manager gets null, which the last fly gift test uses.
		mPopupManager.flyGiftUIPopupObjectPrefab = pWithPrefab ? tPrefab : null;
		mFinishedCount = 0;
		mPopupManager.onPopupProcessFinished += () => mFinishedCount++;
	}

	/// <summary>
	/// Instantiated copies carry Unity's "(Clone)" suffix; null here means the pop-up is gone from
	/// the screen root.
	/// </summary>
	Transform Popup { get { return mMain.ScreenRootTrans.Find("FlyGiftPopup(Clone)"); } }

	[Fact]
	public void FlyGiftPopupAppearsDimsTheScreenAndCleansUpOnceWhenItsButtonIsClicked()
	{
		StartFlyGiftPopup(true);
		// Music is turned off before the first frame, so the pop-up's button sound comes up
		// disabled.
		mMain.MusicIsOn = false;
		Loop.Advance(1 / 60f);
		Assert.NotNull(Popup);
		Assert.True(mMain.MainScreenMask.ColliderEnabled);
		Loop.Advance(0.4f);
		// After 0.4 s the mask has faded to black at half alpha.
		Assert.Equal(new Color(0, 0, 0, 0.5f), mMain.MainScreenMask.GetComponent<UISprite>().color);
		GameObject tButton = Popup.Find("OkButton").gameObject;
		Assert.False(tButton.GetComponent<UIPlaySound>().enabled);

		tButton.SendMessage("OnPress", true);
		Assert.Equal("btn_ok_pressed", tButton.GetComponent<UISprite>().spriteName);
		tButton.SendMessage("OnPress", false);
		Assert.Equal("btn_ok", tButton.GetComponent<UISprite>().spriteName);

		tButton.SendMessage("OnClick");
		// The second click lands before the close finishes and must not raise the finished event
		// again.
		tButton.SendMessage("OnClick");
		Loop.Advance(0.35f);
		Assert.Null(Popup);
		Assert.False(mMain.MainScreenMask.ColliderEnabled);
		Assert.Equal(1, mFinishedCount);
		// The mask fades back to clear after the pop-up is gone, and the count still stays at 1.
		Loop.Advance(0.4f);
		Assert.Equal(Color.clear, mMain.MainScreenMask.GetComponent<UISprite>().color);
		Assert.Equal(1, mFinishedCount);
	}

	[Fact]
	public void TheColliderAreaAndTheBackEventDismissItToo()
	{
		// Each pass starts a new game, so the counter and the pop-up are fresh; music is left on,
		// so the button sound is enabled.
		foreach(bool tByBackEvent in new[]{false, true})
		{
			StartFlyGiftPopup(true);
			Loop.Advance(0.4f);
			Assert.True(Popup.Find("OkButton").GetComponent<UIPlaySound>().enabled);
			if(tByBackEvent)
			{
				mPopupManager.BackEventProgress();
			}
			else
			{
				Popup.Find("ColliderArea").SendMessage("OnClick");
			}
			Loop.Advance(0.4f);
			Assert.Null(Popup);
			Assert.Equal(1, mFinishedCount);
		}
	}

	[Fact]
	public void AMissingPrefabOnlyLogsItsError()
	{
		StartFlyGiftPopup(false);
		Loop.Advance(0.5f);
		// A start without a prefab shows nothing, leaves the mask collider off and never raises
		// the finished event.
		Assert.Null(Popup);
		Assert.False(mMain.MainScreenMask.ColliderEnabled);
		Assert.Equal(0, mFinishedCount);
	}

	/// <summary>A gift effect on the UI layer, drawn by an orthographic camera centred on (1, 2, 0).</summary>
	static GameFeedGiftEffect NewGiftEffect()
	{
		Scene.NewGame();
		GameObject tCamera = new GameObject("UICamera");
		Camera tUiCamera = tCamera.AddComponent<Camera>();
		tUiCamera.orthographic = true;
		// 1 << 5 selects only layer 5, the layer the effect is put on below.
		tUiCamera.cullingMask = 1 << 5;
		// The camera's centre at (1, 2, 0) is where the effect must end up after flying in from
		// (-3, -3, 0).
		tCamera.transform.position = new Vector3(1, 2, 0);

		GameObject tEffect = new GameObject("GiftEffect");
		tEffect.layer = 5;
		tEffect.transform.position = new Vector3(-3, -3, 0);
		GameFeedGiftEffect tGift = tEffect.AddComponent<GameFeedGiftEffect>();
		tGift.giftIconTrans = Scene.Child(tEffect, "Icon").AddComponent<UITexture>().transform;
		tGift.background1Trans = Scene.Child(tEffect, "Background1").transform;
		tGift.background2Trans = Scene.Child(tEffect, "Background2").transform;
		tGift.giftNumberTrans = Scene.Child(tEffect, "Number").AddComponent<UISprite>().transform;
		// The number's own scale of 2 must come through the effect's grow animation unchanged.
		tGift.giftNumberTrans.localScale = new Vector3(2, 2, 1);
		tGift.mGrayBgObj = Scene.Child(tEffect, "GrayBackground");
		Scene.Child(tEffect, "Button").AddComponent<GameUISpriteIDButton>();
		tEffect.AddComponent<UIPlaySound>();
		tGift.GiftCategory = GameFeedCategory.Carrot;
		return tGift;
	}

	[Fact]
	public void GiftEffectFliesToTheCentreGrowingAndIntoItsCategoryButtonWhenClicked()
	{
		GameFeedGiftEffect tGift = NewGiftEffect();
		// A count of 2 picks the number sprite ending in 02.
		tGift.WillAddFoodCount = 2;
		Transform tCategoryButton = new GameObject("CarrotButton").transform;
		tCategoryButton.position = new Vector3(5, 0, 0);
		tGift.UiCategoryButtonTrans = tCategoryButton;
		Loop.Advance(1 / 60f);

		UITexture tIcon = tGift.giftIconTrans.GetComponent<UITexture>();
		Assert.Equal("feed_gift_carrot", tIcon.mainTexture.name);
		Assert.Equal(128, tIcon.mainTexture.width);
		Assert.Equal("feed_addstrength_effect_02", tGift.giftNumberTrans.GetComponent<UISprite>().spriteName);
		AssertNear(new Vector3(2, 2, 1), tGift.giftNumberTrans.localScale, 0.001f);
		// The effect starts at a tenth of full size, is still between 0.2 and 0.99 at about 0.5 s,
		// and reaches 1 at the camera centre by about 1.1 s.
		AssertNear(Vector3.one * 0.1f, tGift.transform.localScale, 0.001f);
		Assert.Equal("4.01", tGift.GetComponent<AudioSource>().clip.name);
		Assert.True(tGift.GetComponent<UIPlaySound>().enabled);
		Assert.True(tGift.mGrayBgObj.activeSelf);

		Loop.Advance(0.5f);
		Assert.InRange(tGift.transform.localScale.x, 0.2f, 0.99f);
		Loop.Advance(0.6f);
		AssertNear(Vector3.one, tGift.transform.localScale, 0.01f);
		AssertNear(new Vector3(1, 2, 0), tGift.transform.position, 0.01f);

		// A click hides both backgrounds and the gray layer at once; the effect itself is still
		// shown at about 0.5 s and is hidden by about 1.05 s, within 0.3 of the category button at
		// (5, 0, 0).
		tGift.transform.Find("Button").SendMessage("OnClick");
		Assert.False(tGift.background1Trans.gameObject.activeSelf);
		Assert.False(tGift.background2Trans.gameObject.activeSelf);
		Assert.False(tGift.mGrayBgObj.activeSelf);
		Loop.Advance(0.5f);
		Assert.True(tGift.gameObject.activeSelf);
		Loop.Advance(0.55f);
		Assert.False(tGift.gameObject.activeSelf);
		Assert.True(tGift.IsGiftEffectHide);
		AssertNear(new Vector3(5, 0, 0), tGift.transform.position, 0.3f);
	}

	[Fact]
	public void WithNoGiftSpriteAndAutoDisappearItStillFliesInThenHidesAfterTwoSecondsAndWithMusicOffIsSilent()
	{
		GameFeedGiftEffect tGift = NewGiftEffect();
		// Kiss has no gift sprite name, so the icon texture stays empty; with no count set, the
		// number sprite ending in 01 is used.
		tGift.GiftCategory = GameFeedCategory.Kiss;
		// With music off in the global setting no audio source is added and the effect's button
		// sound is disabled.
		TallenorGlobalDefs.Settings_MusicIsOn = false;
		tGift.autoDisappear = true;
		Loop.Advance(1 / 60f);
		Assert.Null(tGift.giftIconTrans.GetComponent<UITexture>().mainTexture);
		Assert.Equal("feed_addstrength_effect_01", tGift.giftNumberTrans.GetComponent<UISprite>().spriteName);
		AssertNear(Vector3.one * 0.1f, tGift.transform.localScale, 0.001f);
		Assert.Null(tGift.GetComponent<AudioSource>());
		Assert.False(tGift.GetComponent<UIPlaySound>().enabled);
		// With autoDisappear set, the effect is still shown at about 1.92 s and hidden by about
		// 2.12 s.
		Loop.Advance(1.9f);
		Assert.True(tGift.gameObject.activeSelf);
		Loop.Advance(0.2f);
		Assert.False(tGift.gameObject.activeSelf);
		Assert.True(tGift.IsGiftEffectHide);
	}
}
