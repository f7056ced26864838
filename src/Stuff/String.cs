/*
 * ParseValueAndCurrency splits text into the non-numeric part and a number: "$4.99" gives "$" and
 * 4.99, and "1,200" gives "," and 1200; an unparsable number gives 0.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;

namespace Stuff
{
	public class String
	{
		public static void ParseValueAndCurrency(string s, out string currency, out double val)
		{
			double parsed;
			currency = Regex.Replace(s, "[0-9.]", string.Empty);
			double.TryParse(Regex.Replace(s, "[^0-9.]", string.Empty), out parsed);
			val = parsed;
		}
	}
}
