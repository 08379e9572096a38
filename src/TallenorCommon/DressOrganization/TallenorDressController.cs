using System.Collections.Generic;
using UnityEngine;

namespace TallenorCommon.DressOrganization
{
	public class TallenorDressItemInfo
	{
		public TallenorDressItemInfo(string pName, string pCategory)
		{
			this.name = pName;
			this.category = pCategory;
		}
		
		public string name;
		public string category;
	}
	
	/// <summary>
	/// An item shown by its icon in a dress category.
	/// </summary>
	public class TallenorDressIconCategoryItemData
	{
		public TallenorDressIconCategoryItemData(TallenorDressItemInfo pItemInfo)
		{
			this.itemInfo = pItemInfo;
		}
		
		public TallenorDressItemInfo itemInfo;
	}
	
	/// <summary>
	/// An item of a style category, one that is worn on the role's model.
	/// </summary>
	public class TallenorDressStyleCategoryItemData : TallenorDressIconCategoryItemData
	{
		public TallenorDressStyleCategoryItemData(TallenorDressItemInfo pItemInfo) : base(pItemInfo)
		{
		}
		
		public TallenorDressItemInfo StyleItemInfo
		{
			get
			{
				return this.itemInfo;
			}
		}
	}
	
	/// <summary>
	/// Dresses the role: keeps the renderer of each dressed style item by the item's name.
	/// </summary>
	public class TallenorDressController
	{
		private static TallenorDressController mSharedController = null;
		public static TallenorDressController SharedController
		{
			get
			{
				if(mSharedController == null)
				{
					mSharedController = new TallenorDressController();
				}
				return mSharedController;
			}
		}
		
		public Dictionary<string, SkinnedMeshRenderer> mDressedSytleItemLinkedRenderers = new Dictionary<string, SkinnedMeshRenderer>();
	}
}
