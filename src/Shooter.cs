/*
 * While enabled, fires a missile prefab from this position every 0.5 seconds, starting at once;
 * disabling stops it.
 */
using UnityEngine;

public class Shooter : MonoBehaviour {
	public GameObject pfMissile;

	void OnEnable() {
		InvokeRepeating ("Shoot", 0f, 0.5f);
	}

	void OnDisable() {
		CancelInvoke ("Shoot");
	}

	void Shoot() {
		SoundManager.Instance.PlayEffect(enumSound.MISSILE);
		Instantiate (pfMissile, transform.position, Quaternion.identity);
	}
}
