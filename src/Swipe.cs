/// <summary>
/// Horizontal swipe direction for MenuLevel.PageMove.
/// </summary>
public enum Swipe
{
	Left,
	Right,
}
