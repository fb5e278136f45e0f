/*
 * Checks that an obstacle placed on a tile occupies that tile and loses hp to hits. It also checks
 * that the obstacle fills the level-up panel when picked, and that at zero hp it deactivates and
 * frees the tile.
 */
using Xunit;

public class ObstacleTests : SceneTest
{
	[Fact]
	public void ObstacleOnTileTakesDamageFillsLevelUpPanelAndDiesFreeingTile()
	{
		Obtacles wall = scene.PlaceObstacle("3001", 2, 1);
		Tile tile = scene.tiles[2, 1];
		Assert.Same(wall.gameObject, tile.Hero);
		Assert.Equal(-3f, wall.transform.position.x);

		// 6 against def 50 is always 4; a miss shows 0 and costs nothing.
		Hit(wall, 6f, 0);
		Assert.Equal(new[] { "4" }, Popups("Orange"));
		Hit(wall, 6f, 2);
		Assert.Equal(new[] { "0" }, Popups("Miss"));
		Assert.Equal(-1f + 296f / 300f, wall.BloodBar.GetComponent<tk2dClippedSprite>().ClipRect.x, 4);
		wall.HeroPickedHandler(scene.levelUp.gameObject);
		Assert.Equal("100", scene.levelUp.textCostPower.text);
		Assert.Equal("1", scene.levelUp.textLevel.text);
		Assert.Equal("296/300", scene.levelUp.textHp.text);

		// After the first 4, these 73 hits of 4 bring the damage to 296 of its 300 hp, so it stays
		// active; the next hit takes the last 4.
		for (int i = 0; i < 73; i++)
		{
			Hit(wall, 6f, 0);
		}
		Assert.True(wall.gameObject.activeSelf);
		Hit(wall, 6f, 0);
		Assert.False(wall.gameObject.activeSelf);
		Assert.False(wall.GetComponent<UnityEngine.BoxCollider2D>().enabled);
		Assert.Null(tile.Hero);
		Assert.False(tile.isTaken);
	}
}
