/*
 * Writes a cash or amount label, with an optional rich-text icon, into this object's TextMesh.
 * AVAILABLE labels show Score.cash and re-render on main-menu Update events carrying the CASH id.
 * Other labels show the fixed amount. In edit mode Update rebuilds the label every frame.
 */
using System;
using UnityEngine;

[ExecuteInEditMode]
public class Cash_or_Bullet_Text : MonoBehaviour
{
    public ItemAmountType type;

    public string prefix;

    public string afix;

    public int amount;

    public bool bullet_time;

    public bool print_icon = true;

    private string icon = "<quad material=1 size=110 x=0.0 y=0.75 width=0.25 height=0.25 />";

    private int id = (int)EventMainMenuId.CASH;

    private TextMesh text
    {
        get
        {
            return base.GetComponent<TextMesh>();
        }
    }

    private void Awake()
    {
        this.SetIconString();
        if (this.type == ItemAmountType.AVAILABLE)
        {
            EventDispatcherMainMenu.Update += new EventDispatcherMainMenu.EventHandler(this.UpdateText);
        }
        this.UpdateSelf();
    }

    private void OnDestroy()
    {
        // Removing a handler that was never added has no effect, which covers labels that never
        // subscribed.
        EventDispatcherMainMenu.Update -= new EventDispatcherMainMenu.EventHandler(this.UpdateText);
    }

    private void SetIconString()
    {
        if (!this.print_icon)
        {
            this.icon = string.Empty;
            return;
        }
        if (!this.bullet_time)
        {
            // The two quad tags differ only in x, picking a different quarter-width region of
            // material 1.
            this.icon = "<quad material=1 size=110 x=0.0 y=0.75 width=0.25 height=0.25 />";
        }
        else
        {
            this.icon = "<quad material=1 size=110 x=0.75 y=0.75 width=0.25 height=0.25 />";
        }
    }

    private void Update()
    {
        if (!Application.isPlaying)
        {
            this.SetIconString();
            this.UpdateText(this.id);
        }
    }

    public void UpdateSelf()
    {
        this.UpdateText(this.id);
    }

    private void UpdateText(int _id)
    {
        if (_id == this.id)
        {
            // In bullet time the amount gets an "s": prefix "x" and amount 5 give "x 5s " followed
            // by the icon and afix.
            string suffix = (this.bullet_time ? "s" : string.Empty);
            if (this.type == ItemAmountType.AVAILABLE)
            {
                this.text.text = string.Concat(this.prefix, " ", Score.cash.ToString(), " ", this.icon, this.afix);
            }
            else
            {
                this.text.text = string.Concat(this.prefix, " ", this.amount.ToString(), suffix, " ", this.icon, this.afix);
            }
        }
    }
}
