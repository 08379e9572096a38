// The example plays the host's part: it builds the race scene in code, as Unity would load it, and
// runs the loop, printing each AI pony's position and marker x as the race goes.
using System;
using TallenorCommon.GlobalCommon;
using UnityEngine;

static class Program
{
	static readonly string[] sClipNames = {"idle", "race_run", "race_jump", "race_crouch", "dress_04", "dress_03", "run_collide"};

	static void Main()
	{
		GameObject tCamera = new GameObject("Main Camera");
		tCamera.tag = "MainCamera";
		tCamera.AddComponent<Camera>();
		tCamera.transform.position = new Vector3(0, 5, 10);

		new GameObject("GameMainController").AddComponent<GameMainController>();

		// The track runs toward decreasing z, bending to the right and back.
		Vector3[] tPoints = new Vector3[165];
		for(int i = 0; i < tPoints.Length; i++)
		{
			tPoints[i] = new Vector3(6 * (float)Math.Sin(i * 0.05f), 0, -5 * i);
		}
		new GameObject("Race_Pony_Points").AddComponent<GameTrackPoints>().mPathPoints = tPoints;

		// The ground rises gently along the track, on layer 12.
		GameObject tGround = new GameObject("Ground");
		tGround.layer = 12;
		tGround.transform.localRotation = Quaternion.Euler(1, 0, 0);
		BoxCollider tGroundBox = tGround.AddComponent<BoxCollider>();
		tGroundBox.center = new Vector3(0, -0.5f, -400);
		tGroundBox.size = new Vector3(200, 1, 1000);

		GameObject tPlayer = MakePony("Player", new Vector3(-2, 0, 0));
		tPlayer.tag = "Player";

		GameRaceSceneManager tRace = new GameObject("RaceSceneManager").AddComponent<GameRaceSceneManager>();
		tRace.mAiPlayers = new GameAIPlayerController[2];
		for(int i = 0; i < tRace.mAiPlayers.Length; i++)
		{
			GameObject tRoot = new GameObject("AI_Root_" + i);
			GameObject tRotate = new GameObject("AI_Rotate_" + i);
			tRotate.transform.parent = tRoot.transform;
			GameObject tModel = MakePony("AI_Pony_" + i, Vector3.zero);
			tModel.transform.parent = tRotate.transform;
			tModel.GetComponent<BoxCollider>().isTrigger = true;
			new GameObject("Shadow").AddComponent<TallenorSceneObjectShadow>().transform.parent = tModel.transform;
			tRace.mAiPlayers[i] = tModel.AddComponent<GameAIPlayerController>();
			new GameObject("Sprite_other_" + i);
		}

		for(int tSecond = 0; tSecond <= 12; tSecond++)
		{
			string tLine = string.Format("t={0,5:F2}s", Time.time);
			for(int i = 0; i < tRace.mAiPlayers.Length; i++)
			{
				tLine += string.Format("  AI {0}: position {1} heading {2,5:F1} marker x {3,6:F1}", i,
					tRace.mAiPlayers[i].transform.position,
					tRace.mAiPlayers[i].transform.parent.parent.localEulerAngles.y,
					GameObject.Find("Sprite_other_" + i).transform.localPosition.x);
			}
			Console.WriteLine(tLine);
			Loop.Advance(1);
		}
	}

	static GameObject MakePony(string pName, Vector3 pPosition)
	{
		GameObject tPony = new GameObject(pName);
		tPony.transform.position = pPosition;
		Animation tAnimation = tPony.AddComponent<Animation>();
		foreach(string tClipName in sClipNames)
		{
			tAnimation.AddClip(new AnimationClip{name = tClipName, length = 0.8f}, tClipName);
		}
		tPony.AddComponent<BoxCollider>();
		return tPony;
	}
}
