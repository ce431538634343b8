/*
 * Drives a launched ball. Fire detaches it and gives it an initial velocity, then FixedUpdate
 * keeps its speed fixed at mfBallSpeed while it is in play. The Set methods switch damage, colours
 * and speed between normal and boosted values read from G by DataManager.miSpeedIndex.
 */
using UnityEngine;

public class Ball2D : MonoBehaviour {
	private ContactPoint2D startPoint;
	private Rigidbody2D rb;
	private SpriteRenderer spr;

	private bool ballInPlay = false;
	private float SPEED_HIGH = 6.0f;
	private float SPEED_NORMAL = 5.0f;
	private float mfBallSpeed = 5.0f;

	public int miDamage {get;set;}
	
	private void Awake(){
		ballInPlay = false;

		SPEED_HIGH 			= G.SPEED_SUPER[DataManager.miSpeedIndex];
		SPEED_NORMAL 		= G.SPEED[DataManager.miSpeedIndex];
		mfBallSpeed 		= SPEED_NORMAL;

		rb = GetComponent<Rigidbody2D>();
		spr = GetComponent<SpriteRenderer>();
		miDamage = 1;
	}

	public void SetSuper(){
		miDamage = 100;
		spr.color = G.COLOR_SUPER;

		GetComponent<TrailRenderer>().materials[0].SetColor("_Color", G.COLOR_SUPER_TRAIL);
	}

	public void SetDefault(){
		miDamage = 1;
        
		spr.color = Color.white;

		GetComponent<TrailRenderer>().materials[0].SetColor("_Color", G.COLOR_NORMAL_TRAIL);
	}

	public void SetColor(){
		// Damage above 10 uses index 10, so a super ball's damage of 100 still maps into the
		// colour tables.
		int nIndex = miDamage;
		if(nIndex > 10){
			nIndex = 10;
		}

		spr.color = G.COLOR_BALL[nIndex];
		GetComponent<TrailRenderer>().materials[0].SetColor("_Color", G.COLOR_TRAIL[nIndex]);
	}

	/// <summary>
	/// Only the magnitude is rescaled each physics step, so collisions change the ball's direction
	/// but never its speed.
	/// </summary>
	void FixedUpdate(){
		if (ballInPlay){
			rb.velocity = rb.velocity.normalized * mfBallSpeed;
		}
	}

	public void Fire(Vector2 _mouseDir){
		// Fire is ignored while the ball is in play; SetNoPlay must be called before the ball can
		// be fired again.
		if (ballInPlay){
			return;
		}
		this.transform.parent = null;
		ballInPlay = true;
		rb.isKinematic = false;		
		rb.velocity = _mouseDir * mfBallSpeed;		
	}

	public void SetSpeedFast(){
		mfBallSpeed = SPEED_HIGH;

		// A y of exactly zero counts as downward, giving sign -1.
		int sign 		= rb.velocity.y <= 0 ? -1 : 1;

		// Near-horizontal paths get a vertical component of 0.3, so (4.9, 0.1) becomes (4.9, 0.3)
		// before normalising; otherwise y is stretched by 1.3, which steepens the path.
		if(Mathf.Abs(rb.velocity.y) < 0.2f){
			Vector2 newVelocity = new Vector2(rb.velocity.x, sign * 0.3f);
			rb.velocity = newVelocity.normalized * mfBallSpeed;
		}else{
			Vector2 newVelocity = new Vector2(rb.velocity.x, rb.velocity.y * 1.3f);
			rb.velocity = newVelocity.normalized * mfBallSpeed;
		}
	}

	public void SetSpeedNormal(){
		mfBallSpeed = SPEED_NORMAL;
	}

	public void RemoveSelf(){
		Destroy(gameObject);
	}

	public bool IsInPlay(){
		return ballInPlay;
	}

	public void SetNoPlay(){
		ballInPlay = false;
	}
}
