/*
 * Scores parking inside a trigger. It counts colliders inside and keeps a decaying bonus from the
 * drift value at entry. Once the car's speed falls below 0.5, it scores closeness and alignment
 * once per occupancy.
 */
using UnityEngine;

public class parkingSpootTriger : MonoBehaviour {
	float bonus;
	int i;
	bool rewarded;
	float reward;

	void OnTriggerEnter (Collider other) {
		i++;
		bonus = Mathf.Max(bonus, Mathf.Sqrt(DriftOutput.currentDriftPoint));
	}
	
	void OnTriggerExit (Collider other) {
		i--;
	}
	
	void Update () {
		bonus = Mathf.Lerp(bonus, 0, 1f*Time.deltaTime);
		
		if (i == 0){
			rewarded = false;
		}
		
		if (i > 0 && !rewarded){
			rewarded = CurrentCar.rigidBody.velocity.magnitude < 0.5f;
			
			float distance = Vector3.Distance(CurrentCar.transform.position-Vector3.up*CurrentCar.transform.position.y, transform.position-Vector3.up*transform.position.y);
			// Distance on the ground plane maps 0 to 1, 2.5 to 0.5, and 5 or more to 0. The Abs
			// below makes facing backward score the same as facing forward.
			distance = 1f-Mathf.Clamp01(distance/5f);
			
			float angle = Vector3.Dot(transform.forward, CurrentCar.transform.forward);
			
			reward = Mathf.Pow(Mathf.Abs(distance*angle), 1.5f);
			
			if (rewarded){
				SingletonBehaviour<GameplayScore>.Instance.ParkingDrift(Mathf.Pow(Mathf.Abs(distance*angle), 1.5f), 500f*bonus);
				Debug.Log("reward " + reward);
			}
		}
	}
}
