using Stuff;
using UnityEngine;

/// <summary>
/// The rear lights of a car; its children are the light objects. In the menus they follow
/// on_in_mainmenu (the options switch, kept between starts); during a round they light while the
/// car brakes.
/// </summary>
public class BackLights : MonoBehaviour
{
    private static bool loaded;
    private static bool _on_in_mainmenu;

    public static bool on_in_mainmenu
    {
        get
        {
            if (!loaded)
            {
                _on_in_mainmenu = PlayerPrefs.GetInt("lights_in_menu", 1) == 1;
                loaded = true;
            }
            return _on_in_mainmenu;
        }
        set
        {
            _on_in_mainmenu = value;
            loaded = true;
            PlayerPrefs.SetInt("lights_in_menu", value ? 1 : 0);
        }
    }

    private CarControl carControl;

    void Start()
    {
        carControl = HierarchyUtilities.Get_From_Parents<CarControl>(gameObject) as CarControl;
    }

    void Update()
    {
        bool on;
        if (SingletonBehaviour<GameplayManager>.Instance.gameplayOn)
        {
            on = carControl != null && (carControl.brakeInput > 0.1f || carControl.handbrakeInput > 0.1f);
        }
        else
        {
            on = on_in_mainmenu;
        }
        for (int i = 0; i < transform.childCount; i++)
        {
            GameObject light = transform.GetChild(i).gameObject;
            if (light.activeSelf != on)
            {
                light.SetActive(on);
            }
        }
    }
}
