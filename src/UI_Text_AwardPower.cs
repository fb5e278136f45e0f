/*
 * Shows a pooled award number that rises and then despawns itself; Initialize uses the text mesh
 * that Awake fetches.
 */
using UnityEngine;
using DG.Tweening;

public class UI_Text_AwardPower : MonoBehaviour
{
    tk2dTextMesh textAwardPower;

    void Awake()
    {
        textAwardPower = gameObject.GetComponent<tk2dTextMesh>();
    }

    public void Initialize(int awardPower)
    {
        // Zero goes to the else branch, so it shows as a red 0 with no plus sign.
        if (awardPower > 0)
        {
            textAwardPower.text = "+" + awardPower;
            textAwardPower.color = new Color(0, 1, 0, 1);
        }
        else
        {
            textAwardPower.text = awardPower.ToString();
            textAwardPower.color = new Color(1, 0, 0, 1);
        }

        textAwardPower.Commit();

        // The position is reset on each call because a pooled object keeps its last position.
        transform.localPosition = new Vector3(3, -0.5f, 0);

        transform.DOLocalMoveY(transform.localPosition.y + 0.3f, 0.5f)
            .SetEase(Ease.Linear)
                .OnComplete(OnComplete);
    }

    void OnComplete()
    {
        PathologicalGames.PoolManager.Pools["PoolManager"].Despawn(transform);
    }
}
