/*
 * Animates a radial Image fill over a cooldown, rising from 0 to 1 when isIncrease is set and
 * falling from 1 to 0 otherwise, then snaps to the end value.
 */
using UnityEngine;
using UnityEngine.UI;

public class CooltimeCircle : MonoBehaviour {
	public Image progressBar;
	public bool isIncrease = false;

	private float mfTotalTime;
	private bool mbStart = false;
	
	private bool mbEnd = false;
	private float mfFillPerSecond;
	
	public void SetCoolTime(float _cooldown){
		mfTotalTime += _cooldown;

		// The fill changes by one full bar over the total time, so a 4-second cooldown gives 0.25
		// per second.
		mfFillPerSecond = 1.0f / mfTotalTime;
		if(!isIncrease){
			mfFillPerSecond *= -1;
		}

		if(isIncrease){
			progressBar.fillAmount = 0f;
		}else{
			progressBar.fillAmount = 1f;
		}

		mbStart = true;
		mbEnd = false;
	}
	
	void Update(){
		if(!mbStart || mbEnd){
			return;
		}
		
		float _fillPerFrame  = mfFillPerSecond * Time.deltaTime;
		
		mfTotalTime -= Time.deltaTime;
		progressBar.fillAmount += _fillPerFrame;
		
		if(mfTotalTime <= 0){
			mfTotalTime = 0;
			mbEnd = true;
			
			if(isIncrease){
				progressBar.fillAmount = 1;
			}else{
				progressBar.fillAmount = 0;
			}
		}
	}
}
