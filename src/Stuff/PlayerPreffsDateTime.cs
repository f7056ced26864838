/*
 * Stores a DateTime in PlayerPrefs as the decimal text of ToBinary; GetDateTime returns
 * defaultValue for a missing key, and ovverdriveValue writes the result back, so a default is kept
 * after the first read.
 */
using System;
using UnityEngine;

namespace Stuff
{
	public class PlayerPreffsDateTime
	{
		public static void SetDateTime(string key, DateTime date)
		{
			PlayerPrefs.SetString(key, date.ToBinary().ToString());
		}

		public static DateTime GetDateTime(string key, DateTime defaultValue, bool ovverdriveValue = false)
		{
			DateTime date = DateTime.FromBinary(Convert.ToInt64(PlayerPrefs.GetString(key, defaultValue.ToBinary().ToString())));
			if (ovverdriveValue)
			{
				SetDateTime(key, date);
			}
			return date;
		}
	}
}
