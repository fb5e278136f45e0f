// Stand-in for PoolManager (PathologicalGames): named spawn pools that reuse inactive instances
// of a prefab. Written from the scripts' calls.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
	public static class PoolManager
	{
		public static readonly Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();
	}

	public class SpawnPool : MonoBehaviour
	{
		readonly List<KeyValuePair<GameObject, Transform>> mInstances = new List<KeyValuePair<GameObject, Transform>>();

		void Awake()
		{
			PoolManager.Pools[gameObject.name] = this;
		}

		/// <summary>Places and activates an inactive instance made earlier from the prefab, or a new one.</summary>
		public Transform Spawn(GameObject prefab, Vector3 pos, Quaternion rot)
		{
			foreach (KeyValuePair<GameObject, Transform> instance in mInstances)
			{
				if (instance.Key == prefab && !instance.Value.gameObject.activeSelf && !instance.Value.gameObject.destroyed)
				{
					instance.Value.position = pos;
					instance.Value.gameObject.SetActive(true);
					return instance.Value;
				}
			}
			Transform made = Instantiate(prefab, pos, rot).transform;
			mInstances.Add(new KeyValuePair<GameObject, Transform>(prefab, made));
			return made;
		}

		public void Despawn(Transform instance)
		{
			instance.gameObject.SetActive(false);
		}

		public void Despawn(Transform instance, float seconds)
		{
			StartCoroutine(DespawnLater(instance, seconds));
		}

		IEnumerator DespawnLater(Transform instance, float seconds)
		{
			yield return new WaitForSeconds(seconds);
			Despawn(instance);
		}
	}
}
