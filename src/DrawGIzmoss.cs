/*
 * Draws a green editor gizmo line from this object to mNextTrans, if set.
 */
using UnityEngine;

public class DrawGIzmoss : MonoBehaviour {

	public Transform mNextTrans;

	void OnDrawGizmos()
	{
		Gizmos.color = Color.green;
		if(mNextTrans != null)
		{
			Gizmos.DrawLine(transform.position, mNextTrans.position);
		}
	}
}
