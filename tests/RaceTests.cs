/*
 * Checks that AI race ponies run the track, respond to obstacle and interaction messages, stop at
 * the end line and react to bumps with the player. StartRace builds each test's scene. It starts a
 * fresh game, lays a straight track of points and a ground box, and parks a player pony off the
 * track. Each AI model is nested under a Root and a Rotate object, with a Shadow child and a named
 * Sprite_other_ marker, and the controllers go to a GameRaceSceneManager. The tests then advance
 * Loop time and read results through the Root, Shadow and Step helpers, which rely on that
 * nesting.
 */
using System.Linq;
using TallenorCommon.GlobalCommon;
using UnityEngine;
using Xunit;

public class RaceTests
{
	/// <summary>
	/// Filled in creation order, so index i matches the object named "Sprite_other_" + i.
	/// </summary>
	GameAIPlayerController[] mAiPlayers;
	GameObject mPlayer;

	/// <summary>The race scene: a straight track of 500 toward -z on ground whose top is at y 1.</summary>
	void StartRace(int pAiCount)
	{
		Scene.NewGame();
		// 101 points 5 apart run from z 0 to -500, which is the straight track the summary
		// describes.
		new GameObject("Race_Pony_Points").AddComponent<GameTrackPoints>().mPathPoints =
			Enumerable.Range(0, 101).Select(i => new Vector3(0, 0, -5 * i)).ToArray();
		GameObject tGround = new GameObject("Ground");
		tGround.layer = 12;
		BoxCollider tGroundBox = tGround.AddComponent<BoxCollider>();
		// A centre y of 0.5 with height 1 puts the top at y 1. The box spans z 50 to -550,
		// covering the whole track with 50 to spare at each end.
		tGroundBox.center = new Vector3(0, 0.5f, -250);
		tGroundBox.size = new Vector3(100, 1, 600);
		mPlayer = Scene.Pony("Player");
		mPlayer.tag = "Player";
		// At x 50 the player is off the track's line at x 0, so it touches no AI pony until the
		// bump test moves it.
		mPlayer.transform.position = new Vector3(50, 0, 0);
		// The bump test's offsets of 0.8 and 1.2 are measured against this 3-deep box.
		mPlayer.GetComponent<BoxCollider>().size = new Vector3(2, 2, 3);

		GameRaceSceneManager tRace = new GameObject("Race").AddComponent<GameRaceSceneManager>();
		mAiPlayers = new GameAIPlayerController[pAiCount];
		for(int i = 0; i < pAiCount; i++)
		{
			GameObject tRoot = new GameObject("Root" + i);
			GameObject tModel = Scene.Pony("AI" + i);
			tModel.transform.parent = Scene.Child(tRoot, "Rotate" + i).transform;
			// Only the AI models' boxes are triggers; the player's box is left solid.
			tModel.GetComponent<BoxCollider>().isTrigger = true;
			// The shadow starts under the model. The first test checks that after start it sits
			// beside the model under Rotate, which is where Shadow() looks.
			Scene.Child(tModel, "Shadow").AddComponent<TallenorSceneObjectShadow>();
			new GameObject("Sprite_other_" + i);
			mAiPlayers[i] = tModel.AddComponent<GameAIPlayerController>();
		}
		tRace.mAiPlayers = mAiPlayers;
		Loop.Advance(0.02f, 0.02f);
		Loop.Advance(0.02f, 0.02f);
	}

	/// <summary>
	/// Walks model → Rotate → Root, the object that actually moves along the track.
	/// </summary>
	static Transform Root(GameAIPlayerController pAi) { return pAi.transform.parent.parent; }
	static GameObject Shadow(GameAIPlayerController pAi) { return pAi.transform.parent.Find("Shadow").gameObject; }

	static GameSceneContentInteractionJump NewJump(float pPassSpeed)
	{
		GameSceneContentInteractionJump tJump = new GameObject("Jump").AddComponent<GameSceneContentInteractionJump>();
		tJump.mPassSpeed = pPassSpeed;
		return tJump;
	}

	/// <summary>How far the pony runs in one physics step.</summary>
	static float Step(GameAIPlayerController pAi)
	{
		float tZ = Root(pAi).position.z;
		Loop.Advance(0.02f, 0.02f);
		// The result is positive while the pony advances toward -z.
		return tZ - Root(pAi).position.z;
	}

	[Fact]
	public void AiPoniesRunAlongTheTrackOnTheGroundAndTheirMarkersFollow()
	{
		StartRace(2);
		Assert.True(Shadow(mAiPlayers[0]).transform.parent == mAiPlayers[0].transform.parent);
		Loop.Advance(1.5f);
		foreach(GameAIPlayerController tAi in mAiPlayers)
		{
			Assert.True(tAi.animation.IsPlaying("race_run"));
			// 1.5 to 1.85 per 0.02 s step is 75 to 92.5 units per second.
			Assert.InRange(Step(tAi), 1.5f, 1.85f);
			Vector3 tPosition = Root(tAi).position;
			Assert.InRange(tPosition.z, -200, -50);
			// The ground top at 1, plus 0.01.
			Assert.Equal(1.01f, tPosition.y, 3);
			// A yaw of 180 faces -z, the direction of the track.
			Assert.Equal(180, Root(tAi).localEulerAngles.y, 1);
			Assert.InRange(GameObject.Find("Sprite_other_" + System.Array.IndexOf(mAiPlayers, tAi)).transform.localPosition.x, 20, 250);
		}
		// Six more seconds is enough to reach the last point, and the ponies stay at z -500.
		Loop.Advance(6);
		foreach(GameAIPlayerController tAi in mAiPlayers)
		{
			Assert.Equal(-500, Root(tAi).position.z, 2);
		}
		// 100 points passed of the bar's 164, on a bar 400 wide.
		Assert.Equal(100 / 164f * 400, GameObject.Find("Sprite_other_1").transform.localPosition.x, 1);
	}

	[Fact]
	public void BottomVineMakesItJumpAndMiddleVineCrouch()
	{
		StartRace(2);
		Loop.Advance(0.5f);
		mAiPlayers[0].GetObstacleMessage(GameObstacleType.BottomVine);
		mAiPlayers[1].GetObstacleMessage(GameObstacleType.MiddleVine);
		Assert.True(mAiPlayers[1].animation.IsPlaying("race_crouch"));
		Loop.Advance(0.3f);
		// About 0.3 s after the BottomVine message, the model is raised to about 1.6.
		Assert.Equal(1.6f, mAiPlayers[0].transform.localPosition.y, 1);
		Assert.True(Vector3.Distance(new Vector3(1, 2, 1), Shadow(mAiPlayers[0]).transform.localScale) < 0.1f);
		Loop.Advance(0.35f);
		Assert.Equal(-0.7f, mAiPlayers[0].transform.localPosition.y, 2);
		Assert.True(Vector3.Distance(new Vector3(3, 5, 3), Shadow(mAiPlayers[0]).transform.localScale) < 0.01f);
		// The crouch still plays 0.65 s after the message and gives way to race_run by 0.8 s, the
		// clip length Scene.Pony gives.
		Assert.True(mAiPlayers[1].animation.IsPlaying("race_crouch"));
		Loop.Advance(0.15f);
		Assert.True(mAiPlayers[1].animation.IsPlaying("race_run"));
	}

	[Fact]
	public void InteractionJumpPassesAtItsSpeedUpToTheTopAndDownAgain()
	{
		StartRace(1);
		GameAIPlayerController tAi = mAiPlayers[0];
		Loop.Advance(0.5f);
		GameSceneContentInteractionJump tJump = NewJump(1.0f);
		tJump.mJumpTopPosY = 6;
		tJump.mJumpFallPosY = 1.01f;
		tAi.InteractionJumpActive(tJump);
		Assert.False(Shadow(tAi).activeSelf);
		Assert.True(tAi.animation.IsPlaying("race_jump"));
		// The first step equals the jump's mPassSpeed of 1.0, not the running speed.
		Assert.Equal(1.0f, Step(tAi), 3);

		float tTop = 0;
		// Thirty frames of 1/60 s is 0.5 s. The highest root y seen should reach mJumpTopPosY, and
		// the pony should end on mJumpFallPosY.
		for(int i = 0; i < 30; i++)
		{
			Loop.Advance(1 / 60f);
			tTop = System.Math.Max(tTop, Root(tAi).position.y);
		}
		Assert.Equal(6, tTop, 1);
		Assert.Equal(1.01f, Root(tAi).position.y, 2);
		Assert.True(Shadow(tAi).activeSelf);
		Assert.True(tAi.animation.IsPlaying("race_run"));
	}

	[Fact]
	public void ALimitedJumpStaysUpUntilJumpLimitResum()
	{
		StartRace(1);
		GameAIPlayerController tAi = mAiPlayers[0];
		GameSceneContentInteractionJump tJump = NewJump(1.2f);
		tJump.mIsLimitUse = true;
		tAi.InteractionJumpActive(tJump);
		// With mIsLimitUse set, the jump still holds after a full second.
		Loop.Advance(1);
		Assert.False(Shadow(tAi).activeSelf);
		Assert.True(tAi.animation.IsPlaying("race_jump"));

		tAi.GetInteractionMessage(GameInteractionType.JumpLimitResum);
		Assert.True(Shadow(tAi).activeSelf);
		Assert.True(tAi.animation.IsPlaying("race_run"));
	}

	[Fact]
	public void AtTheEndLineItSlowsStopsAndPlaysWinOrLoseByRanking()
	{
		StartRace(2);
		// AI 1 gets ranking 1 and AI 0 keeps its default; the test expects AI 0 to play dress_04
		// and AI 1 dress_03.
		mAiPlayers[1].mRankingvalue = 1;
		Loop.Advance(1);
		mAiPlayers[0].GetInteractionMessage(GameInteractionType.EndLine);
		mAiPlayers[1].GetInteractionMessage(GameInteractionType.EndLine);
		Assert.InRange(Step(mAiPlayers[0]), 1.2f, 1.85f);
		bool tWon = false, tLost = false;
		// At most 300 frames (5 s). The flags accumulate with |= because each clip is only checked
		// while it plays.
		for(int tFrames = 0; tFrames < 300 && !(tWon && tLost); tFrames++)
		{
			Loop.Advance(1 / 60f);
			tWon |= mAiPlayers[0].animation.IsPlaying("dress_04");
			tLost |= mAiPlayers[1].animation.IsPlaying("dress_03");
		}
		Assert.True(tWon);
		Assert.True(tLost);
		Assert.Equal(0, Step(mAiPlayers[0]), 4);
		// The pony comes to rest before z -400, well short of the track's end.
		Assert.True(Root(mAiPlayers[0]).position.z > -400);
		Loop.Advance(1);
		Assert.True(mAiPlayers[0].animation.IsPlaying("idle"));
		Assert.True(mAiPlayers[1].animation.IsPlaying("idle"));
	}

	[Fact]
	public void BumpingSlowsAnAiPonyBehindThePlayerAndMakesThePlayerCollideWithOneAhead()
	{
		StartRace(1);
		GameAIPlayerController tAi = mAiPlayers[0];
		Loop.Advance(1);
		// Where the pony will be after the next step, the player's box ahead of it.
		float tNextZ = Root(tAi).position.z - 1.7f;
		// The player is 0.8 past the pony's next position toward -z, so the pony runs into it from
		// behind.
		mPlayer.transform.position = new Vector3(0, 1, tNextZ - 0.8f);
		Loop.Advance(0.02f, 0.02f);
		// While blocked, the pony's step drops from about 1.7 to 0.5.
		Assert.Equal(0.5f, Step(tAi), 2);
		Loop.Advance(0.5f);
		Assert.True(Step(tAi) > 0.6f);
		Assert.False(mPlayer.GetComponent<Animation>().IsPlaying("run_collide"));

		mPlayer.transform.position = new Vector3(50, 0, 0);
		Loop.Advance(1);
		tNextZ = Root(tAi).position.z - 1.7f;
		// This time the player is 1.2 behind the pony's next position, so the player runs into a
		// pony that is ahead of it.
		mPlayer.transform.position = new Vector3(0, 1, tNextZ + 1.2f);
		Loop.Advance(0.02f, 0.02f);
		Assert.True(mPlayer.GetComponent<Animation>().IsPlaying("run_collide"));
		Assert.True(Step(tAi) > 1.2f);
		// 0.85 s is past the 0.8 s run_collide clip.
		Loop.Advance(0.85f);
		Assert.True(mPlayer.GetComponent<Animation>().IsPlaying("race_run"));
	}
}
