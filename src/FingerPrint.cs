/*
 * A touch marker that glows and fades: OnTouch moves it to a world position and, when given a
 * color, makes that color its goal and sets the blend speed to 10.
 */
using UnityEngine;

public class FingerPrint : MonoBehaviour {
    Vector3 CurrentPosition;
    Color goalColor = Color.black;
    Color currentColor = Color.black;

	// Use this for initialization
	void Awake () {
        CurrentPosition = transform.localPosition;
	}

    void OnEnable() {
        goalColor = Color.black;
        currentColor = Color.black;
    }

    float diffusion_speed = 1;

    public void OnTouch(Color goalColor, Vector3 position)
    {
        this.goalColor = goalColor;
        diffusion_speed = 10;
        OnTouch(position);
    }

    public void OnTouch(Vector3 position)
    {

        transform.position = position;
    }
	private void Update()
	{
        // Each frame the speed eases back toward 1, the tint chases the goal color, and the goal
        // itself fades to black.
        diffusion_speed = Mathf.Lerp(diffusion_speed, 1, Time.deltaTime);
        currentColor = Color.Lerp(currentColor, goalColor, Time.deltaTime * diffusion_speed);
        goalColor = Color.Lerp(goalColor, Color.black, Time.deltaTime * diffusion_speed);
        renderer.material.SetColor("_TintColor", currentColor);
    }
}
