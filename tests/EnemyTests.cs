/*
 * Each test starts in the level and checks how the static, walking and helicopter enemies turn,
 * drain health, die and advance the enemy groups.
 */
using UnityEngine;
using Xunit;

public class EnemyTests : Session
{
	/// <summary>
	/// xUnit builds a new instance for each test, so ToLevel runs before every one of them.
	/// </summary>
	public EnemyTests() => ToLevel();

	static void Clear(string group)
	{
		// Destroys the game object of each CapsuleCollider under the group; objects inactive in
		// the hierarchy are left alone, since GetComponentsInChildren leaves them out.
		foreach (CapsuleCollider c in Find(group).GetComponentsInChildren<CapsuleCollider>()) Object.Destroy(c.gameObject);
	}

	[Fact]
	public void AStaticEnemyInRangeTurnsToThePlayerAndDrainsHealth()
	{
		Find("Enemy1b").GetComponent<MovingEnemiesAI>().enabled = false;
		Transform enemy = Find("Enemy1a").transform;
		float health = GameManager.health;
		Host.Frames(60);
		// 60 frames at 0.15 per frame should cost 9 health, checked to one decimal.
		Assert.Equal(60 * 0.15f, health - GameManager.health, 1);
		float toPlayer = Quaternion.LookRotation(Position("player") - enemy.position).eulerAngles.y;
		Assert.Equal(toPlayer, enemy.eulerAngles.y, 0);
	}

	[Fact]
	public void AMovingEnemyWalksToThePlayerAttacksAndHeadsForTheGunshipOnceThePlayerIsDead()
	{
		Find("Enemy1a").GetComponent<StaticTopEnemyAI>().enabled = false;
		Transform walker = Find("Enemy1b").transform;
		Until(() => Vector3.Distance(walker.position, Position("player")) <= 5, 120);
		float health = GameManager.health;
		Host.Frames(61);
		Assert.True(walker.animation.IsPlaying("attack"));
		// Two hits of 0.15 land within the 61 frames, checked to two decimals.
		Assert.Equal(health - 2 * 0.15f, GameManager.health, 2);

		float away = Vector3.Distance(walker.position, Position("Gunship"));
		GameManager.health = 0;
		Host.Frames(60);
		// Once the player is dead the walker closes 5 units on the Gunship in 60 frames, within
		// rounding to whole numbers.
		Assert.Equal(away - 5, Vector3.Distance(walker.position, Position("Gunship")), 0);
	}

	[Fact]
	public void HelicopterEnemiesWalkToTheWreckStopThereAndRobTheBlackbox()
	{
		Clear("group0");
		Host.Frames(2);
		GameObject first = GameObject.FindGameObjectsWithTag("heliEnemies")[0], second = GameObject.FindGameObjectsWithTag("heliEnemies")[1];
		Vector3 start = second.transform.position;
		Host.Frames(60);
		Assert.Equal(start, second.transform.position);
		// During the slow-motion phase cam2 exists and the player's move2 is disabled; cam2 is
		// gone again once time scale is back to 1.
		Until(() => Time.timeScale == 0.5f, 300);
		Assert.NotNull(Find("cam2"));
		Assert.False(Find("player").GetComponent<move2>().enabled);
		Until(() => Time.timeScale == 1, 300);
		Assert.Null(Find("cam2"));
		Assert.InRange(Vector3.Distance(first.transform.position, Position("wreck")), 3, 4);
		float stopped = Time.time;
		Until(() => Find("trigger_blackboxrobbed") != null, 1200);
		// The blackbox is robbed about 8 seconds after the first enemy stops by the wreck.
		Assert.InRange(Time.time - stopped, 7.9f, 8.1f);
		Until(() => GameManager.isGameOver, 600);
	}

	[Fact]
	public void AHelicopterEnemyShotOnItsWayOutStaysWhereItFellUntilItIsGone()
	{
		Clear("group0");
		Host.Frames(2);
		GameObject enemy = GameObject.FindGameObjectsWithTag("heliEnemies")[0];
		Until(() => enemy.transform.position.z > 70, 1800);
		Find("Camera").transform.LookAt(enemy.transform.position + new Vector3(0, 0, 0.4f));
		Fire();
		Vector3 fell = enemy.transform.position;
		// The implicit bool turns false once the enemy is destroyed, so its position is checked
		// every frame until then.
		while (enemy)
		{
			Assert.Equal(fell, enemy.transform.position);
			Host.Frames(1);
		}
		Assert.False(GameManager.isGameOver);
	}

	[Fact]
	public void DeathPlaysTheNamedEnemysClipAndDestroysIt()
	{
		GameObject top = Find("Enemy1a"), walker = Find("Enemy1b");
		top.GetComponent<StaticTopEnemyAI>().death();
		walker.GetComponent<MovingEnemiesAI>().death();
		Host.Frames(1);
		Assert.True(top.animation.IsPlaying("Daying_on_belt"));
		Assert.True(walker.animation.IsPlaying("Daying_on_back"));
		Host.Frames(66);
		// After 67 frames only the walker is gone; the top enemy lasts until frame 167.
		Assert.False(walker);
		Assert.True(top);
		Host.Frames(100);
		Assert.False(top);
	}

	[Fact]
	public void AGroupDownToFourOpensItsSubpartAndAClearedGroupGivesWayToTheNext()
	{
		// Two shots take the group down to four, which opens subpart0 but neither the blackbox
		// trigger nor group1.
		Fire();
		Fire();
		Until(() => Find("subpart0") != null, 200);
		Assert.Null(Find("trigger_blackbox"));
		Assert.Null(Find("group1"));

		Clear("group0");
		Host.Frames(2);
		Assert.Null(Find("group0"));
		Assert.NotNull(Find("group1"));
	}

	[Fact]
	public void TheHealthBoxStopsBlinkingOnceTheFourthGroupIsDownToFour()
	{
		Find("enemiesActive").GetComponent<enemiesActive>().enemyCollection[3].SetActive(true);
		Object.Destroy(GameObject.FindGameObjectWithTag("gunenemy4"));
		Host.Frames(2);
		Assert.True(enemiesActive.hidehealthbox);
		Assert.NotNull(Find("subpart3"));
		// Health is set back under 999 each frame, the state in which the box otherwise blinks,
		// and it must stay hidden for all 120 frames.
		for (int i = 0; i < 120; i++, Host.Frames(1))
		{
			GameManager.health = 998;
			Assert.Null(Find("healthbox"));
		}
	}
}
