/*
 * Help marker that turns on or off in response to gameplay-help events by id, and keeps facing the
 * main camera. `Show` matches either `id` or a `superId` above 100, while `Hide` matches only
 * `id`.
 */
using UnityEngine;

public class LookAtCamera : MonoBehaviour
{


    public int superId;
    public int id;
	// Use this for initialization
	void Start () {
	
	}
	
    void Awake()
    {
        EventDispatcherGameplayHelp.Show += new EventDispatcherGameplayHelp.EventHandler(Show);
        EventDispatcherGameplayHelp.Hide += new EventDispatcherGameplayHelp.EventHandler(Hide);
    }
    void OnDestroy()
    {
        // Removal works with a new delegate because delegates compare by target and method.
        EventDispatcherGameplayHelp.Show -= new EventDispatcherGameplayHelp.EventHandler(Show);
        EventDispatcherGameplayHelp.Hide -= new EventDispatcherGameplayHelp.EventHandler(Hide);
    }

    void Show(int _id)
    {
        if (superId > 100 && _id == superId)
        {
            this.gameObject.SetActive(true);
        }

        if (id == _id)
        {
            this.gameObject.SetActive(true);
        }
    }

    void Hide(int _id)
    {
        if (id == _id)
        {
            this.gameObject.SetActive(false);
        }

    }

	// Update is called once per frame
	void Update () {
		transform.LookAt(Camera.main.transform.position);
		// Keeps only yaw so the marker stays upright. The added 180 degrees turns its back side
		// toward the camera.
		transform.rotation = Quaternion.Euler(0,transform.rotation.eulerAngles.y + 180,0);
	}
}
