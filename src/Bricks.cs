/*
 * Implements a brick variant that takes its sprite from Game.instance.GetSpriteByLife by remaining
 * life instead of by colour index. Life above 4 makes the brick gray, with ten hits and sprite
 * index 4. Ball and missile collisions lower life. MoveDown and RememberPosition keep the rest
 * position that Shake jitters around.
 */
using UnityEngine;

public class Bricks : MonoBehaviour, IBrick {
	public GameObject brickParticle;

	private Animator anim;
	private SpriteRenderer spr;

	private float shake;
	private bool isGreen;
	private Vector3 originalPos;

	public bool isGray = false;
	private int miLife = 1;
	private int miStartLevel = 1;

	public float shakeAmount = 0.025f;
	public float decreaseFactor = 1.0f;

	private void Awake(){
		anim = GetComponent<Animator>();
		spr = GetComponentInChildren<SpriteRenderer>();
	}

	public void Init(int _life){
		if(_life > 4){
			miLife = 10;
			isGray = true;
		}else{
			miLife = _life;
			isGray = false;			
		}

		ResetBrick();
	}

	public void InitWithSprite(int _life, Sprite _spr){
		if(_life > 4){
			miLife = 10;
			isGray = true;
		}else{
			miLife = _life;
			isGray = false;			
		}

		spr.sprite = _spr;
	}

	public bool GetIsGreen(){
		return isGreen;
	}

	public int GetLife(){
		return miLife;
	}

	public void ResetBrick(){
		if(!isGray){
			// Life 1 to 4 maps to sprite indices 0 to 3.
			spr.sprite = Game.instance.GetSpriteByLife(miLife-1);
		}else{
			spr.sprite = Game.instance.GetSpriteByLife(4);
		}		
	}

	public void UpdateBrick(){
		if(!isGray){
			spr.sprite = Game.instance.GetSpriteByLife(miLife-1);
			Game.instance.AddHitScore();
		}else{
			spr.sprite = Game.instance.GetSpriteByLife(4);
		}		
	}

	void OnCollisionEnter2D(Collision2D other){
		if (other.gameObject.CompareTag("Ball")){
			Game.instance.InitWallCount();

			anim.SetTrigger("Hit");
			other.gameObject.SendMessage("SetSpeedNormal");
			ReduceLife(other.gameObject.GetComponent<Ball2D>().miDamage);
		}

		if (other.gameObject.CompareTag("Missile")){			
			anim.SetTrigger("Hit");
			ReduceLife(1);
			Destroy(other.gameObject);			
		}
	}

	public void ReduceLife(int _reduce){
		if(_reduce > 1){
			Game.instance.RemoveBrick(gameObject);
			Destroy(gameObject);
			return;
		}

		miLife -= _reduce;

		if(isGray){
			SoundManager.Instance.PlayEffect(enumSound.BRICK_GRAY);
		}else{
			SoundManager.Instance.PlayEffect(enumSound.HIT);
		}
		
		if (miLife <= 0){
			Game.instance.RemoveBrick(gameObject);
			// Removal from Game happens now, so the brick no longer counts, while the object
			// itself lingers 0.2 seconds.
			Invoke("DelayDestroy", 0.2f);
		}else{			
			UpdateBrick();
		}
	}

	void DelayDestroy(){
		Destroy(gameObject);
	}

	public void MoveDown() {
		Vector3 newPosition = new Vector3(transform.position.x, transform.position.y + -0.25f, 0);
		// Steps down 0.25 units; when the tween completes it calls RememberPosition, so Shake
		// returns to the new spot.
		iTween.MoveTo(gameObject, iTween.Hash("position", newPosition, "speed", 1.0f,"easetype", iTween.EaseType.easeInOutBack,  "oncomplete", "RememberPosition", "target", gameObject)); //easeInOutBack
	}

	public void RememberPosition(){
		originalPos = transform.position;
	}

	private void SpawnParticle(){
		Instantiate(brickParticle, transform.position, Quaternion.identity);
	}

	public void StartShake(float _time){
		shake = _time;
		// Shake runs every 0.01 seconds and cancels itself once the remaining time drops to zero.
		InvokeRepeating("Shake", 0, 0.01f);
	}

	void Shake(){
		if (shake > 0){
			// Offsets are random within a sphere of radius shakeAmount around originalPos, which
			// only RememberPosition sets.
			transform.position = originalPos + Random.insideUnitSphere * shakeAmount;
			shake -= Time.deltaTime * decreaseFactor;
		}else{
			shake = 0f;
			transform.position = originalPos;
			CancelInvoke("Shake");
		}		
	}
}
