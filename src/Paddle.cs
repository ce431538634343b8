/*
 * Controls the player's paddle. Touch drags move it sideways, and lifting the touch launches a
 * held ball at an angle set by the paddle's x. Colliding balls rebound by where they hit relative
 * to the paddle centre, and items picked up start timed effects. Each effect has a flag and a
 * countdown that LateUpdate lowers every frame, undoing the effect at zero. Game, SoundManager and
 * ItemInfo singletons carry the shared game state, sound and item display.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Paddle : MonoBehaviour {
	private Vector3 playerPos = new Vector3(0, -4, 0);
	private Vector3 mousePos;

	public GameObject objBall;
	public Transform objShootLeft;
	public Transform objShootRight;
	public GameObject pfMissile;
	public GameObject pfExplosion;
	public GameObject pfNuclear;
	public GameObject pfGMissile;

	private bool isMagnetic;

	private float mfMissileInterval = 0.5f;
	private float mfMissileElapsed;

	/// <summary>
	/// Remaining seconds of each timed effect; the matching mb flag tells LateUpdate to count it
	/// down.
	/// </summary>
	private float mfMagnetTime;
	private float mfMissileTime;
	private float mfSuperBallTime;
	private float mfNuclearTime;

	/// <summary>
	/// World x of the touch on the previous frame, so each move uses only the change since then.
	/// </summary>
	private float mfFirstPosX;

	private Animator	anim;
	private bool 		mbMagnetic;
	private bool 		mbMissile;
	private bool 		mbSuperBall;
	private bool		mbNuclear;

	void Awake () {
		anim = GetComponent<Animator>();
		Game.instance.AddBallToList(objBall);
	}

	public void SetDestroy() {
		SoundManager.Instance.PlayEffect (enumSound.GAMEOVER);
		gameObject.SetActive (false);
		Instantiate (pfExplosion, transform.position, Quaternion.identity);
	}

	public void Flight() {
		anim.SetTrigger ("Flight");
	}
	
	void Update () {
		// No input is read while Game reports the field is not touchable.
		if (Game.instance.Touchable() == false)
			return;

		InputForDevice ();
	}

	void InputForEditor() {
		if (Input.GetMouseButtonDown (0)) {
			mfFirstPosX = Camera.main.ScreenToWorldPoint (Input.mousePosition).x;
		} else if (Input.GetMouseButton (0)) {
			float moveX = Camera.main.ScreenToWorldPoint (Input.mousePosition).x - mfFirstPosX;
			mfFirstPosX = Camera.main.ScreenToWorldPoint (Input.mousePosition).x;
			MovePaddle (moveX);
		} else if (Input.GetMouseButtonUp (0)) {
			ShootBall ();
		}
	}

	void InputForDevice() {
		// Only the first touch is read; other fingers are ignored.
		if (Input.touches.Length > 0) {
			Touch touch = Input.touches [0];
			if (touch.phase == TouchPhase.Began) {
				mfFirstPosX = Camera.main.ScreenToWorldPoint (touch.position).x;
			} else if (touch.phase == TouchPhase.Moved) {
				float moveX = Camera.main.ScreenToWorldPoint (touch.position).x - mfFirstPosX;
				mfFirstPosX = Camera.main.ScreenToWorldPoint (touch.position).x;
				MovePaddle (moveX);
			} else if (touch.phase == TouchPhase.Ended) {
				// While magnetic, a caught ball is released straight up instead of at the
				// position-based angle.
				if (mbMagnetic) {
					ShootBallByMagnetic ();
				}
				else {
					ShootBall ();
				}
			}
		}
	}

	void MovePaddle(float _moveX) {
		// Drag distance is amplified by 1.3 and the paddle is held to x in -2.6..2.6 at a fixed y
		// of -4. Example: at x 2.0 a drag of 0.6 gives 2.78, clamped to 2.6.
		float paddleX = transform.position.x + _moveX*1.3f;
		playerPos = new Vector3 (Mathf.Clamp (paddleX, -2.6f, 2.6f), -4, 0f);
		transform.position = playerPos;
	}

	void MovePaddle() {
		float paddleX = mousePos.x;
		playerPos = new Vector3 (Mathf.Clamp (paddleX, -2.6f, 2.6f), -4, 0f);
		transform.position = playerPos;
	}

	void ShootBall() {
		// objBall is the ball resting on the paddle; clearing it after Fire means a second release
		// does nothing until another ball is held.
		if (null == objBall) {
			return;
		}
		objBall.SendMessage ("Fire", GetShootVector());
		objBall = null;
	}

	void ShootBallByMagnetic() {
		if (null == objBall) {
			return;
		}
		objBall.SendMessage ("Fire", new Vector2(0f, 1f));
		objBall = null;
	}

	void OnCollisionEnter2D(Collision2D col) {
		// Every ball hit resets Game's hit and wall counters and returns the ball to normal speed.
		if ("Ball" == col.gameObject.tag) {
			Game.instance.InitHitCount();
			Game.instance.InitWallCount();
			col.gameObject.SendMessage ("SetSpeedNormal");
			// A magnetic paddle holds one ball at a time: it is made kinematic, placed just above
			// the paddle, parented so it follows drags, and marked not in play so Fire can launch
			// it again.
			if (mbMagnetic && objBall == null) {
				objBall = col.gameObject;
				objBall.GetComponent<Rigidbody2D> ().isKinematic = true;
				objBall.transform.position = new Vector2 (transform.position.x, -3.8f);
				objBall.transform.parent = transform;
				objBall.GetComponent<Ball2D> ().SetNoPlay ();
			} else {
				// Otherwise the ball leaves at the direction chosen from its offset, multiplied by
				// 7.
				col.gameObject.GetComponent<Rigidbody2D> ().velocity = GetDirection(col.transform) * 7f;
			}
		} else if (col.gameObject.tag == "Item") {
			SoundManager.Instance.PlayEffect (enumSound.ITEM);
			SetItemEffect(col.gameObject.GetComponent<BrickItem>().itemType);
			Destroy (col.gameObject);
		}
	}

	/// <summary>
	/// Picks a rebound direction from the horizontal distance between paddle and ball centres in
	/// about 0.1-wide bands, with the ball's side setting the x sign. Example: a ball 0.5 left of
	/// centre falls in 0.45..0.55 and gets (-0.4, 0.9). The vectors are not unit length, so after
	/// multiplying by 7 the speed differs slightly per band: (0, 1) gives 7, (-0.7, 0.7) about
	/// 6.93.
	/// </summary>
	Vector2 GetDirection(Transform _trans) {
		float diff = Mathf.Abs (transform.position.x - _trans.position.x);
		if (transform.position.x > _trans.position.x) {
			//left
			if (diff < 0.05f) {	// center
				return new Vector2(0f, 1f);
			} else if (diff < 0.15f) {
				return new Vector2(-0.1f, 1f);
			} else if (diff < 0.25f) {
				return new Vector2(-0.2f, 1f);
			} else if (diff < 0.35f) {
				return new Vector2(-0.3f, 1f);
			} else if (diff < 0.45f) {
				return new Vector2(-0.3f, 0.9f);
			} else if (diff < 0.55f) {
				return new Vector2(-0.4f, 0.9f);
			} else if (diff < 0.65f) {
				return new Vector2(-0.5f, 0.9f);
			} else if (diff < 0.75f) {
				return new Vector2(-0.6f, 0.8f);
			} else {
				return new Vector2(-0.7f, 0.7f);	// side
			}
		} else {
			//right
			if (diff < 0.05f) {	// center
				return new Vector2(0f, 1f);
			} else if (diff < 0.15f) {
				return new Vector2(0.1f, 1f);
			} else if (diff < 0.25f) {
				return new Vector2(0.2f, 1f);
			} else if (diff < 0.35f) {
				return new Vector2(0.3f, 1f);
			} else if (diff < 0.45f) {
				return new Vector2(0.3f, 0.9f);
			} else if (diff < 0.55f) {
				return new Vector2(0.4f, 0.9f);
			} else if (diff < 0.65f) {
				return new Vector2(0.5f, 0.9f);
			} else if (diff < 0.75f) {
				return new Vector2(0.6f, 0.8f);
			} else {
				return new Vector2(0.7f, 0.7f);	// side
			}
		}
	}

	public void SetItemEffect(enumItem _item) {
		// The item display is updated before the effect is applied; MULTI and SHIELD act at once
		// and have no countdown here.
		ItemInfo.instance.ShowItem (_item);
		switch (_item) {
		case enumItem.MAGNET:
			SetMagnetic ();
			break;
		case enumItem.MISSILE:
			SetMissile ();
			break;
		case enumItem.MULTI:
			Game.instance.AddBall(new Vector3(transform.position.x, -3.802f, 0f));
			break;
		case enumItem.SHIELD:
			SoundManager.Instance.PlayEffect (enumSound.LIFE);
			Game.instance.ShowLifeBar();
			break;
		case enumItem.SUPER:
			SetSuperBall ();
			break;
		case enumItem.NUCLEAR:
			SetNuclear();
			break;
		}
	}

	public void SetSuperBall() {
		mbSuperBall = true;
		// Each pickup adds 5 seconds, so repeated pickups stack their time.
		mfSuperBallTime += 5f;
		SoundManager.Instance.PlayEffect(enumSound.SUPER) ;
		Game.instance.SetSuperBall ();
	}

	public void SetMagnetic() {
		mbMagnetic = true;
		mfMagnetTime += 5f;
	}

	public void SetMissile() {
		mbMissile = true;
		mfMissileTime += 5f;
		objShootLeft.gameObject.SetActive (true);
		objShootRight.gameObject.SetActive (true);
	}

	public void SetNuclear() {
		// Unlike the other items, a nuclear pickup while one is pending is ignored and its timer
		// is not extended.
		if (mbNuclear) {
			return;
		}
		SoundManager.Instance.PlayEffect(enumSound.SUPER) ;
		mbNuclear = true;
		mfNuclearTime = 5f;
	}

	public void LaunchGuideMissile(Vector3 _target) {
		GameObject newMissile = Instantiate (pfGMissile, transform.position, Quaternion.identity);
		newMissile.GetComponent<GMissile> ().SetTarget (_target);
		SoundManager.Instance.PlayEffect (enumSound.LAUNCH);
	}

	void LateUpdate() {
		if (mbMissile == true) {
			mfMissileTime -= Time.deltaTime;
			// When a countdown ends, the effect is undone and its time is reset to 0 so a later
			// pickup starts fresh.
			if (mfMissileTime <= 0f) {
				ItemInfo.instance.HideItem (enumItem.MISSILE);
				objShootLeft.gameObject.SetActive (false);
				objShootRight.gameObject.SetActive (false);
				mfMissileTime = 0f;
				mbMissile = false;
			}
		}
		if (mbMagnetic == true) {
			mfMagnetTime -= Time.deltaTime;
			if (mfMagnetTime <= 0f) {
				ItemInfo.instance.HideItem (enumItem.MAGNET);
				// A ball still held when magnetism ends is released straight up so it is not left
				// stuck.
				ShootBallByMagnetic ();
				mfMagnetTime = 0f;
				mbMagnetic = false;
			}
		}
		if (mbSuperBall == true) {
			mfSuperBallTime -= Time.deltaTime;
			if (mfSuperBallTime <= 0f) {
				ItemInfo.instance.HideItem (enumItem.SUPER);
				mfSuperBallTime = 0f;
				Game.instance.DisableSuperBall ();
				mbSuperBall = false;
			}
		}
		if (mbNuclear == true) {
			mfNuclearTime -= Time.deltaTime;
			if (mfNuclearTime <= 0f) {
				ItemInfo.instance.HideItem (enumItem.NUCLEAR);
				SoundManager.Instance.PlayEffect (enumSound.LAUNCH);
				// Nuclear acts late: its prefab is spawned at the paddle only when its 5 seconds
				// run out.
				Instantiate (pfNuclear, transform.position, Quaternion.identity);
				mfNuclearTime = 0f;
				mbNuclear = false;
			}
		}
	}

	/// <summary>
	/// The launch angle depends on the paddle's own x, not on the ball. Example: paddle at -1.0
	/// gives diff 1.0, in band 0.9..1.2, with sign = -1, so (-0.3, 1).
	/// </summary>
	Vector2 GetShootVector() {
		// Bands are wider than in GetDirection because they span the paddle's whole travel;
		// MovePaddle's clamp caps diff at 2.6, inside the last side band.
		float diff = Mathf.Abs (transform.position.x);
		int sign = (transform.position.x < 0f) ? -1 : 1;
		if (diff < 0.3f) {	// center
			return new Vector2 (0f * sign, 1f);
		} else if (diff < 0.6f) {
			return new Vector2 (0.1f * sign, 1f);
		} else if (diff < 0.9f) {
			return new Vector2 (0.2f * sign, 1f);
		} else if (diff < 1.2f) {
			return new Vector2 (0.3f * sign, 1f);
		} else if (diff < 1.4f) {
			return new Vector2 (0.3f * sign, 0.9f);
		} else if (diff < 1.7f) {
			return new Vector2 (0.4f * sign, 0.9f);
		} else if (diff < 2f) {
			return new Vector2 (0.5f * sign, 0.9f);
		} else if (diff < 2.3f) {
			return new Vector2 (0.6f * sign, 0.8f);
		} else {
			return new Vector2(0.7f * sign, 0.7f);	// side
		}
	}
}
