using UnityEngine;

/// <summary>
/// Garage selector over one IItemsContainer, picked by type: the cars, the current car's paints or
/// upgrades, the rims, the rim colours, or the rim size. Its next and previous buttons step the
/// container; each change raises OnLocked or OnUnlocked for the chosen item, and while that item
/// is not owned buyListener is shown with its price.
/// </summary>
public class SelectVisual : MonoBehaviour
{
    public ItemType type;

    public NextPreviousChooser nextButton;

    public NextPreviousChooser previousButton;

    public BuyListener buyListener;

    /// <summary>
    /// Optional label that shows the price of the chosen item.
    /// </summary>
    public PriceText priceText;

    public System.Action OnLocked;

    public System.Action OnUnlocked;

    /// <summary>
    /// Looked up on each use, so paints and upgrades follow whichever car is current. RIM_SIZE
    /// steps the rims container's size instead of its rims.
    /// </summary>
    private IItemsContainer container
    {
        get
        {
            switch (this.type)
            {
                case ItemType.CAR:
                    return SingletonBehaviour<CarsContainer>.Instance;
                case ItemType.CARPAINT:
                    return CurrentCar.gameObject.GetComponent<ChangeCarpaint>();
                case ItemType.CAR_UPGRADE:
                    return CurrentCar.gameObject.GetComponent<CarUpgrades>();
                case ItemType.RIMS:
                case ItemType.RIM_SIZE:
                    return SingletonBehaviour<RimsContainer>.Instance;
                case ItemType.RIM_MATERIAL:
                    return SingletonBehaviour<RimsColorContainer>.Instance;
            }
            return null;
        }
    }

    /// <summary>
    /// Null for the rim size, which is free.
    /// </summary>
    private PlayerItem currentItem
    {
        get
        {
            if (this.type == ItemType.RIM_SIZE)
            {
                return null;
            }
            IItemsContainer itemsContainer = this.container;
            if (itemsContainer == null)
            {
                return null;
            }
            return itemsContainer.GetPlayerItem();
        }
    }

    private void OnEnable()
    {
        if (this.nextButton != null)
        {
            this.nextButton.Next += this.Next;
        }
        if (this.previousButton != null)
        {
            this.previousButton.Previous += this.Previous;
        }
        // Cars also change through SelectCar buttons and menu changes, and stat changes are
        // reported the same way.
        CarsContainer.OnCarChanged += this.Refresh;
        // Before CarsContainer has loaded, the first SetCar refreshes through OnCarChanged.
        if (CarsContainer.Inicialized)
        {
            this.Refresh();
        }
    }

    private void OnDisable()
    {
        if (this.nextButton != null)
        {
            this.nextButton.Next -= this.Next;
        }
        if (this.previousButton != null)
        {
            this.previousButton.Previous -= this.Previous;
        }
        CarsContainer.OnCarChanged -= this.Refresh;
    }

    public void Next()
    {
        if (this.type == ItemType.RIM_SIZE)
        {
            SingletonBehaviour<RimsContainer>.Instance.NextSize();
        }
        else if (this.container != null)
        {
            this.container.Next();
        }
        this.RefreshAll();
    }

    public void Previous()
    {
        if (this.type == ItemType.RIM_SIZE)
        {
            SingletonBehaviour<RimsContainer>.Instance.PreviousSize();
        }
        else if (this.container != null)
        {
            this.container.Previous();
        }
        this.RefreshAll();
    }

    /// <summary>
    /// A rim or size step reloads the rim colour, so every selector refreshes through OnCarChanged,
    /// which they all follow.
    /// </summary>
    private void RefreshAll()
    {
        if (CarsContainer.OnCarChanged != null)
        {
            CarsContainer.OnCarChanged();
        }
    }

    /// <summary>
    /// Shows the chosen item as locked or unlocked and points the buy button at it.
    /// </summary>
    public void Refresh()
    {
        PlayerItem item = this.currentItem;
        bool locked = item != null && !item.possesion;
        if (this.buyListener != null)
        {
            this.buyListener.buy = this.Buy;
            this.buyListener.gameObject.SetActive(locked);
        }
        if (this.priceText != null && item != null)
        {
            this.priceText.price = item.price;
        }
        if (locked)
        {
            if (this.OnLocked != null)
            {
                this.OnLocked();
            }
        }
        else if (this.OnUnlocked != null)
        {
            this.OnUnlocked();
        }
    }

    /// <summary>
    /// Buys the chosen item and, once bought, saves it as the choice; a refused purchase changes
    /// nothing.
    /// </summary>
    private bool Buy()
    {
        PlayerItem item = this.currentItem;
        if (item == null || !item.Buy())
        {
            return false;
        }
        if (this.type == ItemType.RIMS)
        {
            // The rim's group is saved with it.
            SingletonBehaviour<RimsContainer>.Instance.Save();
        }
        else
        {
            item.Save();
        }
        this.Refresh();
        return true;
    }
}
