/*
 * Synthesizes a tone in Unity's audio callback and sketches the same waveform with debug rays each
 * frame. Both paths call Generate, which mixes two noise-modulated waves, the second at 1.25 times
 * the first's frequency. The audio callback sets increment, and Update reuses it.
 */
using UnityEngine;
using System;

public class Sinus :MonoBehaviour {
	double increment;
	double phase;
	
	double sampling_frequency = 48000;
	public float p = 1;
	public float pp = 1;
	
	public float freq= 440.0f;
	public float _ratio=1.25f;
	public float off0 =0;
	public float off1 =0;
	void Update()
	{
		
		double t = 0;
		for(int i =0; i < 10000;++i)
		{
			t+=increment;
			Debug.DrawRay(Vector3.up*Generate(t)+Vector3.right*i/10000f,Vector3.up/5000);
		}
	}
	
	
	
	
	double GeneratePik(double t)
	{
		t+=0.5f * Mathf.PerlinNoise((float)t*pp,0);
		// Keeps only the fractional part of t, so with p = 1 the cycle position is raised to the
		// power 0.1 before the cosine.
		t-=(int)t;
		t = Mathf.Pow((float)t,p/10f);
		return Math.Cos(t*2*Math.PI);
	}

	float Generate(double _phase)
	{

		double _output =0;
		
		_output=0.01f*gain[0]*GeneratePik(f[0]*_phase)*Mathf.PerlinNoise((float)_phase*f[1],0)
			+0.01f*gain[0]*GeneratePik(1.25f*f[0]*_phase+0.5f)*Mathf.PerlinNoise((float)_phase*1.25f*f[1]+0.5f,0);
		
		return (float)_output;
	}
	
	void OnAudioFilterRead(float[] data, int channels) {
		
		increment = freq * 2.0f * Mathf.PI / sampling_frequency;
		// Samples are interleaved by channel: the phase advances once a frame, and every channel of
		// the frame gets the same sample.
		for (int i = 0; i < data.Length; i++) {
			if (i % channels == 0) phase = phase + increment;
			data[i]= Generate(phase);
		}
	}
	public float[] gain;
	public float[] f;
	float lastData;
}
