/*
 * Cycles through SlideShowObjects, keeping only the current one active and advancing every
 * timeStep seconds.
 */
using UnityEngine;

public class SlideShow : MonoBehaviour
{
    public GameObject[] SlideShowObjects;

    private float time = 0;
    private int current = 0;

    public float timeStep = 2;

    void OnEnable()
    {
        // A random negative start staggers instances; e.g. -0.9 delays the first switch to 2.9 s
        // when timeStep is 2.
        time = -Random.value*1.5f;
        for (int i = 0; i < SlideShowObjects.Length; ++i)
        {
            SlideShowObjects[i].gameObject.SetActive(i == current);
        }
    }

	// Update is called once per frame
	void Update ()
    {
        time += Time.deltaTime;
        if (time > timeStep)
        {
            time = 0;
            current+=1;
            current %= SlideShowObjects.Length;
            OnEnable();
        }
	}
}
