/*
 * Popup whose close button just deactivates its own GameObject.
 */
using UnityEngine;

public class PopInfo : MonoBehaviour {
	
	public void ButtonClose()
	{
		gameObject.SetActive ( false );
	}
}
