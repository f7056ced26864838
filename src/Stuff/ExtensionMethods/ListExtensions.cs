/*
 * Resize trims the list to size or pads it with value; e.g. with count 3, size 5 appends two
 * copies of value and size 1 removes the last two.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Stuff.ExtensionMethods
{
	public static class ListExtensions
	{
		public static void Resize<T>(this List<T> source, int size, T value)
		{
			if (size < source.Count)
			{
				source.RemoveRange(size, source.Count - size);
			}
			else if (size > source.Count)
			{
				source.AddRange(Enumerable.Repeat<T>(value, size - source.Count));
			}
		}
	}
}
