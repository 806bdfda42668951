/*
 * Checks how drags turn the Camera's local rotation and when they are ignored.
 */
using UnityEngine;
using Xunit;

public class LookTests : Session
{
	static Vector3 Angles() => Find("Camera").transform.localRotation.eulerAngles;

	[Fact]
	public void ADragInTheMiddleStripTurnsTheCameraWithinItsLimits()
	{
		ToLevel();
		Host.Drag(600, 400, 1, 0, 1);
		// One step of horizontal drag gives 15 degrees of yaw.
		Assert.Equal(15, Angles().y, 2);
		Host.Drag(600, 400, 0, 1, 10);
		// Pitch stops at 300, which is -60 wrapped into 0 to 360 by eulerAngles.
		Assert.Equal(new Vector3(300, 15, 0), Angles());
	}

	[Fact]
	public void TheCameraStaysPutOutsideTheStripBeforeTheOpeningMoveEndsAndWhilePaused()
	{
		Engine.Load("Scene_02");
		Host.Frames(2);
		Host.Drag(600, 400, 1, 0, 1);
		Assert.Equal(Vector3.zero, Angles());
		Host.Frames(40);
		Host.Drag(1000, 400, 1, 0, 1);
		Assert.Equal(Vector3.zero, Angles());
		Host.Key(KeyCode.Escape);
		Host.Drag(600, 400, 1, 0, 1);
		Assert.Equal(Vector3.zero, Angles());
	}
}
