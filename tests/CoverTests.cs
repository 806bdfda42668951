using System.Linq;
using UnityEngine;
using Xunit;

public class CoverTests : Level
{
	static readonly Vector3 cube = new Vector3(34.24499f, 4.681847f, 86.07887f);

	static string[] Buttons() => Drawn("Button").Select(d => d.what).ToArray();

	static void MoveTo(float x, string marker)
	{
		Host.Touch(x, 50);
		Until(() => Position("player") == Position(marker) && !move2.hideCrossAir);
	}

	[Fact]
	public void ButtonsShowAfterTheOpeningMove()
	{
		Engine.Load("Scene_02");
		Host.Frames(5);
		Assert.Empty(Buttons().Intersect(new[] { "style 4", "style 5", "style 8", "style 9" }));
		Assert.True(move2.disableFire);
		Host.Frames(35);
		Assert.Equal(Position("cubecenter"), Position("player"));
		Assert.Subset(Buttons().ToHashSet(), new[] { "style 4", "style 5", "style 8", "style 9" }.ToHashSet());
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
		Assert.DoesNotContain("style 4", Buttons());
		Host.Frames(120);
		Assert.Equal(42, Camera.main.fieldOfView, 0);
		Assert.Contains(Drawn("DrawTexture"), d => d.what == "crosshair");
	}

	[Fact]
	public void AllNineCoverPointsAreReachableAndTheGridEdgesHideButtons()
	{
		ToLevel();
		MoveTo(950, "cube");
		MoveTo(800, "cubeup");
		Assert.Equal(new[] { "style 5", "style 9" }, Buttons().Where(b => new[] { "style 4", "style 5", "style 8", "style 9" }.Contains(b)));
		MoveTo(550, "cube3");
		MoveTo(550, "cubeleftup");
		MoveTo(700, "cube2");
		MoveTo(700, "botleft");
		MoveTo(950, "cube4");
		MoveTo(950, "botright");
		Assert.Equal(new[] { "style 5", "style 8" }, Buttons().Where(b => new[] { "style 4", "style 5", "style 8", "style 9" }.Contains(b)));
		MoveTo(800, "cube");
		MoveTo(550, "cubecenter");
	}
}
