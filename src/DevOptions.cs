/*
 * Shows a developer panel only when GameManager.Instance.devVersion is set, and otherwise switches
 * itself off as soon as it is enabled. While shown, its buttons toggle all seasons unlocked
 * (relabelling the button), hide the panel for good by clearing devVersion, refresh achievements
 * or start an application share. OnEnable adds the button handlers and OnDisable clears them, so
 * the pairing must stay intact.
 */
using UnityEngine;

public class DevOptions : MonoBehaviour {
    public ButtonWithDelegate Hide;
    public ButtonWithDelegate UnlockSeasons;
    public ButtonWithDelegate ShareApplicationButton;
    public ButtonWithDelegate RefreshAchievements;
    public TextMesh UnlockSeasonsText;

    void OnEnable() {
        if (!GameManager.Instance.devVersion) {
            // Deactivating inside OnEnable also runs OnDisable, which clears the delegates even
            // though none were added.
            gameObject.SetActive(false);
        } else {
            UnlockSeasons.OnTouchAction += () => {
                GameManager.Instance.allSeasonsUnlocked = !GameManager.Instance.allSeasonsUnlocked;
                if (GameManager.Instance.allSeasonsUnlocked) {
                    UnlockSeasonsText.text = "LOCK SEASONS";
                }
                else {
                    UnlockSeasonsText.text = "UNLOCK SEASONS";
                }
            };
            Hide.OnTouchAction += () => {
                // Clearing the flag makes any later OnEnable deactivate the panel at once, so it
                // stays hidden.
                GameManager.Instance.devVersion = false;
                gameObject.SetActive(false);
            };
            RefreshAchievements.OnTouchAction += () => {
                AchievementsManager.RefreshAll();
            };
            ShareApplicationButton.OnTouchAction += () => {
                Debug.Log("KILKA SIE");
                FacebookController.Instance.ShareApplication(null);
            };
        }
    }

    void OnDisable() {
        // Assigning null drops every handler on the button, not just the ones added here, so
        // repeated enables never stack duplicate lambdas.
        Hide.OnTouchAction = null;
        UnlockSeasons.OnTouchAction = null;
        ShareApplicationButton.OnTouchAction = null;
        RefreshAchievements.OnTouchAction = null;
    }
}
