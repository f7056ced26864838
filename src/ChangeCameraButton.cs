using UnityEngine;

/// <summary>
/// A touch cycles the chase camera's view (CamSmoothFollow keeps the choice).
/// </summary>
public class ChangeCameraButton : MenuButton
{
    private void Start()
    {
    }

    private void Update()
    {
    }

    public override void OnTouch()
    {
        Camera.main.GetComponent<CamSmoothFollow>().ChangeCamera();
    }
}
