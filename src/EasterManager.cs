/*
 * Shows a seasonal pumpkin when ResourcesData.halloween is set. The menu pumpkin is shown only in
 * menus, and the gameplay pumpkin is placed at a random anchor of the current season if that
 * season has any anchors.
 */
using UnityEngine;

public class EasterManager : SingletonBehaviour<EasterManager> {
    public GameObject pumpkinInMenu;
    public GameObject pumpkinInGameplay;
    bool EasterOn;

    void Start() {
        pumpkinInMenu.SetActive(ResourcesData.halloween.value);
        pumpkinInGameplay.SetActive(ResourcesData.halloween.value);
    }
    public void SetupForMenu() {
        pumpkinInMenu.SetActive(true && ResourcesData.halloween.value);
        pumpkinInGameplay.SetActive(false);
    }

    public void SetupForLevel() {
        pumpkinInMenu.SetActive(false);
        if (!ResourcesData.halloween.value) {
            pumpkinInGameplay.SetActive(false);
            return;
        }

      if (LevelsManager.CurrentSeason.EasterEggAnchor0 != null && LevelsManager.CurrentSeason.EasterEggAnchor0.Length > 0) {
            // The integer Random.Range excludes its upper bound, so any anchor index from 0 to
            // Length - 1 can be picked.
            var anchor = LevelsManager.CurrentSeason.EasterEggAnchor0[Random.Range(0, LevelsManager.CurrentSeason.EasterEggAnchor0.Length)];
            pumpkinInGameplay.SetActive(true);
            pumpkinInGameplay.transform.position = anchor.position;
        } else {
            pumpkinInGameplay.SetActive(false);
        }

    }
}
