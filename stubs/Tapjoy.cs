// Stand-in for the Tapjoy offerwall (an ad service): it holds the currency earned on the offerwall,
// none here, and lets the game spend it.
using UnityEngine;

public static class Tapjoy
{
	static int balance;

	public static int GetCurrencyBalance()
	{
		Engine.Log("Offerwall: balance " + balance);
		return balance;
	}

	public static void SpendCurrency(int amount)
	{
		balance -= amount;
	}
}
