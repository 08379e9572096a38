using UnityEngine;

public class GameSimpleAnimPlayer : MonoBehaviour 
{
	public string[] mTargetAnimNames;
	private float mNextPlayTime;
	
	void Start () 
	{
	
	}
	
	void Update () 
	{
		// mNextPlayTime starts at 0, so the first Update picks a clip. The next random pick comes
		// once that clip's length has elapsed.
		if(mNextPlayTime < Time.time)
		{
			int pIndex = UnityEngine.Random.Range(0, mTargetAnimNames.Length);
			float pLength = animation.GetClip(mTargetAnimNames[pIndex]).length;
			animation.Play(mTargetAnimNames[pIndex]);	
			mNextPlayTime = Time.time + pLength;
		}
	}
}
