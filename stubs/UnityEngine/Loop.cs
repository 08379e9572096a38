// Stand-in for the loop that Unity 4 runs: not the project's code. Loop.Advance is the one static
// entry that a host calls to advance time. Each frame: Start once, FixedUpdate at 0.02 s steps (with
// trigger contacts and WaitForFixedUpdate), Update (iTween ticks there), coroutines waiting for the
// next frame or for seconds, LateUpdate, WaitForEndOfFrame, then OnDrawGizmos.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float mSeconds;
		public WaitForSeconds(float pSeconds) { mSeconds = pSeconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class WaitForFixedUpdate : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour mOwner;
		internal readonly IEnumerator mRoutine;
		internal object mWait;
		internal float mWakeTime;
		internal int mYieldFrame;
		internal bool mDone;
		internal Coroutine mWaiter;

		internal Coroutine(MonoBehaviour pOwner, IEnumerator pRoutine)
		{
			mOwner = pOwner;
			mRoutine = pRoutine;
		}
	}

	public static class Loop
	{
		public const float FixedStep = 0.02f;

		static readonly List<Coroutine> sCoroutines = new List<Coroutine>();
		static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> sMethods = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();
		static double sTime, sFixedTime;
		static int sFrame;

		/// <summary>Runs frames of pFrameTime seconds until pSeconds have passed.</summary>
		public static void Advance(float pSeconds, float pFrameTime = 1f / 60f)
		{
			for(float tElapsed = 0; tElapsed < pSeconds - 1e-4f; tElapsed += pFrameTime)
			{
				Frame(pFrameTime);
			}
		}

		static void Frame(float pDeltaTime)
		{
			sFrame++;
			sTime += pDeltaTime;
			Time.time = (float)sTime;
			foreach(Behaviour tBehaviour in Behaviours())
			{
				if(!tBehaviour.mStarted && tBehaviour.mAwoken)
				{
					tBehaviour.mStarted = true;
					object tResult = Invoke(tBehaviour, "Start", null);
					if(tResult is IEnumerator)
					{
						((MonoBehaviour)tBehaviour).StartCoroutine((IEnumerator)tResult);
					}
				}
			}

			float tFrameTime = Time.time;
			// Every fixed step covered by the frame runs, with no cap such as Unity's
			// Time.maximumDeltaTime, so one long frame can run many FixedUpdates.
			while(sFixedTime + FixedStep <= sTime + 1e-6)
			{
				sFixedTime += FixedStep;
				Time.time = (float)sFixedTime;
				Time.deltaTime = FixedStep;
				Send("FixedUpdate");
				Physics.Step();
				Resume(c => c.mWait is WaitForFixedUpdate);
			}
			Time.time = tFrameTime;
			Time.deltaTime = pDeltaTime;

			Send("Update");
			Resume(c => (c.mWait == null && c.mYieldFrame < sFrame) || (c.mWait is WaitForSeconds && Time.time >= c.mWakeTime - 1e-5f));
			Send("LateUpdate");
			Resume(c => c.mWait is WaitForEndOfFrame);
			Gizmos.lines.Clear();
			// This is sent each frame to enabled, started behaviours, unlike Unity, which calls
			// OnDrawGizmos only in the editor.
			Send("OnDrawGizmos");
		}

		static List<Behaviour> Behaviours()
		{
			return GameObject.ActiveComponents<Behaviour>().Where(b => b.enabled).ToList();
		}

		static void Send(string pMethodName)
		{
			foreach(Behaviour tBehaviour in Behaviours())
			{
				if(tBehaviour.mStarted && !tBehaviour.mDestroyed && tBehaviour.gameObject.activeInHierarchy)
				{
					Invoke(tBehaviour, pMethodName, null);
				}
			}
		}

		internal static void Awake(Component pComponent)
		{
			if(!pComponent.mAwoken)
			{
				pComponent.mAwoken = true;
				Invoke(pComponent, "Awake", null);
			}
		}

		internal static void AwakeTree(GameObject pObject)
		{
			foreach(Component tComponent in pObject.mComponents.ToList())
			{
				Awake(tComponent);
			}
			foreach(Transform tChild in pObject.transform.mChildren.ToList())
			{
				if(tChild.gameObject.activeInHierarchy)
				{
					AwakeTree(tChild.gameObject);
				}
			}
		}

		/// <summary>Calls a method by name, as Unity's messages do; errors are logged, as Unity does.</summary>
		internal static object Invoke(Component pTarget, string pMethodName, object pValue)
		{
			Type tType = pTarget.GetType();
			KeyValuePair<Type, string> tKey = new KeyValuePair<Type, string>(tType, pMethodName);
			MethodInfo tMethod;
			if(!sMethods.TryGetValue(tKey, out tMethod))
			{
				for(Type t = tType; t != null && tMethod == null; t = t.BaseType)
				{
					tMethod = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == pMethodName && m.GetParameters().Length <= 1);
				}
				sMethods[tKey] = tMethod;
			}
			if(tMethod == null)
			{
				return null;
			}
			try
			{
				return tMethod.Invoke(pTarget, tMethod.GetParameters().Length == 0 ? null : new object[]{pValue});
			}
			catch(TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
				return null;
			}
		}

		internal static void Step(Coroutine pCoroutine)
		{
			while(true)
			{
				bool tHasMore = false;
				if(!pCoroutine.mOwner.mDestroyed && pCoroutine.mOwner.gameObject.activeInHierarchy)
				{
					try
					{
						tHasMore = pCoroutine.mRoutine.MoveNext();
					}
					catch(Exception e)
					{
						Debug.LogError(e);
					}
				}
				if(!tHasMore)
				{
					pCoroutine.mDone = true;
					sCoroutines.Remove(pCoroutine);
					Coroutine tWaiter = pCoroutine.mWaiter;
					pCoroutine.mWaiter = null;
					if(tWaiter != null)
					{
						Step(tWaiter);
					}
					return;
				}
				object tYield = pCoroutine.mRoutine.Current;
				Coroutine tInner = tYield as Coroutine;
				if(tInner != null && tInner.mDone)
				{
					continue;
				}
				if(tInner != null)
				{
					tInner.mWaiter = pCoroutine;
				}
				if(tYield is WaitForSeconds)
				{
					pCoroutine.mWakeTime = Time.time + ((WaitForSeconds)tYield).mSeconds;
				}
				pCoroutine.mWait = tYield;
				pCoroutine.mYieldFrame = sFrame;
				if(!sCoroutines.Contains(pCoroutine))
				{
					sCoroutines.Add(pCoroutine);
				}
				return;
			}
		}

		static void Resume(Func<Coroutine, bool> pIsDue)
		{
			foreach(Coroutine tCoroutine in sCoroutines.ToList())
			{
				if(tCoroutine.mOwner.mDestroyed || !tCoroutine.mOwner.gameObject.activeInHierarchy)
				{
					// Unity stops the coroutines of an object that is destroyed or deactivated.
					sCoroutines.Remove(tCoroutine);
				}
				else if(!tCoroutine.mDone && !(tCoroutine.mWait is Coroutine) && pIsDue(tCoroutine))
				{
					Step(tCoroutine);
				}
			}
		}
	}
}
