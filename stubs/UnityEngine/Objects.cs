// Stand-in for Unity 4's object model: not the project's code. GameObjects with components and a
// transform hierarchy, Instantiate, Destroy, Find, and messages sent by method name (private methods
// too, as Unity does). Loop.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string mName;
		internal bool mDestroyed;

		public virtual string name { get { return mName; } set { mName = value; } }

		public static void Destroy(Object pObject)
		{
			// Destruction happens at once, not at the end of the frame as in Unity, and no
			// OnDisable or OnDestroy is sent. Because == is not overloaded here, a destroyed
			// object does not compare equal to null as it does in Unity.
			if(pObject != null && !pObject.mDestroyed)
			{
				pObject.DestroyNow();
			}
		}

		internal virtual void DestroyNow() { mDestroyed = true; }

		/// <summary>A copy of a GameObject with its children and components; fields that point inside the
		/// copied tree point at the copies. A component gives the copy of its GameObject's component.
		/// Lists and other collections in the copied fields stay shared with the original.</summary>
		public static Object Instantiate(Object pOriginal)
		{
			Component tComponent = pOriginal as Component;
			GameObject tSource = tComponent != null ? tComponent.gameObject : (GameObject)pOriginal;
			Dictionary<Object, Object> tCopies = new Dictionary<Object, Object>();
			GameObject tCopy = CopyTree(tSource, null, tCopies);
			foreach(Object tCopied in tCopies.Values.ToList())
			{
				if(tCopied is Component && !(tCopied is Transform))
				{
					RemapFields(tCopied, tCopies);
				}
			}
			tCopy.name = tSource.name + "(Clone)";
			if(tCopy.activeInHierarchy)
			{
				Loop.AwakeTree(tCopy);
			}
			return tComponent != null ? tCopies[tComponent] : tCopy;
		}

		static GameObject CopyTree(GameObject pSource, Transform pParent, Dictionary<Object, Object> pCopies)
		{
			GameObject tCopy = new GameObject(pSource.name);
			tCopy.tag = pSource.tag;
			tCopy.layer = pSource.layer;
			tCopy.mActiveSelf = pSource.mActiveSelf;
			Transform tTrans = tCopy.transform;
			tTrans.mParent = pParent;
			if(pParent != null)
			{
				pParent.mChildren.Add(tTrans);
			}
			tTrans.localPosition = pSource.transform.localPosition;
			tTrans.localRotation = pSource.transform.localRotation;
			tTrans.localScale = pSource.transform.localScale;
			pCopies[pSource] = tCopy;
			pCopies[pSource.transform] = tTrans;
			foreach(Component tComponent in pSource.mComponents.Skip(1))
			{
				// MemberwiseClone copies every field, including private and unserialized ones,
				// unlike Unity, which copies serialized fields only.
				Component tClone = (Component)tComponent.MemberwiseClone();
				tClone.mGameObject = tCopy;
				tClone.mAwoken = tClone.mStarted = false;
				tCopy.mComponents.Add(tClone);
				pCopies[tComponent] = tClone;
			}
			foreach(Transform tChild in pSource.transform.mChildren)
			{
				CopyTree(tChild.gameObject, tTrans, pCopies);
			}
			return tCopy;
		}

		static void RemapFields(Object pCopy, Dictionary<Object, Object> pCopies)
		{
			for(Type tType = pCopy.GetType(); tType != typeof(Component); tType = tType.BaseType)
			{
				foreach(FieldInfo tField in tType.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if(typeof(Delegate).IsAssignableFrom(tField.FieldType))
					{
						// Unity does not copy event handlers.
						tField.SetValue(pCopy, null);
						continue;
					}
					Object tValue = tField.GetValue(pCopy) as Object;
					if(tValue != null && pCopies.ContainsKey(tValue))
					{
						tField.SetValue(pCopy, pCopies[tValue]);
					}
				}
			}
		}

		public override string ToString() { return name; }
	}

	public class Component : Object
	{
		internal GameObject mGameObject;
		internal bool mAwoken, mStarted;

		public GameObject gameObject { get { return mGameObject; } }
		public Transform transform { get { return mGameObject.transform; } }
		public override string name { get { return mGameObject.name; } set { mGameObject.name = value; } }
		public string tag { get { return mGameObject.tag; } set { mGameObject.tag = value; } }

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public T GetComponent<T>() where T : Component { return mGameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return mGameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return mGameObject.GetComponentsInChildren<T>(); }
		public void SendMessage(string pMethodName, object pValue = null) { mGameObject.SendMessage(pMethodName, pValue); }

		internal override void DestroyNow()
		{
			base.DestroyNow();
			mGameObject.mComponents.Remove(this);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Runs the routine at once up to its first yield; Loop resumes it by what it waits for.</summary>
		public Coroutine StartCoroutine(IEnumerator pRoutine)
		{
			Coroutine tCoroutine = new Coroutine(this, pRoutine);
			Loop.Step(tCoroutine);
			return tCoroutine;
		}
	}

	public sealed class GameObject : Object
	{
		internal static readonly List<GameObject> sAll = new List<GameObject>();
		internal readonly List<Component> mComponents = new List<Component>();
		internal bool mActiveSelf = true;

		public string tag = "Untagged";
		public int layer;

		public GameObject(string pName)
		{
			name = pName;
			Transform tTrans = new Transform();
			tTrans.mGameObject = this;
			mComponents.Add(tTrans);
			sAll.Add(this);
		}

		public Transform transform { get { return (Transform)mComponents[0]; } }
		public bool activeSelf { get { return mActiveSelf; } }

		public bool activeInHierarchy
		{
			get { return !mDestroyed && mActiveSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool pActive)
		{
			// No OnEnable or OnDisable is sent, unlike Unity. Turning active only runs Awake on
			// components not yet awoken.
			mActiveSelf = pActive;
			if(activeInHierarchy)
			{
				Loop.AwakeTree(this);
			}
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T tComponent = new T();
			tComponent.mGameObject = this;
			mComponents.Add(tComponent);
			if(activeInHierarchy)
			{
				Loop.Awake(tComponent);
			}
			return tComponent;
		}

		public T GetComponent<T>() where T : Component { return mComponents.OfType<T>().FirstOrDefault(); }

		public T GetComponentInChildren<T>() where T : Component { return GetComponentsInChildren<T>().FirstOrDefault(); }

		/// <summary>This object's and its descendants' components, active objects only.</summary>
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> tFound = new List<T>();
			CollectInChildren(tFound);
			return tFound.ToArray();
		}

		void CollectInChildren<T>(List<T> pFound) where T : Component
		{
			if(!activeInHierarchy)
			{
				return;
			}
			pFound.AddRange(mComponents.OfType<T>());
			foreach(Transform tChild in transform.mChildren)
			{
				tChild.gameObject.CollectInChildren(pFound);
			}
		}

		/// <summary>The components of type T on every active object of the scene.</summary>
		internal static List<T> ActiveComponents<T>() where T : Component
		{
			return sAll.Where(g => g.activeInHierarchy).SelectMany(g => g.mComponents.OfType<T>()).ToList();
		}

		/// <summary>
		/// This matches the whole name only, unlike Unity, which also accepts a path with slashes.
		/// </summary>
		public static GameObject Find(string pName) { return sAll.FirstOrDefault(g => g.name == pName && g.activeInHierarchy); }

		public static GameObject FindWithTag(string pTag) { return sAll.FirstOrDefault(g => g.tag == pTag && g.activeInHierarchy); }

		/// <summary>Calls the named method, public or private, on every behaviour of this object.</summary>
		public void SendMessage(string pMethodName, object pValue = null)
		{
			if(!activeInHierarchy)
			{
				return;
			}
			// A name that no behaviour has is ignored silently, unlike Unity, which logs an error
			// by default.
			foreach(Component tComponent in mComponents.OfType<Behaviour>().ToList())
			{
				Loop.Invoke(tComponent, pMethodName, pValue);
			}
		}

		internal override void DestroyNow()
		{
			base.DestroyNow();
			sAll.Remove(this);
			foreach(Transform tChild in transform.mChildren.ToList())
			{
				tChild.gameObject.DestroyNow();
			}
			if(transform.mParent != null)
			{
				transform.mParent.mChildren.Remove(transform);
			}
		}
	}

	public sealed class Transform : Component
	{
		internal Transform mParent;
		internal readonly List<Transform> mChildren = new List<Transform>();

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		/// <summary>Setting the parent keeps the world position and rotation, as in Unity 4.</summary>
		public Transform parent
		{
			get { return mParent; }
			set
			{
				Vector3 tPosition = position;
				Quaternion tRotation = rotation;
				if(mParent != null)
				{
					mParent.mChildren.Remove(this);
				}
				mParent = value;
				if(mParent != null)
				{
					mParent.mChildren.Add(this);
				}
				// localScale is left as it was, so the world scale may change, unlike Unity 4,
				// which keeps it.
				position = tPosition;
				rotation = tRotation;
			}
		}

		public Vector3 position
		{
			get { return mParent == null ? localPosition : mParent.TransformPoint(localPosition); }
			set { localPosition = mParent == null ? value : mParent.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return mParent == null ? localRotation : mParent.rotation * localRotation; }
			set { localRotation = mParent == null ? value : Quaternion.Inverse(mParent.rotation) * value; }
		}

		public Vector3 localEulerAngles
		{
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value); }
		}

		public Vector3 TransformPoint(Vector3 pLocal)
		{
			Vector3 tInParent = localPosition + localRotation * Vector3.Scale(localScale, pLocal);
			return mParent == null ? tInParent : mParent.TransformPoint(tInParent);
		}

		public Vector3 InverseTransformPoint(Vector3 pWorld)
		{
			Vector3 tInParent = mParent == null ? pWorld : mParent.InverseTransformPoint(pWorld);
			Vector3 tUnscaled = Quaternion.Inverse(localRotation) * (tInParent - localPosition);
			return new Vector3(tUnscaled.x / localScale.x, tUnscaled.y / localScale.y, tUnscaled.z / localScale.z);
		}

		public void LookAt(Vector3 pWorldPosition) { rotation = Quaternion.LookRotation(pWorldPosition - position); }

		public void Rotate(Vector3 pAxis, float pAngle) { localRotation = localRotation * Quaternion.AngleAxis(pAngle, pAxis); }

		/// <summary>
		/// This searches direct children by whole name only, unlike Unity, which also follows a
		/// path with slashes.
		/// </summary>
		public Transform Find(string pName) { return mChildren.FirstOrDefault(t => t.name == pName); }
	}
}
