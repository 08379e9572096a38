using UnityEngine;
using TallenorCommon.GlobalCommon;

public static class GameGlobalDefs
{
	/// <summary>
	/// Plays the clip from Resources on the object's AudioSource while music is on.
	/// </summary>
	public static void PlayAudioSource(GameObject pObject, string pClipName, bool pIsLoop)
	{
		if(!TallenorGlobalDefs.Settings_MusicIsOn || string.IsNullOrEmpty(pClipName))
		{
			return;
		}
		
		AudioSource tSource = pObject.GetComponent<AudioSource>();
		if(tSource == null)
		{
			tSource = pObject.AddComponent<AudioSource>();
		}
		tSource.clip = Resources.Load(pClipName, typeof(AudioClip)) as AudioClip;
		tSource.loop = pIsLoop;
		tSource.Play();
	}
}
