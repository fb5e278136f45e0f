using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Plays the engine's part: loads the scene with round 1 of level "1", an obstacle, a skill button
/// and a power seed, runs it for 18 seconds and prints once a second what happened.
/// Popups and award texts live half a second, so they are watched ten times a second.
/// </summary>
public static class Program
{
	const int Seconds = 18;
	static readonly HashSet<tk2dTextMesh> shown = new HashSet<tk2dTextMesh>();
	static readonly List<string> happened = new List<string>();

	public static void Main()
	{
		GameScene scene = GameScene.Build();
		GameStatic.mSkillOnMap[0] = 2;
		Obtacles obstacle = scene.PlaceObstacle("3001", 2, 1);
		Vector3 buttonPosition = new Vector3(-6f, -3.5f, 0f);
		scene.AddSkillButton(1, buttonPosition);
		scene.SpawnPowerSeed(new Vector3(4f, -3f, 0f), 25);

		var enemies = scene.SpawnRound(DataConnector.Instance.GetRoundsOfGameLevel("1")[0]);
		foreach (EnemyController enemy in enemies)
		{
			enemy.EnemyKilled += (sender, e) => happened.Add(((EnemyController)sender).gameObject.name + (((EnemyController)sender).animator.state + "" == "die" ? " killed" : " reached the goddess"));
		}
		Console.WriteLine("Level 1, round 1: " + enemies.Count + " enemies; obstacle 3001 on tile (2,1); skill 1 with 2 charges.");

		for (int second = 1; second <= Seconds; second++)
		{
			if (second == 4)
			{
				Vector3 tile = scene.tiles[0, 4].transform.position;
				EasyTouch.Drag(buttonPosition, tile);
				foreach (Transform effect in UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.gameObject.name == "Skill_1"))
				{
					happened.Add("skill 1 dragged onto tile (0,4) and cast at " + effect.position);
				}
			}
			for (int tick = 0; tick < 10; tick++)
			{
				if (second % 2 == 0 && tick == 5)
				{
					// A defender on the obstacle's row shoots the nearest enemy there.
					GameObject target = GameController.Enemies.Where(e => e.activeInHierarchy && e.transform.position.y > -0.5f && e.transform.position.y < 0.5f && e.transform.position.x < 4.5f).OrderBy(e => e.transform.position.x).FirstOrDefault();
					target?.SendMessage("HitDamage", new object[] { 45f, 0 });
				}
				Engine.Run(0.1f);
				WatchTexts();
			}
			Report(second, obstacle);
		}
	}

	/// <summary>Prints each popup and award text once when it appears.</summary>
	static void WatchTexts()
	{
		var now = UnityEngine.Object.FindObjectsOfType<tk2dTextMesh>().Where(t => t.gameObject.name.StartsWith("HitHp") || t.gameObject.name == "Text_AwardPower").ToList();
		foreach (tk2dTextMesh text in now.Where(t => !shown.Contains(t)))
		{
			happened.Add((text.gameObject.name == "Text_AwardPower" ? "award text " : "popup " + text.gameObject.name.Substring(6) + " ") + text.text);
		}
		shown.Clear();
		shown.UnionWith(now);
	}

	static void Report(int second, Obtacles obstacle)
	{
		Console.WriteLine("t=" + second + "s  GamePower " + GameStatic.GamePower + "  skill charges " + string.Join(",", GameStatic.mSkillOnMap) + "  obstacle " + (obstacle.gameObject.activeSelf ? "standing" : "destroyed"));
		foreach (GameObject enemy in GameController.Enemies.Where(e => e.activeInHierarchy))
		{
			EnemyController controller = enemy.GetComponent<EnemyController>();
			Console.WriteLine("  " + enemy.name + " at " + enemy.transform.position + " " + controller.animator.state + (controller.BloodBar.activeSelf ? " [hp bar]" : ""));
		}
		if (obstacle.BloodBar.activeSelf)
		{
			Console.WriteLine("  obstacle hp bar " + obstacle.BloodBar.GetComponent<tk2dClippedSprite>().ClipRect.x.ToString("F2"));
		}
		foreach (string line in happened)
		{
			Console.WriteLine("  " + line);
		}
		happened.Clear();
	}
}
