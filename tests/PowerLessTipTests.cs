/*
 * Shows the power-less tip through the main controller's coroutine and checks the tip controller
 * on its home button. Per scene the controller fills in the picture, the text and the font size.
 * Closing by the close button, the home button or the back event hides the tip and clears the
 * screen mask. Only the home button loads the home scene.
 */
using UnityEngine;
using Xunit;

public class PowerLessTipTests
{
	GameMainController mMain;
	GameObject mTip;
	GameObject mCloseButton;
	GamePowerLessTipController mController;

	/// <summary>The tip shown: its home button holds the controller, the close button is its brother.</summary>
	void ShowTip(bool pMusicIsOn)
	{
		mMain = Scene.NewGame();
		mMain.MusicIsOn = pMusicIsOn;
		mTip = new GameObject("PowerlessTip");
		GameObject tHomeButton = Scene.Child(mTip, "HomeButton");
		tHomeButton.AddComponent<BoxCollider>();
		tHomeButton.AddComponent<UIPlaySound>();
		mCloseButton = Scene.Child(mTip, "CloseButton");
		mCloseButton.AddComponent<UIPlaySound>();
		mController = tHomeButton.AddComponent<GamePowerLessTipController>();
		mController.targetParentObj = mTip;
		mController.targetBrotherBotton = mCloseButton;
		mController.targetTipTexture = Scene.Child(mTip, "Picture").AddComponent<UITexture>();
		mController.targetTipLabel = Scene.Child(mTip, "Tip").AddComponent<UILabel>();
		mController.targetButtonLabel = Scene.Child(mTip, "ButtonText").AddComponent<UILabel>();
		Loop.Advance(1 / 60f);
		// The coroutine runs on the controller's own object; 0.4 s lets it finish showing, with
		// the mask collider on.
		mController.StartCoroutine(mMain.ShowOrHidePowerLessTip(true, false, mTip));
		Loop.Advance(0.4f);
	}

	[Fact]
	public void EachSceneShowsItsPictureTextAndSizes()
	{
		ShowTip(true);
		Assert.True(mMain.MainScreenMask.ColliderEnabled);
		mController.SetTargetDataBySceneId(GameSceneId.Race);
		Assert.Equal("pony_powerless_tired", mController.targetTipTexture.mainTexture.name);
		Assert.Equal(256, mController.targetTipTexture.width);
		Assert.Equal("Your pony is too tired to race. Let her rest and eat first!", mController.targetTipLabel.text);
		Assert.Equal(30, mController.targetTipLabel.fontSize);
		Assert.Equal("OK", mController.targetButtonLabel.text);

		mController.SetTargetDataBySceneId(GameSceneId.FeedOutdoor);
		Assert.Equal(25, mController.targetTipLabel.fontSize);
		mController.SetTargetDataBySceneId(GameSceneId.Dressup);
		Assert.Equal(22, mController.targetTipLabel.fontSize);
		Assert.Equal("pony_powerless_good", mController.targetTipTexture.mainTexture.name);
		string tDressText = mController.targetTipLabel.text;

		// Award gets the same text and font size as Dressup.
		mController.SetTargetDataBySceneId(GameSceneId.Award);
		Assert.Equal(tDressText, mController.targetTipLabel.text);
		Assert.Equal(22, mController.targetTipLabel.fontSize);
	}

	[Fact]
	public void TheCloseButtonHidesItAndOnlyTheFirstCloseCounts()
	{
		ShowTip(true);
		mCloseButton.SendMessage("OnPress", true);
		// Pressing down alone leaves the tip showing; it closes on release.
		Assert.True(mMain.ScreenPopupIsShowing);
		mCloseButton.SendMessage("OnPress", false);
		// This home release after the close is ignored: the controller's collider is already off
		// and the level stays "Test", not Home_Scene.
		mController.SendMessage("OnPress", false);
		Assert.False(mMain.ScreenPopupIsShowing);
		Assert.False(mMain.MainScreenMask.ColliderEnabled);
		Assert.False(mController.collider.enabled);
		// 0.35 s is enough for the tip to deactivate and the mask to fade to clear.
		Loop.Advance(0.35f);
		Assert.False(mTip.activeSelf);
		Assert.Equal("Test", Application.loadedLevelName);
		Assert.Equal(Color.clear, mMain.MainScreenMask.GetComponent<UISprite>().color);
	}

	[Fact]
	public void TheHomeButtonHidesItAndGoesHome()
	{
		ShowTip(true);
		mController.SendMessage("OnPress", false);
		Loop.Advance(0.35f);
		Assert.Equal("Home_Scene", Application.loadedLevelName);
	}

	[Fact]
	public void TheBackEventHidesItAndWithMusicOffItsButtonsAreSilent()
	{
		ShowTip(false);
		Assert.False(mCloseButton.GetComponent<UIPlaySound>().enabled);
		Assert.False(mController.GetComponent<UIPlaySound>().enabled);
		mController.ProgressBackEvent();
		// The second back event does nothing more, and neither one leaves the test level.
		mController.ProgressBackEvent();
		Loop.Advance(0.35f);
		Assert.False(mTip.activeSelf);
		Assert.Equal("Test", Application.loadedLevelName);
	}
}
