/*
 * Wall that reacts to ball hits. When an object tagged Ball collides, it tints the sprite with
 * hitColor, tells the ball to speed up, and turns white again half a second later. A coroutine can
 * also step the sprite through COLOR_WALL.
 */
using UnityEngine;
using System.Collections;

public class WallTest : MonoBehaviour {
	/// <summary>
	/// Ten entries alternating between two colours. At 0.03 s each, the whole sequence lasts about
	/// 0.3 s.
	/// </summary>
	public static Color32[] COLOR_WALL = new Color32[]{
		new Color (255/255.0f, 200/255.0f, 118/255.0f, 255/255.0f),
		new Color (255/255.0f, 255/255.0f, 255/255.0f, 255/255.0f),
		new Color (255/255.0f, 200/255.0f, 118/255.0f, 255/255.0f),
		new Color (255/255.0f, 255/255.0f, 255/255.0f, 255/255.0f),
		new Color (255/255.0f, 200/255.0f, 118/255.0f, 255/255.0f),
		new Color (255/255.0f, 255/255.0f, 255/255.0f, 255/255.0f),
		new Color (255/255.0f, 200/255.0f, 118/255.0f, 255/255.0f),
		new Color (255/255.0f, 255/255.0f, 255/255.0f, 255/255.0f),
		new Color (255/255.0f, 200/255.0f, 118/255.0f, 255/255.0f),
		new Color (255/255.0f, 255/255.0f, 255/255.0f, 255/255.0f),
	};

	public Color32 hitColor;

	void OnCollisionEnter2D(Collision2D col)
	{
		if ("Ball" == col.gameObject.tag) {
			ChangeColor ();
			// SendMessage with default options logs an error if nothing on the ball handles
			// SetSpeedFast.
			col.gameObject.SendMessage ("SetSpeedFast");
		}
	}

	void ChangeColor()
	{
		GetComponent<SpriteRenderer> ().color = hitColor;
		// Each hit queues its own Reset, so with rapid hits the wall turns white 0.5 s after the
		// first one.
		Invoke ("Reset", 0.5f);
	}

	void Reset()
	{
		GetComponent<SpriteRenderer> ().color = Color.white;
	}

	IEnumerator IEColorChange()
	{
		int i = 0;
		foreach(Color32 color in COLOR_WALL)
		{
			// i advances in step with the loop, so COLOR_WALL[i] is the same value as color.
			gameObject.GetComponent<SpriteRenderer> ().color = COLOR_WALL [i];
			++i;
			yield return new WaitForSeconds (0.03f);
		}
	}
}
