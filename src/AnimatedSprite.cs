using UnityEngine;

/// <summary>
/// While enabled, steps its renderer's material through the frames of a sprite sheet of
/// columns by rows frames, left to right and top to bottom.
/// </summary>
public class AnimatedSprite : MonoBehaviour
{
	public int columns = 4, rows = 4;
	public float framesPerSecond = 16f;
	private float tiempo;

	void Update ()
	{
		tiempo += Time.deltaTime;
		int frame = (int)(tiempo * framesPerSecond) % (columns * rows);
		GetComponent<Renderer>().material.mainTextureOffset = new Vector2((frame % columns) / (float)columns, 1f - (frame / columns + 1) / (float)rows);
	}
}
