/*
 * Holds an obstacle's stats and health on a tile and handles hits against it. Callers set the id
 * and then the level, which loads hp and def from the unit record for that id. SetOnTile records
 * the tile that death later frees. HitDamage subtracts damage, shows a pooled hit label and the
 * health bar, and at zero health frees the tile, despawns the object and removes it from
 * GameController.Enemies.
 */
using UnityEngine;

public class Obtacles : MonoBehaviour {

	public GameObject 			BloodBar;

	private GameObject 			onTile;

	[Header("[Properties]")]
	private float 				hp;
	private float 				def;
	private int 				nextCostPower;
	private string 				mId;
	private float 				mCurrentHp;
	private int 				mCurrentLevel = 1;

	/// <summary>
	/// Turns the collider back on after DeathAndDestroy disabled it, so a respawned pooled obstacle
	/// can be hit again.
	/// </summary>
	void OnEnable()
	{
		this.gameObject.GetComponent<BoxCollider2D> ().enabled = true;
	}

	/// <summary>
	/// Sends UpdateUI an array of next cost, level, current hp and max hp, in that order, and
	/// costPower must parse as an integer.
	/// </summary>
	public void HeroPickedHandler(GameObject UILevelUp)
	{
		object[] objectData 		= new object[4];

		nextCostPower = int.Parse (DataConnector.Instance.dbService.GetUnitById (mId).costPower);

		objectData [0] 				= nextCostPower;
		objectData [1] 				= mCurrentLevel;
		objectData [2] 				= mCurrentHp;
		objectData [3] 				= hp;

		UILevelUp.SendMessage ("UpdateUI", objectData);
	}

	public void SetId(string id)
	{
		mId 				= id;
	}

	public void SetLevel(int level)
	{
		mCurrentLevel 		= level;
		GetData ();
	}

	public void SetOnTile(GameObject tile)
	{
		// Places the obstacle at the tile's origin, with a local z offset equal to the tile's
		// world y.
		this.transform.position = tile.transform.TransformPoint (0f, 0f, tile.transform.position.y);
		onTile 					= tile;
	}

	/// <summary>
	/// Reads mId, so SetId must run before SetLevel, and health starts full.
	/// </summary>
	void GetData()
	{
		def 				= float.Parse (DataConnector.Instance.dbService.GetUnitById (mId).def);
		hp 					= float.Parse (DataConnector.Instance.dbService.GetUnitById (mId).hp);
		
		mCurrentHp 			= hp;
	}

	/// <summary>
	/// objectValue[0] must be a boxed float damage and objectValue[1] a boxed int hit type, or the
	/// unboxing casts throw.
	/// </summary>
	public void HitDamage(object[] objectValue)
	{
		float realDamageTaken 				= 0f;
		Transform UIHit 					= null;

		switch ((int)objectValue [1]) {
			
			case 0:
				
			// Damage is scaled by 100/(100+def) and a random 0.8–1 factor, then rounded up: 50
			// damage against def 25 gives 40 before the factor, so 32 to 40.
			realDamageTaken 				= Mathf.Ceil ((float)objectValue [0] * (100f / (100f + def)) * Random.Range (0.8f, 1f));
			mCurrentHp 						-= realDamageTaken; 

			UIHit 							= PathologicalGames.PoolManager.Pools["PoolManager"].Spawn(GameResources.Instance.UI["HitHp_Orange"], 
                           								 						   	this.transform.TransformPoint(new Vector3 (0f, 0.5f, 0f)), 
                                                                                   	Quaternion.identity);

											UIHit.gameObject.SendMessage ("SetText", realDamageTaken.ToString());
			break;

			case 1:
			
			realDamageTaken 				= Mathf.Ceil ((float)objectValue [0] * (100f / (100f + def)) * Random.Range (0.8f, 1f));
			mCurrentHp 						-= realDamageTaken; 
			
			UIHit 							= PathologicalGames.PoolManager.Pools["PoolManager"].Spawn(GameResources.Instance.UI["HitHp_Pink"], 
                           								 						   	this.transform.TransformPoint(new Vector3 (0f, 0.5f, 0f)), 
                                                                                   	Quaternion.identity);
			
											UIHit.gameObject.SendMessage ("SetText", realDamageTaken.ToString());
			break;

			case 2:

			// A miss leaves health unchanged and shows the label with 0.
			UIHit 							= PathologicalGames.PoolManager.Pools["PoolManager"].Spawn(GameResources.Instance.UI["HitHp_Miss"], 
                           								 						   	this.transform.TransformPoint(new Vector3 (0f, 0.5f, 0f)), 
                                                                                   	Quaternion.identity);
			
											UIHit.gameObject.SendMessage ("SetText", realDamageTaken.ToString());
			break;
		}
		
		// Any other hit type changes nothing here but still reaches this check.
		if (mCurrentHp > 0f) {
			
			// Clip x is -1 plus the health fraction: full health gives 0 and half health gives
			// -0.5.
			BloodBar.GetComponent<tk2dClippedSprite> ().ClipRect 		= new Rect (-1f + mCurrentHp/hp, 0f, 1f, 1f);
			
			// The hide timer starts only when the bar was hidden, so further hits within that
			// second don't extend it.
			if (!BloodBar.activeSelf) {
				
				CancelInvoke ("UnActiveBloodBar");
				BloodBar.SetActive (true);
				Invoke ("UnActiveBloodBar", 1f);
			}

		} else {
			DeathAndDestroy();
		}
	}
	
	void UnActiveBloodBar()
	{
		BloodBar.SetActive (false);
	}

	void DeathAndDestroy()
	{
		// Disables the collider so Physics2D queries no longer hit it, and onTile must already
		// have been set by SetOnTile.
		this.gameObject.GetComponent<BoxCollider2D> ().enabled 		= false;

		// Marks the tile as empty and not taken.
		onTile.GetComponent<Tile> ().Hero 							= null;
		onTile.GetComponent<Tile> ().isTaken 						= false;
		
		PathologicalGames.PoolManager.Pools["PoolManager"].Despawn (this.transform);
		
		GameController.Enemies.Remove(this.gameObject);
	}
}
