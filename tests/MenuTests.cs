using UnityEngine;
using Xunit;

public class MenuTests : Level
{
	[Fact]
	public void PlayLoadsTheIntroAndHidesTheBanner()
	{
		Host.Frames(1);
		Host.Click(100, 550);
		Assert.Equal("Scene_01", Application.loadedLevelName);
		Assert.Contains("ad: hide banner", Printed());
	}
}
