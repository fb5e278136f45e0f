// Stand-in for 2D Toolkit (tk2d): text, sprites, clipped sprites and sprite animations keep what
// they are told to show; nothing is drawn. Written from the scripts' calls.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
	public string text;
	public Color color;

	/// <summary>Applies text and colour to the mesh; with no renderer there is nothing to rebuild.</summary>
	public void Commit()
	{
	}
}

public class tk2dSpriteDefinition
{
	public string name;
}

public class tk2dSprite : MonoBehaviour
{
	public tk2dSpriteDefinition CurrentSprite = new tk2dSpriteDefinition();

	public void SetSprite(string name)
	{
		CurrentSprite = new tk2dSpriteDefinition { name = name };
	}
}

public class tk2dClippedSprite : MonoBehaviour
{
	public Rect ClipRect;
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	/// <summary>Plays the default clip; with no renderer there are no frames to show.</summary>
	public void Play()
	{
	}
}
