// Stands in for the promotion ad service: logs what it would show, no network.
using UnityEngine;

public class IgaManager : MonoBehaviour {

	public void Init() {
		Debug.Log("IgaManager.Init: promotion service set up");
	}

	public void ShowPromtion() {
		Debug.Log("IgaManager.ShowPromtion: promotion ad");
	}
}
