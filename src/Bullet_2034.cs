/// <summary>
/// Adds nothing, so Bullet's flight, HitDamage call and pool return apply unchanged.
/// </summary>
public class Bullet_2034 : Bullet {
}
