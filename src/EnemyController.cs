/*
 * Drives one pooled enemy unit. It walks left, stops to attack whatever its ray finds ahead, takes
 * hits, and plays a death animation before returning to the pool. SetId has to run on each spawn:
 * it loads stats through GetData and shifts the unit down with FixPosition. FixedUpdate moves the
 * unit and counts down the attack cooldown, then calls PlayAnimationAttack. When the attack clip
 * fires its Spine "attack" event, Attack0, Attack1 or Attack2 is chosen, and the resource id
 * decides whether the target is hit directly or a bullet is spawned. Incoming hits arrive through
 * HitDamage, and every removal from play goes through DeathAndDestroy.
 */
using UnityEngine;
using System.Collections;
using System.Globalization;
using DG.Tweening;
using PathologicalGames;
using Spine.Unity;

public class EnemyController : MonoBehaviour {
	/// <summary>
	/// Used only by the boss cases in Attack1 and Attack2, which call SpawnUnitRandom on it.
	/// </summary>
	public GameController scrGameController;

	/// <summary>
	/// totalAnimationAttack sets how many attack clips PlayAnimationAttack chooses from: 1 plays
	/// atk0 only, 2 picks atk0 or atk1, and 3 picks among atk0, atk1 and atk2.
	/// </summary>
	[Header("[Components]")]
	public int totalAnimationAttack;
	public Rigidbody2D rigid2D;
	public SkeletonAnimation animator;
	/// <summary>
	/// Start point of the leftward detection ray cast every physics step.
	/// </summary>
	public Transform RaycastOrigin;
	/// <summary>
	/// Spawn point for most projectile attacks; a few attacks spawn at the target or at this
	/// transform instead.
	/// </summary>
	public Transform AttackPosition;
	/// <summary>
	/// Health bar whose clip rectangle HitDamage shrinks; it stays visible for one second after a
	/// hit the unit survives.
	/// </summary>
	public GameObject BloodBar;
	/// <summary>
	/// Created by Freeze as a child effect and destroyed when the freeze ends or by
	/// DeathAndDestroy, whichever comes first.
	/// </summary>
	private GameObject Effect_Freeze;
	/// <summary>
	/// Has an effect only for the resource ids whose FixPosition case tests it; those units then
	/// become bosses.
	/// </summary>
	public bool isTurnBoss;
	/// <summary>
	/// The object the ray last hit, or null when the ray found nothing. Attack0 to Attack2 use it
	/// without a null check, so they rely on OnAnimationEvent having checked it.
	/// </summary>
	private GameObject HeroTarget;
	/// <summary>
	/// Attack cooldown, counted down with Time.deltaTime. It starts at zero, so the first contact
	/// attacks at once, and each attack slot resets it to _as.
	/// </summary>
	private float cd;

	[Header("[Properties]")]
	private float _as;
	/// <summary>
	/// Length of the detection ray, set in GetData.
	/// </summary>
	private float areaX;
	/// <summary>
	/// Maximum health, kept so HitDamage can turn mCurrentHp into a bar fraction.
	/// </summary>
	private float hp;
	private float atk;
	/// <summary>
	/// Defence used in HitDamage's reduction factor 100 / (100 + def).
	/// </summary>
	private float def;
	/// <summary>
	/// Walking speed, applied as a leftward velocity. Freeze and Gangplank_Slow scale it
	/// temporarily, and GetData overwrites it on every SetId.
	/// </summary>
	private float vt;
	/// <summary>
	/// Sent once to the "_GameController" object when the unit dies from damage.
	/// </summary>
	private int awardPower;

	/// <summary>
	/// Row 0 serves two-clip units and row 1 three-clip units. Utility.Choose returns an index into
	/// the row, and that index names the clip.
	/// </summary>
	private int[][] probsAtk = new int[][] {
		new int[] {10, 3},
		new int[] {10, 3, 1}
	};

	/// <summary>
	/// Incremented only for bosses, when an attack clip completes. Once it reaches 4, the next
	/// attack slot teleports the unit instead of attacking. Non-bosses stay at 0 and always attack.
	/// </summary>
	private int mAttackCouter;
	private float mCurrentHp;
	/// <summary>
	/// True from the start of an attack clip until it completes. While it is set and the cooldown
	/// runs, the unit does not walk toward a target farther than 0.9.
	/// </summary>
	private bool isAttack;
	private bool isDeath;
	private bool isFreeze;
	private bool isSlow;
	private bool isBoss;
	private string mId;
	private string mResourceId;
	private LayerMask layerMask;

	/// <summary>
	/// Set by OnGameStateChange. While true, FixedUpdate holds the unit still and skips detection
	/// and attacks.
	/// </summary>
	private bool isStop;
	/// <summary>
	/// Non-null only while a GarenDemacia jump tween runs, so a second call during the jump is
	/// ignored.
	/// </summary>
	private Sequence sequence;
	/// <summary>
	/// Read once when the component is constructed, so it holds whatever GameManager.Instance is at
	/// that moment.
	/// </summary>
	private GameManager GM = GameManager.Instance;
	/// <summary>
	/// Raised by DeathAndDestroy on every removal, including goddess contact and the self-removing
	/// attack, not only on deaths from damage.
	/// </summary>
	public event System.EventHandler EnemyKilled;

	/// <summary>
	/// value[0] is the unit id used for database lookups and value[1] the resource id used by
	/// FixPosition and the attack switches. Both are cast to string, so a non-string entry throws.
	/// </summary>
	public void SetId(object[] value) {
		mId = (string)value [0];
		mResourceId = (string)value [1];

		GetData();
		FixPosition();
	}

	/// <summary>
	/// TransformPoint offsets from the current position in local space, so the shift scales with
	/// the transform's scale, and each call moves the unit down again. Ids not listed leave the
	/// position and isBoss unchanged.
	/// </summary>
	private void FixPosition() {
		switch(mResourceId){
		case "2000" :
			transform.position = transform.TransformPoint(0, -0.25f, 0);
			break;

		case "2001" :
			transform.position = transform.TransformPoint(0, -0.25f, 0);
			break;

		case "2002" :
			transform.position = transform.TransformPoint(0, -0.25f, 0);
			break;

		case "2003" :
			transform.position = transform.TransformPoint(0, -0.25f, 0);
			break;

		case "2004" :
			transform.position = transform.TransformPoint(0, -0.25f, 0);
			break;

		case "2005" :
			transform.position = transform.TransformPoint(0, -0.25f, 0);
			break;

		case "2006" :
			// In this case and every other case that tests isTurnBoss, a unit spawned with that
			// flag becomes a boss. Being a boss enables the teleport in FixedUpdate, the attack
			// counter and the extra spawns in Attack1 and Attack2.
			if (isTurnBoss) {
				isBoss = true;
			}
			transform.position = transform.TransformPoint(0, -0.25f, 0);
			break;

		case "2007" :
			if (isTurnBoss) {
				isBoss = true;
			}
			transform.position = transform.TransformPoint(0, -0.4f, 0);
			break;

		case "2008" :
			if (isTurnBoss) {
				isBoss = true;
			}
			transform.position = transform.TransformPoint(0, -0.35f, 0);
			break;

		case "2009" :
			if (isTurnBoss) {
				isBoss = true;
			}
			transform.position = transform.TransformPoint(0, -0.35f, 0);
			break;

		case "2010" :
			transform.position = transform.TransformPoint(0, -0.25f, 0);
			break;

		case "2011" :
			transform.position = transform.TransformPoint(0, -0.15f, 0);
			break;

		case "2012" :
			transform.position = transform.TransformPoint(0, -0.05f, 0);
			break;

		case "2013" :
			transform.position = transform.TransformPoint(0, -0.2f, 0);
			break;

		case "2014" :
			transform.position = transform.TransformPoint(0, -0.2f, 0);
			break;

		case "2015" :
			transform.position = transform.TransformPoint(0, -0.2f, 0);
			break;

		case "2016" :
			if (isTurnBoss) {
				isBoss = true;
			}
			transform.position = transform.TransformPoint(0, -0.25f, 0);
			break;

		case "2017" :
			if (isTurnBoss) {
				isBoss = true;
			}
			transform.position = transform.TransformPoint(0, -0.2f, 0);
			break;

		case "2018" :
			if (isTurnBoss) {
				isBoss = true;
			}
			transform.position = transform.TransformPoint(0, -0.4f, 0);
			break;

		case "2019" :
			if(isTurnBoss){
				isBoss = true;
			}
			transform.position = transform.TransformPoint(0, -0.3f, 0);
			break;

		case "2020" :
			transform.position = transform.TransformPoint(0, -0.2f, 0);
			break;

		case "2021" :
			transform.position = transform.TransformPoint(0, -0.25f, 0);
			break;

		case "2022" :
			transform.position = transform.TransformPoint(0, -0.25f, 0);
			break;

		case "2023" :
			transform.position = transform.TransformPoint(0, -0.2f, 0);
			break;

		case "2024" :
			transform.position = transform.TransformPoint(0, -0.25f, 0);
			break;

		case "2025" :
			transform.position = transform.TransformPoint(0, -0.25f, 0);
			break;

		case "2026" :
			if (isTurnBoss) {
				isBoss = true;
			}
			transform.position = transform.TransformPoint(0, -0.35f, 0);
			break;

		case "2027" :
			if (isTurnBoss) {
				isBoss = true;
			}
			transform.position = transform.TransformPoint(0, -0.3f, 0);
			break;

		case "2028" :
			if (isTurnBoss) {
				isBoss = true;
			}
			transform.position = transform.TransformPoint(0, -0.25f, 0);
			break;

		case "2029" :
			if (isTurnBoss) {
				isBoss = true;
			}
			transform.position = transform.TransformPoint(0, -0.5f, 0);
			break;

		case "2030" :
			transform.position = transform.TransformPoint(0, -0.25f, 0);
			break;

		case "2031" :
			transform.position = transform.TransformPoint(0, -0.25f, 0);
			break;

		case "2032" :
			transform.position = transform.TransformPoint(0, -0.25f, 0);
			break;

		case "2033" :
			transform.position = transform.TransformPoint(0, -0.25f, 0);
			break;

		case "2034" :
			transform.position = transform.TransformPoint(0, -0.15f, 0);
			break;

		case "2035" :
			transform.position = transform.TransformPoint(0, -0.25f, 0);
			break;

		case "2036" :
			if (isTurnBoss) {
				isBoss = true;
			}
			transform.position = transform.TransformPoint(0, -0.3f, 0);
			break;

		case "2037" :
			if (isTurnBoss) {
				isBoss = true;
			}
			transform.position = transform.TransformPoint(0, -0.3f, 0);
			break;

		case "2038" :
			if (isTurnBoss) {
				isBoss = true;
			}
			transform.position = transform.TransformPoint(0, -0.3f, 0);
			break;

		case "2039" :
			if(isTurnBoss){
				isBoss = true;
			}
			transform.position = transform.TransformPoint(0, -0.4f, 0);
			break;

		case "2040" :
			transform.position = transform.TransformPoint(0, -0.25f, 0);
			break;

		case "2041" :
			transform.position = transform.TransformPoint(0, -0.25f, 0);
			break;

		case "2042" :
			transform.position = transform.TransformPoint(0, -0.25f, 0);
			break;

		case "2043" :
			transform.position = transform.TransformPoint(0, -0.3f, 0);
			break;

		case "2044" :
			transform.position = transform.TransformPoint(0, -0.2f, 0);
			break;

		case "2045" :
			transform.position = transform.TransformPoint(0, -0.3f, 0);
			break;

		case "2046" :
			if (isTurnBoss) {
				isBoss = true;
			}
			transform.position = transform.TransformPoint(0, -0.3f, 0);
			break;

		case "2047" :
			if (isTurnBoss) {
				isBoss = true;
			}
			transform.position = transform.TransformPoint(0, -0.3f, 0);
			break;

		case "2048" :
			if (isTurnBoss) {
				isBoss = true;
			}
			transform.position = transform.TransformPoint(0, -0.3f, 0);
			break;

		case "2049" :
			if(isTurnBoss){
				isBoss = true;
			}
			transform.position = transform.TransformPoint(0, -0.35f, 0);
			break;
		}
	}

	/// <summary>
	/// Each stat is fetched with a separate GetUnitById call and parsed with the invariant culture,
	/// so decimals need a dot; float.Parse throws on text it cannot read. mCurrentHp is reset to
	/// full here, which is how a reused pooled unit regains health.
	/// </summary>
	private void GetData() {
		// The stored value is scaled down by ten: a stored 15 becomes a velocity of 1.5 units per
		// second to the left.
		vt = float.Parse(DataConnector.Instance.dbService.GetUnitById(mId).vt, CultureInfo.InvariantCulture) / 10f;
		// Scaled down by a thousand to match the Time.deltaTime countdown of cd: a stored 1500
		// gives a 1.5 second cooldown.
		_as = float.Parse(DataConnector.Instance.dbService.GetUnitById(mId)._as, CultureInfo.InvariantCulture) / 1000f;
		// Dividing by 9 and multiplying by 0.9 amounts to dividing by 10: a stored 45 gives a ray
		// length of 4.5.
		areaX = float.Parse(DataConnector.Instance.dbService.GetUnitById(mId).warningAreaX, CultureInfo.InvariantCulture) / 9f * 0.9f;
		atk = float.Parse(DataConnector.Instance.dbService.GetUnitById(mId).atk, CultureInfo.InvariantCulture);
		def = float.Parse(DataConnector.Instance.dbService.GetUnitById(mId).def, CultureInfo.InvariantCulture);
		hp = float.Parse(DataConnector.Instance.dbService.GetUnitById(mId).hp, CultureInfo.InvariantCulture);
		// Parsed as an integer, so text holding a decimal point throws here.
		awardPower = int.Parse(DataConnector.Instance.dbService.GetUnitById(mId).awardPower);
		mCurrentHp = hp;

		string skill = DataConnector.Instance.dbService.GetUnitById(mId).skill;
		var skillList = DataConnector.Instance.GetSkillOfUnit(skill);

		// When the unit has skills, the first skill's areaX replaces the range derived above. For
		// example, 81 / 8.1 gives 10.
		if (skillList.Count > 0) {
			areaX = float.Parse(DataConnector.Instance.dbService.GetSkillById(skillList[0]).areaX, CultureInfo.InvariantCulture) / 8.1f;
		}
	}

	/// <summary>
	/// Pooled objects are reused, so the death flag and the collider disabled in HitDamage must be
	/// restored on each spawn, and so must the spell flags of a Freeze or slow that the despawn
	/// cut short. Other state such as hp is reset by SetId through GetData.
	/// </summary>
	void OnEnable() {
		isDeath = false;
		isFreeze = false;
		isSlow = false;
		gameObject.GetComponent<BoxCollider2D>().enabled = true;
	}

	/// <summary>
	/// Unity runs Start once per object, not on each pool reuse. The callback subscriptions and the
	/// tutorial wait below therefore happen only on the first spawn of each pooled instance, and
	/// the subscriptions are never duplicated.
	/// </summary>
	IEnumerator Start() {
		// Inverts the combined bits so the ray hits every layer except these five. Other enemies,
		// tiles, UI, the goddess and bullets therefore never stop the unit.
		layerMask = ~((1 << LayerMask.NameToLayer("Enemy")) | (1 << LayerMask.NameToLayer("Tile")) | (1 << LayerMask.NameToLayer("UI")) | (1 << LayerMask.NameToLayer("Goddess")) | (1 << LayerMask.NameToLayer("Bullet")));
		animator.state.Start += OnAnimationStart;
		animator.state.Complete += OnAnimationComplete;
		animator.state.Event += OnAnimationEvent;
		GM.OnStateChange += OnGameStateChange;

		// At these tutorial steps, after five seconds the two listed resource ids start the
		// tutorial and pause the game by setting timeScale to zero, which also halts FixedUpdate
		// and every scaled WaitForSeconds.
		if (GameStatic.tutIndex == 5 || GameStatic.tutIndex == 22) {
			yield return new WaitForSeconds(5f);
			if (mResourceId == "2000" || mResourceId == "2003") {
				TutController.Instance.SetTutorialBegin();
				Time.timeScale = 0f;
			}
		}
	}

	private void OnGameStateChange() {
		switch (GM.gameState) {
		case GameState.NullState :
			break;

		// Entering the tutorial stops the unit and pauses time. GamePlay only clears isStop, so
		// time scale has to be restored elsewhere.
		case GameState.Tutorial :
			isStop = true;
			Time.timeScale = 0f;
			break;

		case GameState.GamePlay :
			isStop = false;
			break;

		case GameState.GameOver :
			isStop = true;
			// After GameOver the handler unsubscribes, so isStop stays true for the rest of this
			// instance's life.
			GM.OnStateChange -= OnGameStateChange;
			break;
		}
	}

	void FixedUpdate() {
		if (!isStop) {
			if (!isDeath) {
				// va cham vs enemy ke doi
				var mRaycast = Physics2D.Raycast(RaycastOrigin.position, Vector2.left, areaX, layerMask);

				// With nothing ahead the unit walks, drops its target and loops "run". The string
				// check restarts the clip only when "run" is not already current.
				if (mRaycast.collider == null) {
					rigid2D.velocity = new Vector2(-vt, 0f);
					HeroTarget = null;
					if (animator.state.ToString() != "run") {
						animator.state.SetAnimation(0, "run", true);
					}
				} else {
					HeroTarget = mRaycast.collider.gameObject;
					// While the cooldown runs, the unit closes in until it is within 0.9 of the
					// target and then stands still. An attack in progress also prevents walking.
					if (cd > 0f) {
						if (Vector2.Distance(transform.position, HeroTarget.transform.position) > 0.9f) {
							if (!isAttack) {
								rigid2D.velocity = new Vector2(-vt, 0f);
							}
						} else {
							rigid2D.velocity = Vector2.zero;
						}
						cd -= Time.deltaTime;
					} else {
						rigid2D.velocity = Vector2.zero;
						cd = _as;

						if (mAttackCouter < 4) {
							PlayAnimationAttack();
						} else if (isBoss) {
							// dịch chuyển
							mAttackCouter = 0;
							// Picks a random row 0 to 4 (the integer overload of Random.Range
							// excludes 5) and takes the y of tile 6 in that row. z is set to the
							// same value, and FixPosition then applies the resource's downward
							// offset again.
							var mvpos = GridMap.Instance.gridMap[Random.Range(0, 5)].tileMap[6].transform.position.y;
							transform.position = new Vector3(transform.position.x, mvpos, mvpos);
							FixPosition();
						}
					}
				}
			}
		} else {
			// While stopped, velocity is zeroed every step and the run loop is kept playing.
			rigid2D.velocity = Vector2.zero;
			if (animator.state.ToString() != "run") {
				animator.state.SetAnimation(0, "run", true);
			}
		}
	}

	private void PlayAnimationAttack() {
		// Set before the clip starts so FixedUpdate stops advancing. OnAnimationComplete clears
		// it.
		isAttack = true;
		switch(totalAnimationAttack){
		case 1 :
			if (animator.state.ToString() != "atk0") {
				animator.state.SetAnimation(0, "atk0", false);
			}
			break;

		case 2 :
			// The index from Utility.Choose selects the clip; an index outside the cases starts
			// nothing.
			switch (Utility.Choose(probsAtk[0])) {
			case 0 :
				if (animator.state.ToString() != "atk0") {
					animator.state.SetAnimation(0, "atk0", false);
				}
				break;

			case 1 :
				if (animator.state.ToString() != "atk1") {
					animator.state.SetAnimation(0, "atk1", false);
				}
				break;
			}
			break;

		case 3 :
			switch (Utility.Choose(probsAtk[1])) {
			case 0 :
				if (animator.state.ToString() != "atk0") {
					animator.state.SetAnimation(0, "atk0", false);
				}
				break;

			case 1 :
				if (animator.state.ToString() != "atk1") {
					animator.state.SetAnimation(0, "atk1", false);
				}
				break;

			case 2 :
				if (animator.state.ToString() != "atk2") {
					animator.state.SetAnimation(0, "atk2", false);
				}
				break;
			}
			break;
		}
	}

	/// <summary>
	/// The "die" sound plays when the death clip starts, which happens only in HitDamage.
	/// </summary>
	public void OnAnimationStart(Spine.AnimationState state, int trackIndex) {
		if (state + "" == "die") {
			SoundController.Instance.PlayAudio(SoundController.Instance.audioDie);
		}
	}

	/// <summary>
	/// Completing any attack clip returns the unit to "run" and frees it to move. Completing "die"
	/// is what finally removes the unit.
	/// </summary>
	public void OnAnimationComplete(Spine.AnimationState state, int trackIndex, int count) {
		switch (state + "") {
		case "atk0" :
			isAttack = false;
			animator.state.SetAnimation(0, "run", true);
			if (isBoss) {
				// Counts completed attacks for the boss teleport in FixedUpdate.
				mAttackCouter++;
			}
			break;

		case "atk1" :
			isAttack = false;
			animator.state.SetAnimation(0, "run", true);
			if (isBoss) {
				mAttackCouter++;
			}
			break;

		case "atk2" :
			isAttack = false;
			animator.state.SetAnimation(0, "run", true);
			if (isBoss) {
				mAttackCouter++;
			}
			break;

		case "die" :
			DeathAndDestroy();
			break;
		}
	}

	/// <summary>
	/// Damage is applied at the clip's "attack" event, not when the clip starts. If the ray lost
	/// its target in between, HeroTarget is null and the attack does nothing.
	/// </summary>
	public void OnAnimationEvent(Spine.AnimationState state, int trackIndex, Spine.Event e) {
		if (e + "" == "attack") {
			if (HeroTarget != null) {
				switch (state + "") {
				case "atk0" :
					Attack0(atk);
					break;

				case "atk1" :
					Attack1(atk * 1.5f);
					break;

				case "atk2" :
					Attack2(atk * 2f);
					break;
				}
			}
		}
	}

	/// <summary>
	/// Two patterns repeat by resource id. Melee ids call HitDamage on the target and spawn a hit
	/// effect on it. Ranged ids spawn a pooled bullet at AttackPosition carrying the target and the
	/// GetStorageAtk payload. Ids not listed do nothing.
	/// </summary>
	public void Attack0(float mDamage) {
		GameObject mObject = null;

		switch (mResourceId) {
		case "2000" :
			HeroTarget.SendMessage("HitDamage", GetStorageAtk());
			GameSpawner.Instance.SpawnVuno(GameResources.Instance.Effects["vuno0"], HeroTarget.transform);
			break;

		case "2001" :
			mObject = PoolManager.Pools["PoolManager"].Spawn(GameResources.Instance.Bullets["Bullet_2001"], AttackPosition.transform.position, Quaternion.identity).gameObject;
			mObject.GetComponent<Bullet_2001>()._Target = HeroTarget;
			mObject.GetComponent<Bullet_2001>().objectValue = GetStorageAtk();
			break;

		case "2002" :
			HeroTarget.SendMessage("HitDamage", GetStorageAtk());
			GameSpawner.Instance.SpawnVuno(GameResources.Instance.Effects["vuno0"], HeroTarget.transform);
			break;

		case "2003" :
			HeroTarget.SendMessage("HitDamage", GetStorageAtk());
			GameSpawner.Instance.SpawnVuno(GameResources.Instance.Effects["vuno0"], HeroTarget.transform);
			break;

		case "2004" :
			mObject = PoolManager.Pools["PoolManager"].Spawn(GameResources.Instance.Bullets["Bullet_2004"], AttackPosition.transform.position, Quaternion.identity).gameObject;
			mObject.GetComponent<Bullet_2004>()._Target = HeroTarget;
			mObject.GetComponent<Bullet_2004>().objectValue = GetStorageAtk();
			// Only this bullet type is also started explicitly after its fields are set.
			mObject.GetComponent<Bullet_2004>().Action();
			break;

		case "2005" :
			HeroTarget.SendMessage("HitDamage", GetStorageAtk());
			GameSpawner.Instance.SpawnVuno(GameResources.Instance.Effects["vuno0"], HeroTarget.transform);
			break;

		case "2006" :
			mObject = PoolManager.Pools["PoolManager"].Spawn(GameResources.Instance.Bullets["Bullet_2006"], AttackPosition.transform.position, Quaternion.identity).gameObject;
			mObject.GetComponent<Bullet_2006>()._Target = HeroTarget;
			mObject.GetComponent<Bullet_2006>().objectValue = GetStorageAtk();
			break;

		case "2007" :
			HeroTarget.SendMessage("HitDamage", GetStorageAtk());
			GameSpawner.Instance.SpawnVuno(GameResources.Instance.Effects["vuno0"], HeroTarget.transform);
			break;

		case "2008" :
			mObject = PoolManager.Pools["PoolManager"].Spawn(GameResources.Instance.Bullets["Bullet_2008"], AttackPosition.transform.position, Quaternion.identity).gameObject;
			mObject.GetComponent<Bullet_2008>()._Target = HeroTarget;
			mObject.GetComponent<Bullet_2008>().objectValue = GetStorageAtk();
			break;

		case "2009" :
			HeroTarget.SendMessage("HitDamage", GetStorageAtk());
			break;

		case "2010" :
			mObject = PoolManager.Pools["PoolManager"].Spawn(GameResources.Instance.Bullets["Bullet_2010"], AttackPosition.transform.position, Quaternion.identity).gameObject;
			mObject.GetComponent<Bullet_2010>()._Target = HeroTarget;
			mObject.GetComponent<Bullet_2010>().objectValue = GetStorageAtk();
			break;

		case "2011" :
			HeroTarget.SendMessage("HitDamage", GetStorageAtk());
			GameSpawner.Instance.SpawnVuno(GameResources.Instance.Effects["vuno0"], HeroTarget.transform);
			break;

		case "2012" :
			HeroTarget.SendMessage("HitDamage", GetStorageAtk());
			GameSpawner.Instance.SpawnVuno(GameResources.Instance.Effects["vuno0"], HeroTarget.transform);
			break;

		case "2013" :
			HeroTarget.SendMessage("HitDamage", GetStorageAtk());
			GameSpawner.Instance.SpawnVuno(GameResources.Instance.Effects["vuno0"], HeroTarget.transform);
			break;

		case "2014" :
			mObject = PoolManager.Pools["PoolManager"].Spawn(GameResources.Instance.Bullets["Bullet_2014"], AttackPosition.transform.position, Quaternion.identity).gameObject;
			mObject.GetComponent<Bullet_2014>()._Target = HeroTarget;
			mObject.GetComponent<Bullet_2014>().objectValue = GetStorageAtk();
			break;

		case "2015" :
			HeroTarget.SendMessage("HitDamage", GetStorageAtk());
			GameSpawner.Instance.SpawnVuno(GameResources.Instance.Effects["vuno0"], HeroTarget.transform);
			break;

		case "2016" :
			HeroTarget.SendMessage("HitDamage", GetStorageAtk());
			GameSpawner.Instance.SpawnVuno(GameResources.Instance.Effects["vuno2"], HeroTarget.transform);
			break;

		case "2017" :
			// Spawns an effect on the target, plays it, schedules its despawn after 0.5 seconds
			// and applies the damage at once.
			mObject = PoolManager.Pools["PoolManager"].Spawn(GameResources.Instance.Bullets["Bullet_2017"], HeroTarget.transform.position, Quaternion.identity).gameObject;
			mObject.SendMessage("Play");
			PoolManager.Pools["PoolManager"].Despawn(mObject.transform, 0.5f);
			HeroTarget.SendMessage("HitDamage", GetStorageAtk());
			break;

		case "2018" :
			HeroTarget.SendMessage("HitDamage", GetStorageAtk());
			GameSpawner.Instance.SpawnVuno(GameResources.Instance.Effects["vuno2"], HeroTarget.transform);
			break;

		case "2019" :
			HeroTarget.SendMessage("HitDamage", GetStorageAtk());
			GameSpawner.Instance.SpawnVuno(GameResources.Instance.Effects["vuno2"], HeroTarget.transform);
			break;

		case "2020" :
			mObject = PoolManager.Pools["PoolManager"].Spawn(GameResources.Instance.Bullets["Bullet_2020"], AttackPosition.transform.position, Quaternion.identity).gameObject;
			mObject.GetComponent<Bullet_2020>()._Target = HeroTarget;
			mObject.GetComponent<Bullet_2020>().objectValue = GetStorageAtk();
			break;

		case "2021" :
			mObject = PoolManager.Pools["PoolManager"].Spawn(GameResources.Instance.Bullets["Bullet_2021"], AttackPosition.transform.position, Quaternion.identity).gameObject;
			mObject.GetComponent<Bullet_2021>()._Target = HeroTarget;
			mObject.GetComponent<Bullet_2021>().objectValue = GetStorageAtk();
			break;

		case "2022" :
			HeroTarget.SendMessage("HitDamage", GetStorageAtk());
			GameSpawner.Instance.SpawnVuno(GameResources.Instance.Effects["vuno0"], HeroTarget.transform);
			break;

		case "2023" :
			mObject = PoolManager.Pools["PoolManager"].Spawn(GameResources.Instance.Bullets["Bullet_2023"], AttackPosition.position, Quaternion.identity).gameObject;
			mObject.SendMessage("Play");
			PoolManager.Pools["PoolManager"].Despawn(mObject.transform, 0.5f);
			HeroTarget.SendMessage("HitDamage", GetStorageAtk());
			// After its hit, this unit removes itself without the death animation, the death sound
			// or an award.
			DeathAndDestroy();
			break;

		case "2024" :
			HeroTarget.SendMessage("HitDamage", GetStorageAtk());
			GameSpawner.Instance.SpawnVuno(GameResources.Instance.Effects["vuno2"], HeroTarget.transform);
			break;

		case "2025" :
			HeroTarget.SendMessage("HitDamage", GetStorageAtk());
			GameSpawner.Instance.SpawnVuno(GameResources.Instance.Effects["vuno0"], HeroTarget.transform);
			break;

		case "2026" :
			HeroTarget.SendMessage("HitDamage", GetStorageAtk());
			break;

		case "2027" :
			HeroTarget.SendMessage("HitDamage", GetStorageAtk());
			GameSpawner.Instance.SpawnVuno(GameResources.Instance.Effects["vuno27"], HeroTarget.transform);
			break;

		case "2028" :
			HeroTarget.SendMessage("HitDamage", GetStorageAtk());
			GameSpawner.Instance.SpawnVuno(GameResources.Instance.Effects["vuno2"], HeroTarget.transform);
			break;

		case "2029" :
			HeroTarget.SendMessage("HitDamage", GetStorageAtk());
			GameSpawner.Instance.SpawnVuno(GameResources.Instance.Effects["vuno27"], HeroTarget.transform);
			break;

		case "2030" :
			mObject = PoolManager.Pools["PoolManager"].Spawn(GameResources.Instance.Bullets["Bullet_2030"], AttackPosition.transform.position, Quaternion.identity).gameObject;
			mObject.GetComponent<Bullet_2030>()._Target = HeroTarget;
			mObject.GetComponent<Bullet_2030>().objectValue = GetStorageAtk();
			break;

		case "2031" :
			HeroTarget.SendMessage("HitDamage", GetStorageAtk());
			GameSpawner.Instance.SpawnVuno(GameResources.Instance.Effects["vuno0"], HeroTarget.transform);
			break;

		case "2032" :
			HeroTarget.SendMessage("HitDamage", GetStorageAtk());
			GameSpawner.Instance.SpawnVuno(GameResources.Instance.Effects["vuno0"], HeroTarget.transform);
			break;

		case "2033" :
			HeroTarget.SendMessage("HitDamage", GetStorageAtk());
			GameSpawner.Instance.SpawnVuno(GameResources.Instance.Effects["vuno3"], HeroTarget.transform);
			break;

		case "2034" :
			mObject = PoolManager.Pools["PoolManager"].Spawn(GameResources.Instance.Bullets["Bullet_2034"], AttackPosition.transform.position, Quaternion.identity).gameObject;
			mObject.GetComponent<Bullet_2034>()._Target = HeroTarget;
			mObject.GetComponent<Bullet_2034>().objectValue = GetStorageAtk();
			break;

		case "2035" :
			HeroTarget.SendMessage("HitDamage", GetStorageAtk());
			GameSpawner.Instance.SpawnVuno(GameResources.Instance.Effects["vuno3"], HeroTarget.transform);
			break;

		case "2036" :
			HeroTarget.SendMessage("HitDamage", GetStorageAtk());
			GameSpawner.Instance.SpawnVuno(GameResources.Instance.Effects["vuno3"], HeroTarget.transform);
			break;

		case "2037" :
			HeroTarget.SendMessage("HitDamage", GetStorageAtk());
			GameSpawner.Instance.SpawnVuno(GameResources.Instance.Effects["vuno3"], HeroTarget.transform);
			break;

		case "2038" :
			HeroTarget.SendMessage("HitDamage", GetStorageAtk());
			GameSpawner.Instance.SpawnVuno(GameResources.Instance.Effects["vuno3"], HeroTarget.transform);
			break;

		case "2039" :
			HeroTarget.SendMessage("HitDamage", GetStorageAtk());
			GameSpawner.Instance.SpawnVuno(GameResources.Instance.Effects["vuno3"], HeroTarget.transform);
			break;

		case "2040" :
			HeroTarget.SendMessage("HitDamage", GetStorageAtk());
			GameSpawner.Instance.SpawnVuno(GameResources.Instance.Effects["vuno2"], HeroTarget.transform);
			break;

		case "2041" :
			HeroTarget.SendMessage("HitDamage", GetStorageAtk());
			GameSpawner.Instance.SpawnVuno(GameResources.Instance.Effects["vuno3"], HeroTarget.transform);
			break;

		case "2042" :
			// Reuses the Bullet_2034 prefab and component.
			mObject = PoolManager.Pools["PoolManager"].Spawn(GameResources.Instance.Bullets["Bullet_2034"], AttackPosition.transform.position, Quaternion.identity).gameObject;
			mObject.GetComponent<Bullet_2034>()._Target = HeroTarget;
			mObject.GetComponent<Bullet_2034>().objectValue = GetStorageAtk();
			break;

		case "2043" :
			HeroTarget.SendMessage("HitDamage", GetStorageAtk());
			GameSpawner.Instance.SpawnVuno(GameResources.Instance.Effects["vuno3"], HeroTarget.transform);
			break;

		case "2044" :
			mObject = PoolManager.Pools["PoolManager"].Spawn(GameResources.Instance.Bullets["Bullet_2044"], AttackPosition.transform.position, Quaternion.identity).gameObject;
			mObject.GetComponent<Bullet_2044>()._Target = HeroTarget;
			mObject.GetComponent<Bullet_2044>().objectValue = GetStorageAtk();
			break;

		case "2045" :
			HeroTarget.SendMessage("HitDamage", GetStorageAtk());
			GameSpawner.Instance.SpawnVuno(GameResources.Instance.Effects["vuno3"], HeroTarget.transform);
			break;

		case "2046" :
			HeroTarget.SendMessage("HitDamage", GetStorageAtk());
			GameSpawner.Instance.SpawnVuno(GameResources.Instance.Effects["vuno3"], HeroTarget.transform);
			break;

		case "2047" :
			HeroTarget.SendMessage("HitDamage", GetStorageAtk());
			GameSpawner.Instance.SpawnVuno(GameResources.Instance.Effects["vuno3"], HeroTarget.transform);
			break;

		case "2048" :
			HeroTarget.SendMessage("HitDamage", GetStorageAtk());
			GameSpawner.Instance.SpawnVuno(GameResources.Instance.Effects["vuno3"], HeroTarget.transform);
			break;

		case "2049" :
			HeroTarget.SendMessage("HitDamage", GetStorageAtk());
			GameSpawner.Instance.SpawnVuno(GameResources.Instance.Effects["vuno3"], HeroTarget.transform);
			break;
		}
	}

	/// <summary>
	/// Only the listed resource ids react to atk1. Some ids spawn effects that play and despawn
	/// after a delay. The id cases that spawn units do so only for bosses and otherwise do nothing,
	/// with no damage.
	/// </summary>
	public void Attack1(float mDamage) {
		GameObject mObject = null;

		switch (mResourceId) {
		case "2006":
			mObject = PoolManager.Pools["PoolManager"].Spawn(GameResources.Instance.Effects["vuno2006"], HeroTarget.transform.position, Quaternion.identity).gameObject;
			mObject.GetComponent<tk2dSpriteAnimator>().Play();
			PoolManager.Pools["PoolManager"].Despawn(mObject.transform, 0.5f);
			HeroTarget.SendMessage("HitDamage", GetStorageAtk());
			break;

		case "2007":
			mObject = PoolManager.Pools["PoolManager"].Spawn(GameResources.Instance.Effects["vuno2007"], HeroTarget.transform.position, Quaternion.identity).gameObject;
			mObject.GetComponent<tk2dSpriteAnimator>().Play();
			PoolManager.Pools["PoolManager"].Despawn(mObject.transform, 1f);
			HeroTarget.SendMessage("HitDamage", GetStorageAtk());
			break;

		case "2008":
			HeroTarget.SendMessage("HitDamage", GetStorageAtk());
			GameSpawner.Instance.SpawnVuno(GameResources.Instance.Effects["vuno3"], HeroTarget.transform);
			break;

		case "2009":
			if (isBoss) {
				// The integer overload of Random.Range excludes the upper bound, so 5 to 8 is
				// passed.
				scrGameController.SpawnUnitRandom(Random.Range(5, 9));
			}
			break;

		case "2016":
			HeroTarget.SendMessage("HitDamage", GetStorageAtk());
			GameSpawner.Instance.SpawnVuno(GameResources.Instance.Effects["vuno0"], HeroTarget.transform);
			break;

		case "2017":
			mObject = PoolManager.Pools["PoolManager"].Spawn(GameResources.Instance.Bullets["Bullet_2017_1"], transform.position, Quaternion.identity).gameObject;
			mObject.GetComponent<Bullet_2017_1>()._Target = HeroTarget;
			mObject.GetComponent<Bullet_2017_1>().objectValue = GetStorageAtk();
			break;

		case "2018":
			HeroTarget.SendMessage("HitDamage", GetStorageAtk());
			GameSpawner.Instance.SpawnVuno(GameResources.Instance.Effects["vuno3"], HeroTarget.transform);
			break;

		case "2019":
			mObject = PoolManager.Pools["PoolManager"].Spawn(GameResources.Instance.Bullets["Bullet_2019_1"], HeroTarget.transform.TransformPoint(0, 1.5f, 0), Quaternion.identity).gameObject;
			mObject.GetComponent<tk2dSpriteAnimator>().Play();
			PoolManager.Pools["PoolManager"].Despawn(mObject.transform, 1f);
			HeroTarget.SendMessage("HitDamage", GetStorageAtk());
			break;

		case "2026":
			mObject = PoolManager.Pools["PoolManager"].Spawn(GameResources.Instance.Bullets["Bullet_2026_1"], transform.position, Quaternion.identity).gameObject;
			mObject.GetComponent<Bullet_2026_1>()._Target = HeroTarget;
			mObject.GetComponent<Bullet_2026_1>().objectValue = GetStorageAtk();
			break;

		case "2027":
			mObject = PoolManager.Pools["PoolManager"].Spawn(GameResources.Instance.Bullets["Bullet_2027_1"], HeroTarget.transform.position, Quaternion.identity).gameObject;
			mObject.GetComponent<tk2dSpriteAnimator>().Play();
			PoolManager.Pools["PoolManager"].Despawn(mObject.transform, 1f);
			HeroTarget.SendMessage("HitDamage", GetStorageAtk());
			break;

		case "2029":
			if (isBoss) {
				scrGameController.SpawnUnitRandom(Random.Range(5, 9));
			}
			break;

		case "2036":
			mObject = PoolManager.Pools["PoolManager"].Spawn(GameResources.Instance.Bullets["Bullet_2036_1"], HeroTarget.transform.position, Quaternion.identity).gameObject;
			mObject.GetComponent<tk2dSpriteAnimator>().Play();
			PoolManager.Pools["PoolManager"].Despawn(mObject.transform, 1f);
			HeroTarget.SendMessage("HitDamage", GetStorageAtk());
			break;

		case "2037":
			HeroTarget.SendMessage("HitDamage", GetStorageAtk());
			GameSpawner.Instance.SpawnVuno(GameResources.Instance.Effects["vuno3"], HeroTarget.transform);
			break;

		case "2038":
			if (isBoss) {
				scrGameController.SpawnUnitRandom(Random.Range(5, 9));
			}
			break;

		case "2039":
			if (isBoss) {
				scrGameController.SpawnUnitRandom(Random.Range(5, 9));
			}
			break;

		case "2046":
			HeroTarget.SendMessage("HitDamage", GetStorageAtk());
			GameSpawner.Instance.SpawnVuno(GameResources.Instance.Effects["vuno3"], HeroTarget.transform);
			break;

		case "2047":
			HeroTarget.SendMessage("HitDamage", GetStorageAtk());
			GameSpawner.Instance.SpawnVuno(GameResources.Instance.Effects["vuno3"], HeroTarget.transform);
			break;

		case "2048":
			HeroTarget.SendMessage("HitDamage", GetStorageAtk());
			GameSpawner.Instance.SpawnVuno(GameResources.Instance.Effects["vuno3"], HeroTarget.transform);
			break;

		case "2049":
			HeroTarget.SendMessage("HitDamage", GetStorageAtk());
			GameSpawner.Instance.SpawnVuno(GameResources.Instance.Effects["vuno3"], HeroTarget.transform);
			break;
		}
	}

	public void Attack2(float mDamage) {
		GameObject mObject = null;

		switch (mResourceId) {
		case "2009":
			// Spawns the bullet ten local units to the right of this unit, not at AttackPosition.
			mObject = PoolManager.Pools["PoolManager"].Spawn(GameResources.Instance.Bullets["Bullet_2009_2"], transform.TransformPoint(10, 0, 0), Quaternion.identity).gameObject;
			mObject.GetComponent<Bullet_2009_2>()._Target = HeroTarget;
			mObject.GetComponent<Bullet_2009_2>().objectValue = GetStorageAtk();
			break;

		case "2019":
			if (isBoss) {
				scrGameController.SpawnUnitRandom(Random.Range(5, 9));
			}
			break;

		case "2029":
			HeroTarget.SendMessage("HitDamage", GetStorageAtk());
			GameSpawner.Instance.SpawnVuno(GameResources.Instance.Effects["vuno27"], HeroTarget.transform);
			break;

		case "2039":
			HeroTarget.SendMessage("HitDamage", GetStorageAtk());
			GameSpawner.Instance.SpawnVuno(GameResources.Instance.Effects["vuno3"], HeroTarget.transform);
			break;

		case "2049":
			HeroTarget.SendMessage("HitDamage", GetStorageAtk());
			GameSpawner.Instance.SpawnVuno(GameResources.Instance.Effects["vuno3"], HeroTarget.transform);
			break;
		}
	}

	/// <summary>
	/// Builds the payload HitDamage expects: element 0 a boxed float amount, element 1 a boxed int
	/// kind. HitDamage unboxes with exact casts, so any other boxed types throw there. Kind 0
	/// carries atk, kind 1 carries double atk, and kind 2 carries atk, which HitDamage does not
	/// apply.
	/// </summary>
	private object[] GetStorageAtk() {
		object[] objectValue = new object[2];
		switch (Utility.Choose(GameStatic.probsAtk[0])) {
		case 0 :
			objectValue = new object[] {atk, 0};
			break;

		case 1 :
			objectValue = new object[] {atk * 2, 1};
			break;

		case 2 :
			objectValue = new object[] {atk, 2};
			break;
		}
		return objectValue;
	}

	/// <summary>
	/// Reaching the goddess launches Bullet_Atk_Goddess from half a unit above this unit toward
	/// her. The unit is then removed at once, with no award.
	/// </summary>
	private void OnTriggerEnter2D(Collider2D coll) {
		if (coll.gameObject.tag == "Goddess") {
			GameObject mObject = GameSpawner.Instance.Spawner(GameResources.Instance.Bullets["Bullet_Atk_Goddess"], transform.TransformPoint(new Vector3(0, 0.5f, 0)));
			mObject.GetComponent<Bullet_Atk_Goddess>().target = coll.gameObject.transform;
			DeathAndDestroy();
		}
	}

	/// <summary>
	/// For kinds 0 and 1, damage is ceil(amount × 100 / (100 + def) × random 0.8 to 1). Example:
	/// amount 50 and def 25 give 40 before the roll, so 32 to 40 after rounding up. Kind 1 differs
	/// only in its pink popup.
	/// </summary>
	public void HitDamage(object[] objectValue) {
		float damage = 0;
		Transform mObject = null;

		switch ((int)objectValue[1]) {
		case 0 :
			damage = Mathf.Ceil((float)objectValue[0] * (100f / (100f + def)) * Random.Range(0.8f, 1f));
			mCurrentHp -= damage;
			mObject = PoolManager.Pools["PoolManager"].Spawn(GameResources.Instance.UI["HitHp_Orange"], transform.TransformPoint(new Vector3(0, 0.5f, 0)), Quaternion.identity);
			mObject.gameObject.SendMessage("SetText", damage + "");
			break;

		case 1 :
			damage = Mathf.Ceil((float)objectValue[0] * (100f / (100f + def)) * Random.Range(0.8f, 1f));
			mCurrentHp -= damage;
			mObject = PoolManager.Pools["PoolManager"].Spawn(GameResources.Instance.UI["HitHp_Pink"], transform.TransformPoint(new Vector3(0, 0.5f, 0)), Quaternion.identity);
			mObject.gameObject.SendMessage("SetText", damage + "");
			break;

		case 2 :
			// Kind 2 leaves health unchanged and shows a popup with damage still at 0.
			mObject = PoolManager.Pools["PoolManager"].Spawn(GameResources.Instance.UI["HitHp_Miss"], transform.TransformPoint(new Vector3(0, 0.5f, 0)), Quaternion.identity);
			mObject.gameObject.SendMessage("SetText", damage + "");
			break;
		}

		if (mCurrentHp > 0) {
			// The x offset of the rectangle is the missing fraction of health. Example: 30 of 120
			// hp gives -1 + 0.25 = -0.75.
			BloodBar.GetComponent<tk2dClippedSprite>().ClipRect = new Rect(-1 + mCurrentHp / hp, 0, 1, 1);
			// The hide timer is started only when the bar was hidden, so hits while it is visible
			// do not extend the one second.
			if (!BloodBar.activeSelf) {
				CancelInvoke("UnActiveBloodBar");
				BloodBar.SetActive(true);
				Invoke("UnActiveBloodBar", 1f);
			}
		} else if (!isDeath) {
			// Death is handled here only by setting the flag, disabling the collider and starting
			// "die". The despawn happens later when the "die" animation completes. Further hits
			// before then find isDeath set and send no second award.
			isDeath = true;
			rigid2D.velocity = Vector2.zero;
			gameObject.GetComponent<BoxCollider2D>().enabled = false;
			if (animator.state.ToString() != "die") {
				animator.state.SetAnimation(0, "die", false);
			}
			// Looks the controller up by tag at each death and sends the award by message.
			GameObject.FindGameObjectWithTag("_GameController").SendMessage("CreateTextAwardPower", awardPower);
		}
	}

	private void UnActiveBloodBar () {
		BloodBar.SetActive(false);
	}

	// Destroy
	private void DeathAndDestroy() {
		// Shared exit for the die animation's completion, goddess contact and the self-removing
		// attack. The freeze effect is destroyed first because it is a separate object that would
		// otherwise outlive the unit's return to the pool.
		if (Effect_Freeze != null) {
			Destroy(Effect_Freeze);
		}
		// Despawning deactivates the object, which stops its running coroutines. A pending Freeze
		// or slow therefore never restores vt, and the next SetId reloads it.
		PoolManager.Pools["PoolManager"].Despawn(transform);
		GameController.Enemies.Remove(gameObject);
		// fire event
		if (EnemyKilled != null) {
			EnemyKilled.Invoke (this, System.EventArgs.Empty);
		}
	}

	/// <summary>
	/// Freeze halves speed for 5 s. A repeat while already frozen is ignored and does not refresh
	/// the timer. The speed is doubled back afterwards, so a slow that started during the freeze
	/// keeps its own share.
	/// </summary>
	public IEnumerator Freeze() {
		if (!isFreeze) {
			isFreeze = true;
			vt /= 2;
			Effect_Freeze = GameSpawner.Instance.Spawner(GameResources.Instance.Effects["Freeze"], new Vector3(-0.15f, 0, 0), transform);
			yield return new WaitForSeconds(5f);
			isFreeze = false;
			vt *= 2;
			Destroy(Effect_Freeze);
		}
	}

	/// <summary>
	/// Quarters the speed for 5 seconds. A repeat while slowed is ignored. Like Freeze, it must be
	/// started with StartCoroutine. Because it divides and later multiplies, it combines with
	/// Freeze in any order: vt 1.2 becomes 0.6 frozen, 0.15 slowed, 0.3 after the freeze ends and
	/// 1.2 after the slow ends.
	/// </summary>
	public IEnumerator Gangplank_Slow() {
		if (!isSlow) {
			isSlow = true;
			vt /= 4;
			yield return new WaitForSeconds(5f);
			isSlow = false;
			vt *= 4;
		}
	}

	/// <summary>
	/// Knocks the unit back 0.8 local units to the right, against its walking direction, with one
	/// jump 0.5 high lasting 0.5 seconds. The completion callback clears sequence so the next call
	/// can run.
	/// </summary>
	public void GarenDemacia() {
		if (sequence == null) {
			sequence = transform.DOLocalJump(transform.localPosition + new Vector3(0.8f, 0, 0), 0.5f, 1, 0.5f).SetEase(Ease.Linear).OnComplete(() => sequence = null);
		}
	}

	/// <summary>
	/// Applies the same payload five times, 0.5 seconds apart, starting immediately, so the last
	/// hit lands two seconds after the start. Each call rolls its own random reduction. It must be
	/// started with StartCoroutine to have any effect.
	/// </summary>
	public IEnumerator DesCreaseHp(object[] objectValue) {
		for (int i = 0; i < 5; i++) {
			HitDamage(objectValue);
			yield return new WaitForSeconds(0.5f);
		}
	}
}
