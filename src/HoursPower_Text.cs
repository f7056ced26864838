/*
 * Shows the current car's horsepower each frame, cut down to a multiple of ten: 347 shows as "340
 * hp".
 */
using UnityEngine;

public class HoursPower_Text : MonoBehaviour {

    void OnEnable() {

        gameObject.GetComponent<TextMesh>().text = ((int)(CurrentCar.car.hp / 10)*10).ToString() + " hp";
    
    }

    void Update() {


        OnEnable();

    }
}
