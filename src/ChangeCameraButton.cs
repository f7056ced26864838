/// <summary>
/// Has no behaviour; a touch does nothing.
/// </summary>
public class ChangeCameraButton : MenuButton
{
    public ChangeCameraButton()
    {
    }

    private void Start()
    {
    }

    private void Update()
    {
    }

    public override void OnTouch()
    {
    }
}
