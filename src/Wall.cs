/*
 * Flashes on ball hits like Roof, also counting each hit with Game and asking the ball to speed up
 * when Game reports NeedSpeedUp.
 */
using UnityEngine;

public class Wall : MonoBehaviour {
	public SpriteRenderer spr;
	public Color32 hitColor;
	
	void OnCollisionEnter2D(Collision2D col) {
		if ("Ball" == col.gameObject.tag) {
			Game.instance.AddWallCount ();
			SoundManager.Instance.PlayEffect(enumSound.WALL) ;
			ChangeColor();
			if (Game.instance.NeedSpeedUp ()) {
				col.gameObject.SendMessage ("SetSpeedFast");
			}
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
