/*
 * One grid cell: the object standing on it and whether it is taken.
 */
using UnityEngine;

public class Tile : MonoBehaviour {
	public GameObject Hero;
	public bool isTaken;
}
