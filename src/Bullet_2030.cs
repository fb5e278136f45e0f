/// <summary>
/// Behaves exactly as Bullet: flies to the target, hits, then despawns.
/// </summary>
public class Bullet_2030 : Bullet {
}
