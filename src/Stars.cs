/*
 * Shows the first count stars and hides the rest; a count at or above the array length shows all
 * of them.
 */
using UnityEngine;

public class Stars : MonoBehaviour {
    public GameObject[] stars;

    public void Setup(int count)
    {
        int number = 0;
        foreach (GameObject star in stars)
        {
            if (number++ < count)
                star.SetActive(true);
            else
                star.SetActive(false);
        }
    }
}
