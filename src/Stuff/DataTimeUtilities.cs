/*
 * TimeSpanTo returns time minus local DateTime.Now, which is negative once time has passed.
 */
using System;
using UnityEngine;

namespace Stuff
{
	public class DataTimeUtilities
	{
		public static TimeSpan TimeSpanTo(DateTime time)
		{
			return time - DateTime.Now;
		}
	}
}
