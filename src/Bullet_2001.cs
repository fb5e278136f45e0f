/// <summary>
/// Adds nothing to Bullet: it flies, sends HitDamage, then returns to the pool.
/// </summary>
public class Bullet_2001 : Bullet {
}
