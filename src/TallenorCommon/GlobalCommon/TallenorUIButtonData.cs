/*
 * Holds sprite names for a button's states: normal and pressed, plus selected for a frame button.
 * GameUISpriteIDButton shows the pressed name while pressed if that name is non-empty, and
 * otherwise the normal name.
 */
namespace TallenorCommon.GlobalCommon
{
	public class TallenorUISpriteButtonData
	{
		public TallenorUISpriteButtonData(string pNormalSpriteName, string pPressedSpriteName)
		{
			this.normalSpriteName = pNormalSpriteName;
			this.pressedSpriteName = pPressedSpriteName;
		}
		
		public string normalSpriteName;
		public string pressedSpriteName;
	}
	
	public class TallenorUIFrameSpriteButtonData : TallenorUISpriteButtonData
	{
		public TallenorUIFrameSpriteButtonData(string pNormalSpriteName, string pPressedSpriteName, string pSelectedSpriteName)
			: base(pNormalSpriteName, pPressedSpriteName)
		{
			this.selectedSpriteName = pSelectedSpriteName;
		}
		
		public string selectedSpriteName;
	}
}
