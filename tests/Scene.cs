using System.IO;
using System.Reflection;
using TallenorCommon.DressOrganization;
using TallenorCommon.GlobalCommon;
using UnityEngine;
using Xunit;

// The Unity stand-in keeps one world per process, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the host's part for the tests: a new scene, the game's start, a restart.</summary>
static class Scene
{
	/// <summary>Loads an empty scene and puts the game's start in it; a fresh install has no saved records.</summary>
	public static GameMainController NewGame(bool pFreshInstall = true)
	{
		Application.LoadLevel("Test");
		if(pFreshInstall)
		{
			File.Delete(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "PlayerPrefs.txt"));
			ForgetProcessState();
		}
		TallenorGlobalDefs.Settings_MusicIsOn = true;
		GameObject tMain = new GameObject("GameMainController");
		GameMainController tController = tMain.AddComponent<GameMainController>();
		GameObject tMask = new GameObject("ScreenMask");
		tMask.AddComponent<BoxCollider>().enabled = false;
		tMask.AddComponent<UISprite>().color = Color.clear;
		tController.mainScreenMask = tMask.AddComponent<GameScreenMask>();
		tController.screenRootTrans = new GameObject("ScreenRoot").transform;
		tController.screenRootTrans.gameObject.layer = 5;
		return tController;
	}

	/// <summary>The game quits (Unity writes PlayerPrefs then) and starts again from what was saved.</summary>
	public static GameMainController Restart()
	{
		PlayerPrefs.Save();
		ForgetProcessState();
		return NewGame(false);
	}

	static void ForgetProcessState()
	{
		const BindingFlags tStatic = BindingFlags.Static | BindingFlags.NonPublic;
		typeof(PlayerPrefs).GetField("sValues", tStatic).SetValue(null, null);
		typeof(GameData).GetField("mSharedInstance", tStatic).SetValue(null, null);
		typeof(TallenorDressAssetManager).GetField("mSharedManager", tStatic).SetValue(null, null);
	}

	public static GameObject Child(GameObject pParent, string pName)
	{
		GameObject tChild = new GameObject(pName);
		tChild.transform.parent = pParent.transform;
		return tChild;
	}

	/// <summary>A pony model with the clips that GameData names for the race, 0.8 s each.</summary>
	public static GameObject Pony(string pName)
	{
		GameObject tPony = new GameObject(pName);
		Animation tAnimation = tPony.AddComponent<Animation>();
		foreach(string tClip in new[]{"idle", "race_run", "race_jump", "race_crouch", "dress_04", "dress_03", "run_collide"})
		{
			tAnimation.AddClip(new AnimationClip{name = tClip, length = 0.8f}, tClip);
		}
		tPony.AddComponent<BoxCollider>();
		return tPony;
	}
}
