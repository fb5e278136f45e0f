
/// <summary>
/// An empty marker interface with no members to implement.
/// </summary>
public interface IEnemy {
}
