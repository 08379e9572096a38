// Stand-in for the rest of Unity 4 that the game calls: not the project's code. Rendering, sound and
// devices are plain state (nothing is drawn or heard); PlayerPrefs keeps its values in a file beside
// the program, Resources loads files from the Resources folder beside it, and Physics tests lines and
// overlaps against box colliders.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Debug
	{
		public static void LogWarning(object pMessage) { Console.WriteLine("Warning: " + pMessage); }
		public static void LogError(object pMessage) { Console.Error.WriteLine("Error: " + pMessage); }
	}

	public static class Random
	{
		static readonly System.Random sRandom = new System.Random();

		public static float Range(float pMin, float pMax) { return pMin + (float)sRandom.NextDouble() * (pMax - pMin); }
		public static int Range(int pMin, int pMax) { return pMax <= pMin ? pMin : sRandom.Next(pMin, pMax); }
	}

	public static class Screen
	{
		/// <summary>
		/// The size is fixed at 1024 by 768, unlike Unity, where it follows the real screen or
		/// window.
		/// </summary>
		public static int width { get { return 1024; } }
		public static int height { get { return 768; } }
	}

	public static class RenderSettings
	{
		public static Color fogColor { get; set; }
	}

	public static class Gizmos
	{
		public struct Line
		{
			public Color color;
			public Vector3 from, to;
		}

		/// <summary>What OnDrawGizmos drew in the last frame.</summary>
		public static readonly List<Line> lines = new List<Line>();

		public static Color color { get; set; }

		public static void DrawLine(Vector3 pFrom, Vector3 pTo) { lines.Add(new Line{color = color, from = pFrom, to = pTo}); }
	}

	public static class Application
	{
		public static string loadedLevelName { get; private set; }

		/// <summary>Scene files are not part of this stand-in: the current scene is destroyed and the name kept.</summary>
		public static void LoadLevel(string pName)
		{
			loadedLevelName = pName;
			foreach(GameObject tObject in GameObject.sAll.ToList())
			{
				Object.Destroy(tObject);
			}
		}
	}

	public sealed class Camera : Behaviour
	{
		public int cullingMask = -1;
		public bool orthographic;
		public float orthographicSize = 1;
		public float fieldOfView = 60;

		public static Camera main
		{
			get
			{
				// This takes the first active object tagged MainCamera even when its Camera is
				// disabled or missing, unlike Unity, which returns the first enabled Camera with
				// that tag.
				GameObject tObject = GameObject.FindWithTag("MainCamera");
				return tObject == null ? null : tObject.GetComponent<Camera>();
			}
		}

		internal static IEnumerable<Camera> all
		{
			get { return GameObject.ActiveComponents<Camera>().Where(c => c.enabled); }
		}

		/// <summary>pScreen.z is the distance in front of the camera.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 pScreen)
		{
			float tAspect = (float)Screen.width / Screen.height;
			float tHalfHeight = orthographic ? orthographicSize : pScreen.z * (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			Vector3 tLocal = new Vector3(
				(pScreen.x / Screen.width * 2 - 1) * tHalfHeight * tAspect,
				(pScreen.y / Screen.height * 2 - 1) * tHalfHeight,
				pScreen.z);
			return transform.position + transform.rotation * tLocal;
		}
	}

	public class Material
	{
		readonly Dictionary<string, Color> mColors = new Dictionary<string, Color>();

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }

		public void SetColor(string pProperty, Color pColor) { mColors[pProperty] = pColor; }

		public Color GetColor(string pProperty)
		{
			Color tColor;
			return mColors.TryGetValue(pProperty, out tColor) ? tColor : Color.white;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public sealed class SkinnedMeshRenderer : Renderer { }

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public sealed class Texture2D : Texture
	{
		readonly Color[] mPixels;

		public Texture2D(int pWidth, int pHeight)
		{
			width = pWidth;
			height = pHeight;
			mPixels = new Color[pWidth * pHeight];
		}

		public Color GetPixel(int pX, int pY) { return mPixels[Index(pX, pY)]; }

		public void SetPixel(int pX, int pY, Color pColor) { mPixels[Index(pX, pY)] = pColor; }

		/// <summary>
		/// Out-of-range coordinates are always clamped to the edge, unlike Unity, where GetPixel
		/// clamps or repeats according to the texture's wrap mode.
		/// </summary>
		int Index(int pX, int pY) { return Mathf.Clamp(pY, 0, height - 1) * width + Mathf.Clamp(pX, 0, width - 1); }
	}

	public sealed class AudioClip : Object { }

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;

		/// <summary>Nothing is heard: the clip and loop flag stay as set.</summary>
		public void Play() { }
	}

	public enum WrapMode
	{
		Default = 0,
		Once = 1,
		Loop = 2,
	}

	public sealed class AnimationClip : Object
	{
		public float length;
	}

	public sealed class AnimationState
	{
		public AnimationClip clip;
		public string name;
		public float time;
		public float speed = 1;
		public WrapMode wrapMode;
		public bool enabled;

		public float length { get { return clip.length; } }
	}

	/// <summary>Plays one clip at a time; its time advances with the frames, by its speed.</summary>
	public sealed class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> mStates = new Dictionary<string, AnimationState>();
		AnimationState mCurrent;
		string mQueued;

		public AnimationState this[string pName]
		{
			get
			{
				AnimationState tState;
				return mStates.TryGetValue(pName, out tState) ? tState : null;
			}
		}

		public void AddClip(AnimationClip pClip, string pName) { mStates[pName] = new AnimationState{clip = pClip, name = pName}; }

		public AnimationClip GetClip(string pName) { return this[pName] == null ? null : this[pName].clip; }

		public bool IsPlaying(string pName) { return mCurrent != null && mCurrent.enabled && mCurrent.name == pName; }

		public bool Play(string pName)
		{
			AnimationState tState = this[pName];
			if(tState == null)
			{
				Debug.LogWarning("The animation state " + pName + " could not be played because it couldn't be found!");
				return false;
			}
			if(mCurrent != null)
			{
				mCurrent.enabled = false;
			}
			mCurrent = tState;
			mCurrent.time = 0;
			mCurrent.enabled = true;
			mQueued = null;
			return true;
		}

		/// <summary>Plays the clip once the current one has ended.</summary>
		public void PlayQueued(string pName)
		{
			if(mCurrent == null || !mCurrent.enabled)
			{
				Play(pName);
				return;
			}
			// Only one name waits here, and a later call replaces it, unlike Unity, which queues
			// each call and returns the queued state.
			mQueued = pName;
		}

		void Update()
		{
			if(mCurrent == null || !mCurrent.enabled)
			{
				return;
			}
			mCurrent.time += Time.deltaTime * mCurrent.speed;
			if(mCurrent.wrapMode != WrapMode.Loop && mCurrent.time >= mCurrent.length)
			{
				mCurrent.enabled = false;
				if(mQueued != null)
				{
					Play(mQueued);
				}
			}
		}
	}

	public static class Resources
	{
		static string Root { get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources"); } }

		/// <summary>A .png gives a Texture2D of its size, a sound file an AudioClip; null when missing.</summary>
		public static Object Load(string pPath, Type pType)
		{
			string tFile = FindFile(pPath);
			if(tFile == null)
			{
				return null;
			}
			Object tAsset = null;
			switch(Path.GetExtension(tFile).ToLowerInvariant())
			{
			// Only the size is read from the file, and every pixel keeps its default value, unlike
			// Unity, which loads the image.
			case ".png":
				byte[] tHeader = new byte[24];
				using(FileStream tStream = File.OpenRead(tFile))
				{
					tStream.Read(tHeader, 0, 24);
				}
				// Width and height stand big-endian at bytes 16 and 20 of a PNG's IHDR chunk.
				tAsset = new Texture2D(BigEndian(tHeader, 16), BigEndian(tHeader, 20));
				break;
			case ".wav":
			case ".ogg":
			case ".mp3":
				tAsset = new AudioClip();
				break;
			}
			if(tAsset == null || !pType.IsInstanceOfType(tAsset))
			{
				return null;
			}
			tAsset.name = Path.GetFileName(pPath);
			return tAsset;
		}

		internal static string ReadText(string pPath)
		{
			string tFile = FindFile(pPath);
			return tFile == null ? null : File.ReadAllText(tFile);
		}

		static string FindFile(string pPath)
		{
			if(pPath.Length == 0)
			{
				return null;
			}
			string tFolder = Path.Combine(Root, Path.GetDirectoryName(pPath) ?? string.Empty);
			if(!Directory.Exists(tFolder))
			{
				return null;
			}
			return Directory.GetFiles(tFolder).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == Path.GetFileName(pPath));
		}

		static int BigEndian(byte[] pBytes, int pOffset)
		{
			return (pBytes[pOffset] << 24) | (pBytes[pOffset + 1] << 16) | (pBytes[pOffset + 2] << 8) | pBytes[pOffset + 3];
		}
	}

	/// <summary>Kept in a file beside the program: Save writes it and the first read loads it.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> sValues;

		static string FilePath { get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PlayerPrefs.txt"); } }

		static Dictionary<string, object> Values
		{
			get
			{
				if(sValues == null)
				{
					sValues = new Dictionary<string, object>();
					if(File.Exists(FilePath))
					{
						foreach(string tLine in File.ReadAllLines(FilePath))
						{
							string[] tParts = tLine.Split(new[]{'\t'}, 3);
							sValues[tParts[1]] = tParts[0] == "i" ? (object)int.Parse(tParts[2], CultureInfo.InvariantCulture) : tParts[2];
						}
					}
				}
				return sValues;
			}
		}

		public static bool HasKey(string pKey) { return Values.ContainsKey(pKey); }

		public static int GetInt(string pKey)
		{
			object tValue;
			return Values.TryGetValue(pKey, out tValue) && tValue is int ? (int)tValue : 0;
		}

		public static string GetString(string pKey)
		{
			object tValue;
			return Values.TryGetValue(pKey, out tValue) && tValue is string ? (string)tValue : string.Empty;
		}

		public static void SetInt(string pKey, int pValue) { Values[pKey] = pValue; }
		public static void SetString(string pKey, string pValue) { Values[pKey] = pValue; }

		public static void Save()
		{
			File.WriteAllLines(FilePath, Values.Select(p => (p.Value is int ? "i\t" : "s\t") + p.Key + "\t"
				+ (p.Value is int ? ((int)p.Value).ToString(CultureInfo.InvariantCulture) : p.Value)));
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	public sealed class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		/// <summary>Where the line from a to b (world) first meets the box, as a fraction of it; -1 for a miss.</summary>
		internal float Intersect(Vector3 a, Vector3 b)
		{
			Vector3 tA = transform.InverseTransformPoint(a) - center, tB = transform.InverseTransformPoint(b) - center;
			float[] tStart = {tA.x, tA.y, tA.z}, tDelta = {tB.x - tA.x, tB.y - tA.y, tB.z - tA.z}, tHalf = {size.x / 2, size.y / 2, size.z / 2};
			float tMin = 0, tMax = 1;
			for(int i = 0; i < 3; i++)
			{
				if(Math.Abs(tDelta[i]) < 1e-7f)
				{
					if(Math.Abs(tStart[i]) > tHalf[i])
					{
						return -1;
					}
					continue;
				}
				float t1 = (-tHalf[i] - tStart[i]) / tDelta[i], t2 = (tHalf[i] - tStart[i]) / tDelta[i];
				tMin = Math.Max(tMin, Math.Min(t1, t2));
				tMax = Math.Min(tMax, Math.Max(t1, t2));
			}
			return tMin <= tMax ? tMin : -1;
		}

		internal void WorldBounds(out Vector3 pMin, out Vector3 pMax)
		{
			pMin = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
			pMax = -pMin;
			for(int i = 0; i < 8; i++)
			{
				Vector3 tCorner = transform.TransformPoint(center + Vector3.Scale(size / 2,
					new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1)));
				pMin = new Vector3(Math.Min(pMin.x, tCorner.x), Math.Min(pMin.y, tCorner.y), Math.Min(pMin.z, tCorner.z));
				pMax = new Vector3(Math.Max(pMax.x, tCorner.x), Math.Max(pMax.y, tCorner.y), Math.Max(pMax.z, tCorner.z));
			}
		}
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Collider collider;
	}

	public static class Physics
	{
		static HashSet<KeyValuePair<BoxCollider, BoxCollider>> sTouching = new HashSet<KeyValuePair<BoxCollider, BoxCollider>>();

		static List<BoxCollider> Boxes
		{
			get { return GameObject.ActiveComponents<BoxCollider>().Where(c => c.enabled).ToList(); }
		}

		public static bool Linecast(Vector3 pStart, Vector3 pEnd, out RaycastHit pHitInfo, int pLayerMask)
		{
			pHitInfo = new RaycastHit();
			float tNearest = float.MaxValue;
			foreach(BoxCollider tBox in Boxes.Where(c => (pLayerMask & (1 << c.gameObject.layer)) != 0))
			{
				float t = tBox.Intersect(pStart, pEnd);
				// A box that holds pStart is hit at fraction 0, unlike Unity, whose casts miss a
				// collider they start inside. Only box colliders are tested.
				if(t >= 0 && t < tNearest)
				{
					tNearest = t;
					pHitInfo.point = pStart + (pEnd - pStart) * t;
					pHitInfo.collider = tBox;
				}
			}
			return pHitInfo.collider != null;
		}

		/// <summary>Sends OnTriggerEnter to both objects when two boxes start to overlap and one is a trigger.</summary>
		internal static void Step()
		{
			// Overlap uses each box's axis-aligned world bounds, so a rotated box reaches further
			// than in Unity. No OnTriggerStay or OnTriggerExit is sent, and no Rigidbody is
			// needed, unlike Unity.
			List<BoxCollider> tBoxes = Boxes;
			HashSet<KeyValuePair<BoxCollider, BoxCollider>> tTouching = new HashSet<KeyValuePair<BoxCollider, BoxCollider>>();
			for(int i = 0; i < tBoxes.Count; i++)
			{
				for(int j = i + 1; j < tBoxes.Count; j++)
				{
					BoxCollider a = tBoxes[i], b = tBoxes[j];
					Vector3 tMinA, tMaxA, tMinB, tMaxB;
					a.WorldBounds(out tMinA, out tMaxA);
					b.WorldBounds(out tMinB, out tMaxB);
					bool tOverlap = tMinA.x <= tMaxB.x && tMinB.x <= tMaxA.x && tMinA.y <= tMaxB.y && tMinB.y <= tMaxA.y && tMinA.z <= tMaxB.z && tMinB.z <= tMaxA.z;
					if(a.gameObject == b.gameObject || !(a.isTrigger || b.isTrigger) || !tOverlap)
					{
						continue;
					}
					KeyValuePair<BoxCollider, BoxCollider> tPair = new KeyValuePair<BoxCollider, BoxCollider>(a, b);
					tTouching.Add(tPair);
					if(!sTouching.Contains(tPair))
					{
						a.gameObject.SendMessage("OnTriggerEnter", b);
						b.gameObject.SendMessage("OnTriggerEnter", a);
					}
				}
			}
			sTouching = tTouching;
		}
	}

	public enum iPhoneGeneration
	{
		iPhone, iPhone3G, iPhone3GS, iPodTouch1Gen, iPodTouch2Gen, iPodTouch3Gen, iPad1Gen, iPhone4, iPodTouch4Gen,
		iPad2Gen, iPhone4S, iPad3Gen, iPhone5, iPodTouch5Gen, iPadMini1Gen, iPad4Gen, iPhone5C, iPhone5S, iPadAir1,
		iPadMini2Gen, iPhone6, iPhone6Plus, iPadAir2, iPadMini3Gen, iPhoneUnknown, iPadUnknown, iPodTouchUnknown,
	}
}
