/*
 * Turns the object upright toward the main camera, hiding its renderer while the object is behind
 * the camera.
 */
using UnityEngine;

public class BillboardLaub : MonoBehaviour 
{
	private Transform mainCamTransform;
	private Transform cachedTransform;
	
	void Start ()
	{
		mainCamTransform = Camera.main.transform;
		cachedTransform = transform;
	}
	
	void Update () 
	{
		Vector3 position;
		Vector3 cameraSpacePos = mainCamTransform.InverseTransformPoint(cachedTransform.position);
		if(cameraSpacePos.z >= 0)
		{
			position = mainCamTransform.position - cachedTransform.position;
			// Keeping only the height difference makes the look target the camera's x and z at
			// this height, so it turns only about y.
			position.x = position.z = 0.0f;
			cachedTransform.LookAt(mainCamTransform.position - position);  
			renderer.enabled = true;		
		}
		else
		{
			renderer.enabled = false;
		}
	}
}
