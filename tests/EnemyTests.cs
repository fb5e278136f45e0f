using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests : SceneTest
{
	[Fact]
	public void SetIdLoadsSpeedSightRangeAndOffset()
	{
		// Stored numbers read the same on a device whose decimals use a comma.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		scene.PlaceObstacle("3001", 2, 1);
		EnemyController archer = scene.SpawnEnemy("2001", 2, 5f);
		EnemyController melee = scene.SpawnEnemy("2000", 2, 5f);

		// -0.25 is the vertical offset loaded with unit 2001.
		Assert.Equal(-0.25f, archer.transform.position.y);
		Engine.Run(1f);
		// Speed 1 from x 5 gives x 4 after one second.
		Assert.Equal(4f, archer.transform.position.x, 2);
		// The archer's skill 1001 (areaX 24.3) sees 3 units; the melee unit sees 10 / 9 * 0.9 = 1.
		Assert.True(RunUntil(() => archer.animator.state + "" == "atk0", 5f));
		// Each unit stops within 0.04 inside its sight distance, counted from x -2.6.
		Assert.InRange(archer.transform.position.x, -2.6f + 2.96f, -2.6f + 3f);
		Assert.True(RunUntil(() => melee.animator.state + "" == "atk0", 5f));
		Assert.InRange(melee.transform.position.x, -2.6f + 0.96f, -2.6f + 1f);
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
	}

	[Theory]
	[InlineData(0, "Orange", 22, 27)]
	[InlineData(1, "Pink", 43, 54)]
	[InlineData(2, "Miss", 0, 0)]
	public void MeleeEnemyStopsAndStrikesDefenderWithSpark(int kind, string popup, int least, int most)
	{
		// A single nonzero weight makes every attack roll land on kind.
		GameStatic.probsAtk[0] = new int[3];
		GameStatic.probsAtk[0][kind] = 1;
		Obtacles wall = scene.PlaceObstacle("3001", 2, 1);
		EnemyController melee = scene.SpawnEnemy("2000", 2, -1f);

		Assert.True(RunUntil(() => Popups(popup).Any(), 2f));
		// The melee enemy stands still while it strikes.
		Assert.Equal(0f, melee.rigid2D.velocity.x);
		Assert.InRange(int.Parse(Popups(popup).Single()), least, most);
		// The spark appears with the hit and is gone within 0.5 s.
		Assert.Equal(1, Count("vuno0"));
		Engine.Run(0.5f);
		Assert.Equal(0, Count("vuno0"));
	}

	[Fact]
	public void RangedEnemyFiresBulletThatFliesAndHits()
	{
		Obtacles wall = scene.PlaceObstacle("3001", 2, 1);
		scene.SpawnEnemy("2001", 2, 0f);

		Assert.True(RunUntil(() => Count("Bullet_2001") == 1, 1f));
		Engine.Run(0.1f);
		// Still hidden 0.1 s after firing, so damage comes when the bullet arrives.
		Assert.False(wall.BloodBar.activeSelf);
		Assert.True(RunUntil(() => wall.BloodBar.activeSelf, 1f));
		Assert.Equal(0, Count("Bullet_2001"));
	}

	[Fact]
	public void EnemyTakesDamageThroughDefenceAndDiesAtExactlyZeroHp()
	{
		EnemyController enemy = scene.SpawnEnemy("2000", 0, 3f);
		int killed = 0;
		enemy.EnemyKilled += (sender, e) => killed++;

		// 50 against def 25 is 40 before the 0.8 to 1 roll, rounded up.
		Hit(enemy, 50f, 0);
		int damage = int.Parse(Popups("Orange").Single());
		Assert.InRange(damage, 32, 40);
		// ClipRect.x is -1 + hp / 120; a 36 hit gives -1 + 84/120 = -0.3.
		Assert.Equal(-1f + (120f - damage) / 120f, enemy.BloodBar.GetComponent<tk2dClippedSprite>().ClipRect.x, 4);
		// Kind 2 shows 0 and leaves hp unchanged.
		Hit(enemy, 50f, 2);
		Assert.Equal(new[] { "0" }, Popups("Miss"));
		Assert.True(enemy.BloodBar.activeSelf);
		// The bar hides one second after the last hit; 1.02 allows one step.
		Engine.Run(1.02f);
		Assert.False(enemy.BloodBar.activeSelf);

		// 5 against def 25 is always 4: the hp left is a multiple of 4 and the last hit leaves 0.
		while (enemy.animator.state + "" != "die")
		{
			Assert.Equal("run", enemy.animator.state + "");
			Hit(enemy, 5f, 0);
		}
		// The bar is not redrawn for the killing hit, so it keeps 4/120.
		Assert.Equal(-1f + 4f / 120f, enemy.BloodBar.GetComponent<tk2dClippedSprite>().ClipRect.x, 4);
		Assert.Equal("die", scene.gameController.GetComponent<AudioSource>().played.Single().name);
		// A hit on the dying enemy adds no second award.
		Hit(enemy, 5f, 0);
		Assert.Equal(new[] { "+20" }, AwardTexts());
		Assert.Equal(0f, enemy.rigid2D.velocity.x);
		// The enemy stays listed until it despawns about a second later.
		Assert.Contains(enemy.gameObject, GameController.Enemies);
		Engine.Run(1.02f);
		Assert.False(enemy.gameObject.activeSelf);
		Assert.DoesNotContain(enemy.gameObject, GameController.Enemies);
		Assert.Equal(1, killed);
	}

	[Fact]
	public void EnemyReachingGoddessAttacksHerAndLeavesWithoutAward()
	{
		EnemyController enemy = scene.SpawnEnemy("2000", 0, -4f);
		int killed = 0;
		enemy.EnemyKilled += (sender, e) => killed++;

		// Reaching the goddess fires EnemyKilled once, with no award.
		Assert.True(RunUntil(() => !enemy.gameObject.activeSelf, 1f));
		Assert.Equal(1, Count("Bullet_Atk_Goddess"));
		Assert.Empty(AwardTexts());
		Assert.Empty(GameController.Enemies);
		Assert.Equal(1, killed);
		Assert.True(RunUntil(() => Count("Bullet_Atk_Goddess") == 0, 1f));
	}

	[Fact]
	public void BossTeleportsAfterFourAttacksAndSummonsMeleeEnemies()
	{
		for (int row = 0; row < 5; row++)
		{
			scene.PlaceObstacle("3001", row, 1);
		}
		EnemyController boss = scene.SpawnEnemy("2009", 2, -1.5f);
		int attacks = 0;
		// Counts attacks by animation starts whose names begin with atk.
		boss.animator.state.Start += (state, track) => attacks += (state + "").StartsWith("atk") ? 1 : 0;

		Assert.Equal(-0.35f, boss.transform.position.y, 4);
		int? attacksBeforeTeleport = null;
		GameObject[] summoned = null;
		Assert.True(RunUntil(() =>
		{
			if (attacksBeforeTeleport == null && boss.transform.position.y != -0.35f)
			{
				attacksBeforeTeleport = attacks;
				// The teleport moves to one of the other four lanes, a shift of ±1 or ±2.
				Assert.Contains(System.Math.Round(boss.transform.position.y + 0.35f, 4), new[] { 2d, 1d, -1d, -2d });
			}
			if (summoned == null && GameController.Enemies.Count > 1)
			{
				summoned = GameController.Enemies.Skip(1).ToArray();
				Assert.All(summoned, e => Assert.Equal(4f, e.transform.position.x));
			}
			return attacksBeforeTeleport != null && summoned != null;
		}, 30f));
		// Exactly four attacks come before the teleport; five to eight melee enemies are summoned.
		Assert.Equal(4, attacksBeforeTeleport);
		Assert.InRange(summoned.Length, 5, 8);
		Assert.All(summoned, e => Assert.NotNull(e.GetComponent<MeleeEnemyController>()));
	}

	[Fact]
	public void SpellsSlowKnockBackAndWearDown()
	{
		EnemyController enemy = scene.SpawnEnemy("2000", 0, 4f);
		Engine.Run(0.1f);
		float x = enemy.transform.position.x;

		enemy.gameObject.SendMessage("Freeze");
		// A second Freeze neither stacks nor adds another effect.
		enemy.gameObject.SendMessage("Freeze");
		Assert.Equal(1, Count("Freeze"));
		Engine.Run(1f);
		// Frozen, the enemy walks at half speed.
		Assert.Equal(x - 0.5f, enemy.transform.position.x, 2);
		Engine.Run(4f);
		Assert.Equal(0, Count("Freeze"));
		x = enemy.transform.position.x;
		Engine.Run(1f);
		Assert.Equal(x - 1f, enemy.transform.position.x, 2);

		enemy.gameObject.SendMessage("Gangplank_Slow");
		x = enemy.transform.position.x;
		Engine.Run(1f);
		// Slowed, the enemy walks at a quarter of its speed.
		Assert.Equal(x - 0.25f, enemy.transform.position.x, 2);
		Engine.Run(4f);

		x = enemy.transform.position.x;
		enemy.gameObject.SendMessage("GarenDemacia");
		Engine.Run(0.2f);
		enemy.gameObject.SendMessage("GarenDemacia");
		Engine.Run(0.3f);
		Assert.Equal(x + 0.8f, enemy.transform.position.x, 2);

		enemy.gameObject.SendMessage("DesCreaseHp", new object[] { 5f, 0 });
		Engine.Run(2.5f);
		// 20 hp is lost over 2.5 s: -1 + 100/120 ≈ -0.1667.
		Assert.Equal(-1f + 100f / 120f, enemy.BloodBar.GetComponent<tk2dClippedSprite>().ClipRect.x, 4);

		// Killed while frozen, the pooled enemy can be frozen again when it comes back.
		enemy.gameObject.SendMessage("Freeze");
		Hit(enemy, 1000f, 0);
		Engine.Run(1.1f);
		// The pool hands back the same enemy, so its freeze state must have been cleared.
		Assert.Same(enemy, scene.SpawnEnemy("2000", 0, 4f));
		enemy.gameObject.SendMessage("Freeze");
		x = enemy.transform.position.x;
		Engine.Run(1f);
		Assert.Equal(x - 0.5f, enemy.transform.position.x, 2);
	}

	[Fact]
	public void TutorialPausesForItsUnitsAndGameStatesStopAndGoOn()
	{
		GameStatic.tutIndex = 5;
		scene.SpawnEnemy("2001", 0, 4f);
		Engine.Run(5.1f);
		// Unit 2001 does not pause the tutorial at tutIndex 5.
		Assert.Equal(1f, Time.timeScale);

		EnemyController enemy = scene.SpawnEnemy("2000", 1, 4f);
		Engine.Run(5.1f);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(GameState.Tutorial, GameManager.Instance.gameState);

		Time.timeScale = 1f;
		float x = enemy.transform.position.x;
		Engine.Run(1f);
		// In the Tutorial state enemies stay put even with time running.
		Assert.Equal(x, enemy.transform.position.x);
		GameManager.Instance.SetGameState(GameState.GamePlay);
		Engine.Run(1f);
		Assert.Equal(x - 1f, enemy.transform.position.x, 2);
		GameManager.Instance.SetGameState(GameState.GameOver);
		Engine.Run(1f);
		// GameOver stops movement too.
		Assert.Equal(x - 1f, enemy.transform.position.x, 2);
	}
}
