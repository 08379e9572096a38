/*
 * Moves a camera toward a target point that drag gestures shift, keeping that point inside a box.
 * Start places the camera and sets the box, ProcessSceneDragUpdate moves the target, and Update
 * clamps the target and eases the camera toward it each frame.
 */
using UnityEngine;

public class GameCameraViewer : MonoBehaviour {
	public Transform target;
	
	public Vector3 minPosition;
	public Vector3 maxPosition;
	
	private Vector3 mTargetPosition;
	// Use this for initialization
	void Start () {
		// These values replace any Inspector settings. Min and max z are both 15, so the clamp
		// pins the target's z to 15 and the camera drifts there from the z of 10 set below.
		minPosition = new Vector3(-11, 3, 15);
		maxPosition = new Vector3(8, 8, 15);
		
		transform.localPosition = new Vector3(-0.5f, 6, 10f);
		transform.localEulerAngles = new Vector3(15, -180, 0);
		transform.localScale = Vector3.one;
		
		mTargetPosition = transform.localPosition;
	}
	
	// Update is called once per frame
	void Update () {
		mTargetPosition.x = Mathf.Clamp(mTargetPosition.x, minPosition.x, maxPosition.x);
		mTargetPosition.y = Mathf.Clamp(mTargetPosition.y, minPosition.y, maxPosition.y);
		mTargetPosition.z = Mathf.Clamp(mTargetPosition.z, minPosition.z, maxPosition.z);
		
		// Each frame covers deltaTime*3 of the remaining gap, about 5% per frame at 60 fps.
		transform.localPosition = Vector3.Lerp(transform.localPosition, mTargetPosition, Time.deltaTime * 3);
	}
	
	public void ProcessSceneDragUpdate(DragGesture pDragGesture) {
		if(pDragGesture.Phase == ContinuousGesturePhase.Updated) {
			// A drag of 100 pixels right adds 3 to x; 100 pixels up takes 2 from y.
			mTargetPosition.x += pDragGesture.DeltaMove.x * 0.03f;
			mTargetPosition.y -= pDragGesture.DeltaMove.y * 0.02f;
		}
	}
	
	public void ProcessScenePinch(PinchGesture pPinchGesture) {
		switch(pPinchGesture.Phase) {
		case ContinuousGesturePhase.Started:
			
			break;
		case ContinuousGesturePhase.Updated:
			
			break;
		}
		
	}
}
