/*
 * Manages a set of modal notification windows, showing at most one at a time behind an
 * input-blocking collider and an optional dark plane. The window list is built once, on first use,
 * by Stuff.ReflectionUtilities.CollectAllFields over this object. Start hides everything.
 */
using UnityEngine;
using System.Collections.Generic;

public class ExtraNotification : SingletonBehaviour<ExtraNotification> {

    private List<ExtraNotificationWindow> all_objects = new List<ExtraNotificationWindow>();
    public GameObject with_moregames;
    public GameObject without_moregames;
    public GameObject dark_plane;
    public ExtraNotificationWindow pause;
    public ExtraNotificationWindow sale_car03;
    public ExtraNotificationWindow showroom;
    public GameObject collider;
    public bool hide;

    bool setuped;
    /// <summary>
    /// Both ShowSomething and Hide call this before touching the list, so it is filled no matter
    /// which runs first.
    /// </summary>
    void Setup() {
        if (!setuped) {
            all_objects = Stuff.ReflectionUtilities.CollectAllFields <ExtraNotificationWindow, ExtraNotification> (this);
            setuped = true;
        }
    }
    public void ShowSomething(ExtraNotificationWindow toShow) {
        collider.gameObject.SetActive(true);
        dark_plane.SetActive(toShow.darkPlane);
        hide = false;
        Setup();
        foreach (var item in all_objects) {
            // Every collected window except the requested one is switched off.
            item.gameObject.SetActive(item == toShow);
        }
    }

    public void Pause() {
        // The object is activated before the window is shown, so Pause also works while the
        // manager is inactive.
        gameObject.SetActive(true);
        bool playMore = GameSettings.SHOW_MOREGAMES_ON_EXIT;
        ShowSomething(pause);
        with_moregames.SetActive(playMore);
        without_moregames.SetActive(!playMore);
    }

    public void ShowOffer() {
        ShowSomething(sale_car03);
    }

    /// <summary>
    /// This reverses ShowSomething, and hide records that nothing is on screen.
    /// </summary>
    public void Hide() {
        Setup();
        foreach (var item in all_objects) {
            item.gameObject.SetActive(false);
        }
        dark_plane.SetActive(false);
        collider.gameObject.SetActive(false);
        hide = true;
    }

    void Start() {
        Hide();
    }

}
