using UnityEngine;

/// <summary>
/// Has no behaviour; all of its methods are empty.
/// </summary>
public class ChangeCameraTransform : MonoBehaviour
{
    public ChangeCameraTransform()
    {
    }

    private void Start()
    {
    }

    private void Update()
    {
    }
}
