/*
 * Returns the values of public instance fields declared on S itself whose type is exactly T,
 * skipping inherited fields and subtypes of T; a null owner gives an empty list.
 */
using System.Collections.Generic;
using System.Reflection;

namespace Stuff
{
	public class ReflectionUtilities
	{
		public static List<T> CollectAllFields<T, S>(S owner)
		{
			var list = new List<T>();
			if (owner == null)
			{
				return list;
			}
			var type = typeof(T);
			var fields = typeof(S).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
			foreach (var info in fields)
			{
				if (info.FieldType == type)
				{
					list.Add((T) info.GetValue(owner));
				}
			}
			return list;
		}
	}
}
