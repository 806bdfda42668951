/*
 * Declares enums naming axis sets for random movement and fade-in/out timing modes.
 */
using UnityEngine;

public enum RandomMoveCoordinates
{
	None = 0,
	XY = 1,
	XZ = 2,
	YZ = 3,
	XYZ =4
}

public enum FadeInOutStatus
{
	In,
	Out,
	InOut,
	In_OutAfterCollision,
	InAfterCollision,
	OutAfterCollision,
	InOutAfterCollision

}
