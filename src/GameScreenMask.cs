using UnityEngine;

/// <summary>
/// The full-screen mask: its collider keeps input from the scene behind a pop-up, its widget fades.
/// </summary>
public class GameScreenMask : MonoBehaviour
{
	public bool ColliderEnabled
	{
		get
		{
			return collider.enabled;
		}
		set
		{
			collider.enabled = value;
		}
	}
}
