using UnityEngine;

/// <summary>
/// The attack of an enemy that reached the goddess: it flies to her and is gone on arrival.
/// </summary>
public class Bullet_Atk_Goddess : Bullet {
	public Transform target {
		set { _Target = value.gameObject; }
	}

	protected override void OnArrive() {
		Destroy(gameObject);
	}
}
