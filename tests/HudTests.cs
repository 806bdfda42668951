/*
 * Checks the on-screen labels and bars, the saved best score, pausing by button and by Escape, the
 * sniper zoom and the game over screen.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class HudTests : Session
{
	public HudTests() => ToLevel();

	[Fact]
	public void TheHudDrawsScoreBestScoreAmmoGrenadesAndHealth()
	{
		// In drawing order: ammo 50, grenades 0 of 5, then two style 6 zeros for score and best
		// score.
		Assert.Equal(new[] { "\"50\" style 1", "\"0/5\" style 1", "\"0\" style 6", "\"0\" style 6" }, System.Array.ConvertAll(Drawn("Label"), d => d.what));
		// The full health bar is 240/1.23, about 195.1 wide, so 500 health should draw it about
		// 97.6 wide.
		float full = 240 / 1.23f;
		GameManager.health = 500;
		Host.Frames(1);
		Assert.Equal(full / 2, System.Array.Find(Drawn("DrawTexture"), d => d.what == "clockFG").rect.width, 0);
	}

	[Fact]
	public void TheBestScoreIsSavedAsSoonAsBeatenAndShownOnTheNextRun()
	{
		Fire();
		Fire();
		Assert.Contains("bestScore=5", File.ReadAllText("PlayerPrefs.txt"));
		// Restarting the host keeps PlayerPrefs.txt, so the new run shows 5 as the best score.
		Host.Start();
		ToLevel();
		Assert.Contains(Drawn("Label"), d => d.what == "\"5\" style 6");
	}

	[Fact]
	public void PauseStopsTimeAndSoundUntilResumed()
	{
		Host.Click(1150, 100);
		Assert.True(GameManager.isPause);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, AudioListener.volume);
		Assert.Contains(Drawn("DrawTexture"), d => d.what == "texBG");
		Host.Click(940, 380);
		Assert.False(GameManager.isPause);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, AudioListener.volume);

		// Escape pauses only after a frame is run, while the second Escape resumes at once.
		Host.Key(KeyCode.Escape);
		Host.Frames(1);
		Assert.Equal(0, Time.timeScale);
		Host.Key(KeyCode.Escape);
		Assert.Equal(1, Time.timeScale);
		Assert.False(GameManager.isPause);
	}

	[Theory]
	[InlineData(640, "MainMenu")]
	[InlineData(320, "Scene_01")]
	public void ThePauseDialogLoadsTheMenuOrRestarts(float x, string scene)
	{
		Host.Key(KeyCode.Escape);
		Host.Frames(1);
		Host.Click(x, 380);
		Assert.Equal(scene, Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void TheSniperButtonZoomsToTwentyAndBack()
	{
		Host.Click(60, 260);
		Host.Frames(120);
		Assert.Equal(20, Camera.main.fieldOfView, 0);
		Host.Click(60, 260);
		Host.Frames(120);
		Assert.Equal(60, Camera.main.fieldOfView, 0);
	}

	[Theory]
	[InlineData(470, "Scene_01")]
	[InlineData(820, "MainMenu")]
	public void NoHealthPlaysTheDeathAndShowsTheGameOverScreen(float x, string scene)
	{
		GameManager.health = 0;
		Host.Frames(1);
		Assert.True(Find("player").animation.IsPlaying("Dead_2"));
		Assert.NotNull(Find("trigger"));
		Host.Frames(110);
		Assert.False(Find("Marine_character").GetComponent<SkinnedMeshRenderer>().enabled);
		Assert.False(Find("AK74M_Scope_LOD0").GetComponent<SkinnedMeshRenderer>().enabled);
		Until(() => GameManager.isGameOver, 130);
		Host.Frames(1);
		// Splitting on Chartboost gives one more piece than it occurs, so this checks it is
		// printed exactly once.
		Assert.Equal(1, Printed().Split("Chartboost").Length - 1);
		Assert.Contains(Drawn("DrawTexture"), d => d.what == "gameoverTex");
		Assert.Equal(0, Time.timeScale);
		// x picks the restart or the menu button on the game over screen.
		Host.Click(x, 400);
		Assert.Equal(scene, Application.loadedLevelName);
	}
}
