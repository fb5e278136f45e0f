/*
 * Shows a hit value on a popup, floats it 0.3 up over half a second at even speed, then returns it
 * to the pool. Awake must run before SetText so the text mesh is found.
 */
using UnityEngine;
using DG.Tweening;

public class UI_Text_HitHp : MonoBehaviour
{
    tk2dTextMesh textHitHp;

    void Awake()
    {
        textHitHp = gameObject.GetComponent<tk2dTextMesh>();
    }

    public void SetText(string damage)
    {
        textHitHp.text = damage;
        textHitHp.Commit();

        transform.DOLocalMoveY(transform.localPosition.y + 0.3f, 0.5f)
            .SetEase(Ease.Linear)
                .OnComplete(OnComplete);
    }

    void OnComplete()
    {
        PathologicalGames.PoolManager.Pools["PoolManager"].Despawn(transform);
    }
}
