/*
 * ResetTransform sets local position to zero, rotation to identity and scale to one, each only if
 * its flag is set; SetParentAndResetTransform reparents first, then always resets position and
 * rotation, and resets scale only when asked.
 */
using UnityEngine;

namespace Stuff
{
	public static class TransformUtilities
	{
		public static void ResetTransform(GameObject obj, bool position, bool rotation = false, bool scale = false)
		{
			if (position)
			{
				obj.transform.localPosition = Vector3.zero;
			}
			if (rotation)
			{
				obj.transform.localRotation = Quaternion.identity;
			}
			if (scale)
			{
				obj.transform.localScale = Vector3.one;
			}
		}

		public static void SetParentAndResetTransform(this GameObject obj, GameObject parent, bool scale = false)
		{
			obj.transform.parent = parent.transform;
			ResetTransform(obj, true, true, scale);
		}
	}
}
