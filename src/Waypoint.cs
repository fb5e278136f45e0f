
/// <summary>
/// One enemy of a round: its lane (-1 for the special units), its index in the lane and its unit id.
/// </summary>
public class Waypoint
{
    public int wayIndex { get; private set; }
    public int indexEnemy { get; private set; }
    public string ID { get; private set; }

    public Waypoint(int wayIndex, int indexEnemy, string ID)
    {
        this.wayIndex = wayIndex;
        this.indexEnemy = indexEnemy;
        this.ID = ID;
    }
}
