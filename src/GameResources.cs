/*
 * Holds the prefab tables by name, filled in by the scene. Awake sets the static Instance, so
 * lookups through Instance before Awake hit null.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameResources : MonoBehaviour {
	public static GameResources Instance;

	// Prefabs by name, given by the scene.
	public Dictionary<string, GameObject> UI = new Dictionary<string, GameObject>();
	public Dictionary<string, GameObject> Effects = new Dictionary<string, GameObject>();
	public Dictionary<string, GameObject> Bullets = new Dictionary<string, GameObject>();

	void Awake() {
		Instance = this;
	}
}
