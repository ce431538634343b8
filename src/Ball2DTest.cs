/*
 * Moves one ball by physics. Start fires it along the public dir, and while it is in play
 * FixedUpdate rescales its velocity each step, so bounces change only its direction and its speed
 * stays at mfBallSpeed. Other scripts change its damage, colour and speed through the public
 * setters.
 */
using UnityEngine;

public class Ball2DTest : MonoBehaviour {
	Rigidbody2D rb;
	ContactPoint2D startPoint;
	SpriteRenderer spr;

	float mfBallSpeed = 7f;

	bool ballInPlay;
	public Vector2 dir;

	public int miDamage { get; set; }

	void Awake() {
		ballInPlay = false;
		rb = GetComponent<Rigidbody2D>();
		spr = GetComponent<SpriteRenderer> ();
		miDamage = 1;
	}

	void Start() {
		Fire (dir);
	}

	public void SetSuper() {
		miDamage = 100;
		spr.color = Color.red;
	}

	public void SetDefault() {
		miDamage = 1;
		spr.color = Color.white;
	}

	public void SetColor() {
		// Damage is the index into the colour tables, capped at 10, so a super ball with damage
		// 100 uses entry 10.
		int nIndex = miDamage;
		if (nIndex > 10) {
			nIndex = 10;
		}
		spr.color = G.COLOR_BALL [nIndex];
		GetComponent<TrailRenderer> ().materials [0].SetColor ("_Color", G.COLOR_TRAIL [nIndex]);
	}

	void FixedUpdate() {
		if (ballInPlay)
		{
			rb.velocity = rb.velocity.normalized * mfBallSpeed;
			Debug.Log ("Velocity : " + rb.velocity);
		}
	}

	public void Fire(Vector2 _mouseDir)
	{
		if (ballInPlay)
			return;
		
		// Unparenting first means a ball held on the paddle stops following it once launched.
		transform.parent = null;
		ballInPlay = true;
		rb.isKinematic = false;
		rb.velocity = _mouseDir * mfBallSpeed;
	}

	public void SetSpeedFast() {
		mfBallSpeed = 8f;

		int sign = (rb.velocity.y <= 0) ? -1 : 1;
		// A near-horizontal path (|y| under 0.2) gets y forced to ±0.3 so the faster ball cannot
		// skim sideways; otherwise y is stretched by 1.3. Example: velocity (7, 0.1) becomes (7,
		// 0.3), normalized and scaled to about (7.99, 0.34).
		if (Mathf.Abs(rb.velocity.y) < 0.2f) {
			Vector2 tempVec = new Vector2 (rb.velocity.x, sign * 0.3f);
			rb.velocity = tempVec.normalized * mfBallSpeed;
		} else {
			Vector2 tempVec = new Vector2 (rb.velocity.x, rb.velocity.y * 1.3f);
			rb.velocity = tempVec.normalized * mfBallSpeed;
		}
	}

	public void SetSpeedNormal() {
		mfBallSpeed = 7f;
	}

	public void RemoveSelf() {
		Destroy (gameObject);
	}

	public bool IsInPlay()
	{
		return ballInPlay;
	}

	public void SetNoPlay() {
		ballInPlay = false;
	}
}
