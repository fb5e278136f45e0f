/*
 * Lets the player drag a skill icon onto a tile to spend one charge of that skill. EasyTouch drag
 * events move the shared Tile_Green highlight over the tile under the touch and remember that tile
 * in mTile. On release, the code takes a charge from the static GameStatic.mSkillOnMap array,
 * spawns the effect and starts a cooldown.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections;

public class InputController : MonoBehaviour {

	[SerializeField]
	private tk2dSprite 				spriteSkill;

	[SerializeField]
	private tk2dClippedSprite 		maskClipped;

	[SerializeField]
	private tk2dTextMesh 			textNumberSkill;
	
	[SerializeField]
	private int 					idSkill;

	private GameObject 				Tile_Green;
	private GameObject 				mTile;
	/// <summary>
	/// False while CoolDownAction runs, and every drag handler then declines to use the skill.
	/// </summary>
	private bool 					isActive 	= true;

	/// <summary>
	/// Handlers are added here and removed in both OnDisable and OnDestroy, so a disabled icon gets
	/// no drag events.
	/// </summary>
	private void OnEnable()
	{
		EasyTouch.On_Drag 			+= On_Drag;
		EasyTouch.On_DragStart   	+= On_DragStart;
		EasyTouch.On_DragEnd 		+= On_DragEnd;
	}
	
	private void OnDisable()
	{
		UnsubscribeEvent ();
	}
	
	private void OnDestroy()
	{
		UnsubscribeEvent ();
	}
	
	void UnsubscribeEvent()
	{
		EasyTouch.On_Drag 			-= On_Drag;
		EasyTouch.On_DragStart   	-= On_DragStart;
		EasyTouch.On_DragEnd 		-= On_DragEnd;
	}

	void Start()
	{
		Tile_Green 						= GameObject.FindGameObjectWithTag ("Tile_Green");
		maskClipped.ClipRect 			= new Rect (0f, -1f, 1f, 1f);
		// idSkill is 1-based: skill 1 reads index 0, so idSkill must be at least 1 and within the
		// array length.
		textNumberSkill.text 			= GameStatic.mSkillOnMap [idSkill - 1].ToString ();
		textNumberSkill.Commit ();

		if (GameStatic.mSkillOnMap [idSkill - 1] <= 0) {
			spriteSkill.SetSprite (spriteSkill.CurrentSprite.name + "_gray");
		}
	}

	private void RefreshUI()
	{
		textNumberSkill.text 			= GameStatic.mSkillOnMap [idSkill - 1].ToString ();
		textNumberSkill.Commit ();
		
		if (GameStatic.mSkillOnMap [idSkill - 1] <= 0) {
			spriteSkill.SetSprite (spriteSkill.CurrentSprite.name + "_gray");
		}
	}

	private void On_DragStart(Gesture gesture)
	{
		if (gesture.pickedObject == this.gameObject && isActive && GameStatic.mSkillOnMap [idSkill - 1] > 0) {	
			// Snaps the highlight onto the icon itself until On_Drag finds a tile.
			Tile_Green.transform.position 		= gesture.pickedObject.transform.position;
		}
	}

	private void On_Drag(Gesture gesture)
	{
		if (gesture.pickedObject == this.gameObject && isActive && GameStatic.mSkillOnMap [idSkill - 1] > 0) {
			
			Vector3 pickedObject 				= gesture.GetTouchToWorldPoint (gesture.pickedObject.transform.position);
			// A zero direction turns the ray into a point test that returns the collider under the
			// touch point, if there is one.
			RaycastHit2D hit 					= Physics2D.Raycast 	(pickedObject, Vector2.zero);
			if (hit.collider != null) {
			
				if (hit.collider.CompareTag ("Tile")) {
					
					mTile 								= hit.collider.gameObject;
					Tile_Green.transform.position 		= mTile.transform.position;
				} else {
					mTile 								= null;
					// (-10, -10) parks the highlight off the board, and clearing mTile makes a
					// release here use nothing.
					Tile_Green.transform.position 		= new Vector3 (-10f, -10f, 0f);
				}
			} else {
				mTile 									= null;
				Tile_Green.transform.position 			= new Vector3 (-10f, -10f, 0f);
			}
		}
	}

	private void On_DragEnd(Gesture gesture)
	{
		if (gesture.pickedObject == this.gameObject) {
			
			Tile_Green.transform.position 	= new Vector3 (-10f, -10f, 0f);

			// A charge is spent only if the last drag position was over a tile and the skill is
			// off cooldown with charges left.
			if (mTile != null && isActive && GameStatic.mSkillOnMap [idSkill - 1] > 0) {
				
				GameStatic.mSkillOnMap [idSkill - 1] --;

				switch (idSkill) {

					case 1:

					// Skill 1 spawns a quarter unit below the tile origin in the tile's local
					// space, while skills 2 and 3 spawn at the tile position.
					GameSpawner.Instance.Spawner(GameResources.Instance.Effects["Skill_1"], mTile.transform.TransformPoint(0f, -0.25f, 0f));
					break;

					case 2:

					GameSpawner.Instance.Spawner(GameResources.Instance.Effects["Skill_2"], mTile.transform.position);
					break;

					case 3:

					GameSpawner.Instance.Spawner(GameResources.Instance.Effects["Skill_3"], mTile.transform.position);
					break;
				}
				
				RefreshUI ();
				
				// 300 steps of at least 0.015 s each, so the cooldown lasts roughly 4.5 s or
				// longer.
				StartCoroutine (CoolDownAction (300));
			}
			mTile 							= null;
		}
	}

	/// <summary>
	/// Counts timeActive down from time to 0 inclusive, which is 301 passes for 300, and moves the
	/// mask rect's y from 0 to -1 in equal steps: at 150 of 300 it is -0.5. It finishes on the same
	/// rect Start sets, then re-enables the skill.
	/// </summary>
	private IEnumerator CoolDownAction(float time)
	{
		isActive = false;
		
		float timeActive = time;
		
		while (timeActive >= 0)
		{
			maskClipped.ClipRect = new Rect (0f, - (1f - timeActive/time), 1f, 1f);
			timeActive --;
			
			yield return new WaitForSeconds (0.015f);
		}
		
		maskClipped.ClipRect 			= new Rect (0f, -1f, 1f, 1f);
		isActive 						= true;
	}
}
