/*
 * Hands any ball entering this trigger to Game.RemoveBall.
 */
using UnityEngine;

public class RemoveZone : MonoBehaviour {
	void OnTriggerEnter2D(Collider2D col) {
		if ("Ball" == col.gameObject.tag) {
			Game.instance.RemoveBall(col.gameObject);
		}
	}
}
