/*
 * Checks each small scene script on its own in a fresh game: a billboard, fog, a gizmo line, two
 * cameras, a view arrow button and an animation player. Each test adds the component to a new
 * object, steps the loop and then reads the transform, RenderSettings, Gizmos.lines or the
 * Animation state.
 */
using UnityEngine;
using Xunit;

public class SceneScriptTests
{
	static void AssertNear(Vector3 pExpected, Vector3 pActual, float pTolerance = 0.05f)
	{
		// The message prints both vectors, so a failure shows how far off the result was.
		Assert.True(Vector3.Distance(pExpected, pActual) < pTolerance, "expected " + pExpected + " but was " + pActual);
	}

	[Fact]
	public void BillboardTurnsAboutTheVerticalAxisAndHidesBehindTheCamera()
	{
		Scene.NewGame();
		GameObject tCamera = new GameObject("Camera");
		tCamera.tag = "MainCamera";
		tCamera.AddComponent<Camera>();
		tCamera.transform.position = new Vector3(0, 5, 10);
		// The camera sits at (0,5,10) and faces -z.
		tCamera.transform.localEulerAngles = new Vector3(0, 180, 0);
		GameObject tSprite = new GameObject("Sprite");
		tSprite.transform.position = new Vector3(3, 0, 0);
		Renderer tRenderer = tSprite.AddComponent<Renderer>();
		tSprite.AddComponent<BillboardLaub>();

		Loop.Advance(0.02f, 0.02f);
		// The sprite, at (3,0,0), points toward the camera's x and z only: (-3,0,10) normalized.
		// The camera's height of 5 is ignored.
		AssertNear(new Vector3(-3, 0, 10).normalized, tSprite.transform.rotation * Vector3.forward);
		Assert.True(tRenderer.enabled);

		// At z 20 the sprite is behind a camera at z 10 that faces -z.
		tSprite.transform.position = new Vector3(0, 0, 20);
		Loop.Advance(0.02f, 0.02f);
		Assert.False(tRenderer.enabled);
	}

	[Fact]
	public void FogSetsTheScenesFogColourAtStart()
	{
		Scene.NewGame();
		new GameObject("Fog").AddComponent<Fog>().fogColor = new Color(0.2f, 0.4f, 0.6f);
		Loop.Advance(0.02f, 0.02f);
		Assert.Equal(new Color(0.2f, 0.4f, 0.6f), RenderSettings.fogColor);
	}

	[Fact]
	public void GizmoLineGoesToTheNextNodeOnlyWhenOneIsSet()
	{
		Scene.NewGame();
		DrawGIzmoss tNode = new GameObject("Node").AddComponent<DrawGIzmoss>();
		tNode.mNextTrans = new GameObject("Next").transform;
		tNode.mNextTrans.position = new Vector3(1, 2, 3);
		Loop.Advance(0.02f, 0.02f);
		Gizmos.Line tLine = Assert.Single(Gizmos.lines);
		Assert.Equal(Color.green, tLine.color);
		AssertNear(new Vector3(1, 2, 3), tLine.to);

		tNode.mNextTrans = null;
		Loop.Advance(0.02f, 0.02f);
		// Once mNextTrans is cleared, the next step draws no line.
		Assert.Empty(Gizmos.lines);
	}

	[Fact]
	public void CameraViewerEasesTowardADraggedTargetClampedToItsBounds()
	{
		Scene.NewGame();
		GameCameraViewer tViewer = new GameObject("Camera").AddComponent<GameCameraViewer>();
		Loop.Advance(0.02f, 0.02f);
		AssertNear(new Vector3(-0.5f, 6, 10), tViewer.transform.localPosition, 0.5f);

		tViewer.ProcessSceneDragUpdate(new DragGesture{Phase = ContinuousGesturePhase.Started, DeltaMove = new Vector2(500, 0)});
		tViewer.ProcessSceneDragUpdate(new DragGesture{Phase = ContinuousGesturePhase.Updated, DeltaMove = new Vector2(100, 50)});
		Loop.Advance(0.2f);
		Vector3 tEasing = tViewer.transform.localPosition;
		// After 0.2 s the camera is still easing, so x may lie anywhere in a wide range.
		Assert.InRange(tEasing.x, -0.4f, 2.4f);
		Loop.Advance(5);
		// z eases to the bounds' 15 as well.
		AssertNear(new Vector3(2.5f, 5, 15), tViewer.transform.localPosition);

		tViewer.ProcessSceneDragUpdate(new DragGesture{Phase = ContinuousGesturePhase.Updated, DeltaMove = new Vector2(1000, -1000)});
		Loop.Advance(5);
		// y moves against the drag's y: +50 took it from 6 to 5, and -1000 pushes it to 8. A large
		// drag ends at (8,8,15), the bounds.
		AssertNear(new Vector3(8, 8, 15), tViewer.transform.localPosition);
	}

	[Fact]
	public void FeedCameraTurnsTowardTheCharacterWithItsYawClamped()
	{
		GameMainController tMain = Scene.NewGame();
		tMain.sceneCharacterRootTrans = new GameObject("Character").transform;
		tMain.sceneCharacterRootTrans.position = new Vector3(0, 0, -10);
		GameFeedCameraViewer tViewer = new GameObject("FeedCamera").AddComponent<GameFeedCameraViewer>();
		Loop.Advance(0.02f, 0.02f);
		// The character is straight down -z, which is a yaw of 180.
		Assert.Equal(180, tViewer.transform.localEulerAngles.y, 1);

		tViewer.SetEulerAngleYRange(0, 90);
		Loop.Advance(0.02f, 0.02f);
		// 180 lies outside 0 to 90, so the yaw is clamped to 90.
		Assert.Equal(90, tViewer.transform.localEulerAngles.y, 1);

		// Slightly to the left is a yaw of about -5.7, inside a range that starts below 0.
		tMain.sceneCharacterRootTrans.position = new Vector3(-1, 0, 10);
		tViewer.SetEulerAngleYRange(-30, 30);
		Loop.Advance(0.02f, 0.02f);
		// localEulerAngles reports yaws from 0 to 360, so -5.7 reads as 354.3.
		Assert.Equal(354.3f, tViewer.transform.localEulerAngles.y, 1);
	}

	[Fact]
	public void ArrowClickMovesTheTargetToTheStartPlusTheOffsetEveryTime()
	{
		Scene.NewGame();
		Transform tTarget = new GameObject("View").transform;
		tTarget.localPosition = new Vector3(1, 0, 0);
		GameDragViewArrowButton tArrow = new GameObject("Arrow").AddComponent<GameDragViewArrowButton>();
		tArrow.targetTrans = tTarget;
		tArrow.moveOffset = new Vector3(0, 2, 0);
		Loop.Advance(0.02f, 0.02f);

		tArrow.SendMessage("OnClick");
		Loop.Advance(0.25f);
		// 0.25 s after the click, the target is partway to its goal.
		Assert.InRange(tTarget.localPosition.y, 0.5f, 2.2f);
		Loop.Advance(0.4f);
		AssertNear(new Vector3(1, 2, 0), tTarget.localPosition);

		tArrow.SendMessage("OnClick");
		Loop.Advance(0.7f);
		// A second click adds the offset to the starting (1,0,0) again, not to the current
		// position, so the target stays at (1,2,0).
		AssertNear(new Vector3(1, 2, 0), tTarget.localPosition);
	}

	[Fact]
	public void SimpleAnimPlayerPlaysTheNextClipWhenOneHasEnded()
	{
		Scene.NewGame();
		GameObject tObject = new GameObject("Prop");
		Animation tAnimation = tObject.AddComponent<Animation>();
		tAnimation.AddClip(new AnimationClip{length = 0.5f}, "swing");
		tAnimation.AddClip(new AnimationClip{length = 0.5f}, "spin");
		tObject.AddComponent<GameSimpleAnimPlayer>().mTargetAnimNames = new[]{"swing", "spin"};

		Loop.Advance(0.1f, 0.1f);
		// Either clip may be picked first.
		string tFirst = tAnimation.IsPlaying("swing") ? "swing" : "spin";
		Assert.True(tAnimation.IsPlaying(tFirst));
		Loop.Advance(0.6f, 0.1f);
		// The first clip ended at 0.6 s and the next pick started in the frame after.
		string tNext = tAnimation.IsPlaying("swing") ? "swing" : "spin";
		Assert.True(tAnimation.IsPlaying(tNext));
		// A time under 0.15 shows the next clip started recently, rather than carrying on from the
		// first.
		Assert.True(tAnimation[tNext].time < 0.15f);
	}
}
