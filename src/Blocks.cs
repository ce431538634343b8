/*
 * Implements a breakable brick whose colour index sets both its sprite from colorBlocks and its
 * remaining hits. Ball and missile hits lower life through ReduceLife, which removes the brick
 * through Game.instance.RemoveBrick when life runs out. Objects tagged Nuclear or GMissile go
 * straight to Game's bomb and removal paths. Gray bricks have ten hits, keep their colour and add
 * no hit score.
 */
using UnityEngine;

public class Blocks : MonoBehaviour {
	public GameObject brickParticle;

	private Animator anim;
	private SpriteRenderer spr;
	
	private float shake;
	private bool isGreen;
	private Vector3 originalPos;

	public bool isGray = false;
	private int miLife = 1;
	private int miColor = 1;
    private int miStartLevel = 1;

    public Sprite[] colorBlocks;

	public float shakeAmount = 0.025f;
	public float decreaseFactor = 1.0f;	

    public GameObject objAlert;

	private void Awake(){
		anim = GetComponent<Animator>();
		spr = GetComponentInChildren<SpriteRenderer>();
	}

	public void Init(int _color){
		miColor = _color;
		isGray = false;

		// Colours map to lives in groups: 2 to 4 give 2 to 4, 5 to 7 subtract 3, and so on. For
		// example, 6 gives (6-3)%5 = 3 and 12 gives (12-9)%5 = 3. Colour 14 is gray with life 10,
		// and values above 14 keep the previous life.
		if(_color == 1){
			miLife = 1;			
		}else if(_color == 14){
			miLife = 10;
			isGray = true;
		}else if(_color < 5){
			miLife = _color % 5;
		}else if(_color < 8){
			miLife = (_color-3) % 5;
		}else if(_color < 11){
			miLife = (_color-6) % 5;
		}else if(_color < 14){
			miLife = (_color-9) % 5;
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

	public int GetColor(){
		return miColor;
	}

	public bool GetIsGreen(){
		return isGreen;
	}

	public int GetLife(){
		return miLife;
	}
	
	public void ResetBrick(){
		spr.sprite = colorBlocks[miColor];
	}

	public void UpdateBrick(){
		if(!isGray){
			spr.sprite = colorBlocks[miColor];
			Game.instance.AddHitScore();
		}else{
			spr.sprite = colorBlocks[miColor];
		}		
	}

	void OnTriggerEnter2D(Collider2D other){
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

		if (other.gameObject.CompareTag("Nuclear")){			
			Game.instance.SetTimeBomb(miColor);
			Destroy(other.transform.parent.gameObject);
		}

		if (other.gameObject.CompareTag("GMissile")){			
			Game.instance.RemoveBrick(gameObject);
			Destroy(gameObject);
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

		if (other.gameObject.CompareTag("Nuclear")){
			Game.instance.SetTimeBomb(miColor);
			Destroy(other.transform.parent.gameObject);
		}

		if (other.gameObject.CompareTag("GMissile")){			
			Game.instance.RemoveBrick(gameObject);
			Destroy(gameObject);
		}
	}

	public void ReduceLife(int _reduce){
		// Any damage above 1, such as a super ball's 100, destroys the brick at once whatever its
		// life.
		if(_reduce > 1){
			Game.instance.InitWallCount();

			Game.instance.RemoveBrick(gameObject);
			Destroy(gameObject);

			return;
		}

		miLife -= _reduce;

		if(!isGray){
			// Non-gray bricks step down one colour per hit, so the sprite tracks remaining life,
			// and at life 1 the colour snaps to 1. For example, colour 6 at life 3 goes to 5, then
			// to 4, which is reset to 1.
			miColor -= _reduce;			
		}

        if(miLife == 1 && !isGray){
            miColor = 1;
        }

        if (isGray){
			SoundManager.Instance.PlayEffect(enumSound.BRICK_GRAY);
		}else{
			SoundManager.Instance.PlayEffect(enumSound.HIT);
		}
		
		if (miLife <= 0){
			Game.instance.RemoveBrick(gameObject);
			Destroy(gameObject);
		}else{			
			UpdateBrick();
		}
	}

	void DelayDestroy(){
		Destroy(gameObject);
	}

	void MoveDown() {
	}

	public void BombBooking(){
        objAlert.SetActive(true);
        Invoke("Bomb", 5.0f);		
	}

	public void Bomb(){
		Game.instance.RemoveBrick(gameObject);
		Destroy(gameObject);
	}
}
