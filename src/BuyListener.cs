using UnityEngine;

/// <summary>
/// The buy button of a SelectVisual: a touch runs buy, and OnSuccess runs only when buy accepted
/// the purchase.
/// </summary>
public class BuyListener : MenuButton
{
    /// <summary>
    /// Set by the SelectVisual to buy its chosen item.
    /// </summary>
    public BuyDelegate buy;

    public System.Action OnSuccess;

    public override void OnTouch()
    {
        if (this.buy == null)
        {
            return;
        }
        if (this.buy() && this.OnSuccess != null)
        {
            this.OnSuccess();
        }
    }
}
