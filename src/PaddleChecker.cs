/*
 * Test harness: each frame it writes the paddle-to-ball distance to a text field and turns the
 * number in txtVal into a direction vector. Start logs the up direction of objects named arrow_0
 * to arrow_9.
 */
using UnityEngine;
using UnityEngine.UI;

public class PaddleChecker : MonoBehaviour {
	public GameObject objBall;
	public Text		txtDist;
	public Text 	txtVal;
	public Text		txtAngle;

	public GameObject objWhite;
	public float	mfAngle = 5;

	void Start () {
		PrintVector ();
	}
	
	// Update is called once per frame
	void Update () {
		CheckDistance (objBall.transform);
		AngleToVector ();
	}

	/// <summary>
	/// Same left/right split as the paddle's rebound logic but with three bands; Update uses only
	/// the distance text it writes.
	/// </summary>
	Vector2 CheckDistance(Transform _trans) {
		float diff = Mathf.Abs(transform.position.x - _trans.position.x);
		txtDist.text = diff.ToString ();
		if (transform.position.x > _trans.position.x) {
			//left
			if (diff > 0.6f) {
				return new Vector2 (-3f, 3f);
			} else if (diff > 0.2f) {
				return new Vector2 (-2f, 4f);
			} else {	// center
				return new Vector2 (0f, 3f);
			}
		} else {
			//right
			if (diff > 0.6f) {
				return new Vector2 (3f, 3f);
			} else if (diff > 0.2f) {
				return new Vector2 (2f, 4f);
			} else {	// center
				return new Vector2 (0f, 3f);
			}
		}
	}

	void AngleToVector() {
		// The text is parsed as an integer and taken as radians, so 1 gives about (0.54, 0.84).
		txtAngle.text = "Angle : " + RadianToVector2 (int.Parse (txtVal.text));
	}

	void PrintVector() {
		for (int i = 0; i < 10; i++) {
			Debug.Log ("arrow_" + i + " : " + GameObject.Find ("arrow_" + i).transform.up);
		}
	}

	public static Vector2 RadianToVector2(float radian)
	{
		return new Vector2(Mathf.Cos(radian), Mathf.Sin(radian));
	}

	public static Vector2 DegreeToVector2(float degree)
	{
		return RadianToVector2(degree * Mathf.Deg2Rad);
	}
}
