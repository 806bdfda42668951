/*
 * Touches near the top edge of the screen step the player between cover markers, and the checks
 * follow where the player ends up, whether firing is off, the camera zoom and which arrow buttons
 * are drawn.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CoverTests : Session
{
	static readonly Vector3 cube = new Vector3(34.24499f, 4.681847f, 86.07887f);

	static readonly string[] arrows = { "style 4", "style 5", "style 8", "style 9" };

	/// <summary>
	/// Keeps only the four arrow styles, in drawing order, so the sequence can be compared with
	/// arrows.
	/// </summary>
	static string[] Arrows() => Drawn("Button").Select(d => d.what).Where(arrows.Contains).ToArray();

	static void MoveTo(float x, string marker)
	{
		Host.Touch(x, 50);
		// Returns only once the player sits on the marker and hideCrossAir is false.
		Until(() => Position("player") == Position(marker) && !move2.hideCrossAir);
	}

	[Fact]
	public void ButtonsShowAfterTheOpeningMove()
	{
		Engine.Load("Scene_02");
		Host.Frames(5);
		Assert.Empty(Arrows());
		Assert.True(move2.disableFire);
		Host.Frames(35);
		Assert.Equal(Position("cubecenter"), Position("player"));
		Assert.Equal(arrows, Arrows());
	}

	[Fact]
	public void RightMovesToTheNextCoverWithFiringOffAndZoomsAfterArrival()
	{
		ToLevel();
		Host.Touch(950, 50);
		Host.Frames(10);
		Assert.True(move2.disableFire);
		Assert.DoesNotContain(Drawn("DrawTexture"), d => d.what == "crosshair");
		Until(() => Position("player") == cube);
		Assert.False(move2.disableFire);
		Assert.Equal(new[] { "style 5", "style 8", "style 9" }, Arrows());
		Host.Frames(120);
		// Precision 0 rounds both values to whole numbers, so any field of view from about 41.5 to
		// 42.5 passes.
		Assert.Equal(42, Camera.main.fieldOfView, 0);
		Assert.Contains(Drawn("DrawTexture"), d => d.what == "crosshair");
	}

	[Fact]
	public void AllNineCoverPointsAreReachableAndTheGridEdgesHideButtons()
	{
		ToLevel();
		MoveTo(950, "cube");
		MoveTo(800, "cubeup");
		Assert.Equal(new[] { "style 5", "style 9" }, Arrows());
		MoveTo(550, "cube3");
		MoveTo(550, "cubeleftup");
		MoveTo(700, "cube2");
		MoveTo(700, "botleft");
		MoveTo(950, "cube4");
		MoveTo(950, "botright");
		Assert.Equal(new[] { "style 5", "style 8" }, Arrows());
		MoveTo(800, "cube");
		MoveTo(550, "cubecenter");
	}
}
