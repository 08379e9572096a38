// Small working replacement of iTween (outside code, not the project's): MoveTo, ScaleTo and ValueTo
// with the keys the game uses. A tween is a component on the tweened object that ticks in Update; a
// new move or scale replaces the one of its kind already on that object, value tweens run side by
// side. onupdate and oncomplete are method names sent to the tweened object.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
		easeInQuad,
		easeOutQuad,
		easeOutCubic,
		easeOutBack,
	}

	string mKind;
	Hashtable mArgs;
	Vector3 mFrom, mTo;
	float mDuration, mElapsed;
	bool mIsLocal;

	public static Hashtable Hash(params object[] pArgs)
	{
		Hashtable tHash = new Hashtable();
		// An odd trailing argument is dropped silently here, while iTween's own Hash logs an error
		// and returns null.
		for(int i = 0; i + 1 < pArgs.Length; i += 2)
		{
			tHash[pArgs[i]] = pArgs[i + 1];
		}
		return tHash;
	}

	public static void MoveTo(GameObject pTarget, Hashtable pArgs) { Launch(pTarget, "move", pArgs); }
	public static void MoveTo(GameObject pTarget, Vector3 pPosition, float pTime) { MoveTo(pTarget, Hash("position", pPosition, "time", pTime)); }
	public static void ScaleTo(GameObject pTarget, Hashtable pArgs) { Launch(pTarget, "scale", pArgs); }
	public static void ScaleTo(GameObject pTarget, Vector3 pScale, float pTime) { ScaleTo(pTarget, Hash("scale", pScale, "time", pTime)); }
	public static void ValueTo(GameObject pTarget, Hashtable pArgs) { Launch(pTarget, "value", pArgs); }

	static void Launch(GameObject pTarget, string pKind, Hashtable pArgs)
	{
		if(pKind != "value")
		{
			foreach(iTween tOld in pTarget.mComponents.OfType<iTween>().Where(t => t.mKind == pKind).ToList())
			{
				Destroy(tOld);
			}
		}
		iTween tTween = pTarget.AddComponent<iTween>();
		tTween.mKind = pKind;
		tTween.mArgs = pArgs;
		tTween.mIsLocal = pArgs.ContainsKey("islocal") && (bool)pArgs["islocal"];
		Transform tTrans = pTarget.transform;
		switch(pKind)
		{
		case "move":
			tTween.mFrom = tTween.mIsLocal ? tTrans.localPosition : tTrans.position;
			tTween.mTo = tTween.Target(tTween.mFrom, "position");
			break;
		case "scale":
			tTween.mFrom = tTrans.localScale;
			tTween.mTo = tTween.Target(tTween.mFrom, "scale");
			break;
		default:
			tTween.mFrom = new Vector3(Convert.ToSingle(pArgs["from"]), 0, 0);
			tTween.mTo = new Vector3(Convert.ToSingle(pArgs["to"]), 0, 0);
			break;
		}
		tTween.mDuration = pArgs.ContainsKey("speed")
			? Vector3.Distance(tTween.mFrom, tTween.mTo) / Convert.ToSingle(pArgs["speed"])
			: (pArgs.ContainsKey("time") ? Convert.ToSingle(pArgs["time"]) : 1f);
	}

	Vector3 Target(Vector3 pFrom, string pVectorKey)
	{
		Vector3 tTo = mArgs.ContainsKey(pVectorKey) ? (Vector3)mArgs[pVectorKey] : pFrom;
		if(mArgs.ContainsKey("x")) tTo.x = Convert.ToSingle(mArgs["x"]);
		if(mArgs.ContainsKey("y")) tTo.y = Convert.ToSingle(mArgs["y"]);
		if(mArgs.ContainsKey("z")) tTo.z = Convert.ToSingle(mArgs["z"]);
		return tTo;
	}

	void Update()
	{
		mElapsed += Time.deltaTime;
		float t = mDuration <= 0 ? 1 : Mathf.Clamp01(mElapsed / mDuration);
		Vector3 tValue = mFrom + (mTo - mFrom) * Ease(t);
		switch(mKind)
		{
		case "move":
			if(mIsLocal) transform.localPosition = tValue; else transform.position = tValue;
			break;
		case "scale":
			transform.localScale = tValue;
			break;
		default:
			if(mArgs.ContainsKey("onupdate"))
			{
				gameObject.SendMessage((string)mArgs["onupdate"], tValue.x);
			}
			break;
		}
		if(t >= 1)
		{
			Destroy(this);
			if(mArgs.ContainsKey("oncomplete"))
			{
				gameObject.SendMessage((string)mArgs["oncomplete"]);
			}
		}
	}

	float Ease(float t)
	{
		// Without an easetype key this stub eases linearly, while iTween defaults to easeOutExpo;
		// this stub also accepts only an EaseType value, where iTween also takes the ease name as
		// a string.
		EaseType tEase = mArgs.ContainsKey("easetype") ? (EaseType)mArgs["easetype"] : EaseType.linear;
		switch(tEase)
		{
		case EaseType.easeInQuad:
			return t * t;
		case EaseType.easeOutQuad:
			return t * (2 - t);
		case EaseType.easeOutCubic:
			return 1 - (1 - t) * (1 - t) * (1 - t);
		case EaseType.easeOutBack:
			const float tOvershoot = 1.70158f;
			float u = t - 1;
			return 1 + u * u * ((tOvershoot + 1) * u + tOvershoot);
		default:
			return t;
		}
	}
}
