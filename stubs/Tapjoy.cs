// Stand-in for the Tapjoy offerwall (an ad service): it holds the currency earned on the offerwall,
// read once from the environment variable GAME_OFFERWALL_DIAMONDS (unset means 0), and lets the
// game spend it.
using System;
using UnityEngine;

public static class Tapjoy
{
	static int? balance;

	public static int GetCurrencyBalance()
	{
		if (balance == null)
			balance = int.Parse(Environment.GetEnvironmentVariable("GAME_OFFERWALL_DIAMONDS") ?? "0");
		Engine.Log("Offerwall: balance " + balance);
		return balance.Value;
	}

	public static void SpendCurrency(int amount)
	{
		balance -= amount;
	}
}
