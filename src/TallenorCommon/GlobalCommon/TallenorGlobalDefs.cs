using System;
using UnityEngine;

namespace TallenorCommon.GlobalCommon
{
	public enum TallenorGestureType
	{
		Drag,
		Pinch,
	}
	
	public static class TallenorGlobalDefs
	{
		/// <summary>
		/// The one music setting: sounds play only while it is on.
		/// </summary>
		public static bool Settings_MusicIsOn = true;
		
		/// <summary>
		/// An instance of the prefab under the parent, at its origin, at scale one, on the parent's layer.
		/// </summary>
		public static GameObject AddChild(GameObject pParent, GameObject pPrefab)
		{
			GameObject tChild = (GameObject)UnityEngine.Object.Instantiate(pPrefab);
			Transform tTrans = tChild.transform;
			tTrans.parent = pParent.transform;
			tTrans.localPosition = Vector3.zero;
			tTrans.localRotation = Quaternion.identity;
			tTrans.localScale = Vector3.one;
			tChild.layer = pParent.layer;
			return tChild;
		}
	}
	
	public static class TallenorPlatformSpecialSettings
	{
		/// <summary>
		/// This device's id, the same on every start; the records are verified against it.
		/// </summary>
		public static string UUID
		{
			get
			{
				return Environment.MachineName;
			}
		}
	}
}
