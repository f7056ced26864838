using UnityEngine;

/// <summary>
/// Prints a label's text on the TextMesh of this object. Subclasses fill the text in Reset and
/// then call base.Reset, which prints what was set last (a label never set is left as it is).
/// </summary>
public class TextPrint : MonoBehaviour
{
    private string text;

    public void SetText(string _text)
    {
        text = _text != null ? _text : string.Empty;
        Print();
    }

    public virtual void Reset()
    {
        Print();
    }

    /// <summary>
    /// Clears the label, so it shows nothing until the next SetText.
    /// </summary>
    public void HideSelf()
    {
        text = string.Empty;
        Print();
    }

    void Print()
    {
        if (text == null)
        {
            return;
        }
        TextMesh mesh = GetComponent<TextMesh>();
        if (mesh != null)
        {
            mesh.text = text;
        }
    }
}
