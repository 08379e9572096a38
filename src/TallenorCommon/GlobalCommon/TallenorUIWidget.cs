using UnityEngine;

namespace TallenorCommon.GlobalCommon
{
	/// <summary>
	/// A widget holding its data, raising NGUI's clicks and presses with itself.
	/// </summary>
	public class TallenorUIWidget<T> : MonoBehaviour
	{
		public delegate void OnWidgetClicked(TallenorUIWidget<T> pWidget);
		public delegate void OnWidgetPressed(TallenorUIWidget<T> pWidget, bool pIsDown);
		public OnWidgetClicked onWidgetClicked;
		public OnWidgetPressed onWidgetPressed;
		
		public T widgetData;
		
		private bool mPressed;
		
		/// <summary>
		/// Shows the widget pressed or released.
		/// </summary>
		public virtual bool Pressed
		{
			get
			{
				return mPressed;
			}
			set
			{
				mPressed = value;
			}
		}
		
		void OnClick()
		{
			if(onWidgetClicked != null)
			{
				onWidgetClicked(this);
			}
		}
		
		void OnPress(bool pIsDown)
		{
			if(onWidgetPressed != null)
			{
				onWidgetPressed(this, pIsDown);
			}
		}
	}
}
