/*
 * Contract for a brick with life, a green flag, movement and reset.
 */
using UnityEngine;

public interface IBrick {

	bool GetIsGreen ();
	int GetLife ();
	void MoveDown ();
	void ResetBrick ();
	void ReduceLife(int _reduce);
}
