/*
 * Moves the nuclear object straight up at 2 units per second; above y = 3.6 it calls ResetNuclear
 * so another can spawn, then destroys itself.
 */
using UnityEngine;

public class Nuclear : MonoBehaviour
{
    const float SPEED = 2f;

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
            Game.instance.ResetNuclear();
            Destroy(gameObject);
        }
    }
}
