
/// <summary>
/// One round of a game level: the special units and the five lanes, each "0" when empty.
/// </summary>
public class enemyCreater {

       public string idGameLevel { get; set; }
       public string specilUnitList { get; set; }
       public string way1 { get; set; }
       public string way2 { get; set; }
       public string way3 { get; set; }
       public string way4 { get; set; }
       public string way5 { get; set; }
 }
