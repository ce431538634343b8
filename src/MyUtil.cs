/*
 * A helper component that offers several list shuffles, string-to-byte conversion, byte array
 * concatenation and an internet reachability check; UModule fetches it with GetComponent and calls
 * CheckInternet while it waits at startup. The shuffles differ in side effects. ShuffleArrayList
 * empties its source into a new list, and shuffle swaps random pairs in place. ShuffleList and
 * Shuffle<T> do in-place Fisher–Yates passes.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class MyUtil : MonoBehaviour {

	public MyUtil ()	{
	}
	
	public  System.Collections.ArrayList ShuffleArrayList(System.Collections.ArrayList source) {
		
		System.Collections.ArrayList shuffledList = new System.Collections.ArrayList ();
		System.Random rng = new System.Random ();
		
		// While there are elements left to be added
		// select a random element and add it to the
		// new list.
		while (source.Count > 0) {
			
			//We use next(int) here because ArrayList has an int indexer
			int randomIndex = rng.Next (source.Count);
			// Picking a random remaining index and removing it builds a random permutation, but
			// the caller's list is left empty afterwards.
			shuffledList.Add (source [randomIndex]);
			
			//Remove from the old "hand"
			source.RemoveAt (randomIndex);
		}
		
		return shuffledList;
	}
	
	public void shuffle(System.Collections.ArrayList source)
	{
		var random    = new System.Random();
		// It does 100000 random pair swaps whatever the list size; on an empty list Next(0)
		// returns 0 and source[0] throws.
		for(var i = 0; i < 100000; ++i)
		{
			int ranIdxA = random.Next(source.Count);
			int ranIdxB = random.Next(source.Count);
			
			var temp = source[ranIdxA];
			source[ranIdxA] = source[ranIdxB];
			source[ranIdxB] = temp;
		}
	}
	
	public void ShuffleList(ArrayList list)
	{
		int amount = 0;
		var random = new System.Random();
		amount = list.Count;
		
		while(amount > 1) {
			--amount;
			// With 3 items, amount goes 2 then 1: slot 2 swaps with a random slot from 0 to 2,
			// then slot 1 swaps with slot 0 or 1.
			int k = random.Next(amount + 1);
			// The cast requires every element to be a GameObject; any other element throws
			// InvalidCastException.
			GameObject value = (GameObject) list[k];
			list[k] = list[amount];
			list[amount] = value;
		}
	}

	public byte[] ConvertToBytes(string inputString)
	{
		// Copies the raw UTF-16 code units at two bytes per char, so "AB" yields 4 bytes.
		byte[] encodedBytes = new byte[inputString.Length * sizeof(char)];
		System.Buffer.BlockCopy(inputString.ToCharArray(), 0, encodedBytes, 0, encodedBytes.Length);
		return encodedBytes;
	}

	public byte[] AppendTwoByteArrays(byte[] arrayA, byte[] arrayB)
	{
		// The result holds arrayA's bytes and then arrayB's; lengths 3 and 2 give 5 bytes, with
		// arrayB starting at index 3.
		byte[] outputBytes = new byte[arrayA.Length + arrayB.Length];
		System.Buffer.BlockCopy(arrayA, 0, outputBytes, 0, arrayA.Length);
		System.Buffer.BlockCopy(arrayB, 0, outputBytes, arrayA.Length, arrayB.Length);
		return outputBytes;
	}


	public bool CheckInternet()	{

		// This only rules out no network at all; it does not check that any server answers.
		if (Application.internetReachability != NetworkReachability.NotReachable)
		{
			return true;	
		}
		return false;
	}


	public void Shuffle<T>(IList<T> list)
	{
		var random    = new System.Random();
		int amount = 0;
		amount = list.Count;
		
		while(amount > 1) {
			--amount;
			int k = random.Next(amount + 1);
			T value = list[k];
			list[k] = list[amount];
			list[amount] = value;
		}
	}
}
