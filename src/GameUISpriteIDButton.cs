using UnityEngine;
using TallenorCommon.GlobalCommon;

/// <summary>
/// A sprite button: pressed, it shows its pressed sprite where it has one.
/// </summary>
public class GameUISpriteIDButton : TallenorUIWidget<TallenorUISpriteButtonData>
{
	public override bool Pressed
	{
		get
		{
			return base.Pressed;
		}
		set
		{
			base.Pressed = value;
			UISprite tSprite = GetComponent<UISprite>();
			if(tSprite == null || widgetData == null)
			{
				return;
			}
			bool tHasPressedSprite = !string.IsNullOrEmpty(widgetData.pressedSpriteName);
			tSprite.spriteName = (value && tHasPressedSprite) ? widgetData.pressedSpriteName : widgetData.normalSpriteName;
		}
	}
}
