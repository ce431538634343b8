/*
 * Destroys this item once it falls below y = -5.6.
 */
using UnityEngine;

public class BrickItem : MonoBehaviour {
    public enumItem itemType;

    private void Update(){
        if(transform.position.y < -5.6f){
            Destroy(gameObject);
        }
    }
}
