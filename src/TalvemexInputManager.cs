/*
 * Turns touches into calls on Touchable objects and into swipe events. Each frame Update runs down
 * any timed lock first and reads input only while items are unlocked: a touch that begins calls
 * OnTouch, a stationary or moving touch calls OnHold, and an ended touch calls OnTouchEnd, with
 * fingerId 0 also marking swipe start and end. The lock state is static, so it applies to every
 * manager instance.
 */
using UnityEngine;

[AddComponentMenu("Input/Manager")]
public class TalvemexInputManager : MonoBehaviour
{
	public enum ESwipeDirection
	{
		NONE,
		UP,
		DOWN,
		RIGHT,
		LEFT,
		COUNT
	}

	public delegate void OnSwipe(TalvemexInputManager.ESwipeDirection swipeDirection);

	public Camera[] cameras;

	private Vector3 begSwipePosition;

	/// <summary>
	/// Shared by all instances, and every instance's Update subtracts deltaTime from this one
	/// timer.
	/// </summary>
	private static float itemLockTime;

	private static bool imteLockTimeEnabled;

	public static TalvemexInputManager.OnSwipe Swipe;

	private static bool itemsLocked = false;

	public static Vector3 UV;

	public LayerMask layermask;

	public float swipeTreshholdX = 1f;

	public float swipeTreshholdY = 1f;

	public static void LockAllItems()
	{
		itemsLocked = true;
	}

	/// <summary>
	/// Calling again restarts the countdown with the new duration; plain LockAllItems has no timer
	/// and holds until UnlockAllItems.
	/// </summary>
	public static void LockAllItemForTime(float sec = 0.75f)
	{
		LockAllItems();
		imteLockTimeEnabled = true;
		itemLockTime = sec;
	}

	private static void UpdataTimeLock()
	{
		if (!imteLockTimeEnabled)
		{
			return;
		}
		// 0.75 s at 60 fps runs out after about 45 frames; the unlock then clears the lock even if
		// LockAllItems was also called in the meantime.
		itemLockTime -= Time.deltaTime;
		if (itemLockTime > 0f)
		{
			return;
		}
		itemLockTime = 0f;
		imteLockTimeEnabled = false;
		TalvemexInputManager.UnlockAllItems();
	}

	public static void UnlockAllItems()
	{
		itemsLocked = false;
	}

	public virtual void OnItemClicked()
	{
	}

	public virtual void OnLockedItemClicked()
	{
	}

	private void Start()
	{
	}

	private void Update()
	{
		TalvemexInputManager.UpdataTimeLock();
		// While locked, all of this frame's touches are dropped, swipe starts and ends included.
		if (ItemsLocked)
		{
			return;
		}
		this.UpdateInput();
	}

	private void UpdateTouch(Vector3 position)
	{
		// Only begin positions carry z = 10 into FindTouchable and OnTouch; hold and end positions
		// keep z = 0.
		position.z = 10f;
		var touchables = this.FindTouchable(position);
		foreach (var touchable in touchables)
		{
			if (!touchable.Locked)
			{
				touchable.OnTouch(position);
				// OnItemClicked and OnLockedItemClicked are empty virtual hooks, called once for
				// each touchable found.
				this.OnItemClicked();
			}
			else
			{
				this.OnLockedItemClicked();
			}
		}
	}

	private void UpdateTouchEnd(Vector3 position)
	{
		var touchables = this.FindTouchable(position);
		foreach (var touchable in touchables)
		{
			if (!touchable.Locked)
			{
				touchable.OnTouchEnd();
				this.OnItemClicked();
			}
			else
			{
				this.OnLockedItemClicked();
			}
		}
	}

	private void UpdateHold(Vector3 position)
	{
		var touchables = this.FindTouchable(position);
		foreach (var touchable in touchables)
		{
			if (!touchable.Locked)
			{
				touchable.OnHold(position);
			}
		}
	}

	private void UpdateInput()
	{
		var touches = Input.touches;
		foreach (var touch in touches)
		{
			if (touch.phase == TouchPhase.Began)
			{
				this.UpdateTouch(touch.position);
				// Phases not handled below, such as Canceled, are ignored.
				if (touch.fingerId == 0)
				{
					this.UpdateSwipeBegin(touch.position);
				}
			}
			else if (touch.phase == TouchPhase.Stationary)
			{
				this.UpdateHold(touch.position);
			}
			else if (touch.phase == TouchPhase.Moved)
			{
				this.UpdateHold(touch.position);
			}
			else if (touch.phase == TouchPhase.Ended)
			{
				this.UpdateTouchEnd(touch.position);
				if (touch.fingerId == 0)
				{
					this.UpdateSwipeEnd(touch.position);
				}
			}
		}
	}

	private void UpdateSwipeBegin(Vector3 position)
	{
		this.begSwipePosition = position;
	}

	private void UpdateSwipeEnd(Vector3 endSwipePosition)
	{
		var x = endSwipePosition.x;
		var y = endSwipePosition.y;
		var begX = this.begSwipePosition.x;
		var begY = this.begSwipePosition.y;
		var swipeX = x - begX;
		var swipeY = y - begY;
		// Axes are tested separately in screen pixels, so a diagonal can raise two events: (+30,
		// -40) with both thresholds at 1 gives RIGHT, then DOWN.
		if (Mathf.Abs(swipeX) >= this.swipeTreshholdX)
		{
			if (swipeX > 0f)
			{
				if (TalvemexInputManager.Swipe != null)
				{
					TalvemexInputManager.Swipe(ESwipeDirection.RIGHT);
				}
			}
			else if (TalvemexInputManager.Swipe != null)
			{
				TalvemexInputManager.Swipe(ESwipeDirection.LEFT);
			}
		}
		if (Mathf.Abs(swipeY) >= this.swipeTreshholdY)
		{
			if (swipeY > 0f)
			{
				if (TalvemexInputManager.Swipe != null)
				{
					TalvemexInputManager.Swipe(ESwipeDirection.UP);
				}
			}
			else if (TalvemexInputManager.Swipe != null)
			{
				TalvemexInputManager.Swipe(ESwipeDirection.DOWN);
			}
		}
	}

	private Touchable[] FindTouchable(Vector3 position)
	{
		// The first camera whose ray hits within 500 units on layermask wins, and the hit point is
		// written into the Touchable; no hit gives an empty array, and an empty cameras array
		// gives null.
		Touchable touchable = null;
		Touchable[] touchables = null;
		foreach (var camera in this.cameras)
		{
			var ray = camera.ScreenPointToRay(position);
			var hit = new RaycastHit();
			if (Physics.Raycast(ray, out hit, 500f, this.layermask))
			{
				touchables = new Touchable[1];
				var hitObject = hit.transform.gameObject;
				touchable = hitObject.GetComponent<Touchable>();
				touchables[0] = touchable;
				touchable.point = hit.point;
				return touchables;
			}
			touchables = new Touchable[0];
		}
		return touchables;
	}

	public static bool ItemsLocked
	{
		get
		{
			return itemsLocked;
		}
	}
}
