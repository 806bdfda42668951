/*
 * Starting in the level, each test fires at enemies, surfaces or the health box and checks ammo,
 * grenade count, score, health, sounds and the objects spawned.
 */
using UnityEngine;
using Xunit;

public class FireTests : Session
{
	public FireTests() => ToLevel();

	static void Aim(string name) => Find("Camera").transform.LookAt(Position(name));

	[Fact]
	public void TwoBodyHitsKillAnEnemyForFivePoints()
	{
		GameObject enemy = Find("Enemy1a");
		Fire();
		// Each shot takes one round from a full magazine of 50.
		Assert.Equal(49, firebutton.ammo);
		Assert.Equal(0, GameManager.score);
		Fire();
		// The first body hit scores nothing; the second kills for 5.
		Assert.Equal(5, GameManager.score);
		Assert.True(enemy.animation.IsPlaying("Daying_on_belt"));
		Host.Frames(170);
		Assert.False(enemy);
	}

	[Fact]
	public void AHeadHitKillsAtOnceForTenPoints()
	{
		// A one-step drag turns the camera 15 degrees, which here puts the head of gunenemya in
		// the line of fire.
		Host.Drag(600, 400, 1, 0, 1);
		Fire();
		Assert.Equal(10, GameManager.score);
		Assert.True(Find("gunenemya").animation.IsPlaying("MG_Die_on_back"));
	}

	[Theory]
	[InlineData("crate", "bullethitboxSound", "prefabwood(Clone)")]
	[InlineData("wall", "bullethitstoneSound", "prefabConcrete(Clone)")]
	[InlineData("container", "bullethitmetalSound", "prefabsmoke(Clone)")]
	[InlineData("Terrain", null, "prefabdust(Clone)")]
	public void SurfacesGiveTheirEffectAndSound(string surface, string sound, string effect)
	{
		// Terrain has no marker of its own, so the camera aims at a point offset from cubecenter.
		Find("Camera").transform.LookAt(surface == "Terrain" ? Position("cubecenter") + new Vector3(-2, -4.17f, -25) : Position(surface));
		Fire();
		if (sound != null) Assert.Contains("sound " + sound, Printed());
		Assert.NotNull(Find(effect));
	}

	[Fact]
	public void TheBlinkingHealthBoxRestoresHealth()
	{
		GameManager.health = 500;
		Host.Drag(600, 400, 4, 0, 1);
		Until(() => Find("healthbox") != null, 60);
		Fire();
		Assert.InRange(GameManager.health, 999, 1000);
		Host.Frames(40);
		Assert.Null(Find("healthbox"));
	}

	[Fact]
	public void TheHealthBoxBlinksOnlyWhileHealthIsUnder999()
	{
		int shown = 0;
		for (int i = 0; i < 120; i++, Host.Frames(1))
		{
			GameManager.health = 1000;
			if (Find("healthbox")) shown++;
		}
		Assert.Equal(0, shown);
		for (int i = 0; i < 120; i++, Host.Frames(1))
		{
			GameManager.health = 998;
			if (Find("healthbox")) shown++;
		}
		// Only after health drops under 999 does the box appear, on 38 of the 120 frames.
		Assert.Equal(38, shown);
	}

	[Fact]
	public void AnEmptyMagazineReloadsToFifty()
	{
		firebutton.ammo = 0;
		Fire();
		Assert.Equal(50, firebutton.ammo);
		Assert.Contains("sound ReloadSound", Printed());
	}

	[Fact]
	public void AHeldFingerFiresAgainEveryFifthOfASecond()
	{
		Aim("crate");
		Host.Touch(1100, 100, 60);
		// Holding for 60 costs five or six rounds from the 50.
		Assert.InRange(firebutton.ammo, 44, 45);
	}

	[Fact]
	public void TheGrenadeFliesToTheCrosshairAndKillsTheEnemiesNearItsBlast()
	{
		Host.Click(1080, 420);
		Assert.Equal(1, firebutton.grenadeno);
		Fire();
		// The shot goes out as a grenade and uses no ammo.
		Assert.Equal(50, firebutton.ammo);
		Assert.NotNull(Find("Rocket2(Clone)"));
		Until(() => GameManager.score == 5, 120);
		Assert.True(Find("Enemy1a").animation.IsPlaying("Daying_on_belt"));
		Assert.NotNull(Find("explosion(Clone)"));
		Assert.Contains("sound explosionsound", Printed());
	}

	[Fact]
	public void EachGrenadeIsGoneFourSecondsAfterItsBlast()
	{
		for (int i = 0; i < 2; i++)
		{
			Host.Click(1080, 420);
			Fire();
		}
		Until(() => Find("Rocket2(Clone)") == null, 400);
	}

	[Fact]
	public void AGrenadeLaunchedIntoAnEnemyRightAheadKillsIt()
	{
		Find("Enemy1a").transform.position = Position("grenadepos");
		Host.Click(1080, 420);
		Fire();
		Host.Frames(1);
		Assert.Equal(5, GameManager.score);
	}

	[Fact]
	public void AtMostFiveGrenadesCanBeArmed()
	{
		for (int i = 0; i < 5; i++) Host.Click(1080, 420);
		// The sixth click leaves the count at five, and style 2 is no longer drawn.
		Host.Click(1080, 420);
		Assert.Equal(5, firebutton.grenadeno);
		Assert.DoesNotContain(Drawn("Button"), d => d.what == "style 2");
	}
}
