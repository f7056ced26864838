using UnityEngine;

namespace Stuff {
	/// <summary>
	/// Touch handler for buttons; UnlockNextSeason overrides an OnTouch of this shape.
	/// </summary>
	interface IDelegateForButton {
		void OnTouch();
	}
}
