/*
 * A lazily made single spawner that makes objects by plain Instantiate or draws hit effects from
 * the pool "PoolManager". The parented overload sets the parent before the local position, so
 * localPosition is measured from that parent. SpawnVuno plays the effect's tk2dSpriteAnimator and
 * returns it to the pool half a second later.
 */
using UnityEngine;
using PathologicalGames;

public class GameSpawner {
	protected GameSpawner() { }
	private static GameSpawner _instance = null;

	public static GameSpawner Instance {
		get {
			if (_instance == null) {
				_instance = new GameSpawner();
			}
			return _instance;
		}
	}

	public GameObject Spawner(GameObject prefab, Vector3 position) {
		return Object.Instantiate(prefab, position, Quaternion.identity);
	}

	public GameObject Spawner(GameObject prefab, Vector3 localPosition, Transform parent) {
		GameObject mObject = Object.Instantiate(prefab);
		mObject.transform.parent = parent;
		mObject.transform.localPosition = localPosition;
		return mObject;
	}

	/// <summary>
	/// The hit effect plays at the target and returns to the pool after 0.5 s.
	/// </summary>
	public void SpawnVuno(GameObject effect, Transform target) {
		Transform mObject = PoolManager.Pools["PoolManager"].Spawn(effect, target.position, Quaternion.identity);
		mObject.GetComponent<tk2dSpriteAnimator>().Play();
		PoolManager.Pools["PoolManager"].Despawn(mObject, 0.5f);
	}
}
