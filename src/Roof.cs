/*
 * Plays the wall sound and flashes the roof sprite in hitColor for 0.3 seconds whenever a ball
 * hits it.
 */
using UnityEngine;

public class Roof : MonoBehaviour {
	public SpriteRenderer spr;
	public Color32 hitColor = Color.yellow;
	
	void OnCollisionEnter2D(Collision2D col) {
		if ("Ball" == col.gameObject.tag) {
			SoundManager.Instance.PlayEffect(enumSound.WALL);
			ChangeColor();
		}
	}
	
	void ChangeColor() {
		spr.color = hitColor;
		Invoke ("Reset", 0.3f);
	}
	
	void Reset() {
		spr.color = Color.white;
	}
}
