/*
 * Removes the particle object half a second after it is created.
 */
using UnityEngine;

public class BrickParticles : MonoBehaviour {

	void Awake(){
		Destroy(gameObject, 0.5f);
	}
}
