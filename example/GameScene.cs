/*
 * Builds the whole play scene in code and hands back what a driver needs to spawn and place
 * things. Build resets the static game state and seeds Random. It then adds the controller
 * components, the pool, the inactive template prefabs and a 5 x 9 tile grid, which is stored both
 * in tiles and in GridMap. The spawn methods draw copies of those templates from the pool named
 * "PoolManager" and put them at grid coordinates. Build must therefore run before any of them.
 */
using System.Collections.Generic;
using System.Reflection;
using PathologicalGames;
using Spine.Unity;
using UnityEngine;

/// <summary>
/// The one scene of the game, built from code as the editor would load it: the game controller,
/// the pool, blank placeholder prefabs, a 5 x 9 grid of tiles, the goddess and Tile_Green. Tiles
/// stand one unit apart: column c at x = c - 4, row r at y = 2 - r.
/// </summary>
public class GameScene
{
	public GameController gameController;
	/// <summary>
	/// The same Tile objects as GridMap.Instance.gridMap: indexed [row, column] here and
	/// [row].tileMap[column] there.
	/// </summary>
	public Tile[,] tiles = new Tile[5, 9];
	public GameObject powerCounter;
	public UI_LevelUp levelUp;
	/// <summary>
	/// Enemy templates keyed by resource id, not unit id. SpawnEnemy maps a unit id to its resource
	/// id through the database.
	/// </summary>
	Dictionary<string, GameObject> mEnemyPrefabs = new Dictionary<string, GameObject>();
	GameObject mObstaclePrefab;
	GameObject mPowerSeedPrefab;

	public static GameScene Build()
	{
		Engine.Reset();
		// A fixed seed makes every Random draw repeat from run to run, such as the row in
		// SpawnUnitRandom or the hit kind from Utility.Choose.
		Random.InitState(7);
		// Enemies is static, so objects from an earlier build would otherwise stay in the list.
		GameController.Enemies.Clear();
		GameStatic.tutIndex = 0;
		GameStatic.GamePower = 0;
		// Skill charges and hit weights are static too, so they are put back to their starting
		// values here.
		GameStatic.mSkillOnMap = new int[3];
		GameStatic.probsAtk[0] = new int[] { 80, 15, 5 };

		var scene = new GameScene();
		var controller = new GameObject("GameController") { tag = "_GameController" };
		// SoundController plays through GetComponent<AudioSource>(), so the AudioSource must sit
		// on this same object.
		controller.AddComponent<AudioSource>();
		controller.AddComponent<SoundController>().audioDie = new AudioClip { name = "die" };
		GameResources resources = controller.AddComponent<GameResources>();
		GridMap grid = controller.AddComponent<GridMap>();
		scene.gameController = controller.AddComponent<GameController>();
		// SpawnPool registers itself in Awake under its object's name. That is why the object is
		// named "PoolManager": every Pools["PoolManager"] lookup depends on it.
		new GameObject("PoolManager").AddComponent<SpawnPool>();

		// The three HitHp popups get UI_Text_HitHp and the award text gets UI_Text_AwardPower.
		// Both need the tk2dTextMesh, which UI_Text_HitHp fetches in Awake on each spawned copy.
		foreach (string name in new[] { "HitHp_Orange", "HitHp_Pink", "HitHp_Miss", "Text_AwardPower" })
		{
			GameObject text = Prefab(name);
			text.AddComponent<tk2dTextMesh>();
			if (name == "Text_AwardPower")
			{
				text.AddComponent<UI_Text_AwardPower>();
			}
			else
			{
				text.AddComponent<UI_Text_HitHp>();
			}
			resources.UI[name] = text;
		}
		resources.Effects["vuno0"] = Prefab("vuno0");
		resources.Effects["vuno0"].AddComponent<tk2dSpriteAnimator>();
		foreach (string name in new[] { "Freeze", "Skill_1", "Skill_2", "Skill_3" })
		{
			resources.Effects[name] = Prefab(name);
		}
		// Bullets sit on the Bullet layer, and each template carries its subclass so every pooled
		// copy flies with it.
		resources.Bullets["Bullet_2001"] = Prefab("Bullet_2001", "Bullet");
		resources.Bullets["Bullet_2001"].AddComponent<Bullet_2001>();
		resources.Bullets["Bullet_2009_2"] = Prefab("Bullet_2009_2", "Bullet");
		resources.Bullets["Bullet_2009_2"].AddComponent<Bullet_2009_2>();
		resources.Bullets["Bullet_Atk_Goddess"] = Prefab("Bullet_Atk_Goddess", "Bullet");
		resources.Bullets["Bullet_Atk_Goddess"].AddComponent<Bullet_Atk_Goddess>();

		// Only these three resource ids can be spawned by SpawnEnemy. 2009 gets three attack
		// animations and the turn-boss flag.
		scene.mEnemyPrefabs["2000"] = scene.EnemyPrefab("2000", 1, false);
		scene.mEnemyPrefabs["2001"] = scene.EnemyPrefab("2001", 1, false);
		scene.mEnemyPrefabs["2009"] = scene.EnemyPrefab("2009", 3, true);
		scene.gameController.meleeEnemy = MeleePrefab(resources.Effects["Freeze"]);
		scene.mObstaclePrefab = Prefab("Obstacle");
		// At 0.8 the collider is smaller than the one-unit tile pitch, so obstacles on
		// neighbouring tiles do not overlap.
		scene.mObstaclePrefab.AddComponent<BoxCollider2D>().size = new Vector2(0.8f, 0.8f);
		scene.mObstaclePrefab.AddComponent<Obtacles>().BloodBar = BloodBar(scene.mObstaclePrefab);
		scene.mPowerSeedPrefab = Prefab("PowerSeed");
		scene.mPowerSeedPrefab.AddComponent<UI_PowerSeed>();

		grid.gridMap = new TileRow[5];
		// Example: tile (0, 0) lands at (-4, 2), the top left, and (4, 8) at (4, -2), the bottom
		// right. Row 2 at y = 0 is the middle row.
		for (int row = 0; row < 5; row++)
		{
			grid.gridMap[row] = new TileRow { tileMap = new Tile[9] };
			for (int column = 0; column < 9; column++)
			{
				var tile = new GameObject("Tile " + row + "," + column) { tag = "Tile", layer = LayerMask.NameToLayer("Tile") };
				tile.transform.position = new Vector3(column - 4, 2 - row, 0f);
				tile.AddComponent<BoxCollider2D>();
				scene.tiles[row, column] = grid.gridMap[row].tileMap[column] = tile.AddComponent<Tile>();
			}
		}

		var goddess = new GameObject("Goddess") { tag = "Goddess", layer = LayerMask.NameToLayer("Goddess") };
		// The goddess stands left of column 0. Her 1 x 6 trigger spans y = -3 to 3, covering every
		// row centre from 2 to -2.
		goddess.transform.position = new Vector3(-5.5f, 0f, 0f);
		BoxCollider2D goddessBox = goddess.AddComponent<BoxCollider2D>();
		goddessBox.size = new Vector2(1f, 6f);
		goddessBox.isTrigger = true;
		// Tile_Green is made with its tag and parked at (-10, -10), off the grid.
		new GameObject("Tile_Green") { tag = "Tile_Green" }.transform.position = new Vector3(-10f, -10f, 0f);
		scene.powerCounter = new GameObject("PowerCounter");
		// SpawnPowerSeed hands this transform to each seed; it sits at the top left.
		scene.powerCounter.transform.position = new Vector3(-6f, 3f, 0f);

		var panel = new GameObject("UI_LevelUp");
		scene.levelUp = panel.AddComponent<UI_LevelUp>();
		// UI_LevelUp.UpdateUI writes cost, level and hp into these child text meshes.
		scene.levelUp.textCostPower = Child(panel, "Cost").AddComponent<tk2dTextMesh>();
		scene.levelUp.textLevel = Child(panel, "Level").AddComponent<tk2dTextMesh>();
		scene.levelUp.textHp = Child(panel, "Hp").AddComponent<tk2dTextMesh>();
		return scene;
	}

	/// <summary>A blank placeholder prefab: an inactive template that the pool copies.</summary>
	static GameObject Prefab(string name, string layer = "Default")
	{
		// The template is kept inactive so it takes no part in the scene itself. The layer given
		// here is the layer of every copy.
		var prefab = new GameObject(name) { layer = LayerMask.NameToLayer(layer) };
		prefab.SetActive(false);
		return prefab;
	}

	static GameObject Child(GameObject parent, string name)
	{
		var child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}

	static GameObject BloodBar(GameObject unit)
	{
		GameObject bar = Child(unit, "BloodBar");
		bar.AddComponent<tk2dClippedSprite>();
		// The bar starts hidden on every copy made from the template.
		bar.SetActive(false);
		return bar;
	}

	static SkeletonAnimation Skeleton(GameObject unit, params string[] attacks)
	{
		// Each named attack becomes a 0.8 s animation whose "attack" event fires once its time
		// passes 0.4 s. Any other name falls back to a one-second Animation with no events.
		SkeletonAnimation skeleton = unit.AddComponent<SkeletonAnimation>();
		foreach (string attack in attacks)
		{
			var animation = new Spine.Animation { duration = 0.8f };
			animation.events["attack"] = 0.4f;
			skeleton.skeletonData[attack] = animation;
		}
		return skeleton;
	}

	GameObject EnemyPrefab(string resourceId, int totalAnimationAttack, bool isTurnBoss)
	{
		GameObject prefab = Prefab("Enemy_" + resourceId, "Enemy");
		prefab.AddComponent<BoxCollider2D>().size = new Vector2(0.6f, 0.6f);
		EnemyController enemy = prefab.AddComponent<EnemyController>();
		// This needs the scene's gameController, which is why EnemyPrefab is an instance method
		// that must run after the controller is added.
		enemy.scrGameController = gameController;
		enemy.totalAnimationAttack = totalAnimationAttack;
		enemy.isTurnBoss = isTurnBoss;
		enemy.rigid2D = prefab.AddComponent<Rigidbody2D>();
		enemy.animator = Skeleton(prefab, "atk0", "atk1", "atk2");
		enemy.RaycastOrigin = Child(prefab, "RaycastOrigin").transform;
		enemy.AttackPosition = Child(prefab, "AttackPosition").transform;
		// AttackPosition sits 0.3 left of and 0.3 above the enemy's centre.
		enemy.AttackPosition.localPosition = new Vector3(-0.3f, 0.3f, 0f);
		enemy.BloodBar = BloodBar(prefab);
		return prefab;
	}

	static GameObject MeleePrefab(GameObject effectFreeze)
	{
		// Built like EnemyPrefab, but with one "atk" animation, no AttackPosition and the freeze
		// effect. It is static because it reads no scene field.
		GameObject prefab = Prefab("Enemy_2003", "Enemy");
		prefab.AddComponent<BoxCollider2D>().size = new Vector2(0.6f, 0.6f);
		MeleeEnemyController enemy = prefab.AddComponent<MeleeEnemyController>();
		enemy.rigid2D = prefab.AddComponent<Rigidbody2D>();
		enemy.animator = Skeleton(prefab, "atk");
		enemy.RaycastOrigin = Child(prefab, "RaycastOrigin").transform;
		enemy.BloodBar = BloodBar(prefab);
		enemy.Effect_Freeze = effectFreeze;
		return prefab;
	}

	/// <summary>Spawns an enemy of the unit from the pool at x on the row, as a level does, and sends it SetId.</summary>
	public EnemyController SpawnEnemy(string unitId, int row, float x)
	{
		// An unknown unit id makes GetUnitById return null, and this line then throws. A resource
		// id missing from mEnemyPrefabs throws KeyNotFoundException at Spawn.
		string resourceId = DataConnector.Instance.dbService.GetUnitById(unitId).resourceId;
		// This matches the tile rows: row 1 gives y = 1, and the same value is also used as z.
		float y = 2 - row;
		Transform enemy = PoolManager.Pools["PoolManager"].Spawn(mEnemyPrefabs[resourceId], new Vector3(x, y, y), Quaternion.identity);
		enemy.gameObject.SendMessage("SetId", new object[] { unitId, resourceId });
		// This is the static list that SpawnUnitRandom also appends to.
		GameController.Enemies.Add(enemy.gameObject);
		return enemy.GetComponent<EnemyController>();
	}

	/// <summary>Lane n walks row n; the special units walk the middle row. Index i starts at x = 5 + i.</summary>
	public List<EnemyController> SpawnRound(List<Waypoint> round)
	{
		var enemies = new List<EnemyController>();
		foreach (Waypoint way in round)
		{
			// Example: lane 3, index 2 spawns on row 3 (y = -1) at x = 7. A special unit with
			// wayIndex -1 at index 0 spawns on row 2 at x = 5, one unit right of the last column.
			enemies.Add(SpawnEnemy(way.ID, way.wayIndex < 0 ? 2 : way.wayIndex, 5 + way.indexEnemy));
		}
		return enemies;
	}

	public Obtacles PlaceObstacle(string unitId, int row, int column)
	{
		// A row or column out of range throws IndexOutOfRangeException before anything spawns.
		Tile tile = tiles[row, column];
		Transform obstacle = PoolManager.Pools["PoolManager"].Spawn(mObstaclePrefab, tile.transform.position, Quaternion.identity);
		Obtacles obtacles = obstacle.GetComponent<Obtacles>();
		obtacles.SetId(unitId);
		obtacles.SetLevel(1);
		obtacles.SetOnTile(tile.gameObject);
		tile.Hero = obstacle.gameObject;
		tile.isTaken = true;
		return obtacles;
	}

	/// <summary>A skill button with its icon, cooldown mask and charge text; the editor fills its serialized fields.</summary>
	public InputController AddSkillButton(int idSkill, Vector3 position)
	{
		var button = new GameObject("SkillButton_" + idSkill) { layer = LayerMask.NameToLayer("UI") };
		// The button stays inactive while components are added. Unity runs the Awake and OnEnable
		// of InputController only on activation, after the private fields below are filled.
		button.SetActive(false);
		button.transform.position = position;
		button.AddComponent<BoxCollider2D>();
		tk2dSprite sprite = button.AddComponent<tk2dSprite>();
		// The sprite name carries the skill id, e.g. skill_1 for skill 1.
		sprite.CurrentSprite.name = "skill_" + idSkill;
		InputController input = button.AddComponent<InputController>();
		Serialize(input, "spriteSkill", sprite);
		Serialize(input, "maskClipped", Child(button, "Mask").AddComponent<tk2dClippedSprite>());
		Serialize(input, "textNumberSkill", Child(button, "Number").AddComponent<tk2dTextMesh>());
		Serialize(input, "idSkill", idSkill);
		button.SetActive(true);
		return input;
	}

	static void Serialize(object component, string field, object value)
	{
		// Reflection finds only fields declared on the component's own type. A wrong name makes
		// GetField return null and this line throw NullReferenceException; a value of the wrong
		// type throws ArgumentException.
		component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(component, value);
	}

	public UI_PowerSeed SpawnPowerSeed(Vector3 position, int awardPower)
	{
		UI_PowerSeed seed = PoolManager.Pools["PoolManager"].Spawn(mPowerSeedPrefab, position, Quaternion.identity).GetComponent<UI_PowerSeed>();
		// The seed gets the counter's transform, so powerCounter must already exist from Build.
		seed.Initialize(powerCounter.transform, awardPower);
		return seed;
	}
}
