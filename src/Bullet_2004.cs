
/// <summary>
/// Waits where it is spawned until Action() sends it off.
/// </summary>
public class Bullet_2004 : Bullet {
	void Awake() {
		isFly = false;
	}

	public void Action() {
		isFly = true;
	}
}
