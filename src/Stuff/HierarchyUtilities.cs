/*
 * Finds components relative to an object's place in the hierarchy: up through its ancestors,
 * across its siblings, or among its direct children.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Stuff
{
	public static class HierarchyUtilities
	{
		/// <summary>
		/// Starts at the parent, so obj's own components are never checked; the root is checked,
		/// and null is returned when no ancestor has a T or obj has no parent.
		/// </summary>
		public static Component Get_From_Parents<T>(GameObject obj)
		{
			var parent = obj.transform;
			while (true)
			{
				if (parent.parent != null)
				{
					parent = parent.parent;
				}
				else
				{
					return null;
				}
				if (parent.GetComponent(typeof(T)))
				{
					return parent.GetComponent(typeof(T));
				}
			}
		}

		/// <summary>
		/// Scans the parent's children in index order, which includes obj itself, and returns the
		/// first one with a T, or null.
		/// </summary>
		public static T Get_From_Brotherhood<T>(this GameObject obj) where T : Component
		{
			var parent = obj.transform.parent;
			for (int i = 0; i < parent.childCount; i++)
			{
				var child = parent.GetChild(i).gameObject;
				if (child.GetComponent(typeof(T)))
				{
					return child.GetComponent<T>();
				}
			}
			return null;
		}

		/// <summary>
		/// Looks at direct children only, not grandchildren or obj itself; the GameObject overload
		/// below works the same way.
		/// </summary>
		public static List<T> GetListOfComponentsInChildren<T>(MonoBehaviour obj) where T : Component
		{
			int childCount = obj.transform.childCount;
			var list = new List<T>();
			for (int i = 0; i < childCount; i++)
			{
				if (obj.transform.GetChild(i).GetComponent<T>())
				{
					list.Add(obj.transform.GetChild(i).GetComponent<T>());
				}
			}
			return list;
		}

		public static List<T> GetListOfComponentsInChildren<T>(GameObject obj) where T : Component
		{
			int childCount = obj.transform.childCount;
			var list = new List<T>();
			for (int i = 0; i < childCount; i++)
			{
				if (obj.transform.GetChild(i).GetComponent<T>())
				{
					list.Add(obj.transform.GetChild(i).GetComponent<T>());
				}
			}
			return list;
		}
	}
}
