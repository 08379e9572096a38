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
			PlayerPrefs.SetInt(this.PurchaseKey, 1);
			PlayerPrefs.SetInt(this.VerificationKey, this.ValidationValue);
			
			this.ReleaseContents();
		}
		
		/// <summary>
		/// A verified purchase releases its contents again.
		/// </summary>
		public void LoadPurchaseStatus()
		{
			if((PlayerPrefs.GetInt(this.PurchaseKey) == 1) && (this.ValidationValue == PlayerPrefs.GetInt(this.VerificationKey)))
			{
				this.ReleaseContents();
			}
		}
		
		private string PurchaseKey
		{
			get
			{
				return this.mBundleId.GetHashCode().ToString();
			}
		}
		
		private string VerificationKey
		{
			get
			{
				return (this.mBundleId + VERIFICATION_SUFFIX).GetHashCode().ToString();
			}
		}
		
		/// <summary>
		/// The verification value of a purchase, kept as 1.
		/// </summary>
		private int ValidationValue
		{
			get
			{
				return (this.mEncryptionPrefix + "1").GetHashCode();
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
