/*
 * Holds the shared list of enemy objects and spawns pooled melee enemies onto the grid. Awake
 * initialises the database through DataConnector. SpawnUnitRandom reads GridMap.Instance, so
 * GridMap's Awake must have run first. Each spawned object is appended to the static Enemies list,
 * which outlives this component.
 */
using UnityEngine;
using System.Collections.Generic;
using PathologicalGames;

public class GameController : MonoBehaviour {
	public static List<GameObject> Enemies = new List<GameObject>();

	[Header("[Prefabs]")]
	public GameObject meleeEnemy;

	void Awake() {
		DataConnector.Instance.InitDatabase();
	}

	/// <summary>
	/// Spawns melee enemies from the pool, each at the last tile of a random row.
	/// </summary>
	public void SpawnUnitRandom(int count) {
		for (int i = 0; i < count; i++) {
			var row = GridMap.Instance.gridMap[Random.Range(0, GridMap.Instance.gridMap.Length)];
			// The last tile of the row, column 8 in the 5 x 9 grid, is the grid's right edge.
			var tile = row.tileMap[row.tileMap.Length - 1];
			Transform mObject = PoolManager.Pools["PoolManager"].Spawn(meleeEnemy, tile.transform.position, Quaternion.identity);
			Enemies.Add(mObject.gameObject);
		}
	}

	private void CreateTextAwardPower(int awardPower) {
		// The text appears at the controller's own position and is handed the amount to show.
		Transform mObject = PoolManager.Pools["PoolManager"].Spawn(GameResources.Instance.UI["Text_AwardPower"], transform.position, Quaternion.identity);
		mObject.GetComponent<UI_Text_AwardPower>().Initialize(awardPower);
	}
}
