/*
 * Flies a pooled seed to a target with DOTween, along a curve or straight, then despawns it, has
 * the tagged game controller show the award text and adds the award to GamePower.
 */
using UnityEngine;
using DG.Tweening;

public class UI_PowerSeed : MonoBehaviour
{
    public void Initialize(Transform target, int awardPower)
    {
        var path = new Vector3[3];
        path[0] = transform.position;
        // The control point sits 3 units left of the start at a fixed height, which bends the
        // path.
        path[1] = new Vector3(transform.position.x - 3, -0.5f, 0);
        path[2] = target.position;

        transform.DOPath(path, 2, PathType.CatmullRom, PathMode.TopDown2D)
            .SetEase(Ease.InQuad)
            .OnComplete(() =>
            {
                OnMoveComplete(awardPower); 
            });
    }

    public void InitializeByHero(Transform target, int awardPower)
    {
        // Duration is distance divided by 3, a speed of 3 units per second, so 6 units takes 2
        // seconds.
        transform.DOMove(target.position, Vector2.Distance(transform.position, target.position) / 3, false)
            .SetEase(Ease.Linear)
            .OnComplete(() =>
            {
                OnMoveComplete(awardPower);
            });
    }

    private void OnMoveComplete(int awardPower)
    {
        PathologicalGames.PoolManager.Pools["PoolManager"].Despawn(transform);

        GameObject.FindGameObjectWithTag("_GameController").SendMessage("CreateTextAwardPower", awardPower);
        GameStatic.GamePower += awardPower;
    }
}
