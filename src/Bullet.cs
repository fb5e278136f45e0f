using UnityEngine;
using PathologicalGames;

/// <summary>
/// Flies to its target and hands it objectValue through HitDamage, then returns to the pool. A
/// target that is gone ends the flight.
/// </summary>
public class Bullet : MonoBehaviour {
	public GameObject _Target;
	public object[] objectValue;

	[Header("[Properties]")]
	private float speed = 8f;
	protected bool isFly = true;

	void Update() {
		if (!isFly) {
			return;
		}
		if (_Target == null || !_Target.activeInHierarchy) {
			PoolManager.Pools["PoolManager"].Despawn(transform);
			return;
		}
		Vector3 position = transform.position;
		Vector3 end = _Target.transform.position;
		float distance = Vector2.Distance(position, end);
		if (distance <= speed * Time.deltaTime) {
			transform.position = end;
			OnArrive();
		} else {
			transform.position = position + (end - position) * (speed * Time.deltaTime / distance);
		}
	}

	protected virtual void OnArrive() {
		_Target.SendMessage("HitDamage", objectValue);
		PoolManager.Pools["PoolManager"].Despawn(transform);
	}
}
