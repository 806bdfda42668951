/*
 * Drives the menu through the Session host and checks what each action causes. Each test clicks,
 * presses a key or steps frames. It then checks the loaded level, the printed output, the saved
 * preferences file, the audio state or the recorded draw calls. Session's constructor deletes the
 * preferences file and starts the host before each test.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : Session
{
	/// <summary>
	/// One frame here lets the menu draw once before any test acts on it.
	/// </summary>
	public MenuTests() => Host.Frames(1);

	[Fact]
	public void PlayLoadsTheIntroAndHidesTheBanner()
	{
		Host.Click(100, 550);
		Assert.Equal("Scene_01", Application.loadedLevelName);
		Assert.Contains("ad: hide banner", Printed());
	}

	[Fact]
	public void SoundButtonFlipsTheSavedSettingAndTheNextUpdateAppliesIt()
	{
		Host.Click(1110, 560);
		Assert.Contains("SoundOn=False", File.ReadAllText("PlayerPrefs.txt"));
		// The saved setting changes as soon as the click is made, but the volume and the listener
		// object change only after the next frame.
		Host.Frames(1);
		Assert.Equal(0, AudioListener.volume);
		Assert.Null(Find("AudioListenerObj"));

		Host.Click(1110, 560);
		Assert.Contains("SoundOn=True", File.ReadAllText("PlayerPrefs.txt"));
		Host.Frames(1);
		Assert.Equal(1, AudioListener.volume);
		Assert.NotNull(Find("AudioListenerObj"));
	}

	[Fact]
	public void MoreGamesOpensTheStoreAndShareHandsOnTitleAndLink()
	{
		Host.Click(1110, 300);
		Assert.Contains("open https://play.google.com/store/apps/developer?id=Sample+Studio", Printed());
		Host.Click(1110, 430);
		Assert.Contains("share \"Rescue Blackbox\" https://play.google.com/store/apps/details?id=com.example.rescue.blackbox", Printed());
	}

	[Fact]
	public void EscapeOpensTheQuitDialogWhoseNoClosesItAndYesQuits()
	{
		Host.Key(KeyCode.Escape);
		Assert.Contains(Drawn("DrawTexture"), d => d.what == "DialogueQuit");
		// While the quit dialog is open, no "style 1" button is drawn. After the click at 780, 450
		// and one frame, it is drawn again.
		Assert.DoesNotContain(Drawn("Button"), d => d.what == "style 1");

		Host.Click(780, 450);
		Host.Frames(1);
		Assert.Contains(Drawn("Button"), d => d.what == "style 1");

		Host.Key(KeyCode.Escape);
		Host.Click(450, 450);
		Assert.True(Engine.quit);
	}

	[Fact]
	public void HoveredButtonIsDrawnInItsBigRect()
	{
		Assert.Contains(Drawn("Button"), d => d.what == "style 7" && d.rect.x == 1280 * 0.852f);
		Host.Click(1110, 430);
		// After the click, "style 7" is drawn at the 0.847 position and "style 6" is drawn at the
		// 0.852 position that "style 7" used before.
		Assert.Contains(Drawn("Button"), d => d.what == "style 7" && d.rect.x == 1280 * 0.847f);
		Assert.Contains(Drawn("Button"), d => d.what == "style 6" && d.rect.x == 1280 * 0.852f);
	}

	[Fact]
	public void TheTitleIsDrawnOverTheBackground()
	{
		string[] textures = System.Array.ConvertAll(Drawn("DrawTexture"), d => d.what);
		// Draw calls are recorded in order, so a higher index means the texture was drawn later
		// and lies on top.
		Assert.True(System.Array.IndexOf(textures, "texTitle") > System.Array.IndexOf(textures, "bg_wall"));
	}

	[Fact]
	public void StartStoresAnUnknownSoundSettingAsOn()
	{
		File.WriteAllText("PlayerPrefs.txt", "SoundOn=maybe");
		// Restarting after writing the file makes startup read the unrecognised value.
		Host.Start();
		Host.Frames(1);
		Assert.Contains("SoundOn=True", File.ReadAllText("PlayerPrefs.txt"));
		Assert.Contains(Drawn("Button"), d => d.what == "style 4");
	}
}
