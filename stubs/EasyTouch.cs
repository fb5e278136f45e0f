// Stand-in for EasyTouch: drag events with the touched object, from a drag that a caller plays;
// the camera maps screen to world one to one. Written from the scripts' calls.
using UnityEngine;

public class Gesture
{
	public GameObject pickedObject;
	public Vector2 position;

	public Vector3 GetTouchToWorldPoint(Vector3 position3D)
	{
		return new Vector3(position.x, position.y, position3D.z);
	}
}

public static class EasyTouch
{
	public delegate void DragHandler(Gesture gesture);

	public static event DragHandler On_DragStart;
	public static event DragHandler On_Drag;
	public static event DragHandler On_DragEnd;

	/// <summary>
	/// Drags the object under one point to another point, as the touch screen would, and holds it
	/// there for the given seconds before the release.
	/// </summary>
	public static void Drag(Vector2 from, Vector2 to, float seconds = 0f)
	{
		GameObject picked = Physics2D.Raycast(from, Vector2.zero).collider?.gameObject;
		On_DragStart?.Invoke(new Gesture { pickedObject = picked, position = from });
		On_Drag?.Invoke(new Gesture { pickedObject = picked, position = to });
		Engine.Run(seconds);
		On_DragEnd?.Invoke(new Gesture { pickedObject = picked, position = to });
	}
}
