/*
 * Drives one pooled melee enemy that walks left and fights whatever blocks it. Each time it is
 * enabled it reloads its stats from unit record "20031", refills HP and clears its status flags.
 * Every physics step it casts a ray to the left: if nothing is in range it walks, otherwise it
 * stops and starts an attack animation on a cooldown. The Spine "attack" event then deals the
 * damage to the stored target. Incoming hits go through HitDamage, and when the "die" animation
 * finishes the enemy is despawned to the pool, removed from GameController.Enemies and EnemyKilled
 * is raised.
 */
using DG.Tweening;
using PathologicalGames;
using Spine.Unity;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Tacticsoft;
using UnityEngine;
using UnityEngine.UI;
using Spine;

public class MeleeEnemyController : MonoBehaviour, IEnemy
{
    [Header("[Components]")] public Rigidbody2D rigid2D;
    public SkeletonAnimation animator;
    public Transform RaycastOrigin;
    public GameObject BloodBar;                 //피통
    public GameObject Effect_Freeze;            //프로스트 해머
    LayerMask layerMask;                        //밑에서 Raycast체크 예외시킬 레이어
    GameObject HeroTarget;
    float cd;                                   //공격 쿨타임

    [Header("[Properties]")] private float _as;
    private float areaX;
    private float hp;
    private float atk;
    private float def;
    private float vt;
    private int awardPower;
    private float mCurrentHp;                   //유닛 HP;        
    private bool isDeath = false;       //유닛 Death;                                               
    private bool isFreeze = false;              //빙결 중인가..?
    private bool isSlow = false;                //거너플랭크 슬로우 걸렸나..?

    public event System.EventHandler EnemyKilled;
    void GetData()
    {
        // The stored values are scaled here: vt is divided by 10 and _as by 1000, so "1500" gives
        // a 1.5 s cooldown; areaX is x/9*0.9, so "90" gives a ray length of 9.
        vt = float.Parse(DataConnector.Instance.dbService.GetUnitById("20031").vt, CultureInfo.InvariantCulture) / 10;
        _as = float.Parse(DataConnector.Instance.dbService.GetUnitById("20031")._as, CultureInfo.InvariantCulture) / 1000;
        areaX = (float.Parse(DataConnector.Instance.dbService.GetUnitById("20031").warningAreaX, CultureInfo.InvariantCulture) / 9) * 0.9f;
        atk = float.Parse(DataConnector.Instance.dbService.GetUnitById("20031").atk, CultureInfo.InvariantCulture);
        def = float.Parse(DataConnector.Instance.dbService.GetUnitById("20031").def, CultureInfo.InvariantCulture);
        hp = float.Parse(DataConnector.Instance.dbService.GetUnitById("20031").hp, CultureInfo.InvariantCulture);
        awardPower = int.Parse(DataConnector.Instance.dbService.GetUnitById("20031").awardPower);
        // HP is refilled on every enable because a pooled instance comes back with the HP it had
        // when it was despawned.
        mCurrentHp = hp;
    }

    void Awake()
    {
        // The mask is inverted, so the ray hits every layer except these five; other enemies
        // therefore never stop this one.
        layerMask = ~((1 << LayerMask.NameToLayer("Enemy")) | (1 << LayerMask.NameToLayer("Tile")) | (1 << LayerMask.NameToLayer("UI")) | (1 << LayerMask.NameToLayer("Goddess")) | (1 << LayerMask.NameToLayer("Bullet")));
    }

    void Start()
    {
        // These handlers are added in Start, which runs once per instance, so a respawn from the
        // pool does not add them twice.
        animator.state.Complete += OnAnimationComplete;
        animator.state.Event += OnAnimationEvent;
    }

    void OnEnable()
    {
        GetData();
        isDeath = false;
        isFreeze = false;
        isSlow = false;
        // This turns back on the collider that death switched off.
        gameObject.GetComponent<BoxCollider2D>().enabled = true;
    }

    public void Move(Vector2 mVelocity)
    {
        if (!isDeath)
        {
            RaycastHit2D hit = Physics2D.Raycast(RaycastOrigin.position, Vector2.left, areaX, layerMask);
            if (hit.collider == null)
            {
                rigid2D.velocity = mVelocity;
                // Clearing the target while the path is clear makes an "attack" event that arrives
                // during the walk deal no damage.
                HeroTarget = null;
                if (animator.state.ToString() != "run")
                {
                    animator.state.SetAnimation(0, "run", true);
                }
            }
            else
            {
                rigid2D.velocity = Vector2.zero;
                // cd only counts down while something blocks the ray; once it reaches zero or
                // below an attack starts and cd is reset to _as.
                if (cd > 0)
                {
                    cd -= Time.deltaTime;
                }
                else
                {
                    cd = _as;
                    HeroTarget = hit.collider.gameObject;
                    if (animator.state.ToString() != "atk")
                    {
                        animator.state.SetAnimation(0, "atk", false);
                    }
                }
            }
        }
    }

    void FixedUpdate()
    {
        // vt is read on every step, so changes made by Freeze or Gangplank_Slow take effect on the
        // next physics step.
        Move(new Vector2(-vt, 0));
    }

    public void OnAnimationComplete(Spine.AnimationState state, int trackIndex, int count)
    {
        // A finished attack switches to a looping "stay" until the cooldown starts the next
        // attack; a finished "die" returns the enemy to the pool.
        switch (state.ToString())
        {
            case "atk":
                animator.state.SetAnimation(0, "stay", true);
                break;
            case "die":
                DeathAndDestroy();
                break;
        }
    }

    public void Attack(float mDamage)
    {
        // The target must handle HitDamage; type code 0 uses the same meaning as in this class's
        // own HitDamage, a normal hit.
        HeroTarget.SendMessage("HitDamage", new object[] { mDamage, 0 });
    }

    public void OnAnimationEvent(Spine.AnimationState state, int trackIndex, Spine.Event e)
    {
        switch (e.ToString())
        {
            case "attack":
                if (HeroTarget != null)
                {
                    Attack(atk);
                }
                break;
        }
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.tag == "Goddess")
        {
            DeathAndDestroy();
        }
    }

    public void HitDamage(object[] objectValue)
    {
        float Damage = 0f;
        Transform HitHp = null;
        // objectValue[1] must be a boxed int. Codes 0 and 1 do the same damage and differ only in
        // the colour of the floating text. Code 2 is a miss: HP is unchanged and the text shows
        // "0". Any other code spawns no text, but the HP check below still runs.
        switch ((int)objectValue[1])
        {
            case 0:
                // Worked example: 100 incoming damage against def 25 gives 100*100/125 = 80, and
                // after the 0.8–1 random roll and floor the result is between 64 and 80.
                Damage = Mathf.Floor((float)objectValue[0] * (100f / (100f + def)) * UnityEngine.Random.Range(0.8f, 1f));
                mCurrentHp -= Damage;
                HitHp = PoolManager.Pools["PoolManager"].Spawn(GameResources.Instance.UI["HitHp_Orange"], transform.TransformPoint(new Vector3(0, 0.5f, 0)), Quaternion.identity);
                HitHp.gameObject.SendMessage("SetText", Damage.ToString());
                break;
            case 1:
                Damage = Mathf.Floor((float)objectValue[0] * (100f / (100f + def)) * UnityEngine.Random.Range(0.8f, 1f));
                mCurrentHp -= Damage;
                HitHp = PoolManager.Pools["PoolManager"].Spawn(GameResources.Instance.UI["HitHp_Pink"], transform.TransformPoint(new Vector3(0, 0.5f, 0)), Quaternion.identity);
                HitHp.gameObject.SendMessage("SetText", Damage.ToString());
                break;
            case 2:
                HitHp = PoolManager.Pools["PoolManager"].Spawn(GameResources.Instance.UI["HitHp_Miss"], transform.TransformPoint(new Vector3(0, 0.5f, 0)), Quaternion.identity);
                HitHp.gameObject.SendMessage("SetText", Damage.ToString());
                break;
        }

        if (mCurrentHp > 0)
        {
            // The rect's x goes from 0 at full HP to near -1 as HP runs out; at half HP it is
            // -0.5.
            BloodBar.GetComponent<tk2dClippedSprite>().ClipRect = new Rect(-1 + mCurrentHp / hp, 0, 1, 1);  //피통 변경

            // A hidden bar is shown for 1 second after a hit. If the bar is already visible the
            // hide is not rescheduled, so it disappears 1 second after the hit that showed it.
            if (!BloodBar.activeSelf)
            {
                CancelInvoke("UnActiveBloodBar");
                BloodBar.SetActive(true);
                Invoke("UnActiveBloodBar", 1f);
            }
        }
        else if (!isDeath)
        {
            // isDeath also stops Move, so the enemy stays still while the death animation plays.
            isDeath = true;
            rigid2D.velocity = Vector2.zero;
            gameObject.GetComponent<BoxCollider2D>().enabled = false;

            if (animator.state.ToString() != "die")
            {
                animator.state.SetAnimation(0, "die", false);
            }
            
            // This runs on the first hit that leaves hp at or below zero; later ticks of
            // DesCreaseHp find isDeath set and pay no second award.
            GameObject.FindGameObjectWithTag("_GameController").SendMessage("CreateTextAwardPower", awardPower);
        }
    }

    void UnActiveBloodBar()
    {
        BloodBar.SetActive(false);
    }

    void DeathAndDestroy()
    {
        PoolManager.Pools["PoolManager"].Despawn(transform);

        GameController.Enemies.Remove(gameObject);
        if (EnemyKilled != null)
        {
            EnemyKilled(this, EventArgs.Empty);
        }
    }

    //[Spell - 데마시아의 힘! 가렌] ===========================================================
    public void GarenDemacia()
    {
        // Knocks the enemy 1 unit to the right in a single 0.5-high jump that lasts 0.5 s at
        // linear ease.
        transform.DOLocalJump(transform.localPosition + new Vector3(1f, 0f, 0f), 0.5f, 1, 0.5f).SetEase(Ease.Linear);
    }

    //[Spell - 프로스트 해머! 애니] ===========================================================
    public IEnumerator Freeze()
    {
        if (!isFreeze)
        {
            isFreeze = true;
            // The speed is doubled back at the end, so a slow that begins during the freeze keeps
            // its own share.
            // Freezing halves speed for 5 s; a second call during that time does nothing.
            vt /= 2f;
            // The effect is parented to this enemy and destroyed after 5 seconds.
            GameObject Freeze = GameSpawner.Instance.Spawner(Effect_Freeze, new Vector3(-0.15f, 0, 0), transform);
            yield return new WaitForSeconds(5f);
            isFreeze = false;
            vt *= 2f;
            Destroy(Freeze);
        }
    }
    //[Spell - 카운터! 그랑플랭크] ===========================================================
    public IEnumerator Gangplank_Slow()
    {
        // Slows the enemy to a quarter of its speed for 5 s, and a second call during that time
        // does nothing. Combined with Freeze, the speed drops to one eighth.
        if (!isSlow)
        {
            isSlow = true;
            vt /= 4f;
            yield return new WaitForSeconds(5f);
            isSlow = false;
            vt *= 4f;
        }
    }

    /// <summary>
    /// This is damage over time: five hits 0.5 s apart, the first at once and the last at 2 s, each
    /// with its own random roll. Like Freeze and Gangplank_Slow, it only runs when started with
    /// StartCoroutine.
    /// </summary>
    public IEnumerator DesCreaseHp(object[] objectValue)
    {
        for (int i = 0; i < 5; i++)
        {
            HitDamage(objectValue);
            yield return new WaitForSeconds(0.5f);
        }
    }
}
