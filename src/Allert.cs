using UnityEngine;

/// <summary>
/// A score pop-up of the gameplay HUD. SetText puts the points on this object's TextMesh and the
/// bonus on its first child's TextMesh; RunAnimate shows the pop-up, which grows in, holds and
/// hides itself again after showTime seconds.
/// </summary>
public class Allert : MonoBehaviour
{
    private const float showTime = 1.5f;
    private const float growTime = 0.15f;

    private float time;
    private bool running;
    private Vector3 scale;
    private bool scaleKept;

    public void SetText(string points, string bonus)
    {
        TextMesh mesh = GetComponent<TextMesh>();
        if (mesh != null)
        {
            mesh.text = points;
        }
        if (transform.childCount > 0)
        {
            TextMesh bonusMesh = transform.GetChild(0).GetComponent<TextMesh>();
            if (bonusMesh != null)
            {
                bonusMesh.text = bonus;
            }
        }
    }

    /// <summary>
    /// Starts the pop-up again from the beginning, also while it is still showing.
    /// </summary>
    public void RunAnimate()
    {
        if (!scaleKept)
        {
            scale = transform.localScale;
            scaleKept = true;
        }
        time = 0;
        running = true;
        gameObject.SetActive(true);
        transform.localScale = Vector3.zero;
    }

    /// <summary>
    /// Pop-ups stay hidden until the first RunAnimate.
    /// </summary>
    void Start()
    {
        if (!running)
        {
            gameObject.SetActive(false);
        }
    }

    void Update()
    {
        if (!running)
        {
            return;
        }
        time += Time.deltaTime;
        // Grows a little past full size, then settles.
        float grow = Mathf.Clamp01(time / growTime);
        transform.localScale = scale * (grow < 1 ? grow * 1.2f : 1f);
        if (time > showTime)
        {
            running = false;
            transform.localScale = scale;
            gameObject.SetActive(false);
        }
    }
}
