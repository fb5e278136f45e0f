using System.Reflection;
using System.Linq;
using UnityEngine;
using Xunit;

public class InputTests : SceneTest
{
	static readonly Vector3 button = new Vector3(-6f, -3.5f, 0f);

	/// <summary>A component that the scene handed the button through a serialized field.</summary>
	static T Serialized<T>(InputController input, string field)
	{
		// A renamed field makes GetField return null and this throws.
		return (T)typeof(InputController).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(input);
	}

	[Fact]
	public void SkillDraggedOntoTileIsCastThereAndSpendsACharge()
	{
		GameStatic.mSkillOnMap[0] = 1;
		InputController input = scene.AddSkillButton(1, button);
		scene.AddSkillButton(3, new Vector3(-6f, -2.5f, 0f));
		// One step lets the buttons set their counts and sprites.
		Engine.Run(0.02f);
		Assert.Equal("1", Serialized<tk2dTextMesh>(input, "textNumberSkill").text);
		Assert.Equal("skill_1", input.GetComponent<tk2dSprite>().CurrentSprite.name);
		// Skill 3 has no charges, so its button is gray.
		Assert.Equal("skill_3_gray", GameObject.FindObjectsOfType<tk2dSprite>()[1].CurrentSprite.name);

		Vector3 tile = scene.tiles[0, 4].transform.position;
		EasyTouch.Drag(button, tile);
		Transform skill = GameObject.FindObjectsOfType<Transform>().Single(t => t.gameObject.name == "Skill_1");
		// The skill is placed 0.25 below the tile's center.
		Assert.Equal(tile.y - 0.25f, skill.position.y);
		Assert.Equal(tile.x, skill.position.x);
		Assert.Equal(0, GameStatic.mSkillOnMap[0]);
		Assert.Equal("0", Serialized<tk2dTextMesh>(input, "textNumberSkill").text);
		Assert.Equal("skill_1_gray", input.GetComponent<tk2dSprite>().CurrentSprite.name);
		// On release the green marker is parked off screen.
		Assert.Equal(new Vector3(-10f, -10f, 0f), GameObject.FindGameObjectWithTag("Tile_Green").transform.position);
	}

	[Fact]
	public void ReleaseOffGridSpendsNothingAndCooldownBlocksReuse()
	{
		GameStatic.mSkillOnMap[1] = 3;
		InputController input = scene.AddSkillButton(2, button);
		Engine.Run(0.02f);
		Vector3 tile = scene.tiles[2, 2].transform.position;

		// A release off the grid spends nothing.
		EasyTouch.Drag(button, new Vector3(-6f, 0f, 0f));
		Assert.Equal(3, GameStatic.mSkillOnMap[1]);
		EasyTouch.Drag(button, tile);
		Assert.Equal(2, GameStatic.mSkillOnMap[1]);
		// During the cooldown a drag onto the grid casts nothing.
		EasyTouch.Drag(button, tile);
		Assert.Equal(2, GameStatic.mSkillOnMap[1]);
		Assert.Equal(1, Count("Skill_2"));

		// 301 waits of 0.015 s, each resumed on the next 0.02 s step.
		Engine.Run(3f);
		// Halfway through the cooldown the mask's y is about -0.5.
		Assert.Equal(-0.5f, Serialized<tk2dClippedSprite>(input, "maskClipped").ClipRect.y, 1);
		EasyTouch.Drag(button, tile);
		Assert.Equal(2, GameStatic.mSkillOnMap[1]);
		// A drag begun in the cooldown and released off the grid after it casts nothing.
		EasyTouch.Drag(button, new Vector3(-6f, 0f, 0f), 3.1f);
		Assert.Equal(2, GameStatic.mSkillOnMap[1]);
		// At -1 the cooldown is over.
		Assert.Equal(-1f, Serialized<tk2dClippedSprite>(input, "maskClipped").ClipRect.y);
		EasyTouch.Drag(button, tile);
		Assert.Equal(1, GameStatic.mSkillOnMap[1]);
		Assert.Equal(2, Count("Skill_2"));
	}
}
