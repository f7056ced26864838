/*
 * A menu button that toggles a list of items below it and slides a cursor between the anchor and
 * the list end. The static OnShow event lets an opening list close every other list. It also runs
 * in the editor, where Update re-lays the items each frame and snaps the cursor.
 */
using UnityEngine;
[ExecuteInEditMode]
public class DropDownList : MenuButton {
    public GameObject up_anchor;
    public GameObject cursor;
    public bool drop_state = false;
    public ObjectWithSpacing[] toShow;
    public static System.Action<DropDownList> OnShow = null;
    Vector3 cursor_Spacing = Vector3.zero;

    void Start() {
    }

    void OnOtherShow(DropDownList other) {
        // The other list stays closed, and because drop_state is now false, OnChangedState does
        // not raise OnShow again.
        if (other != this) {
            drop_state = false;
            OnChangedState();
        }
    }

    void OnEnable() {
        OnShow += OnOtherShow;
        if (Application.isPlaying) {
            drop_state = false;
            cursor.transform.position = up_anchor.transform.position;
        } else {
            Update();
        }
        OnChangedState();
    }

    void OnDisable() {
        OnShow -= OnOtherShow;
    }

    // Update is called once per frame
    void Update() {
        float lerp_factor = 1.0f;
        if (Application.isPlaying) {
            // In play mode the cursor eases in over several frames. In the editor the factor stays
            // 1, so it jumps straight to its target.
            lerp_factor = Time.deltaTime * 20.0f;
        } else {
            OnChangedState();
        }
        if (drop_state) {
            cursor.transform.localPosition = Vector3.Lerp(cursor.transform.localPosition, cursor_Spacing, lerp_factor);
        } else {
            cursor.transform.localPosition = Vector3.Lerp(cursor.transform.localPosition, up_anchor.transform.localPosition, lerp_factor);
        }
    }

    void OnChangedState() {
        if (drop_state && OnShow != null) {
            OnShow(this);
        }
        // Items are stacked downward from this button's own down spacing. For example, with down
        // 0.5 and one item with up 0.2 and down 0.3, the item sits at y -0.7 and the cursor target
        // at -1.0.
        float offset = GetComponent<ObjectWithSpacing>().down;
        foreach (var item in toShow) {
            item.gameObject.SetActive(drop_state);
            // Hidden items add no spacing, so a closed list leaves the cursor target at this
            // button's own down spacing.
            if (!item.gameObject.activeSelf) continue;
            offset += item.up;
            var pos = item.gameObject.transform.localPosition;
            pos = new Vector3(pos.x, -offset, pos.z);
            item.gameObject.transform.localPosition = pos;
            offset += item.down;
        }
        cursor_Spacing = new Vector3(up_anchor.transform.localPosition.x, -offset, up_anchor.transform.localPosition.z);
    }

    public override void OnTouch() {
        drop_state = !drop_state;
        OnChangedState();
    }
}
