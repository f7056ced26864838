using UnityEngine;

/// <summary>
/// Frame of a level tile. SetBorder colours it with ColorManager's active border colour when
/// marked (the chosen tile) and with the inactive one otherwise.
/// </summary>
public class Border : MonoBehaviour
{
    public bool marked;

    public void SetBorder()
    {
        Color color = marked ? SingletonBehaviour<ColorManager>.Instance.activeBorderColor : SingletonBehaviour<ColorManager>.Instance.inactiveBorderColor;
        Renderer border = GetComponent<Renderer>();
        if (border != null)
        {
            border.material.SetColor("_TintColor", color);
        }
    }
}
