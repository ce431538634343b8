/*
 * Two IComparer classes order ball GameObjects by the miDamage of their Ball2D component: BallSort
 * sorts ascending, and BallSortDesc sorts descending by swapping the arguments. Any argument that
 * is not a GameObject raises a UnityException.
 */
using System;
using UnityEngine;
using System.Collections;

public class BallSort : IComparer  
{
	// Compare
	public int Compare( System.Object arg1, System.Object arg2 )
	{
		if(arg1 is GameObject && arg2 is GameObject){
			Ball2D ball1 = ((GameObject)arg1).GetComponent<Ball2D>();
			Ball2D ball2 = ((GameObject)arg2).GetComponent<Ball2D>();

		   	return Comparer.Default.Compare(ball1.miDamage, ball2.miDamage);
	   	}

	   	throw new UnityException("Not Valid Parameter");
	}
}

public class BallSortDesc : IComparer  
{
	// Compare
	public int Compare( System.Object arg1, System.Object arg2 )
	{
		if(arg1 is GameObject && arg2 is GameObject){
			Ball2D ball1 = ((GameObject)arg1).GetComponent<Ball2D>();
			Ball2D ball2 = ((GameObject)arg2).GetComponent<Ball2D>();
		   	// The arguments are swapped here, which reverses the order.
		   	return Comparer.Default.Compare(ball2.miDamage, ball1.miDamage);
	   	}

	   	throw new UnityException("Not Valid Parameter");
	}
}
