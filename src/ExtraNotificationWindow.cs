using UnityEngine;

/// <summary>
/// Marker for a window ExtraNotification can show; darkPlane decides whether the backdrop appears
/// behind it.
/// </summary>
public class ExtraNotificationWindow : MonoBehaviour {
    public bool darkPlane = true;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
