/*
 * Declares an interface with Buy and SetOwn, plus a bool-returning delegate matching Buy.
 */
using UnityEngine;

interface IBuyable {
	bool Buy();
	void SetOwn(bool ownerShip);
}

public delegate bool BuyDelegate();
