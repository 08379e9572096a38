using UnityEngine;

/// <summary>
/// Each LateUpdate turns the camera toward the focus, with only yaw clamped.
/// </summary>
public class GameFeedCameraViewer : MonoBehaviour {
	
	public Transform focusTrans;	//focus point
	public Vector3 offset;

	private float mMinEulerAngleY = -360;
	private float mMaxEulerAngleY = 360;

	private Vector3 focusOriginPos;
	
	// Use this for initialization
	void Start () {
		if(focusTrans == null) {
			focusTrans = GameMainController.SharedController.SceneCharacterRootTrans;
		}
		
		// The focus height is fixed at Start, so jumps or other vertical moves of the character do
		// not tilt the camera.
		focusOriginPos = focusTrans.position;
			
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void SetEulerAngleYRange(float pMinEulerAngleY, float pMaxEulerAngleY) {
		mMinEulerAngleY = pMinEulerAngleY;
		mMaxEulerAngleY = pMaxEulerAngleY;
	}
	
	void LateUpdate() {
		if(focusTrans == null) {
			return;
		}
		Vector3 target = new Vector3(focusTrans.position.x, focusOriginPos.y, focusTrans.position.z) + offset;
		Vector3 direction = target - transform.position;
		Vector3 euler = Quaternion.LookRotation(direction).eulerAngles;
		// eulerAngles gives y in 0..360, so a yaw more than 180 above the range's middle is taken
		// as negative.
		if(euler.y > (mMinEulerAngleY + mMaxEulerAngleY) * 0.5f + 180) {
			euler.y -= 360;
		}
		euler.y = Mathf.Clamp(euler.y, mMinEulerAngleY, mMaxEulerAngleY);
		// A world-space look direction is applied as local rotation, which matches only while the
		// parent has no rotation.
		transform.localRotation = Quaternion.Euler(euler);
	}
}
