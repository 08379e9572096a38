using UnityEngine;
using TallenorCommon.GlobalCommon;

namespace TallenorCommon.SceneManagement
{
	/// <summary>
	/// Something that a store product releases when it is bought.
	/// </summary>
	public abstract class TallenorStoreProductItemContentBaseData
	{
		public abstract void ReleaseContent();
	}
	
	/// <summary>
	/// A store product. Its purchase is kept in PlayerPrefs under hashed keys with a verification
	/// value made from the encryption prefix, as GameData keeps its records.
	/// </summary>
	public class TallenorStoreProductItemData
	{
		private const string VERIFICATION_SUFFIX = "_verification";
		
		public TallenorStoreProductItemData(string pEncryptionPrefix, string pBundleId, string pTitleKey,
			TallenorUISpriteButtonData pButtonData, string pDescription, TallenorStoreProductItemContentBaseData[] pContents)
		{
			this.mEncryptionPrefix = pEncryptionPrefix;
			this.mBundleId = pBundleId;
			this.titleKey = pTitleKey;
			this.buttonData = pButtonData;
			this.description = pDescription;
			this.mContents = pContents;
		}
		
		public string BundleId
		{
			get
			{
				return this.mBundleId;
			}
		}
		
		public void Purchase()
		{
			string tPurchaseKey = this.mBundleId.GetHashCode().ToString();
			PlayerPrefs.SetInt(tPurchaseKey, 1);
			
			string tVerificationKey = (this.mBundleId + VERIFICATION_SUFFIX).GetHashCode().ToString();
			int tValidationValue = (this.mEncryptionPrefix + "1").GetHashCode();
			PlayerPrefs.SetInt(tVerificationKey, tValidationValue);
			
			this.ReleaseContents();
		}
		
		/// <summary>
		/// A verified purchase releases its contents again.
		/// </summary>
		public void LoadPurchaseStatus()
		{
			string tPurchaseKey = this.mBundleId.GetHashCode().ToString();
			if(PlayerPrefs.GetInt(tPurchaseKey) != 1)
			{
				return;
			}
			
			string tVerificationKey = (this.mBundleId + VERIFICATION_SUFFIX).GetHashCode().ToString();
			int tValidationValue = (this.mEncryptionPrefix + "1").GetHashCode();
			if(tValidationValue == PlayerPrefs.GetInt(tVerificationKey))
			{
				this.ReleaseContents();
			}
		}
		
		private void ReleaseContents()
		{
			foreach(TallenorStoreProductItemContentBaseData tContent in this.mContents)
			{
				tContent.ReleaseContent();
			}
		}
		
		private string mEncryptionPrefix;
		private string mBundleId;
		public string titleKey;
		public TallenorUISpriteButtonData buttonData;
		public string description;
		private TallenorStoreProductItemContentBaseData[] mContents;
	}
}
