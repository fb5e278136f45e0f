using UnityEngine;

public class UI_LevelUp : MonoBehaviour
{
    public tk2dTextMesh textCostPower;
    public tk2dTextMesh textLevel;
    public tk2dTextMesh textHp;

    /// <summary>
    /// Shows the data of Obtacles.HeroPickedHandler: next cost, level, current hp and max hp.
    /// </summary>
    public void UpdateUI(object[] objectData)
    {
        textCostPower.text = objectData[0].ToString();
        textLevel.text = objectData[1].ToString();
        textHp.text = objectData[2] + "/" + objectData[3];

        textCostPower.Commit();
        textLevel.Commit();
        textHp.Commit();
    }
}
