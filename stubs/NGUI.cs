// Small working replacement of the NGUI members that the game calls (outside code, not the
// project's). Widgets keep their colour and size; clicks and presses arrive as NGUI sends them, by
// the OnClick and OnPress(bool) messages; a progress bar raises onChange when its value changes, and
// once when it starts.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public delegate void BoolDelegate(GameObject go, bool state);

	public VoidDelegate onClick;
	public BoolDelegate onPress;

	public static UIEventListener Get(GameObject go)
	{
		UIEventListener tListener = go.GetComponent<UIEventListener>();
		return tListener != null ? tListener : go.AddComponent<UIEventListener>();
	}

	void OnClick() { if(onClick != null) onClick(gameObject); }
	void OnPress(bool isPressed) { if(onPress != null) onPress(gameObject, isPressed); }
}

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int width = 100;
	public int height = 100;

	/// <summary>Sizes the widget to its sprite or texture and resets its scale.</summary>
	public virtual void MakePixelPerfect() { transform.localScale = Vector3.one; }
}

public class UISpriteData
{
	public string name;
	public int x, y, width, height, paddingLeft, paddingTop;
}

public class UIAtlas : MonoBehaviour
{
	public Texture texture;
	public List<UISpriteData> spriteList = new List<UISpriteData>();

	public UISpriteData GetSprite(string pName) { return spriteList.FirstOrDefault(s => s.name == pName); }
}

public class UISprite : UIWidget
{
	public UIAtlas atlas;
	public string spriteName;

	public UISpriteData GetAtlasSprite() { return atlas == null ? null : atlas.GetSprite(spriteName); }

	public override void MakePixelPerfect()
	{
		base.MakePixelPerfect();
		UISpriteData tSprite = GetAtlasSprite();
		if(tSprite != null)
		{
			width = tSprite.width;
			height = tSprite.height;
		}
	}
}

public class UITexture : UIWidget
{
	public Texture mainTexture;

	public override void MakePixelPerfect()
	{
		base.MakePixelPerfect();
		if(mainTexture != null)
		{
			width = mainTexture.width;
			height = mainTexture.height;
		}
	}
}

public class UILabel : UIWidget
{
	public string text;
	public int fontSize = 16;
}

/// <summary>
/// The body is empty, so this stub gives no tint on hover or press, unlike NGUI's UIButton, which
/// tints its target.
/// </summary>
public class UIButton : MonoBehaviour { }

/// <summary>
/// The body is empty, so this stub never plays a sound, unlike NGUI's UIPlaySound, which plays its
/// clip on its trigger.
/// </summary>
public class UIPlaySound : MonoBehaviour { }

public class EventDelegate
{
	public delegate void Callback();

	readonly Callback mCallback;

	EventDelegate(Callback pCallback) { mCallback = pCallback; }

	public static void Add(List<EventDelegate> pList, Callback pCallback) { pList.Add(new EventDelegate(pCallback)); }

	internal static void Execute(List<EventDelegate> pList)
	{
		foreach(EventDelegate tDelegate in pList.ToList())
		{
			tDelegate.mCallback();
		}
	}
}

public class UIProgressBar : UIWidget
{
	public enum FillDirection
	{
		LeftToRight,
		RightToLeft,
		BottomToTop,
		TopToBottom,
	}

	public delegate void OnDragFinished();

	/// <summary>The bar whose onChange is running.</summary>
	public static UIProgressBar current;

	public FillDirection fillDirection;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	public OnDragFinished onDragFinished;

	float mValue;

	public float value
	{
		get { return mValue; }
		set
		{
			float tValue = Mathf.Clamp01(value);
			if(tValue != mValue)
			{
				mValue = tValue;
				RaiseChange();
			}
		}
	}

	void Start() { RaiseChange(); }

	void RaiseChange()
	{
		UIProgressBar tPrevious = current;
		current = this;
		EventDelegate.Execute(onChange);
		current = tPrevious;
	}
}

public class UISlider : UIProgressBar
{
	public UIWidget backgroundWidget;
}

public static class NGUITools
{
	public static Camera FindCameraForLayer(int pLayer)
	{
		return Camera.all.FirstOrDefault(c => (c.cullingMask & (1 << pLayer)) != 0);
	}
}

/// <summary>Reads Resources/Localization.txt: a header line, then KEY,Text lines.</summary>
public static class Localization
{
	static Dictionary<string, string> sTexts;

	public static string Get(string pKey)
	{
		if(sTexts == null)
		{
			sTexts = new Dictionary<string, string>();
			string tText = Resources.ReadText("Localization") ?? string.Empty;
			foreach(string tLine in tText.Split('\n').Skip(1).Where(l => l.Contains(",")))
			{
				int tComma = tLine.IndexOf(',');
				sTexts[tLine.Substring(0, tComma)] = tLine.Substring(tComma + 1).TrimEnd('\r');
			}
		}
		string tValue;
		return sTexts.TryGetValue(pKey, out tValue) ? tValue : pKey;
	}
}
