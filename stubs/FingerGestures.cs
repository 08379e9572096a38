// Small working replacement of the FingerGestures gesture types that the game reads (outside code,
// not the project's): a gesture's phase and, for a drag, how far it moved since the last update.
using UnityEngine;

public enum ContinuousGesturePhase
{
	None,
	Started,
	Updated,
	Ended,
}

public class DragGesture
{
	public ContinuousGesturePhase Phase { get; set; }
	public Vector2 DeltaMove { get; set; }
}

public class PinchGesture
{
	public ContinuousGesturePhase Phase { get; set; }
}
