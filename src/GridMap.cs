using UnityEngine;

public class GridMap : MonoBehaviour {
	public static GridMap Instance;

	// Rows of tiles, given by the scene.
	public TileRow[] gridMap;

	void Awake() {
		Instance = this;
	}
}

[System.Serializable]
public class TileRow {
	public Tile[] tileMap;
}
