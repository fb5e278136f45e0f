/*
 * Runs the frame loop to check two things: the power seed adds its power to GameStatic.GamePower
 * only once it reaches its target, and the award text's colour follows the sign of the power.
 */
using UnityEngine;
using Xunit;

public class UITests : SceneTest
{
	[Fact]
	public void PowerSeedFliesToTargetThenShowsAwardAndAddsPower()
	{
		UI_PowerSeed seed = scene.SpawnPowerSeed(new Vector3(4f, -3f, 0f), 25);
		Engine.Run(1.9f);
		Assert.Equal(0, GameStatic.GamePower);
		// The seed is still flying at 1.9 s; by 2.02 s it has stopped at the counter's (-6, 3),
		// deactivated and paid out.
		Engine.Run(0.12f);
		Assert.False(seed.gameObject.activeSelf);
		Assert.Equal(new Vector3(-6f, 3f, 0f), seed.transform.position);
		Assert.Equal(25, GameStatic.GamePower);
		Assert.Equal(new[] { "+25" }, AwardTexts());

		// Three units a second from 6 units away.
		UI_PowerSeed hero = scene.SpawnPowerSeed(new Vector3(0f, 3f, 0f), 0);
		// Aimed at the counter with -5, its arrival takes power from 25 down to 20.
		hero.InitializeByHero(scene.powerCounter.transform, -5);
		Engine.Run(1.9f);
		Assert.Equal(25, GameStatic.GamePower);
		Engine.Run(0.12f);
		Assert.Equal(20, GameStatic.GamePower);
	}

	/// <summary>
	/// Only a positive power gets a plus sign and green; zero and negative show red.
	/// </summary>
	[Theory]
	[InlineData(30, "+30", 0f, 1f)]
	[InlineData(0, "0", 1f, 0f)]
	[InlineData(-5, "-5", 1f, 0f)]
	public void AwardTextShowsPowerRisesAndDespawns(int awardPower, string text, float red, float green)
	{
		scene.gameController.gameObject.SendMessage("CreateTextAwardPower", awardPower);
		UI_Text_AwardPower award = GameObject.FindObjectsOfType<UI_Text_AwardPower>()[0];
		tk2dTextMesh mesh = award.GetComponent<tk2dTextMesh>();
		Assert.Equal(text, mesh.text);
		Assert.Equal(red, mesh.color.r);
		Assert.Equal(green, mesh.color.g);
		Engine.Run(0.3f);
		Assert.InRange(award.transform.localPosition.y, -0.4f, -0.3f);
		Engine.Run(0.22f);
		Assert.False(award.gameObject.activeSelf);
	}
}
