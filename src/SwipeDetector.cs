using UnityEngine;

/// <summary>
/// Reads the first touch on the Level screen and turns a horizontal drag of 1 world unit or
/// more into a page move.
/// </summary>
public class SwipeDetector : MonoBehaviour
{
	const float MIN_DISTANCE = 1f;

	public MenuLevel scriptMenu;

	float mfStartX;

	void Update()
	{
		if (Input.touches.Length > 0)
		{
			Touch touch = Input.touches[0];
			if (touch.phase == TouchPhase.Began)
			{
				mfStartX = Camera.main.ScreenToWorldPoint(touch.position).x;
			}
			else if (touch.phase == TouchPhase.Ended)
			{
				float diff = Camera.main.ScreenToWorldPoint(touch.position).x - mfStartX;
				if (diff <= -MIN_DISTANCE)
					scriptMenu.PageMove(Swipe.Left);
				else if (diff >= MIN_DISTANCE)
					scriptMenu.PageMove(Swipe.Right);
			}
		}
	}
}
