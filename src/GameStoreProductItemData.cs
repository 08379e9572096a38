/*
 * Game store product data and the contents a purchase releases. Each content class passes its own
 * ids, or none, to GameData or to TallenorDressAssetManager from ReleaseContent.
 * TallenorStoreProductItemData calls ReleaseContent on every content in its array both on Purchase
 * and when LoadPurchaseStatus finds a verified purchase, so these releases run again on each load.
 */
using TallenorCommon.GlobalCommon;
using TallenorCommon.SceneManagement;
using TallenorCommon.DressOrganization;

/// <summary>
/// A store product with a label of its own.
/// </summary>
public class GameStoreProductItemData : TallenorStoreProductItemData
{
	public GameStoreProductItemData(string pEncryptionPrefix, string pBundleId, string pTitleKey,
		TallenorUISpriteButtonData pButtonData, string pDescription, TallenorStoreProductItemContentBaseData[] pContents, string pLabelKey)
		: base(pEncryptionPrefix, pBundleId, pTitleKey, pButtonData, pDescription, pContents)
	{
		// labelKey is kept beside the base's titleKey; the base class itself never reads it.
		this.labelKey = pLabelKey;
	}
	
	public string labelKey;
}

public class GameStoreProductItemContentSceneLimitationData : TallenorStoreProductItemContentBaseData
{
	public GameStoreProductItemContentSceneLimitationData(GameSceneId[] pSceneIds)
	{
		// The caller's array is kept, not copied, so a later change to it changes which scenes
		// ReleaseContent passes on.
		this.mSceneIds = pSceneIds;
	}
	
	public override void ReleaseContent()
	{
		GameData.SharedData.ReleaseSceneAllowEnter(this.mSceneIds, true);
	}
	
	private GameSceneId[] mSceneIds;
}

public class GameStoreProductItemContentInvitationLimitationData : TallenorStoreProductItemContentBaseData
{
	public override void ReleaseContent()
	{
		GameData.SharedData.InvitationReleaseRemainingTimesLimitation();
	}
}

public class GameStoreProductItemContentRemoveAdsData : TallenorStoreProductItemContentBaseData
{
	public override void ReleaseContent()
	{
		GameData.SharedData.RemoveAds();
	}
}

public class GameStoreProductItemFeedCategoryData : TallenorStoreProductItemContentBaseData
{
	public override void ReleaseContent()
	{
		GameData.SharedData.FeedReleaseAllRemainingCountsLimitation();
	}
}

public class GameStoreProductItemContentDressModelPackData : TallenorStoreProductItemContentBaseData
{
	public GameStoreProductItemContentDressModelPackData(string[] pModelPackIds)
	{
		this.mModelPackIds = pModelPackIds;
	}
	
	public override void ReleaseContent()
	{
		// ReleaseModelPacks adds the ids to a set, so releasing the same pack again changes
		// nothing.
		TallenorDressAssetManager.SharedManager.ReleaseModelPacks(this.mModelPackIds);
	}
	
	private string[] mModelPackIds;
}
