/*
 * Plays the intro scene where a missile downs the helicopter, checks the skip button and the two
 * camera scripts, and the main menu's gliding camera.
 */
using UnityEngine;
using Xunit;

public class IntroTests : Session
{
	public IntroTests()
	{
		Engine.Load("Scene_01");
		Host.Frames(1);
	}

	[Fact]
	public void TheMissileDownsTheHelicopterAndTheLevelLoadsFiveSecondsAfterItFalls()
	{
		GameObject heli = Find("heli"), rocket = Find("Rocket");
		Until(() => CustomCamera.SecondaryView);
		Assert.True(rocket.GetComponent<missileLaunch>().enabled);

		Until(() => Find("Capsule") == null);
		Assert.Contains("i hit the heli", Printed());
		Assert.NotNull(Find("explosion"));
		float height = heli.transform.position.y;
		for (int i = 0; i < 30; i++)
		{
			Vector3 from = heli.transform.position;
			Host.Frames(1);
			// Each frame the falling helicopter moves at least 0.1 and at most 10/60, about
			// 0.1667, with 1e-4 of slack.
			Assert.InRange(Vector3.Distance(from, heli.transform.position), 0.1f, 10 / 60f + 1e-4f);
		}
		Assert.True(heli.transform.position.y < height - 4);

		Until(() => Find("texture") != null);
		Assert.False(Find("Camera").GetComponent<CustomCamera>().enabled);
		float fell = Time.time;
		Until(() => Application.loadedLevelName == "Scene_02");
		// The level loads 5 seconds after the texture appears, give or take 0.1.
		Assert.InRange(Time.time - fell, 4.9f, 5.1f);
	}

	[Fact]
	public void SkipLoadsTheLevelAtAnyTime()
	{
		Host.Frames(1);
		Host.Click(1050, 600);
		Assert.Equal("Scene_02", Application.loadedLevelName);
	}

	[Fact]
	public void FollowCameraStaysBehindAndAboveLookingAtItsTargetAndTurnsToTheSide()
	{
		Host.Frames(60);
		Transform cam = Find("Camera").transform, heli = Find("heli").transform;
		Vector3 offset = cam.position - heli.position;
		Assert.True(offset.y > 4);
		Assert.True(Vector3.Dot(offset, heli.forward) < -9);
		// A dot product above 0.999 means the camera faces the helicopter within about 2.6
		// degrees.
		Assert.True(Vector3.Dot(cam.forward, -offset.normalized) > 0.999f);

		CustomCamera.SecondaryView = true;
		Host.Frames(60);
		Assert.True(cam.eulerAngles.y > 20);
	}

	[Fact]
	public void SlowCameraGlidesFromStartMarkerToEndMarkerAndStops()
	{
		Engine.Load("MainMenu");
		Host.Frames(300);
		// After 300 frames the camera's z rounds to -5.0.
		Assert.Equal(-5, Position("Main Camera").z, 1);
		Host.Frames(400);
		Assert.Equal(Position("endMarker"), Position("Main Camera"));
		Host.Frames(60);
		Assert.Equal(Position("endMarker"), Position("Main Camera"));
	}
}
