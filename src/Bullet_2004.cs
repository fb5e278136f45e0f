
/// <summary>
/// Waits where it is spawned until Action() sends it off, on every spawn from the pool.
/// </summary>
public class Bullet_2004 : Bullet {
	void OnEnable() {
		isFly = false;
	}

	public void Action() {
		isFly = true;
	}
}
