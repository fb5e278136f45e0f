 
/// <summary>
/// Plain row type: every column is kept as a string exactly as stored, so numeric fields must be
/// parsed by the caller, as GetAs does for _as.
/// </summary>
public class Unit {
 
 
       public string Id { get; set; }  
       public string Name { get; set; } 
       public string Description { get; set; }
       public string unitKind { get; set; }
       public string typeId { get; set; }
       public string level { get; set; }
       public string _as { get; set; }
       public string atk { get; set; }
       public string hp { get; set; }

       public string def { get; set; }
       public string vt { get; set; }
       public string baojiRate { get; set; }

       public string renxingRate { get; set; }

       public string mingzhongRate { get; set; }

       public string missRate { get; set; }

       public string CollisionBoxX { get; set; }

       public string CollisionBoxY { get; set; }


       public string warningAreaX { get; set; }

       public string warningAreaY { get; set; }


       public string costPower { get; set; }
       public string awardPower { get; set; }

       public string resourceId { get; set; }

       public string iconName { get; set; }

       public string professionId { get; set; }

       public string skill { get; set; }

       public string stayAnimationDetailId { get; set; }

       public string runAnimationDetailId { get; set; }

       public string dieAnimationDetailId { get; set; }

       public string nextLevelId { get; set; }

       public string bufflist { get; set; }

       public string feature { get; set; }
 
 
       public string dieEvents { get; set; }


        public float GetAs() {

            // The text is read in the invariant culture, so "1.5" is 1.5 on every device; null,
            // empty or non-numeric text throws.
            return float.Parse(_as, System.Globalization.CultureInfo.InvariantCulture);
        }

     
 }
