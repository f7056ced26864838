using UnityEngine;

/// <summary>
/// The label of a button that cycles through options (TextSwaper, ModeSwap, SwapControls): Swap
/// replaces the TextMesh text of this object with the current option.
/// </summary>
public class TextSwap : MonoBehaviour
{
    public void Swap(string text)
    {
        TextMesh mesh = GetComponent<TextMesh>();
        if (mesh != null)
        {
            mesh.text = text;
        }
    }
}
