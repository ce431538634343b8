using UnityEngine;

/// <summary>
/// Guide missile: flies straight to its target at a constant speed and is removed there.
/// Bricks it touches are removed by Blocks.
/// </summary>
public class GMissile : MonoBehaviour
{
	const float SPEED = 6f;

	Vector3 target;
	bool mbTargeted;

	public void SetTarget(Vector3 _target)
	{
		target = _target;
		target.z = transform.position.z;
		mbTargeted = true;
	}

	void FixedUpdate()
	{
		if (!mbTargeted)
			return;

		transform.position = Vector3.MoveTowards(transform.position, target, SPEED * Time.fixedDeltaTime);

		if (transform.position == target)
		{
			Destroy(gameObject);
		}
	}
}
