/*
 * Checks the shared game data across new and restarted games, with each test restarting wherever a
 * value must load again from PlayerPrefs. The first test reads answers straight from the tables
 * loaded at start. The rest cover feed counts, store purchases, invitations, ad removal, the daily
 * present date and gesture flags. Saved values sit under the hash code of their name as a string.
 * Several tests write such a key by hand to show that a value without a matching verification
 * loads as zero, locked or unset.
 */
using System;
using System.Linq;
using TallenorCommon.DressOrganization;
using TallenorCommon.GlobalCommon;
using UnityEngine;
using Xunit;

public class GameDataTests
{
	static GameData Data { get { return GameData.SharedData; } }

	/// <summary>
	/// The store product list is compared against these identifiers in enum order, and purchases
	/// and hand-written keys below are addressed by them.
	/// </summary>
	static string BundleId(GameStoreProductId pProductId)
	{
		return GamePluginManager.ShareManager.StoreProductBundleIdentifier(pProductId);
	}

	[Fact]
	public void LookupsAnswerFromTheTablesThatTheStartLoads()
	{
		Scene.NewGame();
		Assert.Equal("pony_BgMusic_Race", Data.BgMusicResourceName(GameBgMusicType.Race).musicResName);
		Assert.Equal("eat_01", Data.GetCharacterEatFoodAnimPlayerData(GameFeedCategory.Grass).basicAnimData.animName);
		Assert.Equal("home_hay_001", Data.GetFoodIsEatedAnimData(GameFeedCategory.Grass).animName);
		// Sleep has neither an eat animation nor an eaten-food animation, so both lookups give
		// null.
		Assert.Null(Data.GetCharacterEatFoodAnimPlayerData(GameFeedCategory.Sleep));
		Assert.Null(Data.GetFoodIsEatedAnimData(GameFeedCategory.Sleep));
		Assert.Equal("love", Data.FeedUICategoryData(GameFeedCategory.Heart).name);
		Assert.Equal(26, Data.GetInteractionAddStrengthData(GameFeedCategory.Lemon).addStrength);
		Assert.Equal("feed_gift_carrot", Data.GetCategoryGiftSpriteName(GameFeedCategory.Carrot));
		// Kiss gives an empty string rather than null, which leaves the gift effect without an
		// icon.
		Assert.Equal(string.Empty, Data.GetCategoryGiftSpriteName(GameFeedCategory.Kiss));
		Assert.True(Data.CategoryIsFood(GameFeedCategory.Grass));
		Assert.False(Data.CategoryIsFood(GameFeedCategory.Kiss));
		Assert.Equal("5.04", Data.GameSceneAnimDatas(GameCharacterAnimType.Race_Win).audioName);
		Assert.Equal(2, Data.GameScenePlayerAnimDatas(GameCharacterAnimType.Race_WinLoop).Count);
		Assert.Equal("3.06", Data.GameSceneAudioClipData(GameAudioClipType.Race_JumpAudio).audioName);
		Assert.Equal("4.12", Data.GameSceneAudioClipData(GameAudioClipType.Hospital_EatMedcineAudio).audioName);
		Assert.Equal("hair", Data.GetCategoryName(GameDressSubCategory.Hair));
		Assert.True(Data.DressUICategoryAllowCleaned("dress"));
		Assert.False(Data.DressUICategoryAllowCleaned("hair"));
		Assert.True(Data.GetDressSupportChangeColor("wing"));
		Assert.Equal("color/dressup_color_slider_default", Data.GetDressColorSliderPalette("tattoo"));
		// iPads map to "iPad", and an iPod touch counts as "iPhone".
		Assert.Equal("iPad", Data.GetDeviceInfo(iPhoneGeneration.iPadAir2));
		Assert.Equal("iPhone", Data.GetDeviceInfo(iPhoneGeneration.iPodTouch5Gen));
		Assert.Equal("Race_Scene", Data.mSceneName[GameSceneId.Race]);
		Assert.Equal(15, Data.CharacterNpcNames.Count);
	}

	[Fact]
	public void FeedCountsStartFromTheDefaultsAndLoadAsSavedAfterARestart()
	{
		Scene.NewGame();
		// A new game gives one carrot and no grapes, while grass and water have no count limit.
		Assert.Equal(1, Data.FeedRemainingCount(GameFeedCategory.Carrot));
		Assert.False(Data.FeedHasRemainingCount(GameFeedCategory.Grape));
		Assert.True(Data.FeedCountLimitationIsReleased(GameFeedCategory.Grass));
		Assert.True(Data.FeedCountLimitationIsReleased(GameFeedCategory.Water));

		Data.AddFeedRemainingCount(GameFeedCategory.Carrot, 2);
		// Taking 5 from a grape count of 0 gives 0 after the restart, not −5, and taking 1 from
		// unlimited grass keeps it unlimited.
		Data.AddFeedRemainingCount(GameFeedCategory.Grape, -5);
		// Gift reads 3 after the restart once 2 are added.
		Data.AddFeedGiftCount(2);
		Data.AddFeedRemainingCount(GameFeedCategory.Grass, -1);
		Scene.Restart();

		Assert.Equal(3, Data.FeedRemainingCount(GameFeedCategory.Carrot));
		Assert.Equal(0, Data.FeedRemainingCount(GameFeedCategory.Grape));
		Assert.Equal(3, Data.FeedRemainingCount(GameFeedCategory.Gift));
		Assert.True(Data.FeedCountLimitationIsReleased(GameFeedCategory.Grass));
	}

	[Fact]
	public void ASavedCountWhoseVerificationDoesNotMatchLoadsAsZero()
	{
		Scene.NewGame();
		Data.AddFeedRemainingCount(GameFeedCategory.Carrot, 4);
		// Writing 99 under the carrot key without a matching verification makes the count load as
		// 0, not 99 and not the 1 + 4 = 5 saved before.
		PlayerPrefs.SetInt("Carrot".GetHashCode().ToString(), 99);
		Scene.Restart();
		Assert.Equal(0, Data.FeedRemainingCount(GameFeedCategory.Carrot));
	}

	[Fact]
	public void OutdoorItemsCountOnlyUntilTheOutdoorSceneIsReleased()
	{
		Scene.NewGame();
		// Before the outdoor scene is released, outdoor counts last only for the running game: 2
		// balloons read 0 after a restart.
		Data.AddFeedRemainingCount(GameFeedCategory.Balloon, 2);
		Assert.Equal(2, Data.FeedRemainingCount(GameFeedCategory.Balloon));
		Scene.Restart();
		Assert.Equal(0, Data.FeedRemainingCount(GameFeedCategory.Balloon));

		// Releasing the scene lifts the balloon limit, so even a negative change leaves it
		// unlimited, and the lift outlasts the restart for toy balls too.
		Data.ReleaseSceneAllowEnter(new[]{GameSceneId.FeedOutdoor}, true);
		Data.AddFeedRemainingCount(GameFeedCategory.Balloon, -3);
		Assert.True(Data.FeedCountLimitationIsReleased(GameFeedCategory.Balloon));
		Scene.Restart();
		Assert.True(Data.FeedCountLimitationIsReleased(GameFeedCategory.Toyball));
	}

	[Fact]
	public void BeforeAnyPurchaseTheStoresScenesAreLockedAndAdsShow()
	{
		Scene.NewGame();
		Assert.Equal(Enum.GetValues(typeof(GameStoreProductId)).Cast<GameStoreProductId>().Select(BundleId),
			Data.StoreProductDatas.Select(p => p.BundleId));
		foreach(GameSceneId tSceneId in new[]{GameSceneId.FeedOutdoor, GameSceneId.Photo, GameSceneId.Hospital, GameSceneId.Shower})
		{
			Assert.False(Data.IsSceneAllowEnter(tSceneId));
		}
		Assert.True(Data.IsSceneAllowEnter(GameSceneId.Race));
		Assert.False(Data.AdsIsRemoved);
		Assert.False(TallenorDressAssetManager.SharedManager.ModelPackIsReleased("model_hair_002"));

		// One invitation opens the outdoor scene for entry without counting as a release of it.
		Data.InvitationAddRemainingTimes(1);
		Assert.True(Data.IsSceneAllowEnter(GameSceneId.FeedOutdoor));
		Assert.False(Data.IsSceneReleasedAllowEnter(GameSceneId.FeedOutdoor));
	}

	[Fact]
	public void UnlockAllReleasesEverythingAndLoadsAgainAfterARestart()
	{
		Scene.NewGame();
		Data.PurchaseStoreProduct(BundleId(GameStoreProductId.Unlock_All));
		// The first pass checks right after the purchase and the second after a restart, so the
		// unlock must both apply at once and load again.
		for(int tStart = 0; tStart < 2; tStart++)
		{
			foreach(GameSceneId tSceneId in new[]{GameSceneId.FeedOutdoor, GameSceneId.Photo, GameSceneId.Hospital, GameSceneId.Shower})
			{
				Assert.True(Data.IsSceneReleasedAllowEnter(tSceneId));
			}
			Assert.True(Data.InvitationTimesLimitationIsReleased);
			Assert.True(Data.AdsIsRemoved);
			Assert.True(Data.FeedAllCountsLimitationIsReleased());
			Assert.True(Data.FeedCountLimitationIsReleased(GameFeedCategory.Balloon));
			Assert.True(TallenorDressAssetManager.SharedManager.ModelPackIsReleased("model_hair_002"));
			Scene.Restart();
		}
	}

	[Fact]
	public void ASingleSceneProductReleasesThatSceneOnlyAndAnUnverifiedPurchaseNothing()
	{
		Scene.NewGame();
		// A scene product opens only its own scene and does not remove ads, also after a restart.
		Data.PurchaseStoreProduct(BundleId(GameStoreProductId.SceneLimitation_Hospital));
		Scene.Restart();
		Assert.True(Data.IsSceneAllowEnter(GameSceneId.Hospital));
		Assert.False(Data.IsSceneAllowEnter(GameSceneId.Photo));
		Assert.False(Data.AdsIsRemoved);

		Scene.NewGame();
		// Setting the unlock-all key to 1 by hand, with no verification, unlocks nothing and
		// leaves ads shown.
		PlayerPrefs.SetInt(BundleId(GameStoreProductId.Unlock_All).GetHashCode().ToString(), 1);
		Scene.Restart();
		Assert.False(Data.IsSceneAllowEnter(GameSceneId.Shower));
		Assert.False(Data.AdsIsRemoved);
	}

	[Fact]
	public void InvitationsAdsAndThePresentDateLoadOnlyWhenVerified()
	{
		Scene.NewGame();
		// With no saved date the interval is 1 day; saving today's date makes it 0.
		Assert.Equal(1, Data.DailyPresentIntervalDays);
		Data.InvitationAddRemainingTimes(2);
		Data.RemoveAds();
		Data.DailyPresentSaveDate();
		Scene.Restart();
		Assert.Equal(2, Data.InvitationRemainingTimes);
		Assert.True(Data.AdsIsRemoved);
		Assert.Equal(0, Data.DailyPresentIntervalDays);

		// Values written by hand fail verification: 50 invitations load as 0, remove_ads of 1 with
		// a verification of 7 leaves ads shown, and a date three days back still gives an interval
		// of 0, not 3.
		PlayerPrefs.SetInt("invitation_remaining_times".GetHashCode().ToString(), 50);
		PlayerPrefs.SetInt("remove_ads".GetHashCode().ToString(), 1);
		PlayerPrefs.SetInt("remove_ads_verification".GetHashCode().ToString(), 7);
		PlayerPrefs.SetString("daily_present_last_date".GetHashCode().ToString(), DateTime.Today.AddDays(-3).ToShortDateString());
		Scene.Restart();
		Assert.Equal(0, Data.InvitationRemainingTimes);
		Assert.False(Data.AdsIsRemoved);
		Assert.Equal(0, Data.DailyPresentIntervalDays);
	}

	[Fact]
	public void GestureFlagsAndTheRecordVersionAreKept()
	{
		Scene.NewGame();
		// A new game counts as the first version check; after one restart it no longer does, and
		// the record no longer reads as newly installed.
		Assert.True(Data.IsFristCheckNewVersion);
		Assert.False(Data.GestureIconIsUsed(GameSceneId.Dressup, TallenorGestureType.Drag));
		Data.GestureIconUsed(GameSceneId.Dressup, TallenorGestureType.Drag);
		Scene.Restart();
		// Gesture flags are kept per scene: Dressup's drag is saved, while Race's drag stays
		// unused.
		Assert.True(Data.GestureIconIsUsed(GameSceneId.Dressup, TallenorGestureType.Drag));
		Assert.False(Data.GestureIconIsUsed(GameSceneId.Race, TallenorGestureType.Drag));
		Assert.False(Data.RecordIsNewInstalled);
		Assert.False(Data.IsFristCheckNewVersion);
	}
}
