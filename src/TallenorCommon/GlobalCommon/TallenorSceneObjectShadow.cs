using UnityEngine;

namespace TallenorCommon.GlobalCommon
{
	/// <summary>
	/// Marks a scene object's shadow; its owner moves, scales and hides it.
	/// </summary>
	public class TallenorSceneObjectShadow : MonoBehaviour
	{
	}
}
