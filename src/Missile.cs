/*
 * Moves a missile straight up at 3 units per second in physics steps and destroys it once it rises
 * above y = 3.6.
 */
using UnityEngine;

public class Missile : MonoBehaviour
{
    const float SPEED = 3f;

    Vector2 direction;

	void Awake ()
    {
        direction = new Vector2(0f, 1f);
	}
	
    void FixedUpdate()
    {
        MoveUpdate();
    }
    
    void MoveUpdate()
    {
        transform.position += (Vector3)direction * Time.fixedDeltaTime * SPEED;

        if (transform.position.y > 3.6f)
        {
            Destroy(gameObject);
        }
    }
}
