using UnityEngine;
using System;
using TallenorCommon.GlobalCommon;
using TallenorCommon.DressOrganization;
using System.Collections.Generic;

/// <summary>
/// Lazily created singleton that links the dress color slider to the chosen style item and tints
/// that item's material.
/// </summary>
public class GameDressColorController {

	/// <summary>
	/// SharedController.
	/// </summary>
	private static GameDressColorController mColorController = null;
	public static GameDressColorController SharedController {
		get {
			if(mColorController == null) {
				mColorController = new GameDressColorController();
			}
			
			return mColorController;
		}
	}
	
	/// <summary>
	/// Bool value for check slider value changed after init.
	/// </summary>
	private bool mColorSliderInitFinished;
	
	/// <summary>
	/// Color slider.
	/// </summary>
	GameObject mColorSlider;
	
	/// <summary>
	/// Texture prepared for storage the palette texture.
	/// </summary>
	Texture2D mTexture;
	
	/// <summary>
	/// The UISpriteData.
	/// </summary>
	UISpriteData mUISpriteData;
	
	/// <summary>
	/// The slider block.
	/// </summary>
	Transform mSliderBlock;
	
	/// <summary>
	/// The default slider block.
	/// </summary>
	Transform mDefaultSliderBlock;
	
	/// <summary>
	/// The current default slider block(You can remove this variable if the thumb always displayed after slider value has been changed).
	/// </summary>
	bool mCurDefaultSliderBlock;
	
	/// <summary>
	/// The current item data.
	/// </summary>
	TallenorDressIconCategoryItemData mItemData;
	
	/// <summary>
	/// Gets the default color of the style item paint data.
	/// </summary>
	/// <value>The default color of the style item paint data.</value>
	private Dictionary<string, Color> mStyleItemDefaultColor;
	
	/// <summary>
	/// The slider value of each style item.
	/// </summary>
	private Dictionary<string, float> mStyleItemColorSliderValue;
	
	/// <summary>
	/// SkinnedMeshRenderer linked with mItemData.
	/// </summary>
	SkinnedMeshRenderer mSkinnedMeshRenderer;
	
	/// <summary>
	/// Initialize the color slider.
	/// Must be called after dress scene gameOblects were instiated(scene connected).
	/// </summary>
	public void Init() {
		
		// The first onChange after Init is treated as setup and not as a user pick; see
		// ValueChange.
		mColorSliderInitFinished = false;
		
		mColorSlider = GameObject.FindWithTag("DressColorSlider");

		if(mColorSlider == null) {
			Debug.LogWarning("Can't find ColorSlider in Dress Scene.");
		}
		
		// A missing slider is only logged, so this line still throws on null.
		UISprite backgroundSprite = mColorSlider.GetComponent<UISprite>();
		
		mTexture = (Texture2D)backgroundSprite.atlas.texture;
		mUISpriteData = backgroundSprite.GetAtlasSprite();
		
		UIProgressBar progressBar = mColorSlider.GetComponent<UIProgressBar>();
		// Setting the value here can raise onChange before the handler below is added.
		progressBar.value = 0.0f;
		
		EventDelegate.Add(progressBar.onChange, ValueChange);
		progressBar.onDragFinished += SliderDragFinished;

		mSliderBlock = mColorSlider.transform.Find("Thumb");
		mDefaultSliderBlock = mColorSlider.transform.Find("Thumb-Default");
		
		mStyleItemDefaultColor = new Dictionary<string, Color>();
		mStyleItemColorSliderValue = new Dictionary<string, float>();
	}
	
	/// <summary>
	/// Gets or sets the item data.
	/// </summary>
	/// <value>The item data.</value>
	public TallenorDressIconCategoryItemData ItemData {
		get {
			return mItemData;
		}
		set {
			mSkinnedMeshRenderer = null;
			mItemData = value;
			
			string itemName = mItemData.itemInfo.name;
			
			// The item's original material color is captured only once, on first selection, so a
			// later tint never replaces it as the default.
			if(!mStyleItemDefaultColor.ContainsKey(itemName)) {
				UpdateSkinnedMeshRenderer();
				
				if(mSkinnedMeshRenderer != null) {
					mStyleItemDefaultColor.Add(itemName, mSkinnedMeshRenderer.material.color);
				}
			}
		}
	}
	
	/// <summary>
	/// Updates the dress color slider.
	/// </summary>
	/// <returns>The dress color slider.</returns>
	public bool UpdateDressColorSlider() {
		if(mItemData == null) {
			return false;
		}
		
		UIProgressBar progressBar = mColorSlider.GetComponent<UIProgressBar>();
		
		if(progressBar == null) {
			return false;
		}
		
		float value = 0.0f;
		if(mStyleItemColorSliderValue.ContainsKey(mItemData.itemInfo.name)) {
			value = mStyleItemColorSliderValue[mItemData.itemInfo.name];
		}
		
		// The cast throws if the item data is not a style category item.
		string category = ((TallenorDressStyleCategoryItemData)mItemData).StyleItemInfo.category;
		string dressColorSliderPalette = GameData.SharedData.GetDressColorSliderPalette(category);
		
		if(!string.IsNullOrEmpty(dressColorSliderPalette)) {
			UISlider uiSlider = mColorSlider.GetComponent<UISlider>();
			
			UISprite backgroundSprite = uiSlider.backgroundWidget.gameObject.GetComponent<UISprite>();
			backgroundSprite.spriteName = dressColorSliderPalette;
			backgroundSprite.MakePixelPerfect();
			
			// The palette sprite can live in a different atlas, so texture and sprite data are
			// read again for pixel sampling.
			mTexture = (Texture2D)backgroundSprite.atlas.texture;
			mUISpriteData = backgroundSprite.GetAtlasSprite();			
		} else {
			Debug.LogError("Get the Palette for [ " + mItemData.itemInfo.name + " ] Failed.");
			return false;
		}
		
		// Restores the value stored for this item, or 0, which means the default color. It is set
		// after the palette is read, since it can fire ValueChange, which samples that palette.
		progressBar.value = value;
		
		// Assigning progressBar.value above can fire ValueChange and set this flag, so it is
		// cleared afterwards.
		IsSlideringBlock = false;
		
		UpdateSliderBlock(IsDefaultSliderColor(value));
		
		return true;
	}
	
	public void ResetStyleItemColor(string pItemName) {
		if(string.IsNullOrEmpty(pItemName)) {
			return;
		}
		
		if(mStyleItemColorSliderValue.ContainsKey(pItemName)) {
			// Removing only the stored slider value means the next UpdateDressColorSlider shows 0,
			// the default; the material tint is left as it is.
			mStyleItemColorSliderValue.Remove(pItemName);
		}
	}
	
	/// <summary>
	/// Shows the color slider.
	/// </summary>
	/// <param name="pShow">If set to <c>true</c> p show.</param>
	public void ShowColorSlider(bool pShow) {
		if (mColorSlider == null) {
			return;
		}
		
		if(!pShow) {
			// Clearing the item makes later ValueChange calls return early while the slider is
			// hidden.
			mSkinnedMeshRenderer = null;
			mItemData = null;
			
			UpdateSliderBlock(true);
		}
		
		if (pShow) {
			mColorSlider.SetActive(true);
		} else {
			mColorSlider.SetActive(false);
		}
	}
	
	public bool IsSlideringBlock {
		get;
		private set;
	}
	
	private void SliderDragFinished() {
		IsSlideringBlock = false;
	}
	
	private void ValueChange() {
		//Slider value changed after ColorSlider has been initialized.
		if(!mColorSliderInitFinished) {
			// Skips the first change after Init and only switches to the default thumb.
			UpdateSliderBlock(true);
			
			mColorSliderInitFinished = true;
			return;
		}
		
		if(mItemData == null) {
			return;
		}
		
		IsSlideringBlock = true;
		
		// UIProgressBar.current is valid only during the onChange callback.
		float pValue = UIProgressBar.current.value;

		if(mStyleItemColorSliderValue.ContainsKey(mItemData.itemInfo.name)) {
			mStyleItemColorSliderValue[mItemData.itemInfo.name] = pValue;
		}
		else {
			mStyleItemColorSliderValue.Add(mItemData.itemInfo.name, pValue);
		}
		
		//value = 0, makes an default color
		
		bool showDefaultColor = IsDefaultSliderColor(pValue);

		UpdateSliderBlock(showDefaultColor);
		
		Color pChangeColor;
		if(showDefaultColor) {
			if(mItemData != null && mStyleItemDefaultColor.ContainsKey(mItemData.itemInfo.name)) {
				pChangeColor = mStyleItemDefaultColor[mItemData.itemInfo.name];
				// Alpha 0 on the default color is passed to the shader, unlike palette colors,
				// which always get alpha 1.
				pChangeColor.a = 0;
			} else {
				// Returns without tinting, so an item whose renderer was not found at selection
				// can never go back to its default color.
				Debug.LogWarning("Can't Find Default Color for item [ " + mItemData.itemInfo.name + " ].");
				return;
			}
		} else {
			pChangeColor = GetTexturePixelColor(pValue);
		}

		ChangeCurrentItemColor(pChangeColor);
	}
	
	/// <summary>
	/// Changes the color of the current item.
	/// </summary>
	/// <param name="pColor">P color.</param>
	private void ChangeCurrentItemColor(Color pColor) {
		UpdateSkinnedMeshRenderer();
		
		if(mSkinnedMeshRenderer == null) {
			Debug.LogWarning("Can't find SkinnedMeshRenderer for ColorSlider");
			return;
		}
		
		string currentSubCategory = ((TallenorDressStyleCategoryItemData)mItemData).StyleItemInfo.category;
		string hairRendererName = GameData.SharedData.GetCategoryName( GameDressSubCategory.Hair );
		
		if(hairRendererName != null && currentSubCategory.Equals( hairRendererName )) {
			// Hair uses the "_Graycolor" shader property and every other category uses
			// "_Discolor".
			mSkinnedMeshRenderer.material.SetColor("_Graycolor", pColor);
		} else {
			mSkinnedMeshRenderer.material.SetColor("_Discolor", pColor);
		}
	}
	
	void UpdateSkinnedMeshRenderer() {
		// Keeps an already cached renderer; ItemData and ShowColorSlider null it so a new item
		// gets looked up again.
		if(mSkinnedMeshRenderer == null && mItemData != null &&
		   TallenorDressController.SharedController.mDressedSytleItemLinkedRenderers.ContainsKey(mItemData.itemInfo.name)) {
			mSkinnedMeshRenderer = TallenorDressController.SharedController.mDressedSytleItemLinkedRenderers[mItemData.itemInfo.name];
		}
	}
	
	private bool IsDefaultSliderColor(float pValue) {
		// Values up to 0.01 count as the default so that a drag back to the left end reliably
		// resets the color.
		return pValue <= 0.01f;
	}
	
	/// <summary>
	/// Updates the slider block.
	/// </summary>
	/// <param name="pShowDefault">If set to <c>true</c> p show default.</param>
	void UpdateSliderBlock(bool pShowDefault) {
		// mCurDefaultSliderBlock starts false, so a first call with false changes nothing.
		if(pShowDefault == mCurDefaultSliderBlock) {
			return;
		}
		
		mCurDefaultSliderBlock = pShowDefault;
		
		if(mSliderBlock != null && mDefaultSliderBlock != null) {
			mSliderBlock.gameObject.SetActive(!pShowDefault);
			mDefaultSliderBlock.gameObject.SetActive(pShowDefault);
		}
	}
	
	/// <summary>
	/// Return the pixel color on the texture.
	/// </summary>
	/// <returns>The texture pixel color.</returns>
	/// <param name="pValue">[0.0~1.0].</param>
	private Color GetTexturePixelColor(float pValue) {
		Color pColor = new Color();
		
		UISlider uiSlider = mColorSlider.GetComponent<UISlider>();
		
		switch (uiSlider.fillDirection) {
			case UIProgressBar.FillDirection.LeftToRight:
				// Pixel coordinates come from the sprite rectangle; NGUI's atlas y runs from the
				// top, so y is flipped against texture height. For example, a sprite at y 100,
				// height 20 in a 1024 texture, sampled at its middle, reads row 1024-110=914.
				int x = (int) (mUISpriteData.x + mUISpriteData.paddingLeft + mUISpriteData.width * pValue);
				int y = (int) (mTexture.height - (mUISpriteData.y + mUISpriteData.paddingTop + mUISpriteData.height * 0.5f));
				pColor = mTexture.GetPixel(x, y);
				
				// Palette pixels are forced opaque, which sets them apart from the alpha 0 default
				// color.
				pColor.a = 1.0f;
				
				break;
			case  UIProgressBar.FillDirection.RightToLeft:
				int rtlX = (int) (mUISpriteData.x + mUISpriteData.paddingLeft + mUISpriteData.width * (1.0f - pValue));
				int rtlY = (int) (mTexture.height - (mUISpriteData.y + mUISpriteData.paddingTop + mUISpriteData.height * 0.5f));
				pColor = mTexture.GetPixel(rtlX, rtlY);
				
				pColor.a = 1.0f;
				break;
			case UIProgressBar.FillDirection.TopToBottom:
				int ttbX = (int) (mUISpriteData.x + mUISpriteData.paddingLeft + mUISpriteData.width * 0.5f);
				int ttbY = (int) (mTexture.height - (mUISpriteData.y + mUISpriteData.paddingTop + mUISpriteData.height * pValue));
				pColor = mTexture.GetPixel(ttbX, ttbY);
				
				pColor.a = 1.0f;
				break;
			case UIProgressBar.FillDirection.BottomToTop:
				int bttX = (int) (mUISpriteData.x + mUISpriteData.paddingLeft + mUISpriteData.width * 0.5f);
				int bttY = (int) (mTexture.height - (mUISpriteData.y + mUISpriteData.paddingTop + mUISpriteData.height * (1.0f - pValue)));
				pColor = mTexture.GetPixel(bttX, bttY);
				
				pColor.a = 1.0f;
				break;
			default:
				break;
		}
		
		return pColor;
	}
}
