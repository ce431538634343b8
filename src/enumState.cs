/*
 * Game state values from INIT at zero to GAMEOVER.
 */
using UnityEngine;

public enum enumState
{
	INIT = 0,
	RESTART,
	MAKE,
	PLAY,
	PAUSE,
	CLEAR,
	GAMEOVER,
}
