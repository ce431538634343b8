// Stands in for the iTween tween library: only Hash, EaseType and MoveTo, as Bricks.MoveDown calls
// them. The move is linear at "speed"; the ease type is accepted and not shaped.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {

	public enum EaseType {
		easeInOutBack
	}

	private Vector3 mvTarget;
	private float mfSpeed;
	private string mOnComplete;

	/// <summary>
	/// Builds a table from key, value pairs; an odd last key is dropped.
	/// </summary>
	public static Hashtable Hash(params object[] args) {
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) {
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	/// <summary>
	/// Moves target to args["position"] at args["speed"] units a second, then sends
	/// args["oncomplete"] to it.
	/// </summary>
	public static void MoveTo(GameObject target, Hashtable args) {
		iTween tween = target.AddComponent<iTween>();
		tween.mvTarget = args.ContainsKey("position") ? (Vector3)args["position"] : target.transform.position;
		tween.mfSpeed = args.ContainsKey("speed") ? System.Convert.ToSingle(args["speed"]) : 1.0f;
		tween.mOnComplete = args["oncomplete"] as string;
	}

	void Update() {
		Vector3 pos = transform.position;
		Vector3 diff = mvTarget - pos;
		float step = mfSpeed * Time.deltaTime;

		if (diff.magnitude <= step || mfSpeed <= 0f) {
			transform.position = mvTarget;
			if (!string.IsNullOrEmpty(mOnComplete)) {
				gameObject.SendMessage(mOnComplete);
			}
			Destroy(this);
			return;
		}

		transform.position = pos + diff.normalized * step;
	}
}
