/*
 * Checks the dress colour controller against a hand-built slider: a 64 by 16 palette whose red
 * rises and blue falls across its width, whose middle row alone has green 0.5, and whose alpha is
 * 0.3 everywhere. Two items are linked to their own renderers. The test moves the slider while
 * switching the chosen item and reads the tint back from each material's colour property. It then
 * checks that each item's slider position is remembered, that a reset clears it and that a hidden
 * slider tints nothing.
 */
using TallenorCommon.DressOrganization;
using UnityEngine;
using Xunit;

public class DressColorTests
{
	[Fact]
	public void TheSliderTintsTheChosenItemWithThePalettePixelUnderItsThumb()
	{
		Scene.NewGame();
		Texture2D tPalette = new Texture2D(64, 16);
		for(int x = 0; x < 64; x++)
		{
			for(int y = 0; y < 16; y++)
			{
				tPalette.SetPixel(x, y, new Color(x / 64f, y == 8 ? 0.5f : 0, 1 - x / 64f, 0.3f));
			}
		}
		UIAtlas tAtlas = new GameObject("Atlas").AddComponent<UIAtlas>();
		tAtlas.texture = tPalette;
		tAtlas.spriteList.Add(new UISpriteData{name = "color/dressup_color_slider_default", width = 64, height = 16});
		GameObject tSlider = new GameObject("ColorSlider");
		tSlider.tag = "DressColorSlider";
		UISprite tBackground = tSlider.AddComponent<UISprite>();
		tBackground.atlas = tAtlas;
		UISlider tBar = tSlider.AddComponent<UISlider>();
		tBar.backgroundWidget = tBackground;
		GameObject tThumb = Scene.Child(tSlider, "Thumb");
		GameObject tDefaultThumb = Scene.Child(tSlider, "Thumb-Default");

		SkinnedMeshRenderer tHair = new GameObject("Hair").AddComponent<SkinnedMeshRenderer>();
		tHair.material.color = new Color(0.2f, 0.3f, 0.4f, 1);
		SkinnedMeshRenderer tDress = new GameObject("Dress").AddComponent<SkinnedMeshRenderer>();
		TallenorDressController.SharedController.mDressedSytleItemLinkedRenderers["hair_01"] = tHair;
		TallenorDressController.SharedController.mDressedSytleItemLinkedRenderers["dress_01"] = tDress;
		TallenorDressStyleCategoryItemData tHairItem = new TallenorDressStyleCategoryItemData(new TallenorDressItemInfo("hair_01", "hair"));
		TallenorDressStyleCategoryItemData tDressItem = new TallenorDressStyleCategoryItemData(new TallenorDressItemInfo("dress_01", "dress"));

		GameDressColorController tColor = GameDressColorController.SharedController;
		tColor.Init();
		Loop.Advance(1 / 60f);
		Assert.True(tDefaultThumb.activeSelf);

		tColor.ItemData = tHairItem;
		Assert.True(tColor.UpdateDressColorSlider());
		Assert.Equal(0, tBar.value);
		Assert.Equal("color/dressup_color_slider_default", tBackground.spriteName);
		tBar.value = 0.5f;
		// At 0.5 the thumb sits over column 32 of the middle row: red 32/64 = 0.5, green 0.5, blue
		// 1 − 0.5 = 0.5, and the palette's alpha of 0.3 comes back as 1.
		Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 1), tHair.material.GetColor("_Graycolor"));
		Assert.True(tThumb.activeSelf);
		Assert.False(tDefaultThumb.activeSelf);
		tBar.value = 0.005f;
		// Near zero the item counts as untinted: its material's own colour comes back with alpha
		// 0, and the default thumb shows in place of the normal one.
		Assert.Equal(new Color(0.2f, 0.3f, 0.4f, 0), tHair.material.GetColor("_Graycolor"));
		Assert.True(tDefaultThumb.activeSelf);

		tColor.ItemData = tDressItem;
		Assert.True(tColor.UpdateDressColorSlider());
		Assert.Equal(0, tBar.value);
		tBar.value = 0.25f;
		// At 0.25 the thumb sits over column 16, giving red 0.25, green 0.5 and blue 0.75, and the
		// hair tint set before is left as it was.
		Assert.Equal(new Color(0.25f, 0.5f, 0.75f, 1), tDress.material.GetColor("_Discolor"));
		Assert.Equal(new Color(0.2f, 0.3f, 0.4f, 0), tHair.material.GetColor("_Graycolor"));

		tColor.ItemData = tHairItem;
		tColor.UpdateDressColorSlider();
		Assert.Equal(0.005f, tBar.value);
		tColor.ResetStyleItemColor("hair_01");
		tColor.ItemData = tDressItem;
		tColor.UpdateDressColorSlider();
		tColor.ItemData = tHairItem;
		tColor.UpdateDressColorSlider();
		Assert.Equal(0, tBar.value);

		tColor.ShowColorSlider(false);
		Assert.False(tSlider.activeSelf);
		tBar.value = 0.9f;
		Assert.Equal(new Color(0.2f, 0.3f, 0.4f, 0), tHair.material.GetColor("_Graycolor"));
	}
}
