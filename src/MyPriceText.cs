/*
 * QuadStrings holds rich-text quad tags for inline icons; PriceText writes its price followed by
 * the cash icon into the TextMesh on this object.
 */
using UnityEngine;
public class QuadStrings
{
	public const string cash = "<quad material=1 size=110 x=0.0 y=0.75 width=0.25 height=0.25 />";
	public const string star = "<quad material=1 size=110 x=0.25 y=0.25 width=0.25 height=0.25 />";
	public const string clear = "<quad material=1 size=110 x=0.0 y=0.0 width=0.01 height=0.01 />";
}
public class PriceText : MonoBehaviour
{
	TextMesh textMesh;
	public int price
	{
		get
		{
			return _price;
		}
		set
		{
			_price = value;
			// Before Start finds the TextMesh, the value is only stored; Start then displays it.
			if (textMesh)
			{
				SetPriceText();
			}
		}
	}
	int _price;

	void SetPriceText()
	{
		textMesh.text = _price.ToString() + " " + QuadStrings.cash;
	}

	void Start()
	{
		textMesh = GetComponent<TextMesh>();
		SetPriceText();
	}
}
