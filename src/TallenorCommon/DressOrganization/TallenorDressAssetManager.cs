/*
 * Holds data types for dress categories and model packs, and a shared manager that keeps what it
 * is handed. The Init methods store the dictionaries, sets and anim data they receive as they are,
 * and a later call replaces the earlier ones. ReleaseModelPacks and ModelPackIsReleased share one
 * set of pack ids, which a store purchase's dress model pack content fills through
 * ReleaseModelPacks.
 */
using System.Collections.Generic;
using TallenorCommon.GlobalCommon;

namespace TallenorCommon.DressOrganization
{
	public class TallenorUIDressCategoryBaseData
	{
		public TallenorUIDressCategoryBaseData(string pCategoryName, TallenorUIFrameSpriteButtonData pButtonData)
		{
			this.categoryName = pCategoryName;
			this.buttonData = pButtonData;
		}
		
		/// <summary>
		/// AddUICategoryData uses this as the dictionary key, so a null name makes it throw,
		/// because Dictionary rejects null keys.
		/// </summary>
		public string categoryName;
		public TallenorUIFrameSpriteButtonData buttonData;
	}
	
	public class TallenorUIDressStyleCategoryData : TallenorUIDressCategoryBaseData
	{
		/// <summary>
		/// pResourceCategoryNames follow the order of the model's frames.
		/// </summary>
		public TallenorUIDressStyleCategoryData(string pCategoryName, TallenorUIFrameSpriteButtonData pButtonData, string[] pResourceCategoryNames)
			: base(pCategoryName, pButtonData)
		{
			// The array is kept, not copied, so a later change by the caller shows here.
			this.resourceCategoryNames = pResourceCategoryNames;
		}
		
		public string[] resourceCategoryNames;
	}
	
	public class TallenorUIDressSkinCategoryData : TallenorUIDressCategoryBaseData
	{
		public TallenorUIDressSkinCategoryData(string pCategoryName, TallenorUIFrameSpriteButtonData pButtonData)
			: base(pCategoryName, pButtonData)
		{
		}
	}
	
	public class TallenorDressModelPackConfigurationData
	{
		public TallenorDressModelPackConfigurationData(bool pNeverPause, bool pLoadFromPool)
		{
			this.neverPause = pNeverPause;
			this.loadFromPool = pLoadFromPool;
		}
		
		public bool neverPause;
		public bool loadFromPool;
	}
	
	/// <summary>
	/// Keeps the dress configuration it is given, and which model packs are released.
	/// </summary>
	public class TallenorDressAssetManager
	{
		/// <summary>
		/// SharedManager creates this on its first read, and it is then kept; nothing here replaces
		/// or clears it.
		/// </summary>
		private static TallenorDressAssetManager mSharedManager = null;
		public static TallenorDressAssetManager SharedManager
		{
			get
			{
				if(mSharedManager == null)
				{
					mSharedManager = new TallenorDressAssetManager();
				}
				return mSharedManager;
			}
		}
		
		private Dictionary<string, TallenorUIDressCategoryBaseData> mUICategoryDatas = new Dictionary<string, TallenorUIDressCategoryBaseData>();
		private Dictionary<string, TallenorDressModelPackConfigurationData> mConfigurationDatas;
		private Dictionary<string, bool> mLightEffectCategories;
		private HashSet<string> mLightEffectCategoryPartCountSet;
		private TallenorRoleIdleAnimPlayerData mRoleAnimPlayerData;
		/// <summary>
		/// The set starts empty, so ModelPackIsReleased is false for every pack until
		/// ReleaseModelPacks adds that pack.
		/// </summary>
		private HashSet<string> mReleasedModelPackIds = new HashSet<string>();
		
		/// <summary>
		/// A category added again replaces the one of that name.
		/// </summary>
		public void AddUICategoryData(TallenorUIDressCategoryBaseData pCategoryData)
		{
			this.mUICategoryDatas[pCategoryData.categoryName] = pCategoryData;
		}
		
		public void InitConfigurationDatas(Dictionary<string, TallenorDressModelPackConfigurationData> pConfigurationDatas)
		{
			// The caller's dictionary itself is kept, so later changes to it are seen here, and a
			// second call replaces it.
			this.mConfigurationDatas = pConfigurationDatas;
		}
		
		public void InitLightEffectCategoryConfigurationDatas(Dictionary<string, bool> pCategories, HashSet<string> pCategoryPartCountSet)
		{
			this.mLightEffectCategories = pCategories;
			this.mLightEffectCategoryPartCountSet = pCategoryPartCountSet;
		}
		
		public void InitRoleAnimationConfigurationDatas(TallenorRoleIdleAnimPlayerData pAnimPlayerData)
		{
			this.mRoleAnimPlayerData = pAnimPlayerData;
		}
		
		public void ReleaseModelPacks(string[] pModelPackIds)
		{
			// UnionWith ignores ids already present, and a null array makes it throw. For example,
			// releasing {"a", "b"} and then {"b", "c"} leaves three ids.
			this.mReleasedModelPackIds.UnionWith(pModelPackIds);
		}
		
		public bool ModelPackIsReleased(string pModelPackId)
		{
			// Ids are compared with the default string comparer, so case matters: "A" does not
			// match a released "a".
			return this.mReleasedModelPackIds.Contains(pModelPackId);
		}
	}
}
