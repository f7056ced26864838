/*
 * Every frame shows TimeControler.TimeToRespawn as minutes and seconds, blinking the separator
 * between them once per second.
 */
using UnityEngine;

public class TimeLeftForTimeShift : MonoBehaviour {

public TextMesh min;
public TextMesh sec;
public TextMesh vibrator;


				// Use this for initialization
				void Start () {
					
				}
				
				// Update is called once per frame
				void Update () {
		float time = TimeControler.TimeToRespawn;
		
		min.text = ((int)(time/60) ).ToString("F0");

		int s = ((int)time)%60;
		if(s == 1) sec.text = "0 1";
		if(s < 10) {
		sec.text  =	"0" + s.ToString("F0");
		}
		else if(s < 20) {
		sec.text  =	" " + s.ToString("F0");
		}
		else {
		sec.text  =	s.ToString("F0");
		}

vibrator.text = (s%2 == 0) ? " " : ":";
		

	}
}
