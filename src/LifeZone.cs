/*
 * Shield that loses one life per Ball collision, reducing the SHIELD item each time, and
 * deactivates itself 0.3 seconds after life falls below one.
 */
using UnityEngine;

public class LifeZone : MonoBehaviour {
	public int life = 1; 
	void OnEnable()
	{
		life = 1;
	}

	public void AddLife()
	{
		life ++;
	}


    void OnCollisionEnter2D(Collision2D other)
    {
        if(other.gameObject.tag == "Ball")
        {   
            life--;
            ItemInfo.instance.ReduceItem(enumItem.SHIELD);
            // Invoke finds DelayDestroy by its name string, so renaming that method silently stops
            // the shield from hiding.
            if(life < 1)Invoke("DelayDestroy",0.3f);
        }
    }

    void DelayDestroy()
    {
        ItemInfo.instance.HideItem(enumItem.SHIELD);
        gameObject.SetActive(false);
    }

}
