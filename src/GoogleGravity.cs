/*
 * Groups five integer constants named for screen positions, usable without an instance.
 */
using UnityEngine;

public class GoogleGravity : MonoBehaviour 
{
	public const int BOTTOM = 80;
	public const int CENTER = 17;
	public const int RIGHT = 5;
	public const int LEFT = 3;
	public const int TOP = 48;
}
