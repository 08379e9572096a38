using UnityEngine;

/// <summary>
/// Where an object stands on the track: the segment it is on and how far along it.
/// </summary>
public class ObjOnPathData
{
	public Vector2 mCurrentMidPoint;
	public float mCurrentAngle;
	public int mSegmentIndex;
	public float mSegmentDistance;
}

/// <summary>
/// The race track's points, which the ponies follow in the x-z plane.
/// </summary>
public class GameTrackPoints : MonoBehaviour
{
	public Vector3[] mPathPoints;
	
	/// <summary>
	/// Moves pPathData pStep further along the points: mCurrentMidPoint is its (x, z) and
	/// mCurrentAngle the heading in degrees of the segment it is on. It stops at the last point.
	/// </summary>
	public ObjOnPathData SetNextMidPointandRotationNew(ObjOnPathData pPathData, float pStep)
	{
		float tRemainingStep = pStep;
		while(pPathData.mSegmentIndex < mPathPoints.Length - 1)
		{
			Vector3 tFrom = mPathPoints[pPathData.mSegmentIndex];
			Vector3 tSegment = mPathPoints[pPathData.mSegmentIndex + 1] - tFrom;
			tSegment.y = 0;
			float tLength = tSegment.magnitude;
			pPathData.mCurrentAngle = Mathf.Rad2Deg * (float)System.Math.Atan2(tSegment.x, tSegment.z);
			if(pPathData.mSegmentDistance + tRemainingStep < tLength)
			{
				pPathData.mSegmentDistance += tRemainingStep;
				Vector3 tPoint = tFrom + tSegment * (pPathData.mSegmentDistance / tLength);
				pPathData.mCurrentMidPoint = new Vector2(tPoint.x, tPoint.z);
				return pPathData;
			}
			tRemainingStep -= tLength - pPathData.mSegmentDistance;
			pPathData.mSegmentIndex++;
			pPathData.mSegmentDistance = 0;
		}
		
		Vector3 tLastPoint = mPathPoints[mPathPoints.Length - 1];
		pPathData.mCurrentMidPoint = new Vector2(tLastPoint.x, tLastPoint.z);
		return pPathData;
	}
}
