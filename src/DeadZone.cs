/*
 * Reports each ball entering this trigger to Game.instance.ReduceBall.
 */
using UnityEngine;

public class DeadZone : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D col) {
		if(col.gameObject.CompareTag("Ball")){
			Debug.Log("OnTriggerEnter2D : "+col.tag);
			Game.instance.ReduceBall(col.gameObject);			
		}
	}
}
