using System.Linq;
using PathologicalGames;
using UnityEngine;
using Xunit;

public class MeleeEnemyTests : SceneTest
{
	[Fact]
	public void MeleeEnemyWalksStrikesDefenderTakesDamageAndDies()
	{
		Obtacles wall = scene.PlaceObstacle("3001", 2, 1);
		Transform minion = PoolManager.Pools["PoolManager"].Spawn(scene.gameController.meleeEnemy, new Vector3(0f, -0.25f, 0f), Quaternion.identity);
		GameController.Enemies.Add(minion.gameObject);
		MeleeEnemyController melee = minion.GetComponent<MeleeEnemyController>();

		// Unit 20031: speed 15 / 10, sight 1, attack 20 against the wall's def 50.
		Engine.Run(1f);
		Assert.Equal(-1.5f, minion.position.x, 2);
		Assert.True(RunUntil(() => wall.BloodBar.activeSelf, 2f));
		Assert.InRange(minion.position.x, -1.62f, -1.58f);
		Assert.InRange(int.Parse(Popups("Orange").Single()), 11, 14);
		Engine.Run(0.6f);

		// Def 0 and rounding down: 3.9 is always 3 of its 60 hp.
		Hit(melee, 3.9f, 0);
		Assert.Equal(new[] { "3" }, Popups("Orange"));
		Assert.Equal(-1f + 57f / 60f, melee.BloodBar.GetComponent<tk2dClippedSprite>().ClipRect.x, 4);
		Hit(melee, 100f, 1);
		Assert.Equal("die", melee.animator.state + "");
		Hit(melee, 100f, 1);
		Assert.Equal(new[] { "+5" }, AwardTexts());
		Assert.True(RunUntil(() => !minion.gameObject.activeSelf, 1.1f));
		Assert.Empty(GameController.Enemies);
	}

	[Fact]
	public void MeleeSpellsEndAtFullSpeedAndWorkAgainOnARespawn()
	{
		Transform minion = PoolManager.Pools["PoolManager"].Spawn(scene.gameController.meleeEnemy, new Vector3(4f, 2f, 0f), Quaternion.identity);

		// A slow cast during a freeze and ending after it leaves the full speed of 1.5.
		minion.gameObject.SendMessage("Freeze");
		Engine.Run(1f);
		minion.gameObject.SendMessage("Gangplank_Slow");
		Engine.Run(5.1f);
		float x = minion.position.x;
		Engine.Run(1f);
		Assert.Equal(x - 1.5f, minion.position.x, 2);

		// Killed while frozen, the pooled minion can be frozen again when it comes back.
		minion.gameObject.SendMessage("Freeze");
		Hit(minion, 100f, 0);
		Engine.Run(1.1f);
		Assert.Same(minion, PoolManager.Pools["PoolManager"].Spawn(scene.gameController.meleeEnemy, new Vector3(4f, 2f, 0f), Quaternion.identity));
		minion.gameObject.SendMessage("Freeze");
		x = minion.position.x;
		Engine.Run(1f);
		Assert.Equal(x - 0.75f, minion.position.x, 2);
	}
}
