/*
 * Shows time_span's hours, minutes and seconds in three text meshes, zero-padding each to two
 * digits; set time_span, then call OnUpdate, as nothing refreshes it otherwise.
 */
using UnityEngine;
using System;

public class TimeCounter : MonoBehaviour {

public TimeSpan time_span;
public TextMesh hours;
public TextMesh minutes;
public TextMesh seconds;

private int hours_value;
private int minutes_value;
private int seconds_value;

// Use this for initialization
void Awake () {}

public void OnUpdate(){
// Hours excludes whole days, so 25 hours shows as 01.
hours_value = time_span.Hours;
minutes_value = time_span.Minutes;
seconds_value = time_span.Seconds;

	if (hours_value < 10){
	hours.text = "0" + hours_value;
	}	else {
		hours.text = "" + hours_value;
	}

	if (minutes_value < 10){
	minutes.text = "0" + minutes_value;
	}	else {
		minutes.text = "" + minutes_value;
	}

	if (seconds_value < 10){
	seconds.text = "0" + seconds_value;
	}	else {
		seconds.text = "" + seconds_value;
	}


	
}

}
