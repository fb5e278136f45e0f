
/// <summary>
/// One skill row from the database: its id and an areaX string.
/// </summary>
public class Skill {

       public string Id { get; set; }
       public string areaX { get; set; }
 }
