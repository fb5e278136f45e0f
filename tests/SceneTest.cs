using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's scene is static: tests run one at a time, each on a scene built anew.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest
{
	protected readonly GameScene scene = GameScene.Build();

	/// <summary>Runs the frame loop until the condition holds, for at most the given seconds.</summary>
	protected static bool RunUntil(Func<bool> condition, float seconds)
	{
		for (float run = 0f; run < seconds && !condition(); run += Time.fixedDeltaTime)
		{
			Engine.Run(Time.fixedDeltaTime);
		}
		return condition();
	}

	/// <summary>The texts of the active popups of one kind: Orange, Pink or Miss.</summary>
	protected static string[] Popups(string kind)
	{
		return UnityEngine.Object.FindObjectsOfType<UI_Text_HitHp>().Where(p => p.gameObject.name == "HitHp_" + kind).Select(p => p.GetComponent<tk2dTextMesh>().text).ToArray();
	}

	protected static string[] AwardTexts()
	{
		return UnityEngine.Object.FindObjectsOfType<UI_Text_AwardPower>().Select(p => p.GetComponent<tk2dTextMesh>().text).ToArray();
	}

	protected static int Count(string name)
	{
		return UnityEngine.Object.FindObjectsOfType<Transform>().Count(t => t.gameObject.name == name);
	}

	protected static void Hit(Component target, float damage, int kind)
	{
		target.gameObject.SendMessage("HitDamage", new object[] { damage, kind });
	}
}
