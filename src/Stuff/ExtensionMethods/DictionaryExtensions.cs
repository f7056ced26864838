/*
 * AddRange copies entries from collection into source without overwriting: keys already in source
 * keep their value, and a null collection changes nothing.
 */
using System.Collections.Generic;

namespace Stuff.ExtensionMethods
{
	public static class DictionaryExtensions
	{
		public static void AddRange<T, S>(this Dictionary<T, S> source, Dictionary<T, S> collection)
		{
			if (collection == null)
			{
				return;
			}
			foreach (var entry in collection)
			{
				if (!source.ContainsKey(entry.Key))
				{
					source.Add(entry.Key, entry.Value);
				}
			}
		}
	}
}
