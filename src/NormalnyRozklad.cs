/*
 * Logs a ten-bucket histogram of 10000 samples, each the mean of four Random.value calls, so the
 * middle buckets fill most.
 */
using UnityEngine;
using System.Collections.Generic;

public class NormalnyRozklad : MonoBehaviour {
	
	List<float> floats = new List<float>();
	
	float randomm()
	{
		float output = 0;
		
		for(int i = 0;i<4;i++)
		output += Random.value;
		
		output /=4;
		
		return output;
	}
	
	void Start () {
	
		for(int i = 0;i<10;i++)
			floats.Add(0);
		
		for(int i = 0;i<10000;i++)
		{
			int d10 = (int)(randomm()*10);
			// Each hit adds 0.1, so a logged value is that bucket's count divided by ten.
			floats[d10] += 0.1f;
		}
		
		for(int i = 0;i<10;i++)
		{
		Debug.Log(floats[i]);
		}
	}
}
