/*
 * Copies the fogColor field into the scene's fog color at start.
 */
using UnityEngine;

public class Fog : MonoBehaviour {

	public Color fogColor;

	void Start () 
	{
		RenderSettings.fogColor = fogColor;
	}
}
