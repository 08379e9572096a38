/*
 * On a click or a Move call, tweens the target over half a second, with an overshooting ease, to
 * its position at Start plus moveOffset.
 */
using UnityEngine;

//移动3d视口的箭头
public class GameDragViewArrowButton : MonoBehaviour {
	//move offset value.
	public Vector3 moveOffset;
	public Transform targetTrans;

	private Vector3 mOriginPosition;
	// Use this for initialization
	void Start () {
		// The base is captured once, so repeated moves reach the same spot instead of stepping
		// further.
		mOriginPosition = targetTrans.localPosition;
		UIEventListener.Get(gameObject).onClick = OnItemClicked;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnItemClicked(GameObject go) {
		MoveTargetTransform(mOriginPosition + moveOffset);
	}

	public void Move() {
		MoveTargetTransform(mOriginPosition + moveOffset);
	}

	void MoveTargetTransform(Vector3 pTargetPosition) {
		iTween.MoveTo(targetTrans.gameObject, iTween.Hash("position", pTargetPosition, "time", 0.5f, "islocal", true, 
		                                                  "easetype", iTween.EaseType.easeOutBack));
	}
}
