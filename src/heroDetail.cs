
/// <summary>
/// Holds one cost value, kept as a string rather than a number.
/// </summary>
public class heroDetail {

       public string cost { get; set; }
 }
