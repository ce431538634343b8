using UnityEngine;

/// <summary>
/// Destroys its GameObject five seconds after Awake, through a delayed DestroyNow call.
/// </summary>
public class TimedParticle : MonoBehaviour
{
    private float destroyTime = 5.0f;

    void Awake()
    {
        // Invoke finds the method by its name string, so renaming DestroyNow stops the call.
        Invoke("DestroyNow", destroyTime);
    }

    void DestroyNow()
    {
        DestroyObject(this.gameObject);
    }
}
